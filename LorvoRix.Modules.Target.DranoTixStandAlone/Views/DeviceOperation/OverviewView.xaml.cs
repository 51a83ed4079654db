/*
 * Polls the operation view model while the view is on screen. Loading starts a 100 ms
 * DispatcherTimer whose ticks call dynamicUpdate on the UI thread, and unloading stops it. Any
 * exception during an update is reported, through the view model or the status bar, and stops the
 * timer, so polling resumes only when the view is loaded again. The ViewModel property is the
 * DataContext, and the tick and checkbox handlers cast it to OverviewViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceOperation;
using LorvoRix.Common.Enumerations;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceOperation
{
    /// <summary>
    /// Interaction logic for OverviewView.xaml
    /// </summary>
    public partial class OverviewView: IOverviewView
    {
        private DispatcherTimer _timer;

        public OverviewView(IOverviewViewModel viewModel)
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
            // A new timer is created on every load. Unloaded stops the one from the latest load.
            _timer = new DispatcherTimer();

            _timer.Interval = TimeSpan.FromMilliseconds(100);

            _timer.Tick += new EventHandler(DispatcherTimerTick);

            _timer.Start();
        }

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            var viewModel = (OverviewViewModel)ViewModel;

            try
            {
                viewModel.dynamicUpdate();
            }
            catch (CommunicationLostException communicationLostException)
            {
                // Lost-communication errors are handled here before the general communication
                // branch, because the first matching catch is taken.
                viewModel.sendLostCommunicationEvent(communicationLostException);
                _timer.Stop();
            }
            catch (CommunicationException communicationException)
            {
                viewModel.sendCommunicationEvent(communicationException);
                _timer.Stop();
            }
            catch (Exception exception)
            {
                // Any other exception becomes a high-urgency status-bar message carrying its text.
                viewModel._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(exception.Message, "<Unknown> VSSA OP Error", UrgencyLevel.High));
                _timer.Stop();
            }
        }

        /// <summary>
        /// The checkbox's DataContext is the bound output item, and it is passed as the command
        /// parameter.
        /// </summary>
        private void OutputCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ((OverviewViewModel)ViewModel).OutputSelectedCommand.Execute(((CheckBox)sender).DataContext);
        }

        private void OutputCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ((OverviewViewModel)ViewModel).OutputUnselectedCommand.Execute(((CheckBox)sender).DataContext);
        }

        public IViewModel ViewModel
        {
            get {return (IOverviewViewModel)this.DataContext;}
            set
            { 
                this.DataContext = value;
            }
        }
    }
}
