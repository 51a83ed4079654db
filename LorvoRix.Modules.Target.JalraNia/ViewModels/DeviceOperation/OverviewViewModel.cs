using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Enumerations;
using LorvoRix.Modules.WPFMessageBox;
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.JalraNia.Enumerations;
using LorvoRix.Modules.Target.JalraNia.Items;
using LorvoRix.Modules.Target.JalraNia.Converters;
using LorvoRix.Modules.Plotter.PlotSymbols;
using LorvoRix.Modules.Plotter.Events;
using System.Windows.Documents;
using System.Windows.Controls;



namespace LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceOperation
{
    /// <summary>
    /// UI state is announced through OnPropertyChanged calls that name properties as strings, often
    /// from other members (for example updateOperationTab or the DeviceStatus setter), so renaming
    /// a property also means renaming every string that refers to it.
    /// </summary>
    public class OverviewViewModel : ViewModelBase, IOverviewViewModel
    {
        #region Fields

        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        private JalraNiaDevice _selectedDevice;
        /// <summary>
        /// The selected device's single JalraNiaOperationItem; SetOperationItemsValues and
        /// SetMeasurementsValues take their symbols from it, so it must be assigned before either
        /// of them runs.
        /// </summary>
        private JalraNiaOperationItem operationItems;
        /// <summary>
        /// Holds the ordered list of trended symbols for the JalraNia plot region; it is created in
        /// the constructor before PositionUnitIndex is assigned, because that setter calls
        /// UpdateTrendPlot on it.
        /// </summary>
        private TrendPlotterManager _trendPlotterInterface;
        /// <summary>
        /// Started and stopped only by the TrendCyclicTransmission setter; its interval is set by
        /// the ReadCycleTime setter, so the timer has to exist before ReadCycleTime is first
        /// assigned.
        /// </summary>
        private DispatcherTimer _readTimer;
        /// <summary>
        /// Becomes true once DeviceTypeSelected has cleared the trends for a non-EvtaVex7D type, so
        /// repeated selections do not clear again; selecting EvtaVex7D resets it.
        /// </summary>
        private bool trendsCleared;
        /// <summary>
        /// Gate for every device read and write in this class and for the Display* texts;
        /// DevConnected sets it, DevDisconnected and Offline clear it, and the end of a
        /// communication pause writes back the value saved when the pause began.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Copy of _isConnected taken when communication is paused and restored when it resumes.
        /// </summary>
        private bool _tempConnectionStatus;
        /// <summary>
        /// Only ever set to true by A2LFileLoaded; dynamicUpdate reads nothing while it is false.
        /// </summary>
        private bool _a2lFileLoaded;
        /// <summary>
        /// Turns OperatingAngle.Value into a string that is parsed as the angle used by every
        /// degree conversion, range and scale factor below.
        /// </summary>
        private AngleTransformationConverter AngleConverter;
        /// <summary>
        /// Used throughout with a four-value array of the form {from start, from end, to start, to
        /// end}, as in TranslateValue, to map a value from one range onto another.
        /// </summary>
        private LinearFunctionConverter lineFuncConverter;
        /// <summary>
        /// Used with the argument array {0, 0x7FFF, 0, 100, 0, 100} to turn each calibration point
        /// symbol into the value that TranslateValue and TranslateBackValue compare and
        /// interpolate.
        /// </summary>
        private TransformationConverter transformConverter;
        /// <summary>
        /// Converts the PID gain and speed limit symbols to and from the integers held in the
        /// Display*Gain and DisplaySpeedLimit properties.
        /// </summary>
        private SignedTransformationConverter signedTransformationConverter;
        private Symbol<int> _writeCnfgData;
        /// <summary>
        /// Backing value of IsOverrideControl; the start and stop commands, their button states and
        /// the target position field all depend on it.
        /// </summary>
        private bool _IsOverrideControl;
        private bool _OverrideControlButtonEnabled;
        private bool _AutofindButtonEnabled;
        private bool _StartButtonEnabled;
        private bool _StopButtonEnabled;
        /// <summary>
        /// Configuration bits; the bit with value 4 selects the 4..20 mA range through
        /// IsAnalogIo4_20.
        /// </summary>
        private Symbol<byte> _bitsFrame0;
        /// <summary>
        /// Source of the operating angle for every degree conversion, range and scale factor in
        /// this class.
        /// </summary>
        private Symbol<int> _operatingAngle;
        /// <summary>
        /// Eleven calibration points; point N belongs to 2*N mA, so index 0 is 0 mA and index 10 is
        /// 20 mA, and the translate methods interpolate between neighbours.
        /// </summary>
        private Symbol<float> _currentIntPValue0;
        private Symbol<float> _currentIntPValue1;
        private Symbol<float> _currentIntPValue2;
        private Symbol<float> _currentIntPValue3;
        private Symbol<float> _currentIntPValue4;
        private Symbol<float> _currentIntPValue5;
        private Symbol<float> _currentIntPValue6;
        private Symbol<float> _currentIntPValue7;
        private Symbol<float> _currentIntPValue8;
        private Symbol<float> _currentIntPValue9;
        private Symbol<float> _currentIntPValue10;
        private string _EngineRunningStateImg;
        /// <summary>
        /// Status value of 0, 1 or 2 computed locally in readStatusSymbols from the mode, errors
        /// and warnings; it is created in the constructor so it can be trended before any device is
        /// selected.
        /// </summary>
        private Symbol<int> _DeviceStatus;
        private Symbol<UInt16> _DeviceErrors;
        private Symbol<UInt16> _DeviceWarnings;
        private Symbol<int> _RunControl;
        private Symbol<int> _StartStop;
        private Symbol<int> _Autofind;
        private Symbol<int> _StMaMode;
        private Symbol<float> _CcpPosition;
        private Symbol<int> _LabEngineMode;
        private Symbol<int> _Torque;
        private Symbol<float> _Voltage;
        private Symbol<int> _Current;
        private Symbol<float> _TemperatureOfPCB;
        private int _ReadCycleTime;
        private string _CurrentErrors;
        private string _CurrentWarnings;
        private Symbol<float> _TargetPosition;
        /// <summary>
        /// Position entered by the user in bus mode, kept in the currently selected unit; the
        /// PositionUnitIndex setter converts it whenever the unit changes.
        /// </summary>
        private double _DisplayTargetPosition;
        private bool _IsBusMode;
        private bool _IsDisplayTargetPositionEnabled;
        private Symbol<int> _SetPosition;
        private Symbol<byte> _InputSource;
        /// <summary>
        /// Selected position unit: 0 is percent, 1 is degrees, and any other value is treated as
        /// milliamperes for target positions; the constructor starts at 2.
        /// </summary>
        private int _PositionUnitIndex;
        private bool _TrendCyclicTransmission;
        /// <summary>
        /// Scale factor and optional converter for the set position trend, computed by
        /// updateTrendScaling and copied into the set position trend container.
        /// </summary>
        private double _SetPositionScaleFactor;
        private IValueConverter _SetPositionValueConverter;
        /// <summary>
        /// Trend containers kept so updateTrendScaling can change their unit and scaling in place;
        /// the manager's list holds these same instances.
        /// </summary>
        private SymbolTrendContainer _SetPositionTrendContainer;
        private bool _TrendSetPosition;
        /// <summary>
        /// Copy of the target position in the selected display unit; this copy is trended instead
        /// of TargetPosition itself.
        /// </summary>
        private Symbol<float> _TrendTargetPositionSymbol;
        private bool _TrendTargetPosition;
        private SymbolTrendContainer _TargetPositionTrendContainer;
        private bool _TrendTemperatureOfPCB;
        private bool _TrendCurrent;
        private bool _TrendVoltage;
        private bool _TrendTorque;
        private bool _TrendLabEngineMode;
        private bool _TrendDeviceStatus;
        private bool _expertUserAccess;
        private Symbol<int> _PGain;
        /// <summary>
        /// Display caches of the PID values; SetConfigurationItems fills them through the backing
        /// fields, while the property setters convert back and write to the device.
        /// </summary>
        private int _DisplayPGain;
        private Symbol<int> _IGain;
        private int _DisplayIGain;
        private Symbol<int> _DGain;
        private int _DisplayDGain;
        private Symbol<int> _SpeedLimit;
        private int _DisplaySpeedLimit;

        /// <summary>
        /// Bound commands created without a can-execute check; each handler tests _isConnected
        /// itself, so while disconnected the commands run but do nothing.
        /// </summary>
        public DelegateCommand AutofindCommand { get; private set; }
        public DelegateCommand StartCommand { get; private set; }
        public DelegateCommand StopCommand { get; private set; }
        public DelegateCommand PersistCommand { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: DeviceStatus and TrendTargetPositionSymbol must exist before any handler
        /// or the TargetPosition setter writes their Value, _readTimer must exist before
        /// ReadCycleTime and TrendCyclicTransmission use it, and _trendPlotterInterface must exist
        /// before the PositionUnitIndex setter calls UpdateTrendPlot.
        /// </summary>
        public OverviewViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Download completion is handled by the same method as an upload.
            _eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DevDisconnected);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunicationChanged);
            _eventAggregator.GetEvent<PlotComponentLoaded>().Subscribe(PlotComponentLoadedEvent);

            AutofindCommand = new DelegateCommand(AutofindBtn);
            StartCommand = new DelegateCommand(StartBtn);
            StopCommand = new DelegateCommand(StopBtn);
            PersistCommand = new DelegateCommand(PersistBtn);

            // Runs DoRunControl, which writes nothing because _isConnected is still false; this
            // matters because RunControl is still null at this point.
            IsOverrideControl = false;
            EngineRunningStateImg = ENGINE_RUNNING_UNKNOWN_IMG;

            DeviceStatus = new Symbol<int> { Name = "DeviceStatus", Title = "DeviceStatus", Value = 0 };
            TrendTargetPositionSymbol = new Symbol<float> { Name = "TargetPosition", Title = "TargetPosition", Value = 0 };

            // build trend plotter interface
            _trendPlotterInterface = new TrendPlotterManager(eventAggregator, RegionNames.JalraNiaPlotRegion);

            _readTimer = new DispatcherTimer();
            _readTimer.Tick += new EventHandler(readTimerTick);

