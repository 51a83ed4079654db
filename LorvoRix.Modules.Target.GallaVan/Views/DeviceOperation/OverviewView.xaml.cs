/*
 * Hosts the device-operation tabs and refreshes its own view model every 500 ms while loaded.
 * Loading creates and starts a fresh per-instance DispatcherTimer and starts the polling timer of
 * whichever tab is selected at that moment. Unloading stops that timer and every tab's timer. Tab
 * selection and unselection map a TabItem's Name to the static timerStart or timerStop of the
 * matching view class, so only the visible tab polls. Because the views' timers are static, this
 * class controls them without holding references to the tab views.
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
    /// Interaction logic for OverviewView.xaml
    /// </summary>
    public partial class OverviewView : UserControl, IOverviewView
    {
        #region Constructors

        public OverviewView(IOverviewViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
        }

        #endregion
        #region UserControl event handlers

        public void UserControl_Unloaded(Object sender, RoutedEventArgs e)
        {
            // This stops only this view's own timer; the tabs' shared timers are stopped by the
            // call that follows.
            _timer.Stop();

            // Necessary becuase removing the tabs do not currently clear out (though the events are called)
            StopAllTabTimers();
        }

        public void UserControl_Loaded(Object sender, RoutedEventArgs e)
        {
            // A new timer is built on each load, and the field stays null until the first load has
            // run.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += new EventHandler(DispatcherTimerTick);
            // Starting right away means the overview's own data refreshes from the first tick,
            // independent of which tab is chosen.
            _timer.Start();

            // At loading time, emulate starting the timer on the selected tab...
            //         The timer isn't always selected at loaded time if the tabs are present
            StartTabTimer(TabCtrl.SelectedItem as TabItem);
        }

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            // The concrete cast is needed for the update and send calls that follow.
            OverviewViewModel ov = (OverviewViewModel)ViewModel;

            try
            {
                ov.dynamicUpdate();
            }
            catch (CommunicationLostException x_ex)
            {
                // In all three branches, only this view's timer is stopped; the tab timers keep
                // whatever state they had.
                ov.sendLostCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (CommunicationException x_ex)
            {
                ov.sendCommunicationEvent(x_ex);
                _timer.Stop();
            }
            catch (Exception x_ex)
            {
                // Other failures reach the status bar with High urgency through the view model's
                // event aggregator.
                ov._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(x_ex.Message, "<Unknown> SDM OP Error", UrgencyLevel.High));
                _timer.Stop();
            }
        }

        #endregion
        #region Properties

        public IViewModel ViewModel
        {
            get
            {
                // Casts to the interface, so a DataContext of a different type throws here.
                return ((IOverviewViewModel)DataContext);
            }
            set
            {
                DataContext = value;

            }
        }
        #endregion

        #region Methods & Handlers

        private void OnTabSelected(object sender, RoutedEventArgs e)
        {
            // The sender is the TabItem raising the event; a sender that is not a TabItem becomes
            // null and is ignored by StartTabTimer.
            StartTabTimer(sender as TabItem);
        }

        private void StartTabTimer(TabItem tab)
        {
            if (tab != null)
            {
                // These strings must equal the TabItems' Name values. A tab whose name matches no
                // case, for example after a rename, starts no timer and its view stays without
                // refreshes.
                switch (tab.Name)
                {
                    case "TabItemMeasurements":
                        MeasurementsView.timerStart();
                        break;
                    case "TabItemInternalMeasurements":
                        InternalMeasurementsView.timerStart();
                        break;

                    case "TabItemDiagnostics":
                        DiagnosticsView.timerStart();
                        break;
                    case "TabItemTestMode":
                        TestModeView.timerStart();
                        break;
                    // Example: selecting the tab named TabItemTuneEpccMeasurements starts only
                    // TuneEpccMeasurementsView's static timer, and the other four remain as they
                    // were.
                    case "TabItemTuneEpccMeasurements":
                        TuneEpccMeasurementsView.timerStart();
                        break;
                }
            }
        }

        private void OnTabUnSelected(object sender, RoutedEventArgs e)
        {
            TabItem tab = sender as TabItem;

            if (tab != null)
            {
                // This mirrors StartTabTimer: moving from the Measurements tab to the Diagnostics
                // tab stops MeasurementsView's timer here and starts DiagnosticsView's in
                // StartTabTimer.
                switch (tab.Name)
                {
                    case "TabItemMeasurements":
                        MeasurementsView.timerStop();
                        break;
                    case "TabItemInternalMeasurements":
                        InternalMeasurementsView.timerStop();
                        break;

                    case "TabItemDiagnostics":
                        DiagnosticsView.timerStop();
                        break;
                    case "TabItemTestMode":
                        TestModeView.timerStop();
                        break;
                    case "TabItemTuneEpccMeasurements":
                        TuneEpccMeasurementsView.timerStop();
                        break;
                }
            }
        }

        private void StopAllTabTimers()
        {
            // All five tab timers are stopped regardless of which tab is selected; each timerStop
            // is a no-op for a timer that is already stopped.
            MeasurementsView.timerStop();
            InternalMeasurementsView.timerStop();
            DiagnosticsView.timerStop();
            TestModeView.timerStop();
            TuneEpccMeasurementsView.timerStop();
        }

        #endregion

        /// <summary>
        /// Per instance, unlike the tab views' static timers.
        /// </summary>
        private DispatcherTimer _timer;
    }
}
