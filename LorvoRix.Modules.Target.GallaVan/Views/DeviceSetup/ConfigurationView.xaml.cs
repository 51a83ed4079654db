/*
 * Code-behind for a WPF device configuration view that hands user edits and a periodic refresh to
 * its view model. Loading the control starts a 200 ms dispatcher timer whose ticks call the view
 * model's dynamic update. A reported failure in polling or in a focus handler stops that timer
 * until the control loads again. Handlers for cylinder count, firing pattern and calibration
 * values run view-model commands with the control's selection or text. The view model lives in
 * DataContext, and the handlers cast it to the concrete ConfigurationViewModel.
 */
namespace LorvoRix.Modules.Target.GallaVan.Views.DeviceSetup
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Interfaces.DeviceSetup;
    using ViewModels.DeviceSetup;
    using LorvoRix.Common;
    using LorvoRix.Common.Enumerations;
    using LorvoRix.Common.Exceptions;
    using LorvoRix.Common.Interfaces;

    public partial class ConfigurationView : IConfigurationView
    {
        public ConfigurationView(IConfigurationViewModel viewModel)
        {
            this.InitializeComponent();
            this.ViewModel = viewModel;
        }

        #region IConfigurationView Members

        public IViewModel ViewModel
        {
            get
            {
                // A DataContext of another type makes this cast throw; a null DataContext returns
                // null.
                return (IConfigurationViewModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }

        #endregion

        #region Events methods

        private DispatcherTimer _timer;

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Loaded builds a new timer on every load, so this only stops polling while the
            // control is out of the visual tree.
            this._timer.Stop();
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this._timer = new DispatcherTimer();
            // Five ticks per second, each run on the UI thread because this is a DispatcherTimer.
            this._timer.Interval = System.TimeSpan.FromMilliseconds(200);
            this._timer.Tick += this.DispatcherTimerTick;
            this._timer.Start();
        }

        private void DispatcherTimerTick(object sender, System.EventArgs e)
        {
            var vm = (ConfigurationViewModel)this.ViewModel;
            try
            {
                vm.dynamicUpdate();
            }
            catch (CommunicationLostException ex)
            {
                // A lost link is raised through its own event, and polling stops until the next
                // load.
                vm.sendLostCommunicationEvent(ex);
                this._timer.Stop();
            }
            catch (CommunicationException ex)
            {
                // Communication exception, other than lost.
                vm.sendCommunicationEvent(ex);
                this._timer.Stop();
            }
            catch (System.Exception ex)
            {
                // Any other error goes to the status bar as Serious and also stops polling.
                vm._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM Config Error", UrgencyLevel.Serious));
                this._timer.Stop();
            }
        }

        public void LostControlFocus(object sender, RoutedEventArgs e)
        {
            var vm = (ConfigurationViewModel)this.ViewModel;
            try
            {
                vm.LostControlFocus();
            }
            catch (System.Exception ex)
            {
                vm._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM Config Error", UrgencyLevel.Serious));
                // Focus errors stop the same polling timer, so a failed edit also ends the
                // periodic refresh.
                this._timer.Stop();
            }
        }

        public void GotControlFocus(object sender, RoutedEventArgs e)
        {
            var vm = (ConfigurationViewModel)this.ViewModel;
            try
            {
                vm.GotControlFocus();
            }
            catch (System.Exception ex)
            {
                vm._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM Config Error", UrgencyLevel.Serious));
                this._timer.Stop();
            }
        }
        #region QNX
        private void FirPatListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's DataContext is the row's item. Clicks on parts not bound to a
            // FiringPattern give null and are ignored.
            FiringPattern p = ((FrameworkElement)e.OriginalSource).DataContext as FiringPattern;
            if (p != null)
            {
                var vm = (ConfigurationViewModel)this.ViewModel;
                vm.FirPatternChanged(p.IDFiringPattern);
            }
        }

        #endregion

        private void FirePatternListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps the selected pattern visible, including when the selection is set from the
            // view model.
            this.FirePatternListView.ScrollIntoView(this.FirePatternListView.SelectedItem);
        }

        /// <summary>
        /// The selected item is cast to string, so the combo box items must be strings.
        /// </summary>
        private void NoCylCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ConfigurationViewModel)this.ViewModel).NoOfCylSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        private void SdmFiringPattern_LostFocus(object sender, RoutedEventArgs e)
        {
            ((ConfigurationViewModel)this.ViewModel).FirPatternChangedCommand.Execute(((TextBox)sender).Text);
            // The pattern command runs before the shared lost-focus notification, so the view
            // model sees the new text first.
            this.LostControlFocus(sender, e);
        }

        /// <summary>
        /// Only the user's pick applies a preset: the selection that follows ValveType
        /// when a device is read, or when an edit marks it Custom, leaves the values as they are.
        /// </summary>
        private void CalibrationCB_DropDownClosed(object sender, EventArgs e)
        {
            ((ConfigurationViewModel)this.ViewModel).CalibrationSelectedCommand.Execute(null);
        }

        /// <summary>
        /// Same as the first calibration box, for the second set of values.
        /// </summary>
        private void CalibrationBCB_DropDownClosed(object sender, EventArgs e)
        {
            ((ConfigurationViewModel)this.ViewModel).CalibrationBSelectedCommand.Execute(null);
        }

        private void CalibrationValue_LostFocus(object sender, RoutedEventArgs e)
        {
            ((ConfigurationViewModel)this.ViewModel).CalibrationChangedCommand.Execute(((TextBox)sender).Text);
            this.LostControlFocus(sender, e);
        }

        private void CalibrationBValue_LostFocus(object sender, RoutedEventArgs e)
        {
            ((ConfigurationViewModel)this.ViewModel).CalibrationBChangedCommand.Execute(((TextBox)sender).Text);
            // Runs after the command, as in the first calibration field.
            this.LostControlFocus(sender, e);
        }
        #endregion
    }
}