            // Goes through the setter, so the value is checked against TREND_READ_MIN_INTERVAL_MS
            // and the timer interval is set.
            ReadCycleTime = TREND_READ_DEFAULT_INTERVAL_MS;
            // Publishes TrendDataReadActive with false for the JalraNia plot region and stops the
            // timer.
            TrendCyclicTransmission = false;


            AngleConverter = new AngleTransformationConverter();
            transformConverter = new TransformationConverter();
            lineFuncConverter = new LinearFunctionConverter();
            signedTransformationConverter = new SignedTransformationConverter();


            CurrentErrors = "";
            CurrentWarnings = "";
            IsBusMode = false;
            // InputSource is still null here, so the setter skips the bus-mode unit conversion and
            // updateTrendScaling skips its work; it still raises the unit notifications and
            // publishes an empty trend list.
            PositionUnitIndex = 2;
        }

        #endregion

        #region Event Handling

        // Called if a device in the deviceTree is selected
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // A device that is not a JalraNiaDevice yields null, which clears SelectedDevice and
            // skips the rest of the method.
            SelectedDevice = selectedDevice as JalraNiaDevice;
            if (SelectedDevice != null)
            {
                // SingleOrDefault throws InvalidOperationException when the device holds more than
                // one JalraNiaOperationItem, and yields null when it holds none, in which case
                // SetOperationItemsValues throws on the null.
                operationItems = SelectedDevice.OperationItems.Select(i => i as JalraNiaOperationItem).SingleOrDefault(i => i is JalraNiaOperationItem);

                // Configuration comes first because it sets InputSource, BitsFrame0,
                // OperatingAngle and the calibration points, which SetMeasurementsValues (through
                // SetStates) and the position getters behind updateOperationTab depend on.
                SetConfigurationItems();
                SetOperationItemsValues();
                SetMeasurementsValues();

                updateOperationTab();
                updateTrendScaling();

                // Stop TrendPlot if a new device is selected
                _eventAggregator.GetEvent<IsTrendViewAutoUpdating>().Publish(new Pair<string, bool>(RegionNames.JalraNiaPlotRegion, false));

            }
        }
        // Called if device items are uploaded
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Reacts only when the uploaded device is a JalraNiaDevice, and then reloads
            // everything from SelectedDevice rather than from conDevice.
            if (conDevice is JalraNiaDevice && SelectedDevice != null)
            {
                operationItems = SelectedDevice.OperationItems.Select(i => i as JalraNiaOperationItem).SingleOrDefault(i => i is JalraNiaOperationItem);

                SetConfigurationItems();
                SetOperationItemsValues();
                SetMeasurementsValues();

                // Refreshes OperatingAngle from the device before updateTrendScaling uses it;
                // unlike node selection, the operation tab notifications are not raised here.
                ReadConfigSymbols();
                updateTrendScaling();

            }
        }
     
        // Called if a A2L file is loaded
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // A false notification leaves the flag unchanged, so once set it stays set for the
            // lifetime of this instance.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        private void DevConnected(Device obj)
        {
            // Needs a device to be selected already; the connected device then replaces
            // SelectedDevice without its items being reloaded.
            if (_selectedDevice != null && obj is JalraNiaDevice) // prevent uneccessary error messages
            {
                SelectedDevice = (JalraNiaDevice)obj;
                _isConnected = true;
            }
        }
        private void DevDisconnected(Device obj)
        {
            if (_selectedDevice != null) // prevent uneccessary error messages
            {
                _isConnected = false;
            }
        }

        private void Offline(bool obj)
        {
            // Cleared whether or not a device is selected.
            _isConnected = false;
        }

        private void PauseCommunicationChanged(bool pauseComm)
        {
            
            // A pause only stores the flag, so reads and writes still see _isConnected unchanged;
            // on resume the stored value is written back, which also overrides a disconnect
            // recorded during the pause.
            if (pauseComm)
            {
                _tempConnectionStatus = _isConnected;
            }                  
            else
            {
                _isConnected = _tempConnectionStatus;
            }
        }

        private void PlotComponentLoadedEvent(string regionId)
        {
            if (regionId == RegionNames.JalraNiaPlotRegion)
            {
                // The self-assignment re-runs the setter, so a freshly loaded plot receives the
                // current TrendDataReadActive state, the timer is set to match, and, when active,
                // the trend list is sent again.
                TrendCyclicTransmission = TrendCyclicTransmission;
            }
        }

        private void DeviceTypeSelected(ActiveDeviceType deviceType)
        {
            // For any device type other than EvtaVex7D, trend reading for the EvtaVex region is
            // switched off and this manager clears its own region's plot lines and trend list;
            // trendsCleared limits this to once per switch away from EvtaVex7D.
            if (deviceType != ActiveDeviceType.EvtaVex7D)
            {
                // Stop evtavex trend
                if (!trendsCleared)
                {
                    _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, false));
                    _trendPlotterInterface.clearTrend();
                    // reset trend cleared flag
                    trendsCleared = true;
                }
            }
            else
            {
                // reset trend cleared flag
                trendsCleared = false;
            }
        }

        public void dynamicUpdate()
        {
            // Reads only when the service reports online, a device is selected and an A2L file has
            // been loaded; readSymbols also requires _isConnected.
            if (_communicationService.GetIsOnline() && SelectedDevice != null && _a2lFileLoaded)
            {
                readSymbols();
            }
        }
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        public void sendCommunicationEvent(CommunicationException ex)
        {
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
        }
        public void sendExceptionEvent(Exception ex)
        {
            // Every exception is shown using only its message, with the fixed title "Unknown
            // Error" and Important urgency.
            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "Unknown Error", UrgencyLevel.Important));
        }

        #endregion

        #region Commands

        /// <summary>
        /// Writes 1 or 0 into RunControl; the readSymbols call that follows ends in SetStates,
        /// which refreshes the button and target-field enablement for the new override value.
        /// </summary>
        private void DoRunControl(bool val)
        {
            if (_isConnected)
            {
                // Protocol errors become critical status bar messages, other
                // CommunicationExceptions are forwarded on CommunicationExceptionEvent, and any
                // other exception leaves the method; the other command handlers follow the same
                // pattern.
                try
                {
                    RunControl.Value = val ? 1 : 0;
                    _communicationService.GetChannel(_selectedDevice).Write(RunControl);

                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Device control is " + (val ? "overriden." : "reseted."), "Command sent.", UrgencyLevel.Warning));
                    readSymbols();
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }
        private void AutofindBtn()
        {
            if (_isConnected)
            {
                try
                {
                    // Only 1 is ever written here; readSymbols reads the symbol back right after,
                    // so the UI shows the value the device reports.
                    Autofind.Value = 1;
                    _communicationService.GetChannel(_selectedDevice).Write(Autofind);

                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Autofind command has been sent to the device.", "Command sent.", UrgencyLevel.Warning));
                    readSymbols();
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }

        private void StartBtn()
        {
            // Start needs override control as well as a connection; StartButtonEnabled itself is
            // not checked here, so a call while the button is disabled still writes.
            if (_isConnected && IsOverrideControl)
            {
                try
                {
                    StartStop.Value = 1;
                    _communicationService.GetChannel(_selectedDevice).Write(StartStop);

                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Start command has been sent to the device.", "Command sent.", UrgencyLevel.Warning));
                    readSymbols();
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }

        private void PersistBtn()
        {
            if (_isConnected)
            {
                try
                {
                    // PidParamChanged handles its own exceptions, so Persist is attempted even
                    // when a gain write failed; only a failure in Persist itself reaches the catch
                    // blocks below.
                    PidParamChanged();

                    _communicationService.GetChannel(_selectedDevice).Persist();

                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration is saved on the device.", "Saved", UrgencyLevel.OK));
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }

        private void StopBtn()
        {
            if (_isConnected && IsOverrideControl)
            {
                try
                {
                    // Writes 0 into the same StartStop symbol that StartBtn sets to 1.
                    StartStop.Value = 0;
                    _communicationService.GetChannel(_selectedDevice).Write(StartStop);

                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Stop command has been sent to the device.", "Command sent.", UrgencyLevel.Warning));
                    readSymbols();
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }


        private void CcpPositionChanged()
        {
            // An InputSource value of 3 means bus actuation everywhere in this class; with any
            // other source the CCP position is never written.
            if (InputSource.Value == 3 && _isConnected) // bus actuation
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(CcpPosition);
                    readSymbols();
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }

        public Symbol<int> WriteCnfgData
        {
            get { return _writeCnfgData; }
            set
            {
                _writeCnfgData = value;
            }
        }
        
        /// <summary>
        /// Writes the four gain and limit symbols first, then new WriteCnfgData and ForceDspData
        /// symbols with value 1, so both flag symbols always go out after the values; when
        /// disconnected, nothing is written.
        /// </summary>
        private void PidParamChanged()
        {
            if (_isConnected)
            {
                try
                {
                    _communicationService.GetChannel(_selectedDevice).Write(PGain);
                    _communicationService.GetChannel(_selectedDevice).Write(IGain);
                    _communicationService.GetChannel(_selectedDevice).Write(DGain);
                    _communicationService.GetChannel(_selectedDevice).Write(SpeedLimit);
                    _communicationService.GetChannel(_selectedDevice).Write(new Symbol<int> { Name = "WriteCnfgData", Title = "WriteCnfgData", Value = 1 });
                    _communicationService.GetChannel(_selectedDevice).Write(new Symbol<int> { Name = "ForceDspData", Title = "ForceDspData", Value = 1 });
                }
                catch (CommunicationProtocolErrorException e)
                {
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(e.Message, LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                }
                catch (CommunicationException e)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                }
            }
        }

        #endregion

        #region Symbol Reading

        private void readTimerTick(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Reads all relevant Symbols from the Device
        /// </summary>
        private void readSymbols()
        {
            if (_isConnected)
            {
                try
                {
                    // Control symbols come first, then measurements, then status; the status step
                    // runs SetOperationMode last so button states follow the freshly read mode. An
                    // exception in an earlier step skips the later ones, and the catch blocks drop
                    // it without any message.
                    ReadControlSymbols();
                    readMeasurementSymbols();
                    readStatusSymbols();
                } catch (CommunicationException)
                {
                    // nothing to do, the reading is done again next cycle
                    return;
                } catch (Exception)
                {
                    return;
                }
            }
        }

        private void readMeasurementSymbols()
        {
            // oldVal lets the DisplayTargetPosition notification fire only when the value read
            // from the device actually changed.
            float oldVal = TargetPosition.Value;

            _communicationService.GetChannel(SelectedDevice).Read(TargetPosition);
            if (TargetPosition.Value != oldVal)
            {
                OnPropertyChanged("DisplayTargetPosition");
            }
            // Both branches store the unit-converted display value, so the trend follows the
            // chosen unit; in bus mode that value is the user-entered position.
            if (InputSource.Value == 3)
            {
                TrendTargetPositionSymbol.Value = (float)DisplayTargetPosition;
            }
            else
            {
                TrendTargetPositionSymbol.Value = (float)DisplayTargetPosition;
            }


            // Each read is followed by a notification for its Display* property, whether or not
            // the value changed.
            _communicationService.GetChannel(SelectedDevice).Read(SetPosition); OnPropertyChanged("DisplaySetPosition");

            _communicationService.GetChannel(SelectedDevice).Read(TemperatureOfPCB); OnPropertyChanged("DisplayTemperatureOfPCB");

            _communicationService.GetChannel(SelectedDevice).Read(Current); OnPropertyChanged("DisplayCurrent");
            _communicationService.GetChannel(SelectedDevice).Read(Torque); OnPropertyChanged("DisplayTorque");
            _communicationService.GetChannel(SelectedDevice).Read(Voltage); OnPropertyChanged("DisplayVoltage");
            _communicationService.GetChannel(SelectedDevice).Read(LabEngineMode); OnPropertyChanged("DisplayLabEngineMode");
        }

        private void readStatusSymbols()
        {
            // The mode is read first; SetOperationMode then updates the running-state image, the
            // button enablement and the target-field enablement from it.
            _communicationService.GetChannel(_selectedDevice).Read(StMaMode);
            SetOperationMode((StMa_Modes)StMaMode.Value);
            OnPropertyChanged("DisplayStMaMode");

            // Set Device Status LED
            if (StMaMode.Value == (int)StMa_Modes.Error || DeviceErrors.Value != 0)
            {
                // Errors take priority over warnings: mode Error or any error bit gives 2; for
                // example, mode Run with errors 0 and warnings 0x0008 gives 1, shown as Warning.
                DeviceStatus.Value = 2; // Error
            }
            else if (DeviceWarnings.Value != 0)
            {
                DeviceStatus.Value = 1; // Warning
            }
            else
            {
                DeviceStatus.Value = 0; // Ok
            }
            OnPropertyChanged("DisplayDeviceStatus");

            // Errors and warnings are read after the LED decision above, so the LED uses the
            // values from the previous cycle or from SetMeasurementsValues. The self-assignment
            // re-runs the setter, which rebuilds CurrentErrors and raises the notifications after
            // Read has updated the symbol.
            _communicationService.GetChannel(_selectedDevice).Read(DeviceErrors);
            DeviceErrors = DeviceErrors;

            _communicationService.GetChannel(_selectedDevice).Read(DeviceWarnings);
            DeviceWarnings = DeviceWarnings;

            // The CCP position is read back only in bus actuation mode; the self-assignment raises
            // its change notification.
            if (InputSource.Value == 3) // bus actuation
            {
                _communicationService.GetChannel(_selectedDevice).Read(CcpPosition);
                CcpPosition = CcpPosition;
            }

        }
        #endregion

        /// <summary>
        /// Expects exactly one item of each of the three configuration types; with none, the
        /// dereference that follows throws NullReferenceException, and with several,
        /// SingleOrDefault throws InvalidOperationException.
        /// </summary>
        private void SetConfigurationItems()
        {

            JalraNiaConfigurationItem config = SelectedDevice.ConfigurationItems.Where(i => i is JalraNiaConfigurationItem).
                Select(i => i as JalraNiaConfigurationItem).SingleOrDefault(i => i is JalraNiaConfigurationItem);
            BitsFrame0 = config.BitsFrame0;
            
            PositionItem position = SelectedDevice.ConfigurationItems.Where(i => i is PositionItem).
                Select(i => i as PositionItem).SingleOrDefault(i => i is PositionItem);

            // savety positionLims 
            OperatingAngle = position.OperatingAngle;

            // savety pidParams
            PGain = position.PGain;
            // Writes the backing field rather than DisplayPGain, because the property setter would
            // convert back and write the gains to the device. The converter's string result is
            // parsed as double and cast to int, which truncates toward zero, so "12.7" would
            // become 12.
            _DisplayPGain = (int)double.Parse((string)signedTransformationConverter.Convert(PGain.Value, null, new double[] {-0x6666, 0x4000, -80, 50, -80, 50}, null));
            OnPropertyChanged("DisplayPGain"); 

            IGain = position.IGain;
            _DisplayIGain = (int)double.Parse((string)signedTransformationConverter.Convert(IGain.Value, null, new double[] { -0x6666, 0x4000, -80, 50, -80, 50 }, null));
            OnPropertyChanged("DisplayIGain");
                
            DGain = position.DGain;
            _DisplayDGain = (int)double.Parse((string)signedTransformationConverter.Convert(DGain.Value, null, new double[] { -0x6666, 0x4000, -80, 50, -80, 50 }, null));
            OnPropertyChanged("DisplayDGain"); 

            SpeedLimit = position.SpeedLimit;
            // The speed limit uses its own argument array, with the -0x7333 and -90 bounds,
            // instead of the gain array.
            _DisplaySpeedLimit = (int)double.Parse((string)signedTransformationConverter.Convert(SpeedLimit.Value, null, new double[] { -0x7333, 0x3FFF, -90, 50, -90, 50 }, null));
            OnPropertyChanged("DisplaySpeedLimit"); 

            // othe settings
            AnalogIOItem aio = SelectedDevice.ConfigurationItems.Where(i => i is AnalogIOItem).
                Select(i => i as AnalogIOItem).SingleOrDefault(i => i is AnalogIOItem);
            CurrentIntPValue0 = aio.CurrentIntPValue0;
            CurrentIntPValue1 = aio.CurrentIntPValue1;
            CurrentIntPValue2 = aio.CurrentIntPValue2;
            CurrentIntPValue3 = aio.CurrentIntPValue3;
            CurrentIntPValue4 = aio.CurrentIntPValue4;
            CurrentIntPValue5 = aio.CurrentIntPValue5;
            CurrentIntPValue6 = aio.CurrentIntPValue6;
            CurrentIntPValue7 = aio.CurrentIntPValue7;
            CurrentIntPValue8 = aio.CurrentIntPValue8;
            CurrentIntPValue9 = aio.CurrentIntPValue9;
            CurrentIntPValue10 = aio.CurrentIntPValue10;
            // The InputSource setter recomputes IsBusMode and the target-field enablement from the
            // new source.
            InputSource = aio.InputSource;
            // These ranges depend on BitsFrame0 and OperatingAngle, which were set above, so they
            // are announced again.
            OnPropertyChanged("PositionMaxVal");
            OnPropertyChanged("PositionMinVal");
            OnPropertyChanged("SetPositionMaxVal");
        }

        private void ReadConfigSymbols()
        {
            // Reads only OperatingAngle and does not check _isConnected; any exception reaches the
            // caller.
            _communicationService.GetChannel(_selectedDevice).Read(OperatingAngle);
        }

        #region Symbol Writing

        private void ReadControlSymbols()
        {
            _communicationService.GetChannel(_selectedDevice).Read(RunControl);
            _communicationService.GetChannel(_selectedDevice).Read(StartStop);
            _communicationService.GetChannel(_selectedDevice).Read(Autofind);
        }

        /// <summary>
        /// Set values of values in operationItem into symbols for display
        /// </summary>
        private void SetOperationItemsValues()
        {
            // The view model takes the operation item's own symbol objects, so later device reads
            // into them are visible through both.
            RunControl = operationItems.RunControl;
            StartStop = operationItems.StartStop;
            Autofind = operationItems.Autofind;
        }

        private void SetMeasurementsValues()
        {
            // Calling SetOperationMode here also refreshes the buttons and the running-state image
            // for the stored mode, and when connected it switches cyclic transmission on.
            StMaMode = operationItems.StMaMode;
            SetOperationMode((StMa_Modes)StMaMode.Value);

            DeviceErrors = operationItems.DeviceErrors;
            DeviceWarnings = operationItems.DeviceWarnings;

            LabEngineMode = operationItems.LabEngineMode;
            Torque = operationItems.Torque;
            Voltage = operationItems.Voltage;
            Current = operationItems.MeasCurrent;
            TemperatureOfPCB = operationItems.TemperatureOfPCB;
            // The TargetPosition setter copies the raw value into TrendTargetPositionSymbol;
            // readMeasurementSymbols later replaces it with the unit-converted value.
            TargetPosition = operationItems.TargetPosition;
            SetPosition = operationItems.SetPosition;
            CcpPosition = operationItems.CcpPosition;
        }

        #endregion

        #region Accessors

        #region operation tab

        #region Device Information

        public JalraNiaDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Every assignment, even of an unchanged value, runs DoRunControl, which writes RunControl
        /// when connected and then reads all symbols back before the notification is raised.
        /// </summary>
        public bool IsOverrideControl
        {
            get 
            {
                return _IsOverrideControl;
            }
            set 
            {
                _IsOverrideControl = value;
                DoRunControl(value);
                OnPropertyChanged("IsOverrideControl"); 
            }
        }
        public bool OverrideControlButtonEnabled
        {
            get
            {
                return _OverrideControlButtonEnabled;
            }
            set
            {
                _OverrideControlButtonEnabled = value;
                OnPropertyChanged("OverrideControlButtonEnabled");
            }
        }
        public bool AutofindButtonEnabled
        {
            get
            {
                return _AutofindButtonEnabled;
            }
            set
            {
                _AutofindButtonEnabled = value;
                OnPropertyChanged("AutofindButtonEnabled");
            }
        }

        public bool StartButtonEnabled
        {
            get
            {
                return _StartButtonEnabled;
            }
            set
            {
                _StartButtonEnabled = value;
                OnPropertyChanged("StartButtonEnabled");
            }
        }
        public bool StopButtonEnabled
        {
            get
            {
                return _StopButtonEnabled;
            }
            set
            {
                _StopButtonEnabled = value;
                OnPropertyChanged("StopButtonEnabled");
            }
        }
        #endregion

        #region Status
        public Symbol<byte> BitsFrame0
        {
            get { return _bitsFrame0; }
            set { _bitsFrame0 = value; OnPropertyChanged("BitsFrame0"); }
        }

        #region Operating Angle
        /// <summary>
        /// Mapping between the Throttlepotis Operating Angle and the possible operating angles
        /// -OperatingAngle: measures the physical ability of the Throttlepotis, independent from the selected unit!
        /// -DisplayOperatingAngle: 
        ///     values: 15,18,27
        ///     MAXVAL at 10 / MINVAL at 5: Default for most industrial Throttlepotis
        ///     MAXVAL at 30 / MINVAL at 20: special angle to operate a pair of throttles with only two potis
        /// </summary>
        /// <remarks>converts the internal OperatingAngle into the DisplayOperatingAngle</remarks>
        private Symbol<int> OperatingAngle
        {
            get { return _operatingAngle; }
            set { _operatingAngle = value; OnPropertyChanged("OperatingAngle"); }
        }

        #endregion

        #region Measured Current int Points

        public Symbol<float> CurrentIntPValue0
        {
            get { return _currentIntPValue0; }
            set { _currentIntPValue0 = value; OnPropertyChanged("CurrentIntPValue0"); }
        }
        public Symbol<float> CurrentIntPValue1
        {
            get { return _currentIntPValue1; }
            set { _currentIntPValue1 = value; OnPropertyChanged("CurrentIntPValue1"); }
        }
        public Symbol<float> CurrentIntPValue2
        {
            get { return _currentIntPValue2; }
            set { _currentIntPValue2 = value; OnPropertyChanged("CurrentIntPValue2"); }
        }
        public Symbol<float> CurrentIntPValue3
        {
            get { return _currentIntPValue3; }
            set { _currentIntPValue3 = value; OnPropertyChanged("CurrentIntPValue3"); }
        }
        public Symbol<float> CurrentIntPValue4
        {
            get { return _currentIntPValue4; }
            set { _currentIntPValue4 = value; OnPropertyChanged("CurrentIntPValue4"); }
        }
        public Symbol<float> CurrentIntPValue5
        {
            get { return _currentIntPValue5; }
            set { _currentIntPValue5 = value; OnPropertyChanged("CurrentIntPValue5"); }
        }
        public Symbol<float> CurrentIntPValue6
        {
            get { return _currentIntPValue6; }
            set { _currentIntPValue6 = value; OnPropertyChanged("CurrentIntPValue6"); }
        }
        public Symbol<float> CurrentIntPValue7
        {
            get { return _currentIntPValue7; }
            set { _currentIntPValue7 = value; OnPropertyChanged("CurrentIntPValue7"); }
        }
        public Symbol<float> CurrentIntPValue8
        {
            get { return _currentIntPValue8; }
            set { _currentIntPValue8 = value; OnPropertyChanged("CurrentIntPValue8"); }
        }
        public Symbol<float> CurrentIntPValue9
        {
            get { return _currentIntPValue9; }
            set { _currentIntPValue9 = value; OnPropertyChanged("CurrentIntPValue9"); }
        }
        public Symbol<float> CurrentIntPValue10
        {
            get { return _currentIntPValue10; }
            set { _currentIntPValue10 = value; OnPropertyChanged("CurrentIntPValue10"); }
        }

        #endregion

        #region Engine Running State
        public string EngineRunningStateImg
        {
            get { return _EngineRunningStateImg; }
            set { _EngineRunningStateImg = value; OnPropertyChanged("EngineRunningStateImg"); }
        }
        public Symbol<int> DeviceStatus
        {
            get { return _DeviceStatus; }
            // Raises only the DisplayDeviceStatus notification, not DeviceStatus.
            set { _DeviceStatus = value; OnPropertyChanged("DisplayDeviceStatus"); }
        }
        public string DisplayDeviceStatus
        {
            get
            {
                if (_isConnected)
                {
                    // Any value other than 0, 1 or 2 shows an empty text; when disconnected, N/A
                    // is shown whatever the value.
                    switch (DeviceStatus.Value)
                    {
                        case 0:
                            return "Ok";
                        case 1:
                            return "Warning";
                        case 2:
                            return "Error";
                        default:
                            return "";
                    }
                }
                else
                {
                    return "N/A";
                }
            }
        }
        public Symbol<UInt16> DeviceErrors
        {
            get { return _DeviceErrors; }
            // Recomputes CurrentErrors from the bits: for 0x0011, keys 1 and 17 both match while
            // 33, 65 and 129 do not, so two lines are listed.
            set { _DeviceErrors = value; CurrentErrors = parseBitMap(_DeviceErrors.Value, errorCodes); OnPropertyChanged("DeviceErrors"); OnPropertyChanged("DisplayDeviceErrors"); }
        }
        public string DisplayDeviceErrors
        {
            // Four lowercase hex digits, so 512 becomes 0x0200.
            get { return "0x" + DeviceErrors.Value.ToString("x4"); }
        }
        public Symbol<UInt16> DeviceWarnings
        {
            get { return _DeviceWarnings; }
            set { _DeviceWarnings = value; CurrentWarnings = parseBitMap(_DeviceWarnings.Value, warningCodes); OnPropertyChanged("DeviceWarnings"); OnPropertyChanged("DisplayDeviceWarnings"); }
        }
        public string DisplayDeviceWarnings
        {
            get { return "0x" + _DeviceWarnings.Value.ToString("x4"); }
        }
        public Symbol<int> RunControl
        {
            get { return _RunControl; }
            set { _RunControl = value; OnPropertyChanged("RunControl"); }
        }

        public Symbol<int> StartStop
        {
            get { return _StartStop; }
            set { _StartStop = value; OnPropertyChanged("StartStop"); }
        }
        public Symbol<int> Autofind
        {
            get { return _Autofind; }
            set { _Autofind = value; OnPropertyChanged("Autofind"); }
        }
        public Symbol<int> StMaMode
        {
            get { return _StMaMode; }
            set { _StMaMode = value; OnPropertyChanged("StMaMode"); }
        }
        public string DisplayStMaMode
        {
            get
            {
                if (_isConnected)
                {
                    // Values 2 and 8, like any other unlisted value, show Unknown; 5 and 7 both
                    // show Stopping.
                    switch (StMaMode.Value)
                    {
                        case 0:
                            return "Power up";
                        case 1:
                            return "Initializing";
                        case 3:
                            return "Idle";
                        case 4:
                            return "Running";
                        case 6:
                            return "Autofind";
                        case 5:
                        case 7:
                            return "Stopping";
                        case 9:
                            return "Resetting";
                        case 10:
                            return "Error";
                        default:
                            return "Unknown";
                    }
                }
                else
                {
                    return "N/A";
                }
            }
        }
        public Symbol<float> CcpPosition
        {
            get { return _CcpPosition; }
            set { _CcpPosition = value; OnPropertyChanged("CcpPosition"); }
        }
        #endregion

        #region Measurements

        public Symbol<int> LabEngineMode
        {
            get { return _LabEngineMode; }
            set { _LabEngineMode = value; OnPropertyChanged("LabEngineMode"); }
        }
        public string DisplayLabEngineMode
        {
            get
            {
                // Returns the fixed text whatever LabEngineMode holds.
                return "unknown";
            }
        }
        public Symbol<int> Torque
        {
            get { return _Torque; }
            set { _Torque = value; OnPropertyChanged("Torque"); }
        }
        public string DisplayTorque
        {
            get
            {
                // Scales the raw value by 69.8/32767 and shows two decimals: 16384 gives about
                // 34.90; disconnected shows "0".
                if (_isConnected)
                    return ((double)Torque.Value * 69.8 / 32767).ToString("n2");
                else
                    return "0";
            }
        }
        public Symbol<float> Voltage
        {
            get { return _Voltage; }
            set { _Voltage = value; OnPropertyChanged("Voltage"); }
        }
        public string DisplayVoltage
        {
            get
            {
                // Divides by 1000 and shows one decimal: 24000 gives 24.0.
                if (_isConnected)
                    return (Voltage.Value / 1000).ToString("n1");
                else
                    return "0";
            }
        }
        public Symbol<int> Current
        {
            get { return _Current; }
            set { _Current = value; OnPropertyChanged("Current"); }
        }
        public string DisplayCurrent
        {
            get
            {
                // Divides by 100 and drops the sign: -1234 is shown as 12.34.
                if (_isConnected)
                    return Math.Abs((float)Current.Value / 100).ToString("n2");
                else
                    return "0";
            }
        }
        public Symbol<float> TemperatureOfPCB
        {
            get { return _TemperatureOfPCB; }
            set { _TemperatureOfPCB = value; OnPropertyChanged("TemperatureOfPCB"); }
        }
        public string DisplayTemperatureOfPCB
        {
            get
            {
                // Subtracts 273.15 and shows one decimal: 298.15 is shown as 25.0.
                if (_isConnected)
                    return (TemperatureOfPCB.Value - 273.15).ToString("n1");
                else
                    return "0";
            }
        }

        #endregion

        public int ReadCycleTime
        {
            get { return _ReadCycleTime; }
            // Clamped to at least TREND_READ_MIN_INTERVAL_MS, so 50 becomes 100 while 250 stays
            // 250; the timer interval follows the clamped value.
            set { _ReadCycleTime = (value < TREND_READ_MIN_INTERVAL_MS) ? TREND_READ_MIN_INTERVAL_MS : value; 
                _readTimer.Interval = new TimeSpan(0, 0, 0, 0, _ReadCycleTime); OnPropertyChanged("ReadCycleTime"); }
        }

        public string CurrentErrors
        {
            get { return _CurrentErrors; }
            set { _CurrentErrors = value; OnPropertyChanged("CurrentErrors"); }
        }
        public string CurrentWarnings
        {
            get { return _CurrentWarnings; }
            set { _CurrentWarnings = value; OnPropertyChanged("CurrentWarnings"); }
        }

        public Symbol<float> TargetPosition
        {
            get { return _TargetPosition; }
            set { 
                _TargetPosition = value;
                // Needs TrendTargetPositionSymbol to exist and value to be non-null; the raw value
                // copied here is overwritten with the converted value on each measurement read.
                TrendTargetPositionSymbol.Value = value.Value;
                OnPropertyChanged("TargetPosition");
            }
        }
        public double DisplayTargetPosition
        {
            get
            {
                // In bus mode the getter returns what the user entered, not the measured
                // TargetPosition.
                if (InputSource.Value == 3) // bus actuation
                {
                    return  Math.Round(_DisplayTargetPosition,1);
                }
                else
                {
                    // Unit 0 interpolates the measured mA value through the calibration table;
                    // unit 1 scales that percent by the angle, so 50 with an angle of 27 gives
                    // 13.5; any other index shows the raw value rounded to one decimal.
                    switch (PositionUnitIndex)
                    {
                        case 0: //convert into percent
                            return Math.Round(convertFromMilliAmpere(TargetPosition.Value),1);
                        case 1: //convert into degree
                            return Math.Round(convertFromMilliAmpere(TargetPosition.Value) / 100 * double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)),1);
                        default: // raw value
                            return Math.Round((double)TargetPosition.Value, 1);
                    }
                }
            }
            set 
            {
                // Only bus mode accepts input; with other sources the assignment is ignored. The
                // value is first clamped to the range of the current unit, so 120 in percent
                // becomes 100.
                if (InputSource.Value == 3) // bus actuation
                {
                    float val = (float)value;
                    if (val < PositionMinVal)
                    {
                        val = (float)PositionMinVal;
                    }
                    if (val > PositionMaxVal)
                    {
                        val = (float)PositionMaxVal;
                    }
                    _DisplayTargetPosition = val;
                    // Converts the clamped value to CcpPosition's 0..100 scale: percent goes
                    // through the inverse calibration to mA first, degrees are mapped onto percent
                    // over 0..angle first, and a mA value is mapped from 4|0..20 directly.
                    switch (PositionUnitIndex)
                    {
                        case 0: //convert from percent into mA
                            CcpPosition.Value = (float)Math.Round((double)lineFuncConverter.Convert(convertToMilliAmpere(val), null, new double[] { (IsAnalogIo4_20 ? 4 : 0), 20, 0, 100 }, null),1); // the current must be mapped from [0|4 - 20.000] into [0.0 100.0]
                            break;
                        case 1: //convert from degree into percent
                            float degVal = (float)(Convert.ToDouble(lineFuncConverter.Convert(val, null, new double[] { 0, double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)), 0, 100 }, null)));
                            CcpPosition.Value = (float)Math.Round((double)lineFuncConverter.Convert(convertToMilliAmpere(degVal), null, new double[] { (IsAnalogIo4_20 ? 4 : 0), 20, 0, 100 }, null),1); // the current must be mapped from [0|4 - 20.000] into [0.0 100.0]
                            break;
                        default: // raw value
                            // Using the mapping named in the inline comment, 12 mA in 4..20 mode
                            // gives 50; Math.Abs keeps the result non-negative.
                            CcpPosition.Value = Math.Abs((float)Convert.ToDouble(lineFuncConverter.Convert(val, null, new double[] { (IsAnalogIo4_20 ? 4 : 0), 20, 0, 100 }, null))); // the current must be mapped from [0|4 - 20.000] into [0.0 100.0]                            
                            break;
                    }

                    // Writes CcpPosition and re-reads all symbols, but only when connected and in
                    // bus mode.
                    CcpPositionChanged();

                }
            }
        }

        public bool IsBusMode
        {
            get { return _IsBusMode; }
            set { _IsBusMode = value; OnPropertyChanged("IsBusMode"); }
        }

        private void SetIsDisplayTargetEnabled()
        {
            // Only source 3 counts as bus mode; 1, 2 and any other value do not.
            switch (_InputSource.Value)
            {
                case 1:
                    IsBusMode = false;
                    break;
                case 3:
                    IsBusMode = true;
                    break;
                case 2:
                default:
                    IsBusMode = false;
                    break;
            }

            // Target entry is enabled only when override control is on and bus mode is active. The
            // IsOverrideControl setter does not call this method directly; it is reached through
            // DoRunControl's read-back, readStatusSymbols, SetOperationMode and SetStates, so it
            // happens only while connected.
            IsDisplayTargetPositionEnabled = IsOverrideControl && IsBusMode;
        }

        public bool IsDisplayTargetPositionEnabled
        {
            get { return _IsDisplayTargetPositionEnabled; }
            set { _IsDisplayTargetPositionEnabled = value; OnPropertyChanged("IsDisplayTargetPositionEnabled"); }
        }

        public Symbol<int> SetPosition
        {
            get { return _SetPosition; }
            set { _SetPosition = value; OnPropertyChanged("SetPosition"); }
        }

        public double DisplaySetPosition
        {
            get 
            {
                // Guards the divisions below: a missing OperatingAngle or an angle of 0 shows 0.
                if (OperatingAngle == null || double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)) == 0)
                {
                    return 0;
                }

                switch (PositionUnitIndex)
                {
                    case 0: //convert into percent
                        // The raw set position times 1.0986, divided by the angle: 500 with an
                        // angle of 27 gives 20.3.
                        return Math.Round(SetPosition.Value * (1.0986 / double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null))),1);
                    case 1: //convert into degree
                        // Degrees take the percent figure and map 0..100 onto 0..angle through
                        // convertToDegree.
                        return Math.Round(convertToDegree(SetPosition.Value * (1.0986 / double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null))), 0, 100),1);
                    default: // raw value
                        // The mA index shows the percent figure, which matches SetPositionUnit,
                        // since that only tells degrees apart from percent.
                        return Math.Round(SetPosition.Value * (1.0986 / double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null))),1);
                }
            }
        }

        public Symbol<byte> InputSource
        {
            get { return _InputSource; }
            // Setting InputSource also refreshes IsBusMode and IsDisplayTargetPositionEnabled.
            set { _InputSource = value; SetIsDisplayTargetEnabled(); OnPropertyChanged("InputSource"); }
        }

        public int PositionUnitIndex
        {
            get { return _PositionUnitIndex; }
            set
            {
                // In bus mode the stored user entry is converted from the old unit to the new one
                // so the same position stays selected; choosing the current unit again changes
                // nothing. For example, in 4..20 mode, 50 percent becomes 12 mA.
                if (InputSource != null && InputSource.Value == 3) // bus actuation
                {
                    // make sure all values are allright
                    switch (_PositionUnitIndex)
                    {
                        case 0: //before percent
                            switch (value)
                            {
                                case 1: //convert from percent into degrees
                                    _DisplayTargetPosition = Convert.ToDouble(lineFuncConverter.Convert(_DisplayTargetPosition, null, new double[] {0, 100, 0, double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null))},null));
                                    break;
                                case 2: //convert from percent into mA
                                    // This percent-to-mA conversion is linear over 4|0..20 and
                                    // does not use the calibration table that the
                                    // DisplayTargetPosition setter uses.
                                    _DisplayTargetPosition = Convert.ToDouble(lineFuncConverter.Convert(_DisplayTargetPosition, null, new double[] { 0, 100, (IsAnalogIo4_20 ? 4 : 0), 20 }, null));
                                    break;
                            }
                            break;
                        case 1: //before degrees
                            switch (value)
                            {
                                case 0: //convert from degrees into percent
                                    _DisplayTargetPosition = Convert.ToDouble(lineFuncConverter.Convert(_DisplayTargetPosition, null, new double[] { 0,double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)),0,100},null));
                                    break;
                                case 2: //convert from degrees into mA
                                    _DisplayTargetPosition = Convert.ToDouble(lineFuncConverter.Convert(_DisplayTargetPosition, null, new double[] { 0, double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)), (IsAnalogIo4_20 ? 4 : 0), 20 }, null));
                                    break;
                            }

                            break;
                        case 2: //before mA
                            switch (value)
                            {
                                case 0: //convert from mA into percent
                                    _DisplayTargetPosition = Convert.ToDouble(lineFuncConverter.Convert(_DisplayTargetPosition,null, new double[] { (IsAnalogIo4_20 ? 4 : 0), 20, 0, 100 }, null));
                                    break;
                                case 1: //convert from mA into degrees
                                    _DisplayTargetPosition = Convert.ToDouble(lineFuncConverter.Convert(_DisplayTargetPosition, null, new double[] { (IsAnalogIo4_20 ? 4 : 0), 20, 0, double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)) }, null));
                                    break;
                            }

                            break;
                    }
                }

                // Stored only after the conversion, because the switch above reads the old unit
                // from _PositionUnitIndex.
                _PositionUnitIndex = value;

                // The unit texts, ranges and display values are then announced again, and the set
                // position trend scaling is recomputed before the trend list is republished.
                updateOperationTab();
                updateTrendScaling();
                _trendPlotterInterface.UpdateTrendPlot();
            }
        }

        #endregion

        #region Indicator tab

        #region Status tab indicator

        // Trend property
        public bool TrendCyclicTransmission
        {
            get { return _TrendCyclicTransmission; }
            set
            {
                // Only publishes the read state and toggles the timer; no PropertyChanged is
                // raised for this property.
                _TrendCyclicTransmission = value;
                if (value)
                {
                    // Switching on also republishes the trend list so the plot region receives the
                    // current selection.
                    _readTimer.Start();
                    _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Pair<string, bool>(RegionNames.JalraNiaPlotRegion, true));
                    _trendPlotterInterface.UpdateTrendPlot();
                }
                else
                {
                    _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Pair<string, bool>(RegionNames.JalraNiaPlotRegion, false));
                    _readTimer.Stop();
                }
            }
        }
        public bool TrendSetPosition
        {
            get { return _TrendSetPosition; }
            set
            {
                _TrendSetPosition = value;
                if (value)
                {
                    // A new container is created on each enable and captures the current scale
                    // factor, converter and unit; afterwards updateTrendScaling keeps this live
                    // container in step.
                    this._SetPositionTrendContainer = new SymbolTrendContainer
                    {
                        TrendedSymbol = SetPosition,
                        IsSystemModeDependant = false,
                        ScaleFactor = _SetPositionScaleFactor,
                        SymbolConverter = _SetPositionValueConverter,
                        Unit = SetPositionUnit
                    };
                    _trendPlotterInterface.addTrendSymbol(_SetPositionTrendContainer);
                }
                else
                {

                    // Removal looks up the container whose symbol Equals SetPosition and then
                    // republishes the shorter list.
                    _trendPlotterInterface.removeTrendSymbol(SetPosition);
                }
                _trendPlotterInterface.UpdateTrendPlot();

                OnPropertyChanged("TrendSetPosition");
            }
        }

        public Symbol<float> TrendTargetPositionSymbol 
        {
            get { return _TrendTargetPositionSymbol; }
            set { _TrendTargetPositionSymbol = value; }

        }

        public bool TrendTargetPosition
        {
            get { return _TrendTargetPosition; }
            set
            {

                _TrendTargetPosition = value;
                if (value)
                {
                    // The trended symbol is the converted copy, so the trend shows the selected
                    // unit; updateTrendScaling updates its unit text when the unit changes.
                    this._TargetPositionTrendContainer = new SymbolTrendContainer
                    {
                        TrendedSymbol = TrendTargetPositionSymbol, 
                        IsSystemModeDependant = false,
                        Unit = TargetPositionUnit
                    };
                    _trendPlotterInterface.addTrendSymbol(_TargetPositionTrendContainer);
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(TrendTargetPositionSymbol);
                }
                _trendPlotterInterface.UpdateTrendPlot();

                OnPropertyChanged("TrendTargetPosition");
            }
        }

        public bool TrendTemperatureOfPCB
        {
            get { return _TrendTemperatureOfPCB; }
            set
            {
                _TrendTemperatureOfPCB = value;

                if (value)
                {
                    // The offset of -273.15 gives the same °C reading as DisplayTemperatureOfPCB.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer
                    {
                        TrendedSymbol = TemperatureOfPCB, 
                        IsSystemModeDependant = false,
                        Offset = -273.15,
                        Unit  = "[°C]" 
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(TemperatureOfPCB);
                }
                _trendPlotterInterface.UpdateTrendPlot();

                OnPropertyChanged("TrendTemperatureOfPCB");
            }
        }

        public bool TrendCurrent
        {
            get { return _TrendCurrent; }
            set
            {
                _TrendCurrent = value;

                if (value)
                {
                    // A scale of 0.01 matches DisplayCurrent's division by 100.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer
                    {
                        TrendedSymbol = Current, 
                        IsSystemModeDependant = false,
                        ScaleFactor = 0.01,
                        Unit = "[A]" 
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(Current);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendCurrent");
            }
        }

        public bool TrendVoltage
        {
            get { return _TrendVoltage; }
            set
            {
                _TrendVoltage = value;

                if (value)
                {
                    // A scale of 0.001 matches DisplayVoltage's division by 1000.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer { 
                        TrendedSymbol = Voltage, 
                        IsSystemModeDependant = false, 
                        ScaleFactor = 0.001,
                        Unit = "[V]" 
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(Voltage);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendVoltage");
            }
        }

        public bool TrendTorque
        {
            get { return _TrendTorque; }
            set
            {
                _TrendTorque = value;

                if (value)
                {
                    // Uses the same 69.8/32767 factor as DisplayTorque.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer { 
                        TrendedSymbol = Torque, 
                        IsSystemModeDependant = false,
                        ScaleFactor = 69.8 / 32767,
                        Unit = "[Nm]"
                    });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(Torque);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendTorque");
            }
        }

        public bool TrendLabEngineMode
        {
            get { return _TrendLabEngineMode; }
            set
            {
                _TrendLabEngineMode = value;

                if (value)
                {
                    // No scale or unit is given, so the container defaults of scale 1 and offset 0
                    // apply.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer { TrendedSymbol = LabEngineMode, IsSystemModeDependant = false });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(LabEngineMode);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendLabEngineMode");
            }
        }

        public bool TrendDeviceStatus
        {
            get { return _TrendDeviceStatus; }
            set
            {
                _TrendDeviceStatus = value;

                if (value)
                {
                    // Trends the locally computed status value of 0, 1 or 2.
                    _trendPlotterInterface.addTrendSymbol(new SymbolTrendContainer { TrendedSymbol = DeviceStatus, IsSystemModeDependant = false });
                }
                else
                {
                    _trendPlotterInterface.removeTrendSymbol(DeviceStatus);
                }
                _trendPlotterInterface.UpdateTrendPlot();
                OnPropertyChanged("TrendDeviceStatus");
            }
        }

        #endregion

        #endregion

        #region Software Settings

        #region User Access

        public bool ExpertUserAccess
        {
            get { return _expertUserAccess; }
            set { _expertUserAccess = value; OnPropertyChanged("ExpertUserAccess"); }
        }

        private void AuthorizationChanged(AuthorizationLevel level)
        {
            // Only the Expert level grants expert access; every other level removes it.
            switch (level)
            {
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    break;
                default:
                    ExpertUserAccess = false;
                    break;

            }

            // Losing expert access turns off the lab engine mode trend through its setter, which
            // also republishes the trend list.
            if (!ExpertUserAccess)
            {
                TrendLabEngineMode = false;
            }
        }

        #endregion

        #region PID Control Settings
        public Symbol<int> PGain
        {
            get { return _PGain; }
            set { _PGain = value; OnPropertyChanged("PGain"); }
        }

        public int DisplayPGain
        {
            get {
                return _DisplayPGain;
            }
            set
            {
                _DisplayPGain = value;
                // Converts the entered value back to the raw gain and writes it together with the
                // other PID values and the two flag symbols; when disconnected, only the local
                // symbol changes.
                PGain.Value = int.Parse((string)signedTransformationConverter.ConvertBack(value, null, new double[] { -0x6666, 0x4000, -80, 50, -80, 50 }, null));
                PidParamChanged();
                OnPropertyChanged("DisplayPGain");
            }
        }
        public Symbol<int> IGain
        {
            get { return _IGain; }
            set { _IGain = value; OnPropertyChanged("IGain"); }
        }
        public int DisplayIGain
        {
            get {
                return _DisplayIGain;
            }
            set
            {
                _DisplayIGain = value;
                IGain.Value = int.Parse((string)signedTransformationConverter.ConvertBack(value, null, new double[] { -0x6666, 0x4000, -80, 50, -80, 50 }, null));
                PidParamChanged();
                OnPropertyChanged("DisplayIGain");
            }
        }
        public Symbol<int> DGain
        {
            get { return _DGain; }
            set { _DGain = value; OnPropertyChanged("DGain"); }
        }
        public int DisplayDGain
        {
            get {
                return _DisplayDGain;
            }
            set
            {
                _DisplayDGain = value;
                DGain.Value = int.Parse((string)signedTransformationConverter.ConvertBack(value, null, new double[] { -0x6666, 0x4000, -80, 50, -80, 50 }, null));
                PidParamChanged();
                OnPropertyChanged("DisplayDGain");
            }
        }
        public Symbol<int> SpeedLimit
        {
            get { return _SpeedLimit; }
            set { _SpeedLimit = value; OnPropertyChanged("SpeedLimit"); }
        }
        public int DisplaySpeedLimit
        {
            get {
                return _DisplaySpeedLimit;
            }
            set
            {
                _DisplaySpeedLimit = value;
                // The speed limit converts back with its own argument array rather than the gain
                // array.
                SpeedLimit.Value = int.Parse((string)signedTransformationConverter.ConvertBack(value, null, new double[] { -0x7333, 0x4000, -90, 50, -90, 50 }, null));
                PidParamChanged();
                OnPropertyChanged("DisplaySpeedLimit");
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region Helper methods
        private void PauseTrendLine(bool doPause)
        {
            // Targets the EvtaVex plot region, not this view model's region.
            _eventAggregator.GetEvent<IsPausedLineEvent>().Publish(new Pair<string, bool>(RegionNames.EvtaVexPlotRegion, doPause));
        }

        private void SetOperationMode(StMa_Modes mode)
        {

            // Writes the mode back into StMaMode before dispatching; both callers pass the value
            // they just took from StMaMode, so the stored value stays the same.
            StMaMode.Value = (int)mode;
            
            if (StMaMode != null)
            {
                SetEngineRunningStateIndicator((StMa_Modes)(StMaMode.Value));
                SetStates((StMa_Modes)(StMaMode.Value));
            }
        }

        /// <summary>
        /// Last mode handled by SetEngineRunningStateIndicator; the initial value of -1 lets the
        /// first call through.
        /// </summary>
        private int oldMode = -1;
        private void SetEngineRunningStateIndicator(StMa_Modes mode)
        {
            // The check comes before the connection test, so the image changes only when the mode
            // changes, not when only the connection state does.
            if (oldMode == (int)mode)
            {
                return;
            }
            else
            {
                oldMode = (int)mode;
            }

            if (_isConnected)
            {
                // Modes not listed keep the current image.
                switch (mode)
                {
                    case StMa_Modes.PowerUp:
                    case StMa_Modes.Init:
                    case StMa_Modes.Stop:
                    case StMa_Modes.AutoFind:
                    case StMa_Modes.Stop10Sec:
                    case StMa_Modes.Reset500Ms:
                    case StMa_Modes.Reset:
                        EngineRunningStateImg = ENGINE_BUSY_IMG;
                        break;
                    case StMa_Modes.Run:
                        EngineRunningStateImg = ENGINE_RUNNING_IMG;
                        break;
                    case StMa_Modes.Error:
                        EngineRunningStateImg = ENGINE_ERROR_IMG;
                        break;
                    case StMa_Modes.Idle:
                        EngineRunningStateImg = ENGINE_NOT_RUNNING_IMG;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                EngineRunningStateImg = ENGINE_RUNNING_UNKNOWN_IMG;
            }
        }

        private void SetStates(StMa_Modes mode)
        {
            // When connected, the override button is enabled and cyclic reading is forced on; when
            // disconnected, every button is disabled and cyclic reading is switched off.
            if (_isConnected)
            {
                OverrideControlButtonEnabled = true;

                // make sure the cyclic transmission is on
                if(!TrendCyclicTransmission)
                {
                    TrendCyclicTransmission = true;
                }

                // Start is enabled in Stop, Stop10Sec and Idle, and stop in AutoFind, Error and
                // Run, each only with override control on; autofind is enabled only in Run and
                // Idle; PowerUp, Init and both reset modes disable all three; unlisted modes leave
                // the buttons as they were.
                switch (mode)
                {
                    case StMa_Modes.PowerUp:
                    case StMa_Modes.Init:
                    case StMa_Modes.Reset500Ms:
                    case StMa_Modes.Reset:
                        StartButtonEnabled = false;
                        StopButtonEnabled = false;
                        AutofindButtonEnabled = false;
                        break;
                    case StMa_Modes.Stop:
                    case StMa_Modes.Stop10Sec:
                        StartButtonEnabled = IsOverrideControl;
                        StopButtonEnabled = false;
                        AutofindButtonEnabled = false;
                        break;
                    case StMa_Modes.AutoFind:
                    case StMa_Modes.Error:
                        StartButtonEnabled = false;
                        StopButtonEnabled = IsOverrideControl;
                        AutofindButtonEnabled = false;
                        break;
                    case StMa_Modes.Run:
                        StartButtonEnabled = false;
                        StopButtonEnabled = IsOverrideControl;
                        AutofindButtonEnabled = true;
                        break;
                    case StMa_Modes.Idle:
                        StartButtonEnabled = IsOverrideControl;
                        StopButtonEnabled = false;
                        AutofindButtonEnabled = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                StartButtonEnabled = false;
                StopButtonEnabled = false;
                AutofindButtonEnabled = false;
                OverrideControlButtonEnabled = false;

                // making sure we are not sending messages to a nonexisting device
                if (TrendCyclicTransmission)
                {
                    TrendCyclicTransmission = false;
                }
            }

            // Runs in both cases, so target-field enablement follows the current override flag and
            // input source.
            SetIsDisplayTargetEnabled();
        }

        /// <summary>
        /// The lower bound for ReadCycleTime and its initial value.
        /// </summary>
        private const int TREND_READ_MIN_INTERVAL_MS = 100;
        private const int TREND_READ_DEFAULT_INTERVAL_MS = 100;
        /// <summary>
        /// Pack resource paths for the running-state image bound through EngineRunningStateImg.
        /// </summary>
        private const string ENGINE_RUNNING_IMG = "/LorvoRix.Common;component/Resources/Images/connection.png";
        private const string ENGINE_NOT_RUNNING_IMG = "/LorvoRix.Common;component/Resources/Images/disabled.png";
        private const string ENGINE_RUNNING_UNKNOWN_IMG = "/LorvoRix.Common;component/Resources/Images/help-icon.png";
        private const string ENGINE_BUSY_IMG = "/LorvoRix.Common;component/Resources/Images/Working.gif";
        private const string ENGINE_ERROR_IMG = "/LorvoRix.Common;component/Resources/Images/notConnection.png";


        /// <summary>
        /// A key matches only when all of its bits are set in code, so a multi-bit key such as 17
        /// needs both the 16 and the 1 bit; each match adds one line ending in the delimiter, and a
        /// code of 0 yields an empty string.
        /// </summary>
        private string parseBitMap(UInt16 code, Dictionary<UInt16, string> codeMap)
        {
            string ret = "";

            if (code != 0)
            {
                foreach (KeyValuePair<UInt16, string> pair in codeMap)
                {
                    if ((code & pair.Key) == pair.Key)
                    {
                        ret += formatStatusString(pair.Key, pair.Value);
                    }
                }
            }

            if (ret.Length > 0)
            {
                // Drops the final delimiter by removing exactly one character, which matches the
                // one-character delimiter.
                return ret.Remove(ret.Length - 1);
            }
            else
            {
                return ret;
            }
        }

        private string formatStatusString(UInt16 code, string desc)
        {
            // For example, key 512 gives "0x0200: " followed by its text and the delimiter.
            return "0x" + code.ToString("x4") + ": " + desc + delimiter;
        }



        #region unit information


        /// <summary>
        /// Keys are bit masks on the 16-bit error word; 17, 33, 65 and 129 each combine a higher
        /// bit with the 1 bit, so any code that matches them also matches key 1.
        /// </summary>
        private Dictionary<UInt16, string> errorCodes = new Dictionary<UInt16, string>
        {
            {1,"General over current error"},
            {2,"DC-Link over voltage error"},
            {4,"DC-Link under voltage error"},
            {8,"Position sensor error"},
            {17,"Phase current hardware protection error"},
            {33,"Phase current software protection error"},
            {65,"DC-Link current hardware protection error"},
            {129,"DC-Link current software protection error"},
            {256,"DSP over temperature"},
            {512,"Error during throttle movement (blocked throttle)"},
            {1024,"Error during throttle initialization (no end position)"},
            {2048,"Mosfet driver error"},
            {4096,"0/4..20mA input over current error"},
            {8192,"0/4..20mA input under current error"},
            {16384,"Throttle stroke error"},
        };

        /// <summary>
        /// Uses the same bit masks as errorCodes, applied to the warning word.
        /// </summary>
        private Dictionary<UInt16, string> warningCodes = new Dictionary<UInt16, string>
        {
            {1,"General over current warning" },
            {2,"DC-Link over voltage warning" },
            {4,"DC-Link under voltage warning" },
            {8,"Position sensor warning" },
            {17,"Phase current hardware protection warning" },
            {33,"Phase current software protection warning" },
            {65,"DC-Link current hardware protection warning" },
            {129,"DC-Link current software protection warning" },
            {256,"DSP over temperature" },
            {512,"Error during throttle movement (blocked throttle)" },
            {1024,"Error during throttle initialization (no end position)" },
            {2048,"Mosfet driver warning" },
            {4096,"0/4..20mA input over current warning" },
            {8192,"0/4..20mA input under current warning" },
            {16384,"Throttle stroke warning" },
        };

        #endregion


        /// <summary>
        /// Line separator placed between decoded bit entries.
        /// </summary>
        private string delimiter = "\n";

        #region position information

        /// <summary>
        /// Upper bound used to clamp bus-mode target entries: 100 for percent, the operating angle
        /// for degrees, and 20 for mA.
        /// </summary>
        public double PositionMaxVal
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0: //convert into percent from 0 to 100
                        return 100;
                    case 1: //convert into degree from 0 to 100
                        return double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null));
                    default: // convert into mA from 4 to 20
                        return 20;
                }
            }
        }
        /// <summary>
        /// Lower bound: 0 for percent and degrees, and 4 or 0 mA depending on IsAnalogIo4_20.
        /// </summary>
        public double PositionMinVal
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0: //convert into percent from 0 to 100
                        return 0;
                    case 1: //convert into degree from 0 to 100
                        return 0;
                    default: // convert into mA from 4 to 20
                        return (IsAnalogIo4_20 ? 4 : 0);
                }
            }
        }

        /// <summary>
        /// Upper bound for the set position, whose non-degree units are shown in percent, so the mA
        /// index also gives 100.
        /// </summary>
        public double SetPositionMaxVal
        {
            get
            {
                switch (PositionUnitIndex)
                {
                    case 0: //convert into percent from 0 to 100
                        return 100;
                    case 1: //convert into degree from 0 to 100
                        return double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null));
                    default: // convert into mA from 4 to 20
                        return 100;
                }
            }
        }
        #endregion

        /// <summary>
        /// Does nothing until a selected device has supplied SetPosition and InputSource.
        /// </summary>
        private void updateTrendScaling()
        {
            if (SetPosition != null && InputSource != null)
            {
                switch (PositionUnitIndex)
                {
                    case 0: //convert into percent from 0 to 100
                        _SetPositionValueConverter = null;
                        // Percent and the default index share the factor 1.0986 divided by the
                        // angle, the same factor DisplaySetPosition uses; degrees use a converter
                        // instead and leave the factor at its last value.
                        _SetPositionScaleFactor = (1.0986 / double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)));
                        break;
                    case 1: //convert into degree from 0 to 100
                        _SetPositionValueConverter = new SetPositionRawToDegreeConverter(double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)), 1.0986);
                        break;
                    default:
                        _SetPositionValueConverter = null;
                        _SetPositionScaleFactor = (1.0986 / double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null)));
                        break;
                }

                // Live containers are edited in place; the manager holds these same objects, so
                // the next UpdateTrendPlot sends the new unit and scaling.
                if (TrendTargetPosition && _TargetPositionTrendContainer != null)
                {
                    _TargetPositionTrendContainer.Unit = TargetPositionUnit;
                }

                if (TrendSetPosition && _SetPositionTrendContainer != null)
                {
                    _SetPositionTrendContainer.Unit = SetPositionUnit;
                    _SetPositionTrendContainer.ScaleFactor = _SetPositionScaleFactor;
                    _SetPositionTrendContainer.SymbolConverter = _SetPositionValueConverter;
                }
            }
        }

        public string TargetPositionUnit
        {
            get
            {
                String sUnit;
                switch (PositionUnitIndex)
                {
                    case 0: //convert into percent from 0 to 100%
                        sUnit = "%";
                        break;
                    case 1: //convert into degree from 0 to the defined operationg angle (max 30°)
                        sUnit = "deg";
                        break;
                    default: // convert into mA from 4 to 20
                        sUnit = "mA";
                        break;
                }
                // The unit is wrapped with a leading space, giving " [mA]" for index 2.
                return " [" + sUnit + "]";
            }
        }

        public string SetPositionUnit
        {
            get
            {
                String sUnit;
                switch (PositionUnitIndex)
                {
                    case 1: //convert into degree from 0 to the defined operationg angle (max 30°)
                        sUnit = "deg";
                        break;
                    default: // convert into percent from 0 to 100%
                        sUnit = "%";
                        break;
                }
                return " [" + sUnit + "]";
            }
        }


        /// <summary>
        /// Only raises notifications; the bindings then query the getters again, and those getters
        /// run the unit conversions.
        /// </summary>
        private void updateOperationTab()
        {
            OnPropertyChanged("PositionUnitIndex");
            OnPropertyChanged("TargetPositionUnit");
            OnPropertyChanged("SetPositionUnit");
            OnPropertyChanged("PositionMaxVal");
            OnPropertyChanged("PositionMinVal");
            OnPropertyChanged("SetPositionMaxVal");
            OnPropertyChanged("DisplayTargetPosition");
            OnPropertyChanged("DisplaySetPosition");
        }


        private double convertToMilliAmpere(float val)
        {
            // Converts percent to mA through the inverse calibration table.
            return TranslateBackValue(val);
        }

        private double convertFromMilliAmpere(float val)
        {
            return TranslateValue(val);
        }


        /// <summary>
        /// Turns a mA reading into a position by piecewise linear interpolation over the
        /// calibration points: the input is clamped to 0..20, the 2 mA segment that contains it is
        /// chosen, and the converted points at the segment's ends form the output range. If the
        /// points for 4 and 6 mA convert to 20 and 30, an input of 5 gives 25.
        /// </summary>
        private double TranslateValue(float value)
        {
            var dArgSourceRange = new double[] { 0, 0x7FFF, 0, 100, 0, 100};

            double dRangeStart, dRangeEnd, dOutRangeStart, dOutRangeEnd;

            // Segment ends are exclusive at the top, so exactly 2 falls into the 2..4 segment.
            if (value < 2)
            {
                if (value < 0)
                {
                    value = 0;
                }

                dRangeStart = 0;
                dRangeEnd = 2;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue0.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue1.Value, null, dArgSourceRange, null));

            }
            else if (value < 4)
            {
                dRangeStart = 2;
                dRangeEnd = 4;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue1.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue2.Value, null, dArgSourceRange, null));

            }
            else if (value < 6)
            {
                dRangeStart = 4;
                dRangeEnd = 6;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue2.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue3.Value, null, dArgSourceRange, null));

            }
            else if (value < 8)
            {
                dRangeStart = 6;
                dRangeEnd = 8;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue3.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue4.Value, null, dArgSourceRange, null));
            }
            else if (value < 10)
            {
                dRangeStart = 8;
                dRangeEnd = 10;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue4.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue5.Value, null, dArgSourceRange, null));

            }
            else if (value < 12)
            {
                dRangeStart = 10;
                dRangeEnd = 12;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue5.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue6.Value, null, dArgSourceRange, null));

            }
            else if (value < 14)
            {
                dRangeStart = 12;
                dRangeEnd = 14;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue6.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue7.Value, null, dArgSourceRange, null));

            }
            else if (value < 16)
            {
                dRangeStart = 14;
                dRangeEnd = 16;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue7.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue8.Value, null, dArgSourceRange, null));
            }
            else if (value < 18)
            {
                dRangeStart = 16;
                dRangeEnd = 18;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue8.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue9.Value, null, dArgSourceRange, null));

            }
            else
            {
                if (value > 20)
                {
                    value = 20;
                }

                dRangeStart = 18;
                dRangeEnd = 20;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue9.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue10.Value, null, dArgSourceRange, null));
            }

            // calculate the postion
            return Convert.ToDouble(lineFuncConverter.Convert(value, null, new[] { dRangeStart, dRangeEnd, dOutRangeStart, dOutRangeEnd }, null));
            
        }

        /// <summary>
        /// The inverse of TranslateValue: the segment is found by comparing the value with the
        /// converted points in ascending order, which requires the points to increase, and the
        /// value is mapped from that point range back to the segment's mA range. With points 20 and
        /// 30 at 4 and 6 mA, 25 gives 5 mA.
        /// </summary>
        private double TranslateBackValue(float value)
        {
            var dArgSourceRange = new double[] { 0, 0x7FFF, 0, 100, 0, 100 };

            double dRangeStart, dRangeEnd, dOutRangeStart, dOutRangeEnd;

            // Values below 0 are clamped to 0 in the first segment, and values above the converted
            // point 10 are clamped to it in the last segment.
            if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue1.Value, null, dArgSourceRange, null)))
            {
                if (value < 0)
                {
                    value = 0;
                }
                dRangeStart = 0;
                dRangeEnd = 2;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue0.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue1.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue2.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 2;
                dRangeEnd = 4;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue1.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue2.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue3.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 4;
                dRangeEnd = 6;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue2.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue3.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue4.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 6;
                dRangeEnd = 8;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue3.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue4.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue5.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 8;
                dRangeEnd = 10;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue4.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue5.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue6.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 10;
                dRangeEnd = 12;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue5.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue6.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue7.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 12;
                dRangeEnd = 14;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue6.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue7.Value, null, dArgSourceRange, null));

            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue8.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 14;
                dRangeEnd = 16;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue7.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue8.Value, null, dArgSourceRange, null));
            }
            else if (value < Convert.ToDouble(transformConverter.Convert(CurrentIntPValue9.Value, null, dArgSourceRange, null)))
            {
                dRangeStart = 16;
                dRangeEnd = 18;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue8.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue9.Value, null, dArgSourceRange, null));

            }
            else
            {
                if (value > Convert.ToDouble(transformConverter.Convert(CurrentIntPValue10.Value, null, dArgSourceRange, null)))
                {
                    value = (float)Convert.ToDouble(transformConverter.Convert(CurrentIntPValue10.Value, null, dArgSourceRange, null));
                }

                dRangeStart = 18;
                dRangeEnd = 20;

                dOutRangeStart = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue9.Value, null, dArgSourceRange, null));
                dOutRangeEnd = Convert.ToDouble(transformConverter.Convert(CurrentIntPValue10.Value, null, dArgSourceRange, null));
            }

            // The argument order is reversed compared with TranslateValue: the point range comes
            // first and the mA range second.
            return Convert.ToDouble(lineFuncConverter.Convert(value, null, new[] { dOutRangeStart, dOutRangeEnd, dRangeStart, dRangeEnd }, null));
        }


        private double convertToDegree(double val, double valMin, double valMax)
        {
            // Passes val, the range valMin..valMax and the target range from 0 to the operating
            // angle to the converter's five-argument form.
            return Convert.ToDouble(lineFuncConverter.Convert(val, valMin, valMax, 0d, double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null))));
        }

        private double convertFromDegree(double val, double valMin, double valMax)
        {
            // Uses ConvertBack with 0..1.0986/angle as the second range; Convert.ToInt32 rounds
            // the result to an integer before it is returned as a double.
            return Convert.ToInt32(lineFuncConverter.ConvertBack(val, valMin, valMax, 0d, 1.0986 / double.Parse((string)AngleConverter.Convert(OperatingAngle.Value, null, null, null))));
        }

        private bool IsAnalogIo4_20
        {
            get
            {
                // Tests the bit with value 4 in BitsFrame0: 0x05 gives true and a 4 mA lower
                // bound, while 0x03 gives false and 0 mA.
                return (BitsFrame0.Value & 4) == 4;
            }
        }

        #endregion

        #region TrendPlotter
        /// <summary>
        /// Keeps the ordered list of trended symbols for one plot region and reaches the plotter
        /// only through events that carry that region name.
        /// </summary>
        private class TrendPlotterManager
        {
            private IEventAggregator _eventAggregator;
            List<SymbolTrendContainer> _trendedSymbols;
            string _targetRegion;

            public TrendPlotterManager(IEventAggregator eventAggregator, String targetRegion)
            {
                _eventAggregator = eventAggregator;
                _trendedSymbols = new List<SymbolTrendContainer>();
                _targetRegion = targetRegion;
            }

            #region container handling
            public void addTrendSymbol(SymbolTrendContainer symbol)
            {
                // There is no duplicate check, so enabling the same trend twice adds two entries.
                _trendedSymbols.Add(symbol);
            }

            public void removeTrendSymbol(Symbol symbol)
            {
                // Finds the first container whose symbol Equals the given one; with no match, Find
                // returns null and List.Remove(null) returns false without throwing.
                SymbolTrendContainer tSym = _trendedSymbols.Find(ts => ts.TrendedSymbol.Equals(symbol));
                _trendedSymbols.Remove(tSym);
            }

            public void clearTrend()
            {
                // Removes the region's plot lines and forgets every trended symbol; clearTrendData
                // only resets the line data and keeps the list.
                _eventAggregator.GetEvent<RemoveAllPlotLinesEvent>().Publish(new Pair<string, object>(_targetRegion, null));
                _trendedSymbols.Clear();
            }

            public void clearTrendData()
            {
                _eventAggregator.GetEvent<ResetAllLinesEvent>().Publish(new Pair<string, object>(_targetRegion, null));
            }
            #endregion
            
            #region symbol handling
            public void UpdateTrendPlot()
            {
                //gather all new inforamation

                List<PlotSymbol> plotSymbols = new List<PlotSymbol>();
                // Builds one PlotSymbol per container in list order, so index i in both lists
                // refers to the same entry, copies the scaling, authorization, mode dependency,
                // converter and unit, and then publishes the whole list for the region.
                for (int i = 0; i < _trendedSymbols.Count; i++)
                {

                    plotSymbols.Add(new PlotSymbol(_trendedSymbols[i].TrendedSymbol) 
                            { 
                                ScaleFactor = _trendedSymbols[i].ScaleFactor, 
                                Offset = _trendedSymbols[i].Offset 
                            } 
                        );
                    plotSymbols[i].AuthorizationLevelRequired = _trendedSymbols[i].MinAuthorizationLevel;
                    plotSymbols[i].SystemModeDependant = _trendedSymbols[i].IsSystemModeDependant;
                    plotSymbols[i].SymbolConverter = _trendedSymbols[i].SymbolConverter;
                    plotSymbols[i].DisplayUnit = _trendedSymbols[i].Unit;
                }

                _eventAggregator.GetEvent<SelectedValuesChanged>().Publish(new Pair<string, List<PlotSymbol>>(_targetRegion, plotSymbols));
            }

            #endregion

            #region read symbol handling
            public void ReadTrendedSymbols(ICommunicationChannel communicationChannel, bool isInOperationMode)
            {
                foreach (var sym in _trendedSymbols)
                {
                    // Mode-dependent symbols are read only when isInOperationMode is true; all
                    // others are read on every call.
                    if (isInOperationMode || !sym.IsSystemModeDependant)
                    {
                        communicationChannel.Read(sym.TrendedSymbol);
                    }
                }
            }
            #endregion
        }    

        /// <summary>
        /// Settings for one trended symbol. The defaults are scale 1, offset 0 and Expert as the
        /// minimum authorization; no caller in this class sets a different level, so every plot
        /// symbol it publishes carries Expert as its required level.
        /// </summary>
        private class SymbolTrendContainer
        {
            public SymbolTrendContainer()
            {
                ScaleFactor = 1;
                Offset = 0;
                MinAuthorizationLevel = AuthorizationLevel.Expert;
                IsPositionUnitDependant = false;
            }
            public Symbol TrendedSymbol { get; set; }
            public bool IsSystemModeDependant { get; set; }
            public bool IsPositionUnitDependant { get; set; }
            public double ScaleFactor { get; set; }
            public double Offset { get; set; }
            public AuthorizationLevel MinAuthorizationLevel { get; set; }
            public IValueConverter SymbolConverter { get; set; }
            public String Unit { get; set; }
        }
        #endregion
    }
}
