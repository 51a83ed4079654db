/*
 * Keeps a test-mode view model refreshed every 500 ms through a DispatcherTimer shared by all
 * instances of this view. The constructor subscribes the instance's tick handler, and the load and
 * unload events keep that subscription to one while the control is shown and none while it is not.
 * The static timerStart and timerStop, driven by the overview's tab selection, decide whether
 * ticks happen. Exceptions from a refresh are reported and stop the timer. Closing the injector
 * drop-down passes the chosen item to the view model's command.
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
    /// Interaction logic for TestModeView.xaml
    /// </summary>
    public partial class TestModeView : UserControl, ITestModeView
    {
        #region Constructors

        public TestModeView(ITestModeViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;

            // The shared interval is reassigned here for all instances on each construction.
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            // This first subscription is replaced, not duplicated, by the Loaded handler below.
            _timer.Tick += new EventHandler(DispatcherTimerTick);

            // Detach from the shared timer while unloaded; reattach once when loaded again.
            Loaded += (s, e) => { _timer.Tick -= DispatcherTimerTick; _timer.Tick += DispatcherTimerTick; };
            // A removed handler means this instance is skipped by ticks while the timer keeps
            // running for any other view.
            Unloaded += (s, e) => _timer.Tick -= DispatcherTimerTick;
        }

        #endregion

        #region ITestModeView Members

        public IViewModel ViewModel
        {
            get
            {
                // Unlike the other views, this getter casts to the concrete TestModeViewModel. An
                // object that implements ITestModeViewModel but is not that class therefore throws
                // here.
                return ((TestModeViewModel)DataContext);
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
            // Start is called only on a disabled timer, so repeated starts do nothing.
            if (_timer != null && _timer.IsEnabled == false)
            {
                _timer.Start();
            }
        }

        public static void timerStop()
        {
            // Stopping clears IsEnabled, so a later timerStart passes its check.
            if (_timer != null && _timer.IsEnabled == true)
            {
                _timer.Stop();
            }
        }
        #endregion

        #region Handlers

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // The concrete view model is needed for dynamicUpdate and the send methods; this cast
            // is made before the try.
            TestModeViewModel iv = (TestModeViewModel)ViewModel;

            try
            {
                iv.dynamicUpdate();
            }
            catch (CommunicationLostException x_ex)
            {
                // A lost connection raises its dedicated event ahead of the general communication
                // case. Every branch stops the shared timer for all instances.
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
                // Any other exception is published to the status bar with its message and High
                // urgency.
                iv._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(x_ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.High));
                _timer.Stop();
            }
        }

        /// <summary>
        /// Only the user's pick sets the injector: the selection that the binding makes on creation
        /// (before a device is read) and after a device read leaves it alone.
        /// </summary>
        private void SelectTestInj_DropDownClosed(object sender, EventArgs e)
        {
            ((TestModeViewModel)ViewModel).NoOfCylSelectedCommand.Execute((string)((ComboBox)sender).SelectedItem);
        }

        #endregion

        /// <summary>
        /// Static, so timerStart and timerStop reach it from the overview without an instance.
        /// </summary>
        private static DispatcherTimer _timer = new DispatcherTimer();
    }
}
