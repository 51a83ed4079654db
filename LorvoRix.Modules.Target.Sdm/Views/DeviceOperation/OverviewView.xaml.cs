/*
 * Polls the view model for live device data while this WPF control is on screen, and turns any
 * failure into an event or a status-bar message. The Loaded handler starts a 200 ms
 * DispatcherTimer whose ticks call the view model's dynamicUpdate. A tick that throws stops the
 * timer, and so does the Unloaded handler. The focus handlers forward to the view model, and an
 * error there also stops polling.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Unity;
using LorvoRix.Common;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.Sdm.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.Sdm.ViewModels.DeviceOperation;
using LorvoRix.Common.Exceptions;

namespace LorvoRix.Modules.Target.Sdm.Views.DeviceOperation
{
	/// <summary>
	/// Interaction logic for OverviewView.xaml
	/// </summary>
	public partial class OverviewView : IOverviewView
	{
        /// <summary>
        /// A new timer is made on each Loaded, so a control that loads again starts polling afresh;
        /// Unloaded and the error paths stop it but do not dispose it.
        /// </summary>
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
            _timer = new DispatcherTimer();
            // At 200 ms, dynamicUpdate runs about five times a second.
            _timer.Interval = TimeSpan.FromMilliseconds(200);
            _timer.Tick += DispatcherTimerTick;
            _timer.Start();
        }

        /// <summary>
        /// DispatcherTimer ticks run on the UI thread. After one failed tick no further updates run
        /// until the control is loaded again.
        /// </summary>
        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            var vm = (OverviewViewModel)ViewModel;
            // Catch clauses are tried in order, so a CommunicationLostException reaches its own
            // handler before the CommunicationException one is considered.
            try
            {
                vm.dynamicUpdate();
            }
            catch ( CommunicationLostException ex)
            {
                vm.sendLostCommunicationEvent(ex);
                _timer.Stop();
            }
            catch (CommunicationException ex)
            {
                vm.sendCommunicationEvent(ex);
                _timer.Stop();
            }
            catch (Exception ex)
            {
                vm._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.Error));
                _timer.Stop();
            }
        }

        public void LostControlFocus(object sender, RoutedEventArgs e)
        {
            var vm = (OverviewViewModel)ViewModel;
            try
            {
                vm.LostControlFocus();
            }
            catch (Exception ex)
            {
                vm._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.Error));
                _timer.Stop();
            }
        }
        
        public void GotControlFocus(object sender, RoutedEventArgs e)
        {
            var vm = (OverviewViewModel)ViewModel;
            try
            {
                vm.GotControlFocus();
            }
            catch (Exception ex)
            {
                vm._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.Error));
                _timer.Stop();
            }
        }

        /// <summary>
        /// Stored in DataContext, so setting it in the constructor also gives the XAML bindings
        /// their source.
        /// </summary>
        public IViewModel ViewModel
        {
            get { return (IOverviewViewModel)DataContext; }
            set { DataContext = value; }
        }
     }
}
