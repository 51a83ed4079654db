/*
 * Code-behind for a WPF configuration control that keeps its view model in DataContext and keeps
 * it refreshed while the control is shown. On load, a DispatcherTimer ticks every 200 ms and asks
 * the view model for a dynamic update. The first exception from a tick, or from a focus handler,
 * stops the timer, and refresh stays off until the control is loaded again. Communication failures
 * go back to the view model, and any other error is published as a status bar message through the
 * view model's event aggregator. Combo box and text box handlers pass selections or text to view
 * model commands, casting ViewModel to the concrete ConfigurationViewModel each time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Events;

using LorvoRix.Modules.Target.Sdm.Interfaces.DeviceSetup;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Views.DeviceSetup {
    public partial class ConfigurationView : UserControl, IConfigurationView {

        /// <summary>
        /// Created in UserControl_Loaded and shared with the tick and focus handlers, any of which
        /// may stop it.
        /// </summary>
        private DispatcherTimer _timer;

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationView"/> class.
        /// </summary>
        /// <param name="viewModel"></param>
        public ConfigurationView(IConfigurationViewModel viewModel) {
            InitializeComponent();
            // The setter stores the view model in DataContext, so the XAML bindings resolve
            // against it.
            this.ViewModel = viewModel;
        }

        #endregion

        #region Event(s) handler(s)

        /// <summary>
        /// Called at view unloaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stopping here keeps the view model from being polled while the control is
            // off-screen.
            _timer.Stop();
        }

        /// <summary>
        /// Called at view loaded.
        /// </summary>
        /// <remarks>
        /// Used to install timer and to dynamically update GUI.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // A fresh timer is built on every load, so loading the control again after an
            // error-stopped timer resumes refreshing.
            _timer = new DispatcherTimer();

            // 200 ms gives about five refreshes per second; ticks run on the UI thread, so
            // dynamicUpdate can touch bound properties directly.
            _timer.Interval = System.TimeSpan.FromMilliseconds(200);
            _timer.Tick += new EventHandler(DispatcherTimerTick);
            _timer.Start();
        }

        /// <summary>
        /// Callback for <see cref="DispatcherTimer"/>'s .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispatcherTimerTick(object sender, EventArgs e) {

            // This cast sits outside the try, so if DataContext is not a ConfigurationViewModel,
            // the InvalidCastException leaves the tick uncaught.
            Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel _viewModel = ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel);

            try
            {
                _viewModel.dynamicUpdate();
            }
            catch (CommunicationLostException ex)
            {
                // Each catch stops the timer, so a failing device is reported once rather than
                // again every 200 ms.
                _viewModel.sendLostCommunicationEvent(ex);
                _timer.Stop();
            }
            catch (CommunicationException ex)
            {
                _viewModel.sendCommunicationEvent(ex);
                _timer.Stop();
            }
            catch (Exception ex)
            {
                // Any other failure becomes an error-level status bar message with the exception
                // text.
                _viewModel._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM Config Error", UrgencyLevel.Error));
                _timer.Stop();
            }

        }

        /// <summary>
        /// Manpulated CAN message just before the end of edditing Text/Box/Spin/List.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LostControlFocus(object sender, RoutedEventArgs e)
        {
            Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel _viewModel = ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel);

            try
            {
                _viewModel.LostControlFocus();
            }
            catch (Exception ex)
            {
                _viewModel._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM Config Error", UrgencyLevel.Error));
                // A focus-handling error also halts the refresh timer, not just the focus logic.
                _timer.Stop();
            }

        }

        /// <summary>
        /// Manpulated CAN message just after the giving focus to Text/Box/Spin/List.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GotControlFocus(object sender, RoutedEventArgs e)
        {
            Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel _viewModel = ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel);

            try
            {
                _viewModel.GotControlFocus();
            }
            catch (Exception ex)
            {
                _viewModel._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM Config Error", UrgencyLevel.Error));
                _timer.Stop();
            }
        }

        /// <summary>
        /// SelectedItem is cast to string, so the combo items must be strings; a cleared selection
        /// passes null to the command.
        /// </summary>
        private void FuncModeCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel).FuncModeSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void NoCylCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel).NoOfCylSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void CalibrationCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel).CalibrationSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void CalibrationBCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel).CalibrationBSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void CalibrationValue_LostFocus(object sender, RoutedEventArgs e)
        {
            ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel).CalibrationChangedCommand.Execute(((TextBox)sender).Text);
            // The text is handed to the calibration command first, so the shared lost-focus logic
            // runs after the view model has the new value.
            LostControlFocus(sender, e);
        }

        private void CalibrationBValue_LostFocus(object sender, RoutedEventArgs e)
        {
            ((Modules.Target.Sdm.ViewModels.DeviceSetup.ConfigurationViewModel)this.ViewModel).CalibrationBChangedCommand.Execute(((TextBox)sender).Text);
            // Same order as the first calibration box: commit the text, then run the shared
            // lost-focus logic.
            LostControlFocus(sender, e);
        }

        #endregion
        #region Methods

        #region IConfigurationView Implementations

        public IViewModel ViewModel {
            // Returns whatever DataContext currently holds, so replacing DataContext with another
            // type makes this cast throw.
            get { return ((IConfigurationViewModel)DataContext); }
            set { DataContext = value; }
        }

        #endregion

        #endregion
    }
}
