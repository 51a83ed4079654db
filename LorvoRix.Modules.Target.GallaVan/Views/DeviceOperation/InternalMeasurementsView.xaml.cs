/*
 * Refreshes an internal-measurements view model on a 500 ms DispatcherTimer shared by all
 * instances of this class. Construction wires the instance's tick handler, and the load and unload
 * events keep it attached only while the control is in the visual tree. Whether ticks fire at all
 * is governed by the static timerStart and timerStop, which the overview calls as tabs are
 * selected and unselected. A failed refresh is reported through the view model and stops the
 * timer.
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
    /// Interaction logic for InternalMeasurementsView.xaml
    /// </summary>
    public partial class InternalMeasurementsView : UserControl, IInternalMeasurementsView
    {
        #region Constructors

        public InternalMeasurementsView(IInternalMeasurementsViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;

            // This assignment runs on every construction, and it sets the interval for all
            // instances at once.
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += new EventHandler(DispatcherTimerTick);
            Loaded += (s, e) =>
            {
                // The handler is removed before it is added so a reload leaves this instance with
                // a single subscription. Without the removal, the first load would stack a second
                // one on top of the constructor's and each tick would refresh twice.
                _timer.Tick -= DispatcherTimerTick;
                _timer.Tick += DispatcherTimerTick;
            };
            // While unloaded this instance gets no ticks, even if another view keeps the shared
            // timer running.
            Unloaded += (s, e) => _timer.Tick -= DispatcherTimerTick;
        }

        #endregion

        #region IInternalMeasurementsView Members

        public IViewModel ViewModel
        {
            get
            {
                // Casting to the interface type means a DataContext of another type throws here,
                // while a null one returns null.
                return ((IInternalMeasurementsViewModel)DataContext);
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
            // Checking IsEnabled first keeps repeated starts from touching a timer that is already
            // running.
            if (_timer != null && _timer.IsEnabled == false)
            {
                _timer.Start();
            }
        }

        public static void timerStop()
        {
            // After this stop, IsEnabled is false, so the matching timerStart can restart the
            // timer.
            if (_timer != null && _timer.IsEnabled == true)
            {
                _timer.Stop();
            }
        }
        #endregion

        #region Handlers

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // The update and send methods are called on the concrete class, so this cast must
            // succeed before the try block is entered.
            InternalMeasurementsViewModel iv = (InternalMeasurementsViewModel)ViewModel;

            try
            {
                iv.dynamicUpdate();
            }
            catch (CommunicationLostException x_ex)
            {
                // This catch comes before the general communication one, so a lost link gets the
                // dedicated lost-communication event. Like the other branches, it stops the timer
                // for every instance.
                iv.sendLostCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (CommunicationException x_ex)
            {
                iv.sendCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (Exception x_ex)
            {
                // Any other exception surfaces as a status bar message carrying its text, the
                // fixed title "<Unknown> SDM OP Error" and High urgency.
                iv._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(x_ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.High));
                _timer.Stop();
            }
        }

        #endregion

        /// <summary>
        /// One timer for the whole class, created when the type is initialised and never replaced
        /// in this code.
        /// </summary>
        private static DispatcherTimer _timer = new DispatcherTimer();
    }
}
