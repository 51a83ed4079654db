/*
 * Code-behind for the device setup configuration. While the control is loaded, a dispatcher timer
 * calls the view model's refresh once a second. On the first exception it reports the error
 * through the view model and stops until the control is loaded again. The view model lives in
 * DataContext and is cast to the concrete ConfigurationViewModel for every call. Combo box
 * selection changes and a volt limit binding update are passed straight on to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceSetup;

namespace LorvoRix.Modules.Target.EvtaVex.Views.DeviceSetup
{
    /// <summary>
    /// Configuration View Class.
    /// </summary>
    public partial class ConfigurationView : UserControl, IConfigurationView
    {
        #region --- Events ---
        /// <summary>
        /// User Control Unloaded.
        /// </summary>
        /// <param name="sender">Object sending unload.</param>
        /// <param name="e">Routed event arguments.</param>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops the refresh when the control is unloaded. Loaded builds a new timer, so
            // reloading the control restarts it.
            _timer.Stop();
        }

        /// <summary>
        /// User Control Loaded.
        /// </summary>
        /// <param name="sender">Object sending user control.</param>
        /// <param name="e">Routed event arguments.</param>
        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _timer = new DispatcherTimer();
            // One second between refreshes, ten times longer than the overview view's polling
            // interval.
            _timer.Interval = TimeSpan.FromMilliseconds(1000);
            _timer.Tick += DispatcherTimerTick;
            _timer.Start();
        }

        /// <summary>
        /// DispatchTimerTick
        /// </summary>
        /// <param name="sender">Object sending DispatchTimerTick.</param>
        /// <param name="e">Event arguments.</param>
        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            ConfigurationViewModel parent = (ConfigurationViewModel)ViewModel;
            /* Process communication and unknown exceptions */
            try
            {
                parent.dynamicUpdate();
            }
            catch (CommunicationLostException excep)
            {
                // Each failure type is reported once and the timer is stopped, so a broken
                // connection does not raise a new report every second. The lost-communication
                // catch is tried before the general communication one.
                parent.sendLostCommunicationEvent(excep);
                _timer.Stop();
            }
            catch (CommunicationException excep)
            {
                parent.sendCommunicationEvent(excep);
                _timer.Stop();
            }
            catch (Exception excep)
            {
                parent.sendExceptionEvent(excep);
                _timer.Stop();
            }
        }
  
        #endregion Events ----------
        #region --- Private Members ---
        /// <summary>
        /// Timer instance.
        /// </summary>
        private DispatcherTimer _timer;
        #endregion Private Members ----------
        #region --- Constructors ---
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">Attached view model.</param>
        public ConfigurationView(IConfigurationViewModel viewModel)
        {
            InitializeComponent();
            // Assigning DataContext makes the view model the XAML binding source and the object
            // that the ViewModel property returns.
            ViewModel = viewModel;
        }

        #endregion Constructors ----------
        #region --- IView members ---
        /// <summary>
        /// ViewModel
        /// </summary>
        public Common.Interfaces.IViewModel ViewModel
        {
            // The cast throws InvalidCastException if DataContext holds an object that does not
            // implement IConfigurationViewModel.
            get { return (IConfigurationViewModel)DataContext; }
            set { DataContext = value; }
        }


        #endregion
        private void StepModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ConfigurationViewModel parent = (ConfigurationViewModel)ViewModel;
            // The event arguments are not passed on; the view model is only told that the
            // selection changed.
            parent.StepModeSelectionChanged();
        }
        private void MotorTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ConfigurationViewModel parent = (ConfigurationViewModel)ViewModel;
            parent.MotorTypeSelectionChanged();
        }
        /// <summary>
        /// SourceUpdated only fires for a binding with NotifyOnSourceUpdated set, after the new
        /// volt limit has been written to its source. The command therefore runs against the
        /// updated value, and null is passed as its parameter.
        /// </summary>
        private void VoltLimit_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            ((ConfigurationViewModel)ViewModel).VoltLimitChangedCommand.Execute(null);
        }
    }
}
