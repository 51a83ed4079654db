/*
 * Drives the EvtaVex operation view. It mirrors the selected device's configuration and operation
 * symbols as bindable properties, and sends start, stop, reference-run and release commands over
 * the communication channel. Prism events from the rest of the application (device selection,
 * connect and disconnect, view and system mode changes, authorization, test completion) lead into
 * SetOperationMode. That method recomputes OpMode and the button flags from _isConnected, the test
 * engine and the cached SystemMode symbol. A DispatcherTimer reads position and status symbols on
 * each tick, while the nested TrendPlotterManager keeps the list of trended symbols and
 * republishes it to the plot region whenever a trend flag or the position unit changes. Positions
 * are held in steps and shown in steps, percent or degrees according to PositionUnitIndex. The
 * device-derived symbols are assigned only once DeviceNodeSelected has run, so most members expect
 * a selected device first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.Plotter;
using LorvoRix.Modules.Plotter.Events;
using LorvoRix.Modules.Plotter.PlotSymbols;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.EvtaVex.Items;
using LorvoRix.Modules.Target.EvtaVex.Test;
using Microsoft.Practices.Unity.Utility;
using System.Windows.Data;
using LorvoRix.Common.TestEngine;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Modules.WPFMessageBox.Views;

namespace LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceOperation
{
    /// <summary>
    /// OverviewViewModel class.
    /// This is the view model class for the Overview view of the EvtaVex Module.
    /// It implements the IOverviewViewModel and is subscribed to the Prism Event Aggregator to receive events directly.
    /// </summary>
    public class OverviewViewModel : ViewModelBase, IOverviewViewModel
    {
        #region Constructor

        /// <summary>
        /// This is the default Constructor.
        ///  Subscribe to DeviceSelectedNodeEvent, OperationItemsUploadedEvent, ViewChangedEvent, DevConnectedEvent and DevDisconnectedEvent 
        /// </summary>
        public OverviewViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            // Both services are kept in fields because every command handler, the timer tick and
            // the test engine start go through them long after construction.
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            // Where no ThreadOption is given, Prism invokes the handler on the publishing thread,
            // so each of these runs synchronously inside the Publish call of whichever module
            // raised the event.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Uploads and downloads of operation items go to the same handler, which refreshes the
            // operation item set and the travel limit after either direction.
            _eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(ViewStateChanged);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DevDisconnected);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            // TestDone alone is delivered on a Prism background thread, so it runs off the
            // publisher's thread and can overlap with the timer tick and the button handlers.
            _eventAggregator.GetEvent<TestDoneEvent>().Subscribe(TestDone, ThreadOption.BackgroundThread);
            _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Subscribe(DeviceTypeSelected);
            _eventAggregator.GetEvent<SystemModeChangedEvent>().Subscribe(SystemModeChanged);
            _eventAggregator.GetEvent<OnlineEvent>().Subscribe(SystemOnline);

            // The plot region can be created after this view model, so its load event is used to
            // re-apply the current trend state and mode to it.
            _eventAggregator.GetEvent<PlotComponentLoaded>().Subscribe(PlotComponentLoadedEvent);

            // Each command maps to a handler that acts only while _isConnected is true. None has a
            // can-execute predicate, so availability is carried by the flag properties that
            // SetOperationMode sets.
            StartCommand = new DelegateCommand(StartBtn);
            StartWRefRunCommand = new DelegateCommand(StartWRefRunBtn);
            RefRunCommand = new DelegateCommand(RefRunBtn);
            StopCommand = new DelegateCommand(StopBtn);
            StopMotionCommand = new DelegateCommand(StopMotionBtn);
            ReleaseCommand = new DelegateCommand(ReleaseBtn);
            GetStatusCommand = new DelegateCommand(GetStatusBtn);
            StartTestModeCommand = new DelegateCommand(StartTestModeBtn);
            StopTestModeCommand = new DelegateCommand(StopTestModeBtn);
            // The converter maps between a value's min..max range and a display range. It backs
            // every percent and degree conversion in the Unit conversion region.
            lineFuncConverter = new LinearFunctionConverter();

            // Runs the PositionUnitIndex setter before the plotter manager exists.
            // updateTrendScaling skips its body because SetPosition is still null, and the
            // setter's null check skips UpdateTrendPlot. Steps (index 0) is the initial unit.
            PositionUnitIndex = 0;

            // The manager publishes to the EvtaVex plot region only. The same region name filters
            // PlotComponentLoaded and TestDone and addresses the pause and read-active events.
            _trendPlotterInterface = new TrendPlotterManager(eventAggregator, RegionNames.EvtaVexPlotRegion);

            // The timer must exist before TrendCycleTime is assigned, because that setter writes
            // its Interval. It starts ticking only when TrendCyclicTransmission becomes true.
            _trendReadTimer = new DispatcherTimer();
            _trendReadTimer.Tick += trendReadTimerTick;
            // Goes through the setter, which sets the timer interval to 1000 ms while the test
            // engine is still null.
            TrendCycleTime = TREND_READ_DEFAULT_INTERVAL_MS;
            // The backing field is already false, so this assignment neither stops the timer nor
            // publishes anything. It only documents the initial state.
            TrendCyclicTransmission = false;
            // Stored only. Because the engine is still null, the timer keeps the normal trend
            // interval.
            TestModeTrendCycleTime = TEST_MODE_TREND_READ_DEFAULT_INTERVAL_MS;

            // The engine is created after the cycle-time setters have run, because both of them
            // test _testEngine for null.
            _testEngine = new EvtaVexTestEngine(_eventAggregator, RegionNames.EvtaVexPlotRegion);

            _testEngine.AddUserTestProcedure("User test mode");

            // Select first test procedure if any is in the target IEnumerable
            // A user TestProcedure shall always be first in the list (is also shall always be present)
            if (_testEngine.Tests.Count > 0)
            {
                // SelectedTestProcedure raises no change notification, so the initial choice is
                // set directly here. TestDone, StartTestModeBtn and StopTestModeBtn read its Name
                // or Type, so they need it to be non-null.
                SelectedTestProcedure = _testEngine.Tests[0];
            }

            // The grid starts with one zero row. ConfigureUserTestCase turns that into a
            // set-position of 0 percent followed by a wait of 0 ms.
            UserTestCase = new ObservableCollection<UserTestStep>()
            {
                new UserTestStep()
                {
                    Id = 0,
                    Step = 0,
                    Time = 0,
                }
            };

            // With _isConnected false and SystemMode still null, this skips the indicator,
            // disables the test, release and status buttons, and publishes a pause for the plot
            // line.
            SetOperationMode(OperationMode.Disconnected);
            OperationModeActive = true;
            // Until a device is connected and its SystemMode is known, the indicator shows the
            // unknown-state image. SetEngineRunningStateIndicator replaces it later.
            IsEngineRunningImg = ENGINE_RUNNING_UNKNOWN_IMG;

        }

        /// <summary>
        /// Plot components of other modules raise the same event, so the region id filters out
        /// everything but the EvtaVex plot.
        /// </summary>
        private void PlotComponentLoadedEvent(string regionId)
        {
            if (regionId == RegionNames.EvtaVexPlotRegion)
            {
                // Assigning the property to its own value looks like a no-op, and the setter
                // returns early when the value is unchanged. The effect that does follow is the
                // SetOperationMode call below, which restarts or stops cyclic reading for the
                // freshly loaded plot region.
                TrendCyclicTransmission = TrendCyclicTransmission;
                // The plot region may load after a test has already started, so the mode is
                // derived from the test engine rather than assumed to be Operation.
                SetOperationMode(_testEngine.IsTestRunning() ? OperationMode.Test : OperationMode.Operation);
            }
        }

        /// <summary>
        /// SetOperationMode takes the device state from the cached SystemMode symbol, and nothing
        /// is read from the device here. Without a selected device the event changes nothing.
        /// </summary>
        private void SystemModeChanged(SystemModeState systemMode)
        {
            // Update Start/Stop buttons
            if (_selectedDevice != null)
            {
                SetOperationMode(_testEngine.IsTestRunning() ? OperationMode.Test : OperationMode.Operation);
            }
        }

        /// <summary>
        /// Handles device-type changes. Leaving EvtaVex tears down the trend state, while selecting
        /// EvtaVex only re-arms that teardown. The previously selected trends are not restored.
        /// </summary>
        private void DeviceTypeSelected(ActiveDeviceType deviceType)
        {
            if (deviceType != ActiveDeviceType.EvtaVex)
            {
                // trendsCleared makes the teardown run once per switch away from this device type.
                // It is reset when this device type is selected again.
                if (!trendsCleared)
                {
                    // The plotter is told first that this region stops reading, then the flags are
                    // cleared, and only then are the plot lines removed.
                    _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, false));
                    // All trend flags are cleared through their setters, so each one also removes
                    // its symbol from the plotter before clearTrend empties the list.
                    TrendCyclicTransmission =
                    TrendActualPositionEncoder = TrendActualPositionMotorController =
                    TrendHomingStatus = TrendSystemMode = TrendSystemStatus =
                    TrendSupplyVoltage = TrendSupplyCurrent = TrendTemperatureOfPcb = false;
                    // Each of these setter calls, like those in the chain above, ends in
                    // UpdateTrendPlot. The shrinking list is therefore republished several times
                    // before clearTrend removes the lines.
                    TrendTargetPosition = TrendTargetPositionUnreleased = false;
                    _trendPlotterInterface.clearTrend();
                    trendsCleared = true;
                }
            }
            else
            {
                // Re-arming here means the next switch to another device type tears the trends
                // down again.
                trendsCleared = false;
            }
        }

        /// <summary>
        /// Runs on a background thread (see the subscription) when the engine reports a finished
        /// test. Results for other regions are ignored.
        /// </summary>
        private void TestDone(TestResult testResult)
        {
            if (testResult.RegionId.Equals(RegionNames.EvtaVexPlotRegion))
            {
                // The plot line is paused before the mode switch, so the test's trace stays frozen
                // for inspection.
                _eventAggregator.GetEvent<IsPausedLineEvent>().Publish(new Pair<string, bool>(testResult.RegionId, true));

                // The message joins the procedure name and the result's description directly. A
                // failure appends the exception text on a new line.
                string testFinishedMsg = "Test " + SelectedTestProcedure.Name + testResult.Description;
                if (!testResult.IsSuccess)
                {
                    testFinishedMsg += "\n" + testResult.ExceptionDescription;
                }

                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/testFinishedMsg, /*longDescription*/"Test Finished.", UrgencyLevel.Information));

                // SystemMode is refreshed from the device first, because the Operation branch of
                // SetOperationMode chooses the trend, release and status settings from its value.
                ReadDeviceMode();

                SetOperationMode(OperationMode.Operation);
                // Renotifies the unit-dependent display values, which the test has moved while it
                // ran.
                updateOperationTab();
                // After a test the timer returns to the normal trend interval that
                // StartTestModeBtn replaced with the test interval.
                _trendReadTimer.Interval = new TimeSpan(0, 0, 0, 0, _TrendCycleTime);
            }
        }

        /// <summary>
        /// The view state is stored on every change, because SystemOnline acts only while the
        /// operation view is shown.
        /// </summary>
        private void ViewStateChanged(ViewState viewState)
        {
            _viewState = viewState;
            if (_viewState == ViewState.DeviceOperation && _selectedDevice != null)
            {
                if (_isConnected)
                {
                    try
                    {
                        // Read updates the passed symbol in place. MSStepMode feeds the degree
                        // conversions, and ControllingType decides the master-enable state below.
                        _communicationService.GetChannel(SelectedDevice, false).Read(configurationItem.MSStepMode);
                        _communicationService.GetChannel(SelectedDevice, false).Read(ControllingType);
                    }
                    catch (CommunicationException ex)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                    }
                }
                // ControllingType is read from its cached value even when offline or when the read
                // failed. The master-enable control is allowed only when the controlling type
                // equals 0.
                MasterEnableIsEnable = ControllingType.Value == 0;
            }
        }

        /// <summary>
        /// _isConnected must be set before SetOperationMode, which otherwise forces Disconnected.
        /// The mode becomes Test if a test is still running, else Operation. The connected device
        /// passed in is not compared with the selected one, and with no EvtaVex device selected the
        /// event leaves _isConnected false.
        /// </summary>
        private void DevConnected(Device obj)
        {
            if (_selectedDevice != null)
            {
                _isConnected = true;
                SetOperationMode(_testEngine.IsTestRunning() ? OperationMode.Test : OperationMode.Operation);
            }
        }

        private void SystemOnline(bool isOnline)
        {
            // Going online is acted on only while the operation view is visible and a device is
            // selected. Going offline changes nothing here.
            if (_viewState == ViewState.DeviceOperation && _selectedDevice != null)
            {
                if (isOnline)
                {
                    try
                    {
                        // Both reads refresh the symbols in place. A failure in the first one
                        // skips the second, and the values used below are then whatever the
                        // symbols last held.
                        _communicationService.GetChannel(SelectedDevice, false).Read(MaxTravelDistSteps);
                        _communicationService.GetChannel(SelectedDevice, false).Read(ControllingType);
                    }
                    catch (CommunicationException ex)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                    }
                    MasterEnableIsEnable = ControllingType.Value == 0;
                    // The set-position limit follows the device's maximum travel, which is re-read
                    // when the system comes online.
                    SetPosition.MaxValue = MaxTravelDistSteps.Value;
                }
            }
        }
        /// <summary>
        /// A running test is stopped before the connection flag drops, since the engine was handed
        /// the device's channel when it started. SetOperationMode(Disconnected) then stops cyclic
        /// reading, disables the buttons and pauses the plot line.
        /// </summary>
        private void DevDisconnected(Device obj)
        {
            if (_selectedDevice != null)
            {
                if (_testEngine.IsTestRunning())
                {
                    _testEngine.StopTests();
                }

                _isConnected = false;
                SetOperationMode(OperationMode.Disconnected);
            }
        }
        /// <summary>
        /// Sends the Start symbol. The confirmation appears only after Write returns without
        /// throwing, and ReadDeviceMode then refreshes the cached SystemMode. Protocol errors
        /// become a status-bar error, and other communication failures go to
        /// CommunicationExceptionEvent for the shared handler.
        /// </summary>
        private void StartBtn()
        {
            if (_isConnected)
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(Start);
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Start command has been sent to the device.",/*longDescription*/"Command sent.", UrgencyLevel.Information));
                    ReadDeviceMode();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// Same sequence as StartBtn, writing the StartWRefRun symbol: write, confirm, then refresh
        /// SystemMode.
        /// </summary>
        private void StartWRefRunBtn()
        {
            if (_isConnected)
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(StartWRefRun);
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Start with reference run command has been sent to the device.",/*longDescription*/"Command sent.", UrgencyLevel.Information));
                    ReadDeviceMode();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// Same sequence as StartBtn, writing the RefRun symbol. Nothing happens while
        /// disconnected.
        /// </summary>
        private void RefRunBtn()
        {
            if (_isConnected)
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(RefRun);
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Reference run command has been sent to the device.", /*longDescription*/"Command sent.", UrgencyLevel.Information));
                    ReadDeviceMode();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// Same sequence as StartBtn, writing the Stop symbol and then reading back SystemMode.
        /// </summary>
        private void StopBtn()
        {
            if (_isConnected)
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(Stop);
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Stop command has been sent to the device.", /*longDescription*/"Command sent.", UrgencyLevel.Information));
                    ReadDeviceMode();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// Same sequence as StartBtn, writing the StopMotion symbol and then reading back
        /// SystemMode.
        /// </summary>
        private void StopMotionBtn()
        {
            if (_isConnected)
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(StopMotion);
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Stop motion command has been sent to the device.", /*longDescription*/"Command sent.", UrgencyLevel.Information));
                    ReadDeviceMode();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// Writes the user's set position to the device. Both writes are in one try, so when the
        /// first write throws, the Release write and the confirmation are both skipped.
        /// </summary>
        private void ReleaseBtn()
        {
            if (_isConnected)
            {
                try
                {
                    // Looked up again here instead of using the configurationItem field.
                    // SingleOrDefault throws if the device holds more than one such item.
                    EvtaVexConfigurationItem configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is EvtaVexConfigurationItem).Select(i => i as EvtaVexConfigurationItem).SingleOrDefault();
                    // A SetPosInput value above zero selects the two-write path. Zero or a
                    // negative value writes SetPosition alone.
                    bool SetPos4Automation = configurationItem.SetPosInput.Value > 0;

                    // With the set-position input enabled, the value goes through
                    // SetPositionWRelease followed by an explicit Release command. Otherwise,
                    // writing SetPosition alone is the release.
                    if (SetPos4Automation)
                    {
                        // Must write the row fed prescribed set position value (from SetPosition item)
                        SetPositionWRelease.Value = SetPosition.Value;
                        // SetPositionWRelease was loaded from SetPosition just above, so both
                        // writes carry the value the user entered.
                        _communicationService.GetChannel(_selectedDevice).Write(SetPositionWRelease);
                        _communicationService.GetChannel(_selectedDevice).Write(Release);
                    }
                    else
                    {
                        _communicationService.GetChannel(_selectedDevice).Write(SetPosition);
                    }

                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Release position command has been sent to the device.", /*longDescription*/"Command sent.", UrgencyLevel.Information));
                    ReadDeviceMode();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// The confirmation is published before the reads, so it appears even when they fail.
        /// </summary>
        private void GetStatusBtn()
        {
            if (_isConnected)
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Get Status commands are sent to the device.",/*longDescription*/"Command sent.", UrgencyLevel.Information));
                try
                {
                    // Reads the six status symbols in order. The first failing read aborts the
                    // rest, and symbols already read keep their new values.
                    readStatusSymbols();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    try
                    {
                        // If a handler of CommunicationExceptionEvent throws during this publish,
                        // its message goes to the status bar instead of leaving the command.
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                    }
                    catch (Exception ver)
                    {
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ver.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                    }
                }
                catch (Exception e)
                {
                    // Any other exception from the reads is turned into a status-bar error under
                    // the communication-error title.
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/e.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
            }
        }

        /// <summary>
        /// Starts the selected test procedure. When the device starts from the digital input and is
        /// running, the user must first stop it through that input. The check uses the cached
        /// SystemMode, and Retry evaluates it again.
        /// </summary>
        private void StartTestModeBtn()
        {
            if (_isConnected)
            {
                // The loop exists only so that Retry in the message box can re-check the engine
                // state. Every other path leaves through the break at the end.
                bool doTestModeStartRetry = true;
                while (doTestModeStartRetry)
                {
                    doTestModeStartRetry = false;
                    // ---- Stop attributes check code ----
                    if (configurationItem.StartSource.Value == ((byte)StartSources.ExternalUsingD2))
                    {
                        if (IsEngineRunning((SystemModeState)SystemMode.Value))
                        {
                            WPFMessageBoxResult result = WPFMessageBoxView.Show(
                                    "To start the test mode please change the level of the digital input to stop the device.",
                                    "Test mode start problem",
                                    WPFMessageBoxButtons.RetryCancel);
                            if (result == WPFMessageBoxResult.Cancel)
                            {
                                // Cancel the test mode reset flow
                                break;
                            }
                            else
                            {
                                // Repeat the testmode reset flow from the beginning
                                doTestModeStartRetry = true;
                                continue;
                            }
                        }
                    }
                    // ---- Stop attributes check code end ----

                    try
                    {
                        // Only the user test is rebuilt from the grid. Predefined procedures keep
                        // their own schedule.
                        if (SelectedTestProcedure.Type == TestType.UserTest)
                        {
                            // Passes the current grid, loop flag and idle time, so edits made
                            // since the last run are used.
                            ConfigureUserTestCase(SelectedTestProcedure, UserTestCase, LoopUserTestCase, LoopUserTestCaseIdleTime);
                        }

                        // The trend data is cleared and the timer switches to the faster test
                        // interval only when the engine accepted the start.
                        if (_testEngine.StartTest(SelectedTestProcedure, _communicationService.GetChannel(_selectedDevice), configurationItem, operationItems))
                        {
                            // start successful!
                            _trendPlotterInterface.clearTrendData();
                            // From here on the timer ticks at the test interval, until TestDone
                            // restores _TrendCycleTime.
                            _trendReadTimer.Interval = new TimeSpan(0, 0, 0, 0, _TestModeTrendCycleTime);
                        }
                        // The mode is re-evaluated even if the start was refused, so the buttons
                        // reflect the real engine state.
                        SetOperationMode(_testEngine.IsTestRunning() ? OperationMode.Test : OperationMode.Operation);
                    }
                    catch (TestException tex)
                    {
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().
                            Publish(new StatusbarMessage(tex.Message, "Test initialization failed", UrgencyLevel.Error));
                    }
                    catch (CommunicationProtocolErrorException ce)
                    {
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                    new StatusbarMessage(ce.Message, LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                    }
                    catch (CommunicationException ex)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                    }
                    // Reached after any outcome of the start attempt, including a refused start or
                    // a caught exception, and leaves the retry loop.
                    break;
                }
            }
        }

        /// <summary>
        /// The stopped message is shown before StopTests is called, so it appears even if stopping
        /// throws a communication error.
        /// </summary>
        private void StopTestModeBtn()
        {
            if (_isConnected)
            {
                try
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(/*shortDescription*/"Test " + SelectedTestProcedure.Name + " stopped.", /*longDescription*/"Command sent.", UrgencyLevel.Information));
                    _testEngine.StopTests();
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        /// <summary>
        /// Builds the user schedule as pairs of set-position and wait steps. For example, rows (30
        /// %, 30 s) and (80 %, 40 s) with looping and a 5 s idle give SetTarget, Wait 30000,
        /// SetTarget, Wait 40000, Wait 5000, Goto 0. The display total of 75 s is capped to 60000
        /// ms.
        /// </summary>
        private void ConfigureUserTestCase(TestProcedure proc, ObservableCollection<UserTestStep> testCase, bool loopTestCase, int loopIdleTime)
        {
            // The running total counts seconds: each Time unit becomes a wait of
            // TREND_READ_DEFAULT_INTERVAL_MS, which is 1000 ms.
            int testModeTimeLengthSeconds = 0;
            // The schedule is rebuilt from scratch on every start, so edits made to the grid since
            // the last run take effect.
            proc.TestSchedule.Clear();
            foreach (UserTestStep userTestStep in testCase)
            {
                // Step is a target position in percent, so it is clamped in place to 0..100. The
                // user's grid therefore shows the corrected value afterwards.
                if (userTestStep.Step > 100)
                {
                    userTestStep.Step = 100;
                }
                else if (userTestStep.Step < 0)
                {
                    userTestStep.Step = 0;
                }

                // The row's step goes in as a percent, together with SetPosition's MaxValue and
                // the percent unit, so the target is relative to the current travel range.
                var testStepSetTargetPosition = new TestStepSetTargetPosition(operationItems.SetPosition, userTestStep.Step, operationItems.SetPosition.MaxValue, TestStepSetTargetPosition.PositionUnit.Procent);
                proc.AddTestStep(testStepSetTargetPosition);
                if (userTestStep.Time < 0)
                {
                    userTestStep.Time = 0;
                }
                // Time is given in seconds. For example, Time = 5 becomes TestStepWait(5000).
                var testStepWait = new TestStepWait((userTestStep.Time) * TREND_READ_DEFAULT_INTERVAL_MS);
                proc.AddTestStep(testStepWait);
                // Only the wait times count toward the display window. Set-position steps add no
                // time.
                testModeTimeLengthSeconds += userTestStep.Time;
            }

            if (loopTestCase)
            {
                // A loop with no idle time still adds 10 s to the display window so the repeat is
                // visible. The goto to index 0 then restarts from the first set-position step.
                if (loopIdleTime != 0)
                {
                    var testStepWait = new TestStepWait((loopIdleTime) * TREND_READ_DEFAULT_INTERVAL_MS);
                    proc.AddTestStep(testStepWait);
                    testModeTimeLengthSeconds += loopIdleTime;
                }
                else // If loop without idle. 10s pad.
                    testModeTimeLengthSeconds += 10;

                // The goto is appended last, so the loop covers every set-position and wait step,
                // including the idle wait.
                var gotoTestStep = new TestStepGoto(0);
                proc.AddTestStep(gotoTestStep);
            }

            // The trend display window is bounded to 20..60 s. For example, two steps of 5 s with
            // no loop total 10, which is raised to 20 and gives 20000 ms.
            if (testModeTimeLengthSeconds < 20)
            {
                testModeTimeLengthSeconds = 20;
            }
            if (testModeTimeLengthSeconds > 60)
            {
                testModeTimeLengthSeconds = 60;
            }

            // For example, 45 s becomes 45000 ms. The 1000 ms trend constant doubles here as the
            // seconds-to-milliseconds factor.
            proc.TrendDisplayTimeMs = testModeTimeLengthSeconds * TREND_READ_DEFAULT_INTERVAL_MS;
        }

        /// <summary>
        /// Read device mode stated on the device to local attribute.
        /// </summary>
        private void ReadDeviceMode()
        {
            // Only SystemMode is read, and this method raises no notification itself. The mode
            // buttons and indicator pick up the new value at the next SetOperationMode.
            if (_isConnected)
            {
                try
                {
                    // Errors are reported but not rethrown, so command handlers that call this
                    // after a successful write do not report a read failure as a failed command.
                    _communicationService.GetChannel(_selectedDevice).Read(SystemMode);
                }
                catch (CommunicationProtocolErrorException ce)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                new StatusbarMessage(/*shortDescription*/ce.Message, /*longDescription*/ LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                }
                catch (CommunicationException ex)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                }
            }
        }

        #endregion Constructor

        #region Attributes
        /// <summary>
        /// Shared bus for all cross-module traffic. It is also handed to the plotter manager and
        /// the test engine.
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Supplies the per-device channel for every read and write in this class.
        /// </summary>
        public ICommunicationService _communicationService;
        /// <summary>
        /// Both item sets are looked up in DeviceNodeSelected and are null until an EvtaVex device
        /// is selected. getMaxAngle, StartTestModeBtn and ConfigureUserTestCase need them set.
        /// </summary>
        private EvtaVexConfigurationItem configurationItem;
        /// <summary>
        /// Replaced again in DeviceItemsUploaded after an upload or download of operation items.
        /// </summary>
        private EvtaVexOperationItem operationItems;
        private EvtaVexDevice _selectedDevice;
        /// <summary>
        /// Set by DevConnected and cleared by DevDisconnected. SetOperationMode, each command
        /// handler and the measurement Display properties consult it.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Last ViewState received. SystemOnline and ViewStateChanged compare it with
        /// DeviceOperation.
        /// </summary>
        private ViewState _viewState;
        private LinearFunctionConverter lineFuncConverter;
        private TrendPlotterManager _trendPlotterInterface;
        private DispatcherTimer _trendReadTimer;
        private EvtaVexTestEngine _testEngine;
        private bool trendsCleared;
        /// <summary>
        /// Backing field of OpMode. It starts at Configuration, the enum's first value, until the
        /// constructor's SetOperationMode sets Disconnected.
        /// </summary>
        private OperationMode _operationMode;
        #endregion  Attributes

        /// <summary>
        /// Floor for both cycle-time setters. Shorter intervals are raised to it.
        /// </summary>
        private const int TREND_READ_MIN_INTERVAL_MS = 100;
        /// <summary>
        /// Normal trend interval, also used as the seconds-to-milliseconds factor in
        /// ConfigureUserTestCase.
        /// </summary>
        private const int TREND_READ_DEFAULT_INTERVAL_MS = 1000;
        /// <summary>
        /// Initial test-mode interval, applied to the timer when a test starts successfully.
        /// </summary>
        private const int TEST_MODE_TREND_READ_DEFAULT_INTERVAL_MS = 100;

        #region Device

        /// <summary>
        /// Selected Device
        /// </summary>
        public EvtaVexDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        public void dynamicUpdate()
        {
            if (_communicationService.GetIsOnline())
            {
            }
        }

        /// <summary>
        /// Device Node Selection event.
        /// </summary>
        /// <param name="selectedDevice"></param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The as-cast yields null for any other device type. Selecting a foreign node
            // therefore clears SelectedDevice, while configurationItem and operationItems keep
            // their previous values.
            SelectedDevice = selectedDevice as EvtaVexDevice;
            if (SelectedDevice != null)
            {
                // SingleOrDefault gives null when the device holds no such item and throws when it
                // holds more than one.
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is EvtaVexConfigurationItem).Select(i => i as EvtaVexConfigurationItem).SingleOrDefault();
                operationItems = SelectedDevice.OperationItems.Where(i => i is EvtaVexOperationItem).Select(i => i as EvtaVexOperationItem).SingleOrDefault();
                // Order matters here. SetOperationItemsValues fills the SetPosition and
                // MaxTravelDistSteps used just below, and SetMeasurementsValues fills the
                // SystemMode that SetOperationMode reads later.
                SetOperationItemsValues();
                SetMeasurementsValues();
                // This must follow SetOperationItemsValues, since SetPosition and
                // MaxTravelDistSteps are assigned there.
                SetPosition.MaxValue = MaxTravelDistSteps.Value;
                // Raises change notifications for every unit-dependent value, so the view shows
                // the new device's symbols.
                updateOperationTab();

                // Auto-update of the trend view is switched off whenever a device is selected.
                _eventAggregator.GetEvent<IsTrendViewAutoUpdating>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, false));
            }
        }

        /// <summary>
        /// Only the event's device type is checked, and the items are taken from SelectedDevice.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is EvtaVexDevice)
            {
                operationItems = SelectedDevice.OperationItems.Where(i => i is EvtaVexOperationItem).Select(i => i as EvtaVexOperationItem).SingleOrDefault();

                // MaxTravelDistSteps is taken from the current configurationItem, and an existing
                // set point above the new maximum is pulled down to it.
                MaxTravelDistSteps = configurationItem.MaxTravelDistSteps;
                // MaxValue is changed in place, which raises no property change, hence the
                // explicit PositionMaxVal notification below. For example, lowering the maximum
                // from 4000 to 3000 pulls a set point of 3500 down to 3000.
                SetPosition.MaxValue = MaxTravelDistSteps.Value;
                if (SetPosition.Value > SetPosition.MaxValue)
                {
                    SetPosition.Value = SetPosition.MaxValue;
                }

                OnPropertyChanged("PositionMaxVal");
            }
        }

        /// <summary>
        /// Sets all values for the Operation tab, all except the Measurements.
        /// </summary>
        private void SetOperationItemsValues()
        {
            // Each assignment goes through a property setter, so the view is notified of every
            // replaced symbol. The configuration symbols come first, then the operation symbols.
            IsConfigurationMode = configurationItem.IsConfigurationMode;
            MaxTravelDistSteps = configurationItem.MaxTravelDistSteps;
            ControllingType = configurationItem.ControllingType;
            StepMotorType = configurationItem.StepMotorType;

            // Symbol is a reference type (its Value is assigned through property getters), so
            // these are the same objects held in operationItems. Editing SetPosition here changes
            // the symbol the test steps use.
            MasterEnabled = operationItems.MasterEnabled;
            Start = operationItems.Start;
            StartWRefRun = operationItems.StartWRefRun;
            RefRun = operationItems.RefRun;
            Stop = operationItems.Stop;
            StopMotion = operationItems.StopMotion;
            Release = operationItems.Release;
            SetPosition = operationItems.SetPosition;
            TargetPosition = operationItems.TargetPosition;
            ActualPosition = operationItems.ActualPosition;
            ActualPositionMotorController = operationItems.ActualPositionMotorController;
            TargetPositionUnreleased = operationItems.TargetPositionUnreleased;
            SetPositionWRelease = operationItems.SetPositionWRelease;
        }

        /// <summary>
        /// Sets all values for the measurements in the Operation tab.
        /// </summary>
        private void SetMeasurementsValues()
        {
            // The SystemMode assigned here is the one SetOperationMode, the indicator and the
            // test-start check use from then on.
            SupplyVoltage = operationItems.SupplyVoltage;
            SupplyCurrent = operationItems.SupplyCurrent;
            TemperatureOfPcb = operationItems.TemperatureOfPcb;
            SystemMode = operationItems.SystemMode;
            SystemStatus = operationItems.SystemStatus;
            HomingStatus = operationItems.HomingStatus;
        }
        #endregion Device

        #region Operation tab properties

        /// <summary>
        /// Commands
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }
        public DelegateCommand StartWRefRunCommand { get; private set; }
        public DelegateCommand RefRunCommand { get; private set; }
        public DelegateCommand StopCommand { get; private set; }
        public DelegateCommand StopMotionCommand { get; private set; }
        public DelegateCommand ReleaseCommand { get; private set; }
        public DelegateCommand GetStatusCommand { get; private set; }
        public DelegateCommand StartTestModeCommand { get; private set; }
        public DelegateCommand StopTestModeCommand { get; private set; }

        /// <summary>
        /// Private mode state. The setter notifies MasterEnableIsEnable and MasterEnabledButton
        /// because both getters combine their stored flag with OpMode.
        /// </summary>
        private OperationMode OpMode
        {
            get
            {
                return _operationMode;
            }
            set
            {
                _operationMode = value;
                OnPropertyChanged("MasterEnableIsEnable");
                OnPropertyChanged("MasterEnabledButton");
            }
        }
        public Symbol<int> IsConfigurationMode
        {
            get
            {
                return _IsConfigurationMode;
            }
            set
            {
                _IsConfigurationMode = value;
                OnPropertyChanged("IsConfigurationMode");
            }
        }
        private Symbol<int> _IsConfigurationMode;
        public bool OperationModeActive
        {
            get
            {
                return _OperationModeActive;
            }
            set
            {
                _OperationModeActive = value;
                OnPropertyChanged("OperationModeActive");
            }
        }
        private bool _OperationModeActive;

        public bool TestModeActive
        {
            get
            {
                return _TestModeActive;
            }
            set
            {
                _TestModeActive = value;
                OnPropertyChanged("TestModeActive");
            }
        }
        private bool _TestModeActive;

        /// <summary>
        /// MaxTravelDistSteps symbol
        /// </summary>
        public Symbol<int> MaxTravelDistSteps
        {
            get
            {
                return _MaxTravelDistSteps;
            }
            set
            {
                _MaxTravelDistSteps = value;
                OnPropertyChanged("MaxTravelDistSteps");
            }
        }
        private Symbol<int> _MaxTravelDistSteps;

        /// <summary>
        /// A ControllingType value of 0 is the only one that allows master enable. See
        /// ViewStateChanged and SystemOnline.
        /// </summary>
        public Symbol<Byte> ControllingType
        {
            get
            {
                return _ControllingType;
            }
            set
            {
                _ControllingType = value;
                OnPropertyChanged("ControllingType");
            }
        }
        private Symbol<Byte> _ControllingType;

        /// <summary>
        /// The command symbols are written as they are by the button handlers, and their values are
        /// not changed in this class.
        /// </summary>
        public Symbol<string> Start
        {
            get
            {
                return _Start;
            }
            set
            {
                _Start = value;
                OnPropertyChanged("Start");
            }
        }
        private Symbol<string> _Start;

        public Symbol<string> StartWRefRun
        {
            get
            {
                return _StartWRefRun;
            }
            set
            {
                _StartWRefRun = value;
                OnPropertyChanged("StartWRefRun");
            }
        }
        private Symbol<string> _StartWRefRun;

        public Symbol<string> RefRun
        {
            get
            {
                return _RefRun;
            }
            set
            {
                _RefRun = value;
                OnPropertyChanged("RefRun");
            }
        }
        private Symbol<string> _RefRun;

        public Symbol<string> Stop
        {
            get
            {
                return _Stop;
            }
            set
            {
                _Stop = value;
                OnPropertyChanged("Stop");
            }
        }
        private Symbol<string> _Stop;

        public Symbol<string> StopMotion
        {
            get
            {
                return _StopMotion;
            }
            set
            {
                _StopMotion = value;
                OnPropertyChanged("StopMotion");
            }
        }
        private Symbol<string> _StopMotion;

        public bool MasterEnableIsEnable
        {
            get
            {
                // The button stays enabled only in Operation mode, whatever was last assigned. The
                // OpMode setter raises change notifications so bindings re-query this value.
                return _MasterEnableIsEnable && OpMode == OperationMode.Operation;
            }
            set
            {
                _MasterEnableIsEnable = value;
                OnPropertyChanged("MasterEnableIsEnable");
            }
        }
        private bool _MasterEnableIsEnable;

        public Symbol<string> StartTestMode
        {
            get
            {
                return _StartTestMode;
            }
            set
            {
                _StartTestMode = value;
                OnPropertyChanged("StartTestMode");
            }
        }
        private Symbol<string> _StartTestMode;

        public Symbol<string> Release
        {
            get
            {
                return _Release;
            }
            set
            {
                _Release = value;
                OnPropertyChanged("Release");
            }
        }
        private Symbol<string> _Release;

        public Symbol<Byte> MasterEnabled
        {
            get
            {
                return _MasterEnabled;
            }
            set
            {
                _MasterEnabled = value;
                OnPropertyChanged("MasterEnabled");
            }
        }
        private Symbol<Byte> _MasterEnabled;

        /// <summary>
        /// Like MasterEnableIsEnable, this is true only while OpMode is Operation, whatever value
        /// was assigned.
        /// </summary>
        public bool MasterEnabledButton
        {
            get
            {
                return _MasterEnabledButton && OpMode == OperationMode.Operation;
            }
            set
            {
                _MasterEnabledButton = value;
                OnPropertyChanged("MasterEnabledButton");
            }
        }
        private bool _MasterEnabledButton;

        public Symbol<Byte> StepMotorType
        {
            get
            {
                return _StepMotorType;
            }
            set
            {
                _StepMotorType = value;
                OnPropertyChanged("StepMotorType");
            }
        }
        private Symbol<Byte> _StepMotorType;

        /// <summary>
        /// Holds one of the three image paths at the end of the class, chosen by
        /// SetEngineRunningStateIndicator.
        /// </summary>
        public String IsEngineRunningImg
        {
            get
            {
                return _IsEngineRunningImg;
            }
            set
            {
                _IsEngineRunningImg = value;
                OnPropertyChanged("IsEngineRunningImg");
            }
        }
        private String _IsEngineRunningImg;

        /// <summary>
        /// The setter also notifies the unit-dependent views, because replacing the symbol changes
        /// both the value and the range they are computed from.
        /// </summary>
        public Symbol<int> SetPosition
        {
            get
            {
                return _SetPosition;
            }
            set
            {
                _SetPosition = value;
                OnPropertyChanged("SetPosition");
                OnPropertyChanged("DisplaySetPosition");
                OnPropertyChanged("PositionMaxVal");
            }
        }

        public double DisplaySetPosition
        {
            get
            {
                // PositionUnitIndex 0 is steps, 1 is percent, and anything else is degrees. The
                // same mapping is used in every display and scaling switch below.
                switch (PositionUnitIndex)
                {
                    case 0:
                        return SetPosition.Value;
                    case 1:
                        // Percent is rounded to one decimal. For example, 1234 steps out of
                        // 0..4000 becomes 30.9 (30.85 rounded half to even).
                        return Math.Round(convertToProcent(SetPosition.Value, SetPosition.MinValue, SetPosition.MaxValue), 1);
                    default:
                        return convertToDegree(SetPosition.Value, SetPosition.MinValue, SetPosition.MaxValue);
                }
            }
            // Converts the entered value back to steps. For example, with range 0..4000, entering
            // 25 percent stores 1000, and entering 90 degrees against a 450° maximum stores 800.
            set
            {
                switch (PositionUnitIndex)
                {
                    case 0:
                        // Casting to int truncates toward zero, so 12.7 steps becomes 12.
                        SetPosition.Value = (int)value;
                        break;
                    case 1:
                        SetPosition.Value = (int)convertFromProcent(value, SetPosition.MinValue, SetPosition.MaxValue);
                        break;
                    default:
                        SetPosition.Value = (int)convertFromDegree(value, SetPosition.MinValue, SetPosition.MaxValue);
                        break;
                }
                OnPropertyChanged("DisplaySetPosition");
            }
        }
        private Symbol<int> _SetPosition;

        /// <summary>
        /// Only DisplayTargetPosition is exposed, so the setter notifies just that display
        /// property.
        /// </summary>
        private Symbol<int> TargetPosition
        {
            get
            {
                return _TargetPosition;
            }
            set
            {
                _TargetPosition = value;
                OnPropertyChanged("DisplayTargetPosition");
            }
        }
        public double DisplayTargetPosition
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0:
                        return TargetPosition.Value;
                    case 1:
                        // Every position is scaled against SetPosition's range, not its own
                        // symbol's range.
                        return Math.Round(convertToProcent(TargetPosition.Value, SetPosition.MinValue, SetPosition.MaxValue), 1);
                    default:
                        return convertToDegree(TargetPosition.Value, SetPosition.MinValue, SetPosition.MaxValue);
                }
            }
        }
        private Symbol<int> _TargetPosition;

        private Symbol<int> ActualPosition
        {
            get
            {
                return _ActualPosition;
            }
            set
            {
                _ActualPosition = value;
                OnPropertyChanged("DisplayActualPosition");
            }
        }
        public double DisplayActualPosition
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0:
                        return ActualPosition.Value;
                    case 1:
                        return Math.Round(convertToProcent(ActualPosition.Value, SetPosition.MinValue, SetPosition.MaxValue), 1);
                    default:
                        return convertToDegree(ActualPosition.Value, SetPosition.MinValue, SetPosition.MaxValue);
                }
            }
        }
        private Symbol<int> _ActualPosition;

        private Symbol<int> ActualPositionMotorController
        {
            get
            {
                return _ActualPositionMotorController;
            }
            set
            {
                _ActualPositionMotorController = value;
                OnPropertyChanged("DisplayActualPositionMotorController");
            }
        }
        public double DisplayActualPositionMotorController
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0:
                        return ActualPositionMotorController.Value;
                    case 1:
                        return Math.Round(convertToProcent(ActualPositionMotorController.Value, SetPosition.MinValue, SetPosition.MaxValue), 1);
                    default:
                        return convertToDegree(ActualPositionMotorController.Value, SetPosition.MinValue, SetPosition.MaxValue);
                }
            }
        }
        private Symbol<int> _ActualPositionMotorController;

        private Symbol<int> TargetPositionUnreleased
        {
            get
            {
                return _TargetPositionUnreleased;
            }
            set
            {
                _TargetPositionUnreleased = value;
                OnPropertyChanged("DisplayTargetPositionUnreleased");
            }
        }
        public double DisplayTargetPositionUnreleased
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0:
                        return TargetPositionUnreleased.Value;
                    case 1:
                        return Math.Round(convertToProcent(TargetPositionUnreleased.Value, SetPosition.MinValue, SetPosition.MaxValue), 1);
                    default:
                        return convertToDegree(TargetPositionUnreleased.Value, SetPosition.MinValue, SetPosition.MaxValue);
                }
            }
        }
        private Symbol<int> _TargetPositionUnreleased;

        /// <summary>
        /// Upper bound for the set-position input in the chosen unit: SetPosition.MaxValue steps,
        /// 100 percent, or the computed maximum angle.
        /// </summary>
        public double PositionMaxVal
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0:
                        return SetPosition.MaxValue;
                    case 1:
                        return 100;
                    default:
                        // The degree maximum depends on the step mode and the motor type. See
                        // getMaxAngle.
                        return getMaxAngle(configurationItem.MSStepMode.Value);
                }
            }
        }

        public Symbol<int> SetPositionWRelease
        {
            get
            {
                return _SetPositionWRelease;
            }
            set
            {
                _SetPositionWRelease = value;
                OnPropertyChanged("SetPositionWRelease");
            }
        }
        private Symbol<int> _SetPositionWRelease;

        /// <summary>
        /// Multiplier given to newly created position trends. updateTrendScaling keeps it in step
        /// with PositionUnitIndex, and it starts at 1.0 for steps.
        /// </summary>
        private double _currentPositionScaleFactor = 1.0;
        public int PositionUnitIndex
        {
            get
            {
                return _PositionUnitIndex;
            }
            set
            {
                _PositionUnitIndex = value;
                // The display values are renotified first, then the trend factors are recomputed.
                // Finally the plot list is republished, so existing lines take the new factors.
                updateOperationTab();
                updateTrendScaling();

                if (_trendPlotterInterface != null)
                    _trendPlotterInterface.UpdateTrendPlot();
            }
        }
        private int _PositionUnitIndex;

        /// <summary>
        /// Recomputes the steps-to-unit factor used by the position trends and pushes it into their
        /// existing containers.
        /// </summary>
        private void updateTrendScaling()
        {
            // Before a device is selected SetPosition is null. The configurationItem field is
            // still dereferenced here, though.
            if (SetPosition != null && configurationItem.MSStepMode != null)
            {

                switch (PositionUnitIndex)
                {
                    case 0: //steps
                        _currentPositionScaleFactor = 1.0;
                        break;
                    case 1: //percent
                        // Plot scale factors turn raw steps into the chosen unit. For example,
                        // with MaxValue 4000, percent gives 100/4000 = 0.025 per step.
                        _currentPositionScaleFactor = 100.0 / SetPosition.MaxValue;
                        break;
                    default: //degrees
                        // Degrees use the full-travel angle divided by the step count. For
                        // example, 450° over 4000 steps gives 0.1125 per step.
                        _currentPositionScaleFactor = getMaxAngle(configurationItem.MSStepMode.Value) / SetPosition.MaxValue;
                        break;
                }

                // Only existing, enabled containers are rescaled. Newly enabled trends take
                // _currentPositionScaleFactor when they are created.
                if (TrendTargetPosition && _TargetPositionTrendContainer != null)
                {
                    _TargetPositionTrendContainer.ScaleFactor = _currentPositionScaleFactor;
                    _TargetPositionTrendContainer.Unit = PositionUnit;
                }

                if (TrendActualPositionMotorController && _ActualPositionMotorControllerTrendContainer != null)
                {
                    _ActualPositionMotorControllerTrendContainer.ScaleFactor = _currentPositionScaleFactor;
                    _ActualPositionMotorControllerTrendContainer.Unit = PositionUnit;
                }

                if (TrendActualPositionEncoder && _ActualPositionEncoderTrendContainer != null)
                {
                    _ActualPositionEncoderTrendContainer.ScaleFactor = _currentPositionScaleFactor;
                    _ActualPositionEncoderTrendContainer.Unit = PositionUnit;
                }

                if (TrendTargetPositionUnreleased && _TargetPositionUnreleasedTrendContainer != null)
                {
                    _TargetPositionUnreleasedTrendContainer.ScaleFactor = _currentPositionScaleFactor;
                    _TargetPositionUnreleasedTrendContainer.Unit = PositionUnit;
                }

            }
        }

        /// <summary>
        /// Raises notifications for every unit-dependent property. The getters recompute from
        /// PositionUnitIndex and the current symbols when the view asks again.
        /// </summary>
        private void updateOperationTab()
        {
            OnPropertyChanged("PositionUnitIndex");
            OnPropertyChanged("PositionUnit");
            OnPropertyChanged("PositionMaxVal");
            OnPropertyChanged("DisplaySetPosition");
            OnPropertyChanged("DisplayTargetPosition");
            OnPropertyChanged("DisplayActualPosition");
            OnPropertyChanged("DisplayActualPositionMotorController");
            OnPropertyChanged("DisplayTargetPositionUnreleased");
        }

        /// <summary>
        /// The result carries a leading space and brackets, such as " [%]", and is also stored as
        /// the Unit of the position trends.
        /// </summary>
        public string PositionUnit
        {
            get
            {
                string result;
                switch (PositionUnitIndex)
                {
                    case 0:
                        result = "Steps";
                        break;
                    case 1:
                        result = "%";
                        break;
                    default:
                        result = "Deg";
                        break;
                }
                return " [" + result + "]";
            }
        }

        /// <summary>
        /// Set by SetOperationMode. It is true only in Operation while the device reports a running
        /// state.
        /// </summary>
        public bool IsReleaseButtonActive
        {
            get
            {
                return _IsReleaseButtonActive;
            }
            set
            {
                _IsReleaseButtonActive = value;
                OnPropertyChanged("IsReleaseButtonActive");
            }
        }
        private bool _IsReleaseButtonActive;

        /// <summary>
        /// Set false only in Test mode, when the test-mode interval controls the timer.
        /// </summary>
        public bool IsTrendCycleTimeEnabled
        {
            get
            {
                return _IsTrendCycleTimeEnabled;
            }
            set
            {
                _IsTrendCycleTimeEnabled = value;
                OnPropertyChanged("IsTrendCycleTimeEnabled");
            }
        }
        private bool _IsTrendCycleTimeEnabled;

        public Symbol<int> SupplyVoltage
        {
            get
            {
                return _SupplyVoltage;
            }
            set
            {
                _SupplyVoltage = value;
                OnPropertyChanged("DisplaySupplyVoltage");
            }
        }
        public double DisplaySupplyVoltage
        {
            get
            {
                if (_isConnected)
                {
                    // The raw voltage is in hundredths of a volt, so 2415 is shown as 24.2 V. The
                    // trend uses ScaleFactor 0.01 to match.
                    return Math.Round(SupplyVoltage.Value / 100.0, 1);
                }
                // While disconnected this shows 0 rather than the last value read.
                return 0;
            }
        }
        private Symbol<int> _SupplyVoltage;

        public Symbol<int> SupplyCurrent
        {
            get
            {
                return _SupplyCurrent;
            }
            set
            {
                _SupplyCurrent = value;
                OnPropertyChanged("DisplaySupplyCurrent");
            }
        }
        public double DisplaySupplyCurrent
        {
            get
            {
                if (_isConnected)
                {
                    // The raw current is in tenths of an ampere, so 35 is shown as 3.5 A. The
                    // trend uses ScaleFactor 0.1.
                    return (SupplyCurrent.Value / 10.0);
                }
                return 0;
            }
        }
        private Symbol<int> _SupplyCurrent;

        public Symbol<int> TemperatureOfPcb
        {
            get
            {
                return _TemperatureOfPcb;
            }
            set
            {
                _TemperatureOfPcb = value;
                OnPropertyChanged("DisplayTemperatureOfPcb");
            }
        }
        public int DisplayTemperatureOfPcb
        {
            get
            {
                if (_isConnected)
                {
                    // The raw temperature is offset by 50, so 75 is shown as 25 °C. The trend uses
                    // Offset -50.
                    return (TemperatureOfPcb.Value - 50);
                }
                return 0;
            }
        }
        private Symbol<int> _TemperatureOfPcb;

        public Symbol<int> HomingStatus
        {
            get
            {
                return _HomingStatus;
            }
            set
            {
                _HomingStatus = value;
                OnPropertyChanged("DisplayHomingStatus");
            }
        }
        /// <summary>
        /// Codes outside the enum give an empty string, and while disconnected the text is N/A.
        /// </summary>
        public String DisplayHomingStatus
        {
            get
            {
                if (_isConnected)
                {
                    switch (HomingStatus.Value)
                    {
                        case (int)HomingStatusEnum.Undone:
                            return "Homing not done";
                        case (int)HomingStatusEnum.Done:
                            return "Homing done";
                        default:
                            return "";
                    }
                }
                return "N/A";
            }
        }
        private Symbol<int> _HomingStatus;

        public Symbol<int> SystemMode
        {
            get
            {
                return _SystemMode;
            }
            set
            {
                _SystemMode = value;
                OnPropertyChanged("DisplaySystemMode");
            }
        }
        public String DisplaySystemMode
        {
            get
            {
                if (_isConnected)
                {
                    // Each SystemModeState case is cast to int, so the raw symbol value is
                    // compared with the enum's numeric values. Unknown codes give an empty string.
                    switch (SystemMode.Value)
                    {
                        case (int)SystemModeState.Configuration:
                            return "Configuration";
                        case (int)SystemModeState.Operation:
                            return "Operation";
                        case (int)SystemModeState.Ready:
                            return "Ready";
                        case (int)SystemModeState.Homing:
                            return "Homing";
                        case (int)SystemModeState.Started:
                            return "Started";
                        default:
                            return "";
                    }
                }
                return "N/A";
            }
        }
        private Symbol<int> _SystemMode;

        public Symbol<int> SystemStatus
        {
            get
            {
                return _SystemStatus;
            }
            set
            {
                _SystemStatus = value;
                OnPropertyChanged("DisplaySystemStatus");
            }
        }
        public String DisplaySystemStatus
        {
            get
            {
                if (_isConnected)
                {
                    switch (SystemStatus.Value)
                    {
                        case (int)SystemStatusEnum.Ok:
                            return "Ok";
                        case (int)SystemStatusEnum.Warning:
                            return "Warning";
                        case (int)SystemStatusEnum.Error:
                            return "Error";
                        default:
                            return "";
                    }
                }
                return "N/A";
            }
        }
        private Symbol<int> _SystemStatus;

        /// <summary>
        /// True in Operation only while the device is not running. Cyclic reading is then off, and
        /// the status is fetched on demand.
        /// </summary>
        public bool IsGetStatusButtonEnabled
        {
            get
            {
                return _IsGetStatusButtonEnabled;
            }
            set
            {
                _IsGetStatusButtonEnabled = value;
                OnPropertyChanged("IsGetStatusButtonEnabled");
            }
        }
        private bool _IsGetStatusButtonEnabled;

        #endregion Operation tab properties

        #region Operation Trend control

        /// <summary>
        /// Switching on starts the timer, announces active reading for the region and republishes
        /// the trend list. Switching off announces inactive reading before stopping the timer.
        /// </summary>
        public bool TrendCyclicTransmission
        {
            get
            {
                return _TrendCyclicTransmission;
            }
            set
            {
                if (_TrendCyclicTransmission != value)
                {
                    // The timer and the read-active event follow only real changes, because the
                    // backing field is compared first.
                    _TrendCyclicTransmission = value;
                    if (value)
                    {
                        _trendReadTimer.Start();
                        _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, true));
                        _trendPlotterInterface.UpdateTrendPlot();
                    }
                    else
                    {
                        _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, false));
                        _trendReadTimer.Stop();
                    }
                }
            }
        }
        private bool _TrendCyclicTransmission;

        public bool TrendActualPositionMotorController
        {
            get
            {
                return _TrendActualPositionMotorController;
            }
            set
            {
                // The setter has no change check. Each true creates and appends a new container,
                // and each false removes the first container holding this symbol.
                _TrendActualPositionMotorController = value;
                if (value)
                {
                    // The Expert-only minimum matches AuthorizationChanged, which switches this
                    // trend off for lower levels.
                    _ActualPositionMotorControllerTrendContainer = new SymbolTrendContainer()
                    {
                        TrendedSymbol = ActualPositionMotorController,
                        IsSystemModeDependant = true,
                        IsPositionUnitDependant = true,
                        ScaleFactor = _currentPositionScaleFactor,
                        MinAuthorizationLevel = AuthorizationLevel.Expert,
                        Unit = PositionUnit
                    };
                    _trendPlotterInterface.addTrendSymbol(_ActualPositionMotorControllerTrendContainer);
                }
                else
                {
                    // removeTrendSymbol matches by the symbol instance, so the symbol must be the
                    // same object that was added.
                    _trendPlotterInterface.removeTrendSymbol(ActualPositionMotorController);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendActualPositionMotorController");
            }
        }
        private bool _TrendActualPositionMotorController;
        private SymbolTrendContainer _ActualPositionMotorControllerTrendContainer;

        public bool TrendActualPositionEncoder
        {
            get
            {
                return _TrendActualPositionEncoder;
            }
            set
            {
                _TrendActualPositionEncoder = value;
                if (value)
                {
                    // Unlike the motor-controller trend, the encoder trend has no authorization
                    // minimum and keeps the default of None.
                    _ActualPositionEncoderTrendContainer = new SymbolTrendContainer()
                    {
                        TrendedSymbol = ActualPosition,
                        IsSystemModeDependant = true,
                        IsPositionUnitDependant = true,
                        ScaleFactor = _currentPositionScaleFactor,
                        Unit = PositionUnit
                    };
                    _trendPlotterInterface.addTrendSymbol(_ActualPositionEncoderTrendContainer);
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(ActualPosition);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendActualPositionEncoder");
            }
        }
        private bool _TrendActualPositionEncoder;
        private SymbolTrendContainer _ActualPositionEncoderTrendContainer;

        public bool TrendTargetPosition
        {
            get
            {
                return _TrendTargetPosition;
            }
            set
            {
                _TrendTargetPosition = value;
                if (value)
                {
                    // Unit-dependent like the other position trends, so updateTrendScaling
                    // rescales this container when the unit changes.
                    _TargetPositionTrendContainer = new SymbolTrendContainer()
                    {
                        TrendedSymbol = TargetPosition,
                        IsSystemModeDependant = true,
                        IsPositionUnitDependant = true,
                        ScaleFactor = _currentPositionScaleFactor,
                        Unit = PositionUnit
                    };
                    _trendPlotterInterface.addTrendSymbol(_TargetPositionTrendContainer);
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(TargetPosition);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendTargetPosition");
            }
        }
        private bool _TrendTargetPosition;
        private SymbolTrendContainer _TargetPositionTrendContainer;

        public bool TrendTargetPositionUnreleased
        {
            get
            {
                return _TrendTargetPositionUnreleased;
            }
            set
            {
                _TrendTargetPositionUnreleased = value;
                if (value)
                {
                    _TargetPositionUnreleasedTrendContainer = new SymbolTrendContainer()
                    {
                        TrendedSymbol = TargetPositionUnreleased,
                        IsSystemModeDependant = true,
                        IsPositionUnitDependant = true,
                        ScaleFactor = _currentPositionScaleFactor,
                        MinAuthorizationLevel = AuthorizationLevel.Expert,
                        Unit = PositionUnit
                    };
                    _trendPlotterInterface.addTrendSymbol(_TargetPositionUnreleasedTrendContainer);
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(TargetPositionUnreleased);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendTargetPositionUnreleased");
            }
        }
        private bool _TrendTargetPositionUnreleased;
        private SymbolTrendContainer _TargetPositionUnreleasedTrendContainer;

        public bool TrendHomingStatus
        {
            get
            {
                return _TrendHomingStatus;
            }
            set
            {
                _TrendHomingStatus = value;
                if (value)
                {
                    // The status and measurement trends are not system-mode dependent, so they are
                    // read in every mode. This one keeps the default scale of 1 and has no unit.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer()
                    {
                        TrendedSymbol = HomingStatus,
                        IsSystemModeDependant = false
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(HomingStatus);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendHomingStatus");
            }
        }
        private bool _TrendHomingStatus;

        public bool TrendSupplyVoltage
        {
            get
            {
                return _TrendSupplyVoltage;
            }
            set
            {
                _TrendSupplyVoltage = value;
                if (value)
                {
                    // The raw value is in hundredths of a volt, hence the factor 0.01. For
                    // example, 2415 plots as 24.15.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer()
                    {
                        TrendedSymbol = SupplyVoltage,
                        IsSystemModeDependant = false,
                        ScaleFactor = 0.01,
                        Unit = "[V]"
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(SupplyVoltage);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendSupplyVoltage");
            }
        }
        private bool _TrendSupplyVoltage;

        public bool TrendSupplyCurrent
        {
            get
            {
                return _TrendSupplyCurrent;
            }
            set
            {
                _TrendSupplyCurrent = value;
                if (value)
                {
                    // The factor 0.1 matches the tenths-of-ampere raw value, so 35 plots as 3.5.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer()
                    {
                        TrendedSymbol = SupplyCurrent,
                        IsSystemModeDependant = false,
                        ScaleFactor = 0.1,
                        Unit = "[A]"
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(SupplyCurrent);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendSupplyCurrent");
            }
        }
        private bool _TrendSupplyCurrent;

        public bool TrendTemperatureOfPcb
        {
            get
            {
                return _TrendTemperatureOfPcb;
            }
            set
            {
                _TrendTemperatureOfPcb = value;
                if (value)
                {
                    // An offset of -50 matches DisplayTemperatureOfPcb, so a raw 75 plots as 25.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer()
                    {
                        TrendedSymbol = TemperatureOfPcb,
                        IsSystemModeDependant = false,
                        Offset = -50,
                        Unit = "[°C]"
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(TemperatureOfPcb);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendTemperatureOfPcb");
            }
        }
        private bool _TrendTemperatureOfPcb;

        public bool TrendSystemMode
        {
            get
            {
                return _TrendSystemMode;
            }
            set
            {
                _TrendSystemMode = value;
                if (value)
                {
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer()
                    {
                        TrendedSymbol = SystemMode,
                        IsSystemModeDependant = false
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(SystemMode);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendSystemMode");
            }
        }
        private bool _TrendSystemMode;

        public bool TrendSystemStatus
        {
            get
            {
                return _TrendSystemStatus;
            }
            set
            {
                _TrendSystemStatus = value;
                if (value)
                {
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer()
                    {
                        TrendedSymbol = SystemStatus,
                        IsSystemModeDependant = false
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(SystemStatus);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendSystemStatus");
            }
        }
        private bool _TrendSystemStatus;

        public int TrendCycleTime
        {
            get
            {
                return _TrendCycleTime;
            }
            set
            {
                // Intervals below TREND_READ_MIN_INTERVAL_MS are raised to 100 ms, so an entry of
                // 20 becomes 100. The timer is only retimed here when no test is running, because
                // during a test the test-mode interval owns the timer.
                _TrendCycleTime = value < TREND_READ_MIN_INTERVAL_MS ? TREND_READ_MIN_INTERVAL_MS : value;
                // _testEngine is still null while the constructor first assigns TrendCycleTime, so
                // the null check is required.
                if (_testEngine == null || !_testEngine.IsTestRunning())
                {
                    _trendReadTimer.Interval = new TimeSpan(0, 0, 0, 0, _TrendCycleTime);
                }
                OnPropertyChanged("TrendCycleTime");
            }
        }
        private int _TrendCycleTime;

        public int TestModeTrendCycleTime
        {
            get
            {
                return _TestModeTrendCycleTime;
            }
            set
            {
                // Clamped to the same 100 ms floor as TrendCycleTime. This value is applied to the
                // timer only while a test runs, and otherwise it waits for StartTestModeBtn to use
                // it.
                _TestModeTrendCycleTime = value < TREND_READ_MIN_INTERVAL_MS ? TREND_READ_MIN_INTERVAL_MS : value;

                if ((_testEngine != null) && _testEngine.IsTestRunning())
                {
                    _trendReadTimer.Interval = new TimeSpan(0, 0, 0, 0, _TestModeTrendCycleTime);
                }
                OnPropertyChanged("TestModeTrendCycleTime");
            }
        }
        private int _TestModeTrendCycleTime;

        /// <summary>
        /// Public helpers that forward exceptions to the shared handlers through the aggregator.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        public void sendCommunicationEvent(CommunicationException ex)
        {
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
        }
        /// <summary>
        /// Reports any exception as Fatal, with a fixed long description.
        /// </summary>
        public void sendExceptionEvent(Exception ex)
        {
            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                                    new StatusbarMessage(/*shortDescription*/ex.Message, /*longDescription*/"<Unknown> Throttle Setup Error", UrgencyLevel.Fatal));
        }
        #endregion Operation Trend control

        #region Unit conversion

        /// <summary>
        /// Convert gPMax to procent value.
        /// </summary>
        /// <param name="val">source value.</param>
        /// <param name="minVal">gPMax min value</param>
        /// <param name="maxVal">gPMax max value</param>
        /// <returns>machine procent</returns>
        private double convertToProcent(double val, double valMin, double valMax)
        {
            // Maps val from valMin..valMax onto 0..100.
            return Convert.ToDouble(lineFuncConverter.Convert(val, valMin, valMax, 0.0, 100.0));
        }

        /// <summary>
        /// Convert value as procent to other machine unit.
        /// </summary>
        /// <param name="val">source value.</param>
        /// <param name="minVal">destination set value min val</param>
        /// <param name="maxVal">destination set value max val</param>
        /// <returns>destination set value</returns>
        private double convertFromProcent(double val, double valMin, double valMax)
        {
            // Inverse of convertToProcent. The result is converted to a whole number of steps
            // before it is returned as a double.
            return Convert.ToInt32(lineFuncConverter.ConvertBack(val, valMin, valMax, 0.0, 100.0));
        }

        /// <summary>
        /// Convert gPMax to degree value.
        /// </summary>
        /// <param name="val">source value.</param>
        /// <param name="minVal">gPMax min value</param>
        /// <param name="maxVal">gPMax max value</param>
        /// <returns>machine degree</returns>
        private double convertToDegree(double val, double valMin, double valMax)
        {
            // The degree range ends at getMaxAngle for the configured step mode.
            return Convert.ToDouble(lineFuncConverter.Convert(val, valMin, valMax, 0.0, getMaxAngle(configurationItem.MSStepMode.Value)));
        }

        /// <summary>
        /// Convert value as degree to other machine unit.
        /// </summary>
        /// <param name="val">source value.</param>
        /// <param name="minVal">destination set value min val</param>
        /// <param name="maxVal">destination set value max val</param>
        /// <returns>destination set value</returns>
        private double convertFromDegree(double val, double valMin, double valMax)
        {
            return Convert.ToInt32(lineFuncConverter.ConvertBack(val, valMin, valMax, 0.0, getMaxAngle(configurationItem.MSStepMode.Value)));
        }

        /// <summary>
        /// The argument is the step mode, used as a divisor, and the step count comes from
        /// SetPosition.MaxValue. A step mode of 0 gives 1.0/0.0 = infinity in double arithmetic
        /// rather than an exception.
        /// </summary>
        private double getMaxAngle(double stepModeVal)
        {
            double maxAngle;
            if (configurationItem.StepMotorType.Value == (byte)StepMotorTypes.Type0P9)
            {
                // For a 0.9° motor the degrees per step are 0.9 divided by the step mode,
                // otherwise 1.8 divided by it. For example, 4000 steps × 1.8 / 16 = 450°.
                maxAngle = SetPosition.MaxValue * 0.9 * (1.0 / stepModeVal);
            }
            else
            {
                maxAngle = SetPosition.MaxValue * 1.8 * (1.0 / stepModeVal);
            }
            return maxAngle;
        }

        #endregion Unit conversion

        #region Operation Trend timer control

        /// <summary>
        /// DispatcherTimer raises Tick on the thread whose dispatcher created it, so the reads run
        /// there and hold that thread for their duration.
        /// </summary>
        private void trendReadTimerTick(object sender, EventArgs e)
        {
            readSymbols();
        }

        /// <summary>
        /// Communication failures are swallowed so the timer keeps ticking. A failing read skips
        /// the rest of that tick, including all status reads when a position read fails.
        /// </summary>
        private void readSymbols()
        {
            if (_isConnected)
            {
                try
                {
                    readPositionSymbols();
                    readStatusSymbols();
                }
                catch (CommunicationException)
                {
                }
            }
        }

        /// <summary>
        /// Reads all position symbols:
        /// TargetPosition
        /// TargetPositionUnreleased
        /// ActualPosition
        /// ActualPositionMotorController
        /// </summary>
        private void readPositionSymbols()
        {
            // Each read is followed by the notification of its display property, so the view
            // updates symbol by symbol.
            _communicationService.GetChannel(SelectedDevice).Read(TargetPosition);
            OnPropertyChanged("DisplayTargetPosition");
            _communicationService.GetChannel(SelectedDevice).Read(TargetPositionUnreleased);
            OnPropertyChanged("DisplayTargetPositionUnreleased");
            _communicationService.GetChannel(SelectedDevice).Read(ActualPosition);
            OnPropertyChanged("DisplayActualPosition");
            _communicationService.GetChannel(SelectedDevice).Read(ActualPositionMotorController);
            OnPropertyChanged("DisplayActualPositionMotorController");
        }

        /// <summary>
        /// Reads all status symbols:
        /// HomingStatus
        /// SystemMode
        /// SystemStatus
        /// SupplyVoltage
        /// SupplyCurrent
        /// TemperatureOfPcb
        /// </summary>
        private void readStatusSymbols()
        {
            // Same pattern for the six status symbols. The order matches the list in the summary
            // above.
            _communicationService.GetChannel(_selectedDevice).Read(HomingStatus);
            OnPropertyChanged("DisplayHomingStatus");
            _communicationService.GetChannel(_selectedDevice).Read(SystemMode);
            OnPropertyChanged("DisplaySystemMode");
            _communicationService.GetChannel(_selectedDevice).Read(SystemStatus);
            OnPropertyChanged("DisplaySystemStatus");
            _communicationService.GetChannel(_selectedDevice).Read(SupplyVoltage);
            OnPropertyChanged("DisplaySupplyVoltage");
            _communicationService.GetChannel(_selectedDevice).Read(SupplyCurrent);
            OnPropertyChanged("DisplaySupplyCurrent");
            _communicationService.GetChannel(_selectedDevice).Read(TemperatureOfPcb);
            OnPropertyChanged("DisplayTemperatureOfPcb");

        }
        #endregion Operation Trend timer control

        #region Authorization
        public bool ExpertUserAccess
        {
            get
            {
                return _expertUserAccess;
            }
            set
            {
                _expertUserAccess = value;
                OnPropertyChanged("ExpertUserAccess");
            }
        }
        private bool _expertUserAccess;

        /// <summary>
        /// Only Expert grants ExpertUserAccess. Every other level, including unknown ones, revokes
        /// it.
        /// </summary>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            switch (level)
            {
                case AuthorizationLevel.None:
                    ExpertUserAccess = false;
                    break;
                case AuthorizationLevel.Service:
                    ExpertUserAccess = false;
                    break;
                case AuthorizationLevel.Customer:
                    ExpertUserAccess = false;
                    break;
                case AuthorizationLevel.Tooling:
                    ExpertUserAccess = false;
                    break;
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    break;
                default:
                    ExpertUserAccess = false;
                    break;
            }

            // The Expert-only trends are switched off when access drops, so they do not keep
            // plotting for a lower user.
            if (!ExpertUserAccess)
            {
                // Setting false goes through the setters, which remove the containers and
                // republish the plot list.
                TrendActualPositionMotorController = false;
                TrendTargetPositionUnreleased = false;
            }
        }
        #endregion Authorization

        #region Test Mode

        /// <summary>
        /// Returns the engine's own list, not a copy.
        /// </summary>
        public List<TestProcedure> TestProcedures { get { return _testEngine.Tests; } }

        /// <summary>
        /// Plain auto-property without change notification.
        /// </summary>
        public TestProcedure SelectedTestProcedure { get; set; }

        public bool IsTestStartBtnActive
        {
            get
            {
                return _IsTestStartBtnActive;
            }
            set
            {
                _IsTestStartBtnActive = value;
                OnPropertyChanged("IsTestStartBtnActive");
            }
        }
        private bool _IsTestStartBtnActive;

        public bool IsTestStopBtnActive
        {
            get
            {
                return _IsTestStopBtnActive;
            }
            set
            {
                _IsTestStopBtnActive = value;
                OnPropertyChanged("IsTestStopBtnActive");
            }
        }
        private bool _IsTestStopBtnActive;

        public bool IsTestModeComboBoxEnabled
        {
            get
            {
                return _IsTestModeComboBoxEnabled;
            }
            set
            {
                _IsTestModeComboBoxEnabled = value;
                OnPropertyChanged("IsTestModeComboBoxEnabled");
            }
        }
        private bool _IsTestModeComboBoxEnabled;

        public ObservableCollection<UserTestStep> UserTestCase
        {
            get
            {
                return _UserTestCase;
            }
            set
            {
                _UserTestCase = value;
                OnPropertyChanged("UserTestCase");
            }
        }
        private ObservableCollection<UserTestStep> _UserTestCase;

        public bool IsUserDefTestCase
        {
            get
            {
                return _IsUserDefTestCase;
            }
            set
            {
                _IsUserDefTestCase = value;
                OnPropertyChanged("IsUserDefTestCase");
            }
        }
        private bool _IsUserDefTestCase;

        public bool LoopUserTestCase
        {
            get
            {
                return _LoopUserTestCase;
            }
            set
            {
                _LoopUserTestCase = value;
                OnPropertyChanged("LoopUserTestCase");
            }
        }
        private bool _LoopUserTestCase;

        public int LoopUserTestCaseIdleTime
        {
            get
            {
                return _LoopUserTestCaseIdleTime;
            }
            set
            {
                _LoopUserTestCaseIdleTime = value;
                OnPropertyChanged("LoopUserTestCaseIdleTime");
            }
        }
        private int _LoopUserTestCaseIdleTime;

        /// <summary>
        /// One grid row: Time is a wait in seconds and Step a target in percent, both clamped in
        /// ConfigureUserTestCase. Id is not read there.
        /// </summary>
        public class UserTestStep
        {
            public int Id { get; set; }
            public int Time { get; set; }
            public int Step { get; set; }
        }

        #endregion Test Mode

        #region Trend read symbol container

        /// <summary>
        /// Container class for holding trended symbols.
        /// </summary>
        private class SymbolTrendContainer
        {
            /// <summary>
            /// The defaults make a plain trend: factor 1, no offset, visible at any authorization
            /// level and not scaled by the position unit.
            /// </summary>
            public SymbolTrendContainer()
            {
                ScaleFactor = 1;
                Offset = 0;
                MinAuthorizationLevel = AuthorizationLevel.None;
                IsPositionUnitDependant = false;
            }

            /// <summary>
            /// Symbol whoose value should be trended.
            /// </summary>
            public Symbol TrendedSymbol { get; set; }
            /// <summary>
            /// If set the trend will be displayed only when the system is on Operation Mode.
            /// If not set the trend will always be displayed.
            /// </summary>
            public bool IsSystemModeDependant { get; set; }
            /// <summary>
            /// If set the trend will be displayed so that the current posiiton unit is respected and the trend is adjusted to show proper data.
            /// </summary>
            public bool IsPositionUnitDependant { get; set; }
            /// <summary>
            /// Value is to be multiplied with the value that is plotted.
            /// </summary>
            public double ScaleFactor { get; set; }
            /// <summary>
            /// Value is to be added to the value to be plotted.
            /// </summary>
            public double Offset { get; set; }
            /// <summary>
            /// The minimum authorization level for the plot to me shown.
            /// </summary>
            public AuthorizationLevel MinAuthorizationLevel { get; set; }
            /// <summary>
            /// The value converter that converts the symbol value to plottable value.
            /// </summary>
            public IValueConverter SymbolConverter { get; set; }
            /// <summary>
            /// The unit string that shall be displayed for symbol value in the trend.
            /// </summary>
            public String Unit { get; set; }
        }
        #endregion Trend read symbol container

        #region Trend management

        /// <summary>
        /// This class is responsible for reading trended symbols using the communication service channel and pushing the data to the plotter module.
        /// </summary>
        private class TrendPlotterManager
        {
            private IEventAggregator _eventAggregator;
            /// <summary>
            /// Containers are kept in the order they were added, which is also the order of the
            /// published plot list.
            /// </summary>
            private List<SymbolTrendContainer> _trendedSymbols;
            private string _targetRegion;

            public TrendPlotterManager(IEventAggregator eventAggregator, string targetRegion)
            {
                _eventAggregator = eventAggregator;
                _trendedSymbols = new List<SymbolTrendContainer>();
                _targetRegion = targetRegion;
            }

            /// <summary>
            /// No duplicate check is made, so the same symbol can be added twice.
            /// </summary>
            public void addTrendSymbol(SymbolTrendContainer symbol)
            {
                _trendedSymbols.Add(symbol);
            }

            public void removeTrendSymbol(Symbol symbol)
            {
                // If no container matches, Find returns null and Remove(null) simply returns
                // false.
                SymbolTrendContainer symbolContainerToRemove = _trendedSymbols.Find(ts => ts.TrendedSymbol.Equals(symbol));
                _trendedSymbols.Remove(symbolContainerToRemove);
            }

            /// <summary>
            /// Tells the plotter to drop all lines of the region, then forgets all containers.
            /// After this, UpdateTrendPlot publishes an empty list.
            /// </summary>
            public void clearTrend()
            {
                _eventAggregator.GetEvent<RemoveAllPlotLinesEvent>().Publish(new Pair<string, object>(_targetRegion, null));
                _trendedSymbols.Clear();

            }

            /// <summary>
            /// Clears the data of the existing lines but keeps the containers. StartTestModeBtn
            /// calls it when a test starts.
            /// </summary>
            public void clearTrendData()
            {
                _eventAggregator.GetEvent<ResetAllLinesEvent>().Publish(new Pair<string, object>(_targetRegion, null));
            }

            /// <summary>
            /// Builds a fresh PlotSymbol for each container, copying scale, offset, authorization,
            /// mode dependency, converter and unit. It publishes the full list for the region each
            /// time.
            /// </summary>
            public void UpdateTrendPlot()
            {
                List<PlotSymbol> plotSymbols = new List<PlotSymbol>();
                for (int i = 0; i < _trendedSymbols.Count; i++)
                {
                    PlotSymbol newPlotSymbol = new PlotSymbol(_trendedSymbols[i].TrendedSymbol);
                    newPlotSymbol.ScaleFactor = _trendedSymbols[i].ScaleFactor;
                    newPlotSymbol.Offset = _trendedSymbols[i].Offset;
                    newPlotSymbol.AuthorizationLevelRequired = _trendedSymbols[i].MinAuthorizationLevel;
                    newPlotSymbol.SystemModeDependant = _trendedSymbols[i].IsSystemModeDependant;
                    newPlotSymbol.SymbolConverter = _trendedSymbols[i].SymbolConverter;
                    newPlotSymbol.DisplayUnit = _trendedSymbols[i].Unit;
                    plotSymbols.Add(newPlotSymbol);
                }

                _eventAggregator.GetEvent<SelectedValuesChanged>().Publish(new Pair<string, List<PlotSymbol>>(_targetRegion, plotSymbols));
            }

            /// <summary>
            /// Reads each container's symbol on the given channel, skipping the system-mode
            /// dependent ones outside operation mode. A failing read ends the loop.
            /// </summary>
            public void ReadTrendedSymbols(ICommunicationChannel communicationChannel, bool isInOperationMode)
            {
                foreach (SymbolTrendContainer stc in _trendedSymbols)
                {
                    // System-mode-dependent symbols are read only in operation mode, while the
                    // others are always read.
                    if (isInOperationMode || !stc.IsSystemModeDependant)
                    {
                        communicationChannel.Read(stc.TrendedSymbol);
                    }
                }
            }
        }
        #endregion Trend management

        #region System Mode dependant attribute setup

        /// <summary>
        /// While connected the image follows the cached SystemMode. While disconnected it shows the
        /// unknown image whatever the mode.
        /// </summary>
        private void SetEngineRunningStateIndicator(SystemModeState systemMode)
        {
            if (_isConnected)
            {
                if (IsEngineRunning(systemMode))
                {
                    IsEngineRunningImg = ENGINE_RUNNING_IMG;
                }
                else
                {
                    IsEngineRunningImg = ENGINE_NOT_RUNNING_IMG;
                }
            }
            else
            {
                IsEngineRunningImg = ENGINE_RUNNING_UNKNOWN_IMG;
            }
        }

        /// <summary>
        /// Operation, Homing and Started count as running, while Configuration, Ready and any other
        /// value do not. For example, Ready shows the not-running image and lets StartTestModeBtn
        /// proceed.
        /// </summary>
        private bool IsEngineRunning(SystemModeState systemMode)
        {
            switch (systemMode)
            {
                case SystemModeState.Operation:
                case SystemModeState.Homing:
                case SystemModeState.Started:
                    return true;
                case SystemModeState.Configuration:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Turns the requested mode, plus the connection and device state, into the button flags,
        /// timer state and plot pause.
        /// </summary>
        private void SetOperationMode(OperationMode mode)
        {
            if (SystemMode != null)
            {
                // The engine-running indicator is refreshed before the mode changes so that it
                // reflects the last SystemMode read.
                SetEngineRunningStateIndicator((SystemModeState)SystemMode.Value);
            }
            // Without a connection the requested mode is overridden to Disconnected.
            if (_isConnected)
            {
                OpMode = mode;
            }
            else
            {
                OpMode = OperationMode.Disconnected;
            }
            // The switch is on OpMode, not on the argument, so any request made while disconnected
            // lands in the Configuration/Disconnected case.
            switch (OpMode)
            {
                case OperationMode.Configuration:
                case OperationMode.Disconnected:
                    TrendCyclicTransmission = false;
                    IsTestStartBtnActive = false;
                    IsTestStopBtnActive = false;
                    IsTestModeComboBoxEnabled = true;
                    IsReleaseButtonActive = false;
                    IsGetStatusButtonEnabled = false;
                    IsTrendCycleTimeEnabled = true;
                    PauseTrendLine(true);
                    break;
                case OperationMode.Operation:
                    IsTestStartBtnActive = true;
                    IsTestStopBtnActive = false;
                    IsTestModeComboBoxEnabled = true;
                    IsTrendCycleTimeEnabled = true;
                    // In Operation, cyclic trending and Release are enabled only while the device
                    // reports a running state. Otherwise the status is read once and Get Status is
                    // offered.
                    switch ((SystemModeState)SystemMode.Value)
                    {
                        case SystemModeState.Operation:
                        case SystemModeState.Homing:
                        case SystemModeState.Started:
                            TrendCyclicTransmission = true;
                            IsReleaseButtonActive = true;
                            IsGetStatusButtonEnabled = false;
                            PauseTrendLine(false);
                            break;
                        case SystemModeState.Configuration:
                        default:
                            TrendCyclicTransmission = false;
                            IsReleaseButtonActive = false;
                            IsGetStatusButtonEnabled = true;
                            PauseTrendLine(true);
                            if (_isConnected)
                            {
                                try
                                {
                                    // While the device is idle, this one-off status read replaces
                                    // cyclic reading. Failures are ignored.
                                    readStatusSymbols();
                                }
                                catch (CommunicationException)
                                {
                                }
                            }
                            break;
                    }
                    break;
                case OperationMode.Test:
                    // During a test, trending stays on and the cycle-time edit is locked, because
                    // the test interval is in control of the timer.
                    TrendCyclicTransmission = true;
                    IsGetStatusButtonEnabled = false;
                    IsReleaseButtonActive = false;
                    IsTrendCycleTimeEnabled = false;
                    IsTestStartBtnActive = false;
                    IsTestStopBtnActive = true;
                    IsTestModeComboBoxEnabled = false;
                    PauseTrendLine(false);
                    break;
            }
        }
        /// <summary>
        /// Pauses or resumes the region's plot line. Each branch of SetOperationMode calls it,
        /// while TestDone publishes the same event directly.
        /// </summary>
        private void PauseTrendLine(bool doPause)
        {
            _eventAggregator.GetEvent<IsPausedLineEvent>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, doPause));
        }

        /// <summary>
        /// Local mode of this view, separate from the device's SystemModeState.
        /// </summary>
        private enum OperationMode
        {
            Configuration,
            Operation,
            Test,
            Disconnected
        }

        #endregion System Mode dependant attribute setup
        /// <summary>
        /// WPF pack paths into the LorvoRix.Common assembly for the engine-running indicator.
        /// </summary>
        private const string ENGINE_RUNNING_IMG = "/LorvoRix.Common;component/Resources/Images/connection.png";
        private const string ENGINE_NOT_RUNNING_IMG = "/LorvoRix.Common;component/Resources/Images/notConnection.png";
        private const string ENGINE_RUNNING_UNKNOWN_IMG = "/LorvoRix.Common;component/Resources/Images/help-icon.png";
    }
}
