/*
 * Drives periodic refreshes of a measurements view model from a static 500 ms DispatcherTimer.
 * This class does not use load and unload events. Instead it records the handler it attached in a
 * static field, so each new view detaches the previous view's handler and attaches its own. The
 * static timerStart and timerStop turn the timer on and off from the overview's tab logic. Each
 * tick calls dynamicUpdate, and a thrown exception is reported before the timer is stopped.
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
    /// Interaction logic for MeasurementsView.xaml
    /// </summary>
    public partial class MeasurementsView : UserControl, IMeasurementsView
    {
        #region Constructors

        public MeasurementsView(IMeasurementsViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;

            // The interval is shared, so every construction resets it for all instances to the
            // same 500 ms.
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            // Only the most recently constructed view stays attached to the shared timer.
            if (_tickHandler != null)
            {
                // Example: with view A constructed and then view B, B's constructor removes A's
                // handler here, and from then on ticks refresh only B's view model.
                _timer.Tick -= _tickHandler;
            }
            _tickHandler = new EventHandler(DispatcherTimerTick);
            // The handler is subscribed even if the timer is stopped; ticks start once timerStart
            // runs.
            _timer.Tick += _tickHandler;
        }

        #endregion

        #region IMeasurementsView Members

        public IViewModel ViewModel
        {
            get
            {
                // The DataContext is cast to the interface; another type throws, and null is
                // returned as null.
                return ((IMeasurementsViewModel)DataContext);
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
            // Start is called only when the timer is disabled, so a running timer is left as it
            // is.
            if (_timer != null && _timer.IsEnabled == false)
            {
                _timer.Start();
            }
        }

        public static void timerStop()
        {
            // Disabling the timer reopens the guard in timerStart for a later restart.
            if (_timer != null && _timer.IsEnabled == true)
            {
                _timer.Stop();
            }
        }
        #endregion
        #region Handlers

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // The concrete class is needed for the calls below; this cast is outside the try, so
            // its failure is not caught here.
            MeasurementsViewModel mv = (MeasurementsViewModel)ViewModel;

            try
            {
                mv.dynamicUpdate();
            }
            catch (CommunicationLostException x_ex)
            {
                // The lost-connection case is tested first and raises its own event instead of the
                // general communication one. The timer is then stopped, and it stays off until
                // timerStart is called again.
                mv.sendLostCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (CommunicationException x_ex)
            {
                mv.sendCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (Exception x_ex)
            {
                // Errors other than communication ones are published to the status bar at High
                // urgency via the view model's event aggregator.
                mv._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(x_ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.High));
                _timer.Stop();
            }
        }
        #endregion

        /// <summary>
        /// Static, so the static control methods and the single attached handler all refer to this
        /// one timer.
        /// </summary>
        private static DispatcherTimer _timer = new DispatcherTimer();

        /// <summary>
        /// The tick handler currently attached to the shared timer.
        /// </summary>
        private static EventHandler _tickHandler;
    }
}
