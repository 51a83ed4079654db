/*
 * Shows the overview view model as DataContext and, while the control is loaded, calls its
 * dynamicUpdate every two seconds on the UI thread through a DispatcherTimer.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceOperation;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.BelteTra.Views.DeviceOperation
{
    /// <summary>
    /// Interaction logic for OverviewView.xaml
    /// </summary>
    public partial class OverviewView : UserControl, IOverviewView
    {
         DispatcherTimer _timer;
      
        public OverviewView(IOverviewViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            get
            {
                // The cast throws InvalidCastException if DataContext holds anything other than an
                // IOverviewViewModel.
                return (IOverviewViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _timer.Stop();
           
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {    
            // Each Loaded makes a new timer, and Unloaded stops the current one, so ticks happen
            // only while the control is loaded.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(2000);
            _timer.Tick += new EventHandler(DispatcherTimerTick);
            _timer.Start();
        }

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // Needs the concrete OverviewViewModel, not just the interface. Exceptions from
            // dynamicUpdate propagate to the dispatcher.
            OverviewViewModel ov = (OverviewViewModel)ViewModel;
            try
            {
                ov.dynamicUpdate();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
