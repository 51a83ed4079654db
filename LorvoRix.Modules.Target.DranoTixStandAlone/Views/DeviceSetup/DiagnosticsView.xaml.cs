/*
 * Polls the diagnostics view model every 100 ms while the control is loaded. Loaded starts a new
 * dispatcher timer, and each tick calls dynamicUpdate on the UI thread. A communication failure is
 * published through the view model and stops the timer. Unloaded also stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceSetup
{
    /// <summary>
    /// Interaction logic for DiagnosticsView.xaml; polls the diagnostics every 100 ms while loaded,
    /// like the overview.
    /// </summary>
    public partial class DiagnosticsView : UserControl, IDiagnosticsView
    {
        private DispatcherTimer _timer;

        public DiagnosticsView(IDiagnosticsViewModel viewModel)
        {
            InitializeComponent();

            ViewModel = viewModel;
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _timer.Stop();
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(100);
            _timer.Tick += new EventHandler(DispatcherTimerTick);
            _timer.Start();
        }

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // This cast sits outside the try, so a view model of any other IDiagnosticsViewModel
            // type throws InvalidCastException on every tick.
            var viewModel = (DiagnosticsViewModel)ViewModel;

            // Only the two communication exceptions are caught here; any other exception from
            // dynamicUpdate escapes this handler to the dispatcher.
            try
            {
                viewModel.dynamicUpdate();
            }
            catch (CommunicationLostException communicationLostException)
            {
                viewModel.sendLostCommunicationEvent(communicationLostException);
                // Polling stays stopped until the control is loaded again and a new timer starts.
                _timer.Stop();
            }
            catch (CommunicationException communicationException)
            {
                viewModel.sendCommunicationEvent(communicationException);
                _timer.Stop();
            }
        }

        public IViewModel ViewModel
        {
            get { return (IDiagnosticsViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
