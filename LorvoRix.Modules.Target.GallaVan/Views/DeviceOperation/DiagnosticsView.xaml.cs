/*
 * Polls a diagnostics view model every 500 ms (two ticks a second) through one DispatcherTimer
 * shared by all instances of this view. The constructor sets the interval and subscribes the
 * instance's tick handler. Loaded and Unloaded attach and detach that handler, while the static
 * timerStart and timerStop, called from the overview's tab handling, decide whether the timer runs
 * at all. Each tick asks the view model for a fresh update. Any exception is reported and stops
 * the shared timer until timerStart is called again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Enumerations;

using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation;

namespace LorvoRix.Modules.Target.GallaVan.Views.DeviceOperation
{
    /// <summary>
    /// Interaction logic for DiagnosticsView.xaml
    /// </summary>
    public partial class DiagnosticsView : UserControl, IDiagnosticsView
    {
        #region Constructors

        public DiagnosticsView(IDiagnosticsViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;

            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += new EventHandler(DispatcherTimerTick);
            // Removing before adding keeps this instance at one subscription. On first load the
            // constructor's subscription is swapped for an identical one. On a later load after
            // Unloaded, the removal finds nothing and does nothing.
            Loaded += (s, e) => { _timer.Tick -= DispatcherTimerTick; _timer.Tick += DispatcherTimerTick; };
            Unloaded += (s, e) => _timer.Tick -= DispatcherTimerTick;
        }

        #endregion

        #region IDiagnosticsView Members

        public IViewModel ViewModel
        {
            get
            {
                // A DataContext of another type makes this cast throw; a null DataContext comes
                // back as null.
                return ((IDiagnosticsViewModel)DataContext);
            }
            set
            {
                DataContext = value;

            }
        }

        #endregion

        #region Methods
        public static void timerStart()
        {
            // The IsEnabled test means repeated calls leave a running timer as it is.
            if (_timer != null && _timer.IsEnabled == false)
            {
                _timer.Start();
            }
        }

        public static void timerStop()
        {
            // Stopping sets IsEnabled to false, which lets a later timerStart pass its check and
            // resume polling.
            if (_timer != null && _timer.IsEnabled == true)
            {
                _timer.Stop();
            }
        }
        #endregion

        #region Handlers

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // The cast is to the concrete class because the calls below are made on it. It sits
            // outside the try, so a view model of another type throws here without reaching the
            // catches.
            DiagnosticsViewModel dx = (DiagnosticsViewModel)ViewModel;

            try
            {
                dx.dynamicUpdate();
            }
            catch (CommunicationLostException x_ex)
            {
                // A lost connection is caught ahead of the general communication failure, so it
                // raises its own event. Every branch then stops the shared timer, which halts
                // polling for all instances, not just this one.
                dx.sendLostCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (CommunicationException x_ex)
            {
                dx.sendCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (Exception x_ex)
            {
                // Errors that are not communication failures go to the status bar with High
                // urgency, through the view model's event aggregator.
                dx._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(x_ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.High));
                _timer.Stop();
            }
        }

        #endregion

        /// <summary>
        /// Static, so the static start and stop methods can reach the timer without a view
        /// instance, and every instance's handler hangs off the same timer.
        /// </summary>
        private static DispatcherTimer _timer = new DispatcherTimer();
    }
}
