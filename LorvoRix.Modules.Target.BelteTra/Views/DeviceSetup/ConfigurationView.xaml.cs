/*
 * Binds the view to a configuration view model through DataContext and, while the control is
 * loaded, polls that view model on a half-second timer. Combo box selections are forwarded to the
 * view model's configs-selected command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using System.Windows.Threading;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for ConfigurationView.xaml
    /// </summary>
    public partial class ConfigurationView : UserControl, IConfigurationView
    {
        /// <summary>
        /// Null until Loaded runs, and replaced with a new timer on each load.
        /// </summary>
        private DispatcherTimer _timer;

        public ConfigurationView(IConfigurationViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        /// <summary>
        /// Property to access view model assigned to this view
        /// </summary>
        public IViewModel ViewModel
        {
            get { return (IConfigurationViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops polling so the view model is not updated while the control is off screen.
            _timer.Stop();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += (DispatcherTimerTick);
            _timer.Start();          
        }

        /// <summary>
        /// The selected item is passed to the command as a string.
        /// </summary>
        private void ConfigsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ConfigurationViewModel)ViewModel).ConfigsSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        /// <summary>
        /// DispatcherTimer ticks run on the UI dispatcher thread, so dynamicUpdate executes there.
        /// </summary>
        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            ConfigurationViewModel vm =(ConfigurationViewModel) ViewModel;
            try
            {
                vm.dynamicUpdate();

            }
            catch(Exception ex)
            {
                throw;
            }
        }
    }
}
