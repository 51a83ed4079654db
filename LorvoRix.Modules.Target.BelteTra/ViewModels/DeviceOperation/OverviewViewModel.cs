/*
 * Presents one BelteTra device's live operating values and alarm states to a view, driven by Prism
 * event-aggregator events and a public dynamicUpdate method. Selecting a device node copies the
 * Symbol objects of its configuration, operation and alarm-shutdown items into notifying
 * properties, reading the alarm item from the ECU first when the communication service is online.
 * Each alarm state is derived from an enable ('Act') symbol and a status symbol, and each setter
 * raises the names of the states that depend on it. The StMAMode symbol picks an index into a
 * fixed text list, which falls back to index 13 ("N.a.") on disconnect or communication errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Enumerations;
using LorvoRix.Modules.Target.BelteTra.Events;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceOperation
{
    /// <summary>
    /// View model for the device operation overview page. It keeps no copies of device values:
    /// every exposed Symbol is the same object held by the device's items, so a read into those
    /// items changes what the properties return. Nothing here polls on its own. Values move only
    /// when an event handler, a property setter or dynamicUpdate runs.
    /// </summary>
    public class OverviewViewModel : ViewModelBase, IOverviewViewModel
    {
        #region Const fields

        // StMAMode constants

        private const int DEFAULT_STMAMODE_INDEX = 13;

        /// <summary>
        /// The list position of each text must equal the raw StMAMode number, because the StMAMode
        /// setter uses the number directly as the combo box index. Inserting, removing or
        /// reordering an entry shifts every later mode to the wrong text.
        /// </summary>
        private const string STMAMODE_0_POWER_UP = "Init";
        private const string STMAMODE_1_AUTO_FIND = "Mech. Cal.";
        private const string STMAMODE_2_IDLE = "Stop";
        private const string STMAMODE_3_START = "Start";
        private const string STMAMODE_4_RUN = "Run";
        private const string STMAMODE_5_SHUTDOWN = "Shutdown";
        private const string STMAMODE_6_ERROR = "Error";
        private const string STMAMODE_7_RESET = "Reset";
        /// <summary>
        /// Several raw modes share one text on purpose of the index mapping: 4 and 8 both show
        /// "Run", 5 and 9 both show "Shutdown", and 1, 10 and 11 all show "Mech. Cal.". The
        /// duplicates keep the list 14 entries long so that each number still has its own slot.
        /// </summary>
        private const string STMAMODE_8_POSITION_CTRL = "Run";
        private const string STMAMODE_9_POS_CTRL_SHUTDOWN = "Shutdown";
        private const string STMAMODE_10_CALIBRATION = "Mech. Cal.";
        private const string STMAMODE_11_MANUAL_CALIBRATION = "Mech. Cal.";
        private const string STMAMODE_12_WAIT = "Wait";
        //Custom name for 13 values
        private const string STMAMODE_13_OFFLINE = "N.a.";

        #endregion

        #region Private fields

        /// <summary>
        /// Set once in the constructor and used only to subscribe to events; no event is published
        /// from this class.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Used for three things: the online check, the one-off alarm item read through a channel,
        /// and the bulk ReadAllRepeatedValues in dynamicUpdate.
        /// </summary>
        public ICommunicationService _communicationService;

        /// <summary>
        /// Configuration Item of the device/ecu.
        /// </summary>
        private BelteTraConfigurationItem configItems;

        /// <summary>
        /// Used for storing operation item variables.
        /// </summary>
        private BelteTraOperationItem operationItems;

        /// <summary>
        /// Item of the Alarm shutdown page.
        /// </summary>
        private AlarmShutdownItem _alarmShutdownItems;

        /// <summary>
        /// The currently selected device in the 'device browser' panel.
        /// </summary>
        private BelteTraDevice _selectedDevice;

        /// <summary>
        /// The currently connected device.
        /// </summary>
        private BelteTraDevice _connectedDevice;

        /// <summary>
        /// Indicates whether the A2L file is loaded (set via an event)
        /// </summary>
        private bool _a2lFileLoaded;

        #endregion

        #region StMAMode

        /// <summary>
        /// ComboBox items for the StMAMode selection.
        /// </summary>
        private List<string> _availableStMAModes;

        /// <summary>
        /// The selected index of the StMAModes ComboBox item.
        /// </summary>
        private int _selectedStMAModesIndex;

        #endregion

        #region Symbols

        #region Config symbols

        // Config

        private Symbol<byte> _PelreVanMode;

        #endregion
        #region Jumpers from Overview

        #region Visibility Booleans

        /// <summary>
        /// Visibility flags, each written only by its matching jumper event handler and never by
        /// device data. They start false, so the related controls stay hidden until an event
        /// reports the jumper as active.
        /// </summary>
        private bool _RaiseInputOpVisible;
        private bool _LowerInputOpVisible;
        private bool _RunEnableOpVisible;
        private bool _IdleRatedOpVisible;
        private bool _Rated1_2Visible;
        private bool _IsoDroopVisible;
        private bool _AltDynamicsVisible;

        #endregion

        // Device operation page

        private Symbol<float> _AnalogInput;
        /// <summary>
        /// Jumper symbols copied from the operation item when a device node is selected. They are
        /// not refreshed on upload or download events, only on the next selection.
        /// </summary>
        private Symbol<byte> _RaiseInputOp;
        private Symbol<byte> _LowerInputOp;
        private Symbol<byte> _RunEnableOp;
        private Symbol<byte> _IdleRatedOp;
        private Symbol<byte> _Rated1_2;
        private Symbol<byte> _IsoDroop;
        private Symbol<byte> _AltDynamics;
        private Symbol<float> _MpuVrms;
        private Symbol<float> _MpuHz;

        /// <summary>
        /// This variable can be automatically filled with Spmode texts if statement is applied (SetpointMode.Value)
        /// </summary>
        private string _SpeedSpModeText;

        /// <summary>
        /// Raw setpoint mode number; its Value is cast to SpeedSpMode to fill the SpeedSpModeText
        /// label.
        /// </summary>
        private Symbol<int> _SetpointMode;
        private Symbol<float> _TargetSetpoint;
        private Symbol<float> _BoostInput;
        private Symbol<float> _SpeedSetpointResult;
        private Symbol<float> _SpeedSpDroopResult;
        private Symbol<float> _SpeedInputResult;
        private Symbol<float> _DroopRpm;
        private Symbol<byte> _SpeedInput;
        private Symbol<byte> _SpeedVoltage;
        private Symbol<float> _DynaGain;
        private Symbol<float> _DynaIntegral;
        private Symbol<float> _DynaDerivate;
        private Symbol<float> _DynaGainWindow;
        private Symbol<float> _DynaGainRatio;
        private Symbol<float> _StartFuel;
        private Symbol<byte> _FuelLimitFlag;
        private Symbol<float> _FuelLimit;
        private Symbol<float> _PidResult;
        /// <summary>
        /// Raw state machine mode. Assigning it through the property also moves
        /// SelectedStMAModesIndex to the same number.
        /// </summary>
        private Symbol<int> _StMAMode;
        private Symbol<float> _StartFuelPos;
        private Symbol<float> _ActualPos;
        private Symbol<float> _EstCurrent;
        private Symbol<float> _Supplyvoltage;
        private Symbol<float> _ElecTemp;
        private Symbol<float> _OPAnalogOutput;
        private Symbol<byte> _DiscreteOutput;

        // Alarm Shutdown symbols

        private Symbol<byte> _isFaultLatchingEnabled;
        /// <summary>
        /// Alarm data comes from two items. The ..._Status symbols are copied from the operation
        /// item in SetOperationItemsValues, while the ...Act symbols, the fault latching flag, the
        /// analog input configuration and the crank sync enable are copied from the alarm shutdown
        /// item in SetAlarmShutdownItemsValues.
        /// </summary>
        private Symbol<byte> _analogInConfig;
        private Symbol<byte> _powerUpResetStatus;
        private Symbol<byte> _analogInputHigh_4_20_Status;
        private Symbol<byte> _analogInputLow_4_20_Status;
        private Symbol<byte> _analogInputHigh_0_5_Status;
        private Symbol<byte> _analogInputLow_0_5_Status;
        private Symbol<byte> _supplyVoltageHighStatus;
        private Symbol<byte> _supplyVoltageLowStatus;
        private Symbol<byte> _ecuTemperatureHighStatus;
        private Symbol<byte> _ecuTemperatureLowStatus;
        private Symbol<byte> _positionErrorStatus;
        private Symbol<byte> _governorHighSpeedStatus;
        private Symbol<byte> _governorLowSpeedStatus;
        private Symbol<byte> _powerUpResetAct;
        private Symbol<byte> _analogInputHighAct;
        private Symbol<byte> _analogInputLowAct;
        private Symbol<byte> _supplyVoltageHighAct;
        private Symbol<byte> _supplyVoltageLowAct;
        private Symbol<byte> _ecuTemperatureHighAct;
        private Symbol<byte> _ecuTemperatureLowAct;
        private Symbol<byte> _positionErrorAct;
        private Symbol<byte> _governorHighSpeedAct;
        private Symbol<byte> _governorLowSpeedAct;
        private Symbol<byte> _crankSynchFaultData;
        private Symbol<byte> _overspeedStatus;
        private Symbol<byte> _crankSynchFaultDataStatus;
        private Symbol<byte> _startFailedStatus;

        #endregion
        #endregion

        #region Public constructor

        /// <summary>
        /// Constructor called by Unity.
        /// </summary>
        /// <param name="eventAggregator">Used for inter-ViewModel event handling.</param>
        /// <param name="communicationService">Used for ECU communication (Read, Write, etc.)</param>
        public OverviewViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            // Both dependencies must be present before the subscriptions below run, because each
            // handler may use the communication service as soon as an event is published.
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            // Subscribe to events.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);

            // Upload and download events share one handler. In both cases the selected device's
            // items are re-fetched and its alarm item is re-read.
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);

            _eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);

            // Only a true payload is stored by the handler, so once a load is reported the flag
            // stays set for the life of this view model.
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);

            // Connection and disconnection are tracked apart from selection. dynamicUpdate reads
            // live values only from the connected device, not from the selected one.
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DeviceConnected);

            // On any disconnect the StMAMode combo box falls back to "N.a.", whichever device went
            // away.
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DeviceDisconnected);
            //Jumpers
            _eventAggregator.GetEvent<IsRunEnableActiveEvent>().Subscribe(IsRunEnableActive);

            // Each jumper event carries one bool, and its handler copies it into one visibility
            // property with no other effect.
            _eventAggregator.GetEvent<IsIdleRatedActiveEvent>().Subscribe(IsIdleRatedActive);

            _eventAggregator.GetEvent<IsRated1_2ActiveEvent>().Subscribe(IsRated1_2Active);

            _eventAggregator.GetEvent<IsRaiseInpActiveEvent>().Subscribe(IsRaiseInpActive);

            _eventAggregator.GetEvent<IsLowerInpActiveEvent>().Subscribe(IsLowerInpActive);

            _eventAggregator.GetEvent<IsIsochDroopActiveEvent>().Subscribe(IsIsochDroopActive);

            _eventAggregator.GetEvent<IsAltDynActiveEvent>().Subscribe(IsAltDynActive);

            // A communication failure reported anywhere in the application resets the mode display
            // to "N.a."; the symbols themselves are left as they are.
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Subscribe(CommunicationExceptionEventOccurred);

            // StMAMode combobox initial setup.

            AvailableStMAModes = new List<string>
            {
                STMAMODE_0_POWER_UP,
                STMAMODE_1_AUTO_FIND,
                STMAMODE_2_IDLE,
                STMAMODE_3_START,
                STMAMODE_4_RUN,
                STMAMODE_5_SHUTDOWN,
                STMAMODE_6_ERROR,
                STMAMODE_7_RESET,
                STMAMODE_8_POSITION_CTRL,
                STMAMODE_9_POS_CTRL_SHUTDOWN,
                STMAMODE_10_CALIBRATION,
                STMAMODE_11_MANUAL_CALIBRATION,
                STMAMODE_12_WAIT,
                STMAMODE_13_OFFLINE
            };
            //Combobox setted to 13 Index so it shows N.a. in offline case, 13th index is defined as STMAMODE_13_OFFLINE
            SelectedStMAModesIndex = DEFAULT_STMAMODE_INDEX;

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Handlers for the jumper events. Each one writes only its own visibility flag, so the
        /// order in which these events arrive does not matter.
        /// </summary>
        private void IsRunEnableActive(bool isActive)
        {
            RunEnableOpVisible = isActive;
        }

        private void IsIdleRatedActive(bool isActive)
        {
            IdleRatedOpVisible = isActive;
        }

        private void IsRated1_2Active(bool isActive)
        {
            Rated1_2Visible = isActive;
        }

        private void IsRaiseInpActive(bool isActive)
        {
            RaiseInputOpVisible = isActive;
        }

        private void IsLowerInpActive(bool isActive)
        {
            LowerInputOpVisible = isActive;
        }

        private void IsIsochDroopActive(bool isActive)
        {
            IsoDroopVisible = isActive;
        }

        private void IsAltDynActive(bool isActive)
        {
            AltDynamicsVisible = isActive;
        }

        /// <summary>
        /// Clears the connected device only when the event names the same instance. A different
        /// device's disconnect leaves the connection intact but still resets the mode combo box.
        /// </summary>
        private void DeviceDisconnected(Device dev)
        {
            if (_connectedDevice == dev)
            {
                _connectedDevice = null;
            }
            // Index 13 is STMAMODE_13_OFFLINE, so the combo box shows "N.a." instead of the last
            // mode read from the ECU.
            SelectedStMAModesIndex = DEFAULT_STMAMODE_INDEX;
        }

        private void DeviceConnected(Device dev)
        {
            if (dev is BelteTraDevice)
            {
                // Only BelteTra devices are tracked as connected; other devices leave the previous
                // value unchanged.
                _connectedDevice = (BelteTraDevice)dev;
            }
        }

        /// <summary>
        /// The exception payload is ignored; only the mode display is reset to index 13 ("N.a.").
        /// </summary>
        private void CommunicationExceptionEventOccurred(CommunicationException obj)
        {
            SelectedStMAModesIndex = DEFAULT_STMAMODE_INDEX;
        }

        /// <summary>
        /// Called by the event aggregator when A2L file is loaded.
        /// </summary>
        /// <param name="a2lFileLoaded">Indicates whether the a2l file loaded.</param>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // A false payload is ignored rather than clearing the flag.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Called by the event aggregator when the ECU is selected in the 'device browser panel'.
        /// </summary>
        /// <param name="selectedDevice">The currently selected device in the 'device browser' panel.</param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // A non-BelteTra selection sets SelectedDevice to null and leaves the previously
            // loaded items and symbols in place.
            SelectedDevice = selectedDevice as BelteTraDevice;

            // All of the steps below need a BelteTra device. Because a non-BelteTra selection
            // leaves SelectedDevice null, nothing here runs in that case.
            if (SelectedDevice != null)
            {
                // SingleOrDefault gives null when no item of the type exists and throws
                // InvalidOperationException when there are two or more. SetOperationItemsValues
                // then dereferences both fields, so the device must carry exactly one
                // configuration item and one operation item.
                configItems = SelectedDevice.ConfigurationItems.Where(i => i is BelteTraConfigurationItem).Select(i => i as BelteTraConfigurationItem).SingleOrDefault();
                operationItems = SelectedDevice.OperationItems.Where(i => i is BelteTraOperationItem).Select(i => i as BelteTraOperationItem).SingleOrDefault();
                // Runs before the alarm item is fetched and read. The status symbols come from the
                // operation item, so the alarm states can already be evaluated; they show
                // NOT_AVAILABLE until the Act symbols arrive a few lines later.
                SetOperationItemsValues();

                // In case a device selected shows us 'Running', without checking the ECU running state
                _alarmShutdownItems =
                    SelectedDevice.OperationItems.Where(i => i is AlarmShutdownItem)
                        .Select(i => i as AlarmShutdownItem)
                        .SingleOrDefault();

                // The one-off read happens only while online. When offline, the alarm properties
                // get whatever values the item already holds.
                if (_communicationService.GetIsOnline())
                {
                    try
                    {
                        // Reads the alarm shutdown item from the ECU into its existing symbols. A
                        // CommunicationException is swallowed, and the copy below still runs with
                        // the values the item held before.
                        _communicationService.GetChannel(SelectedDevice, false).
                            ReadItem(_alarmShutdownItems);
                    }
                    catch (CommunicationException)
                    {
                    }
                }

                // Must follow the read so the Act symbols and the derived states reflect the
                // freshly read values. It dereferences _alarmShutdownItems, so the device must
                // carry exactly one AlarmShutdownItem.
                SetAlarmShutdownItemsValues();
            }
        }

        /// <summary>
        /// Called when an operation item has been uploaded.
        /// </summary>
        /// <param name="conDevice">Selected Device on DeviceBrowser</param>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Only the type of the event's device is checked. Items are always taken from
            // SelectedDevice, so nothing is done while no BelteTra device is selected.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                // Unlike selection, this refreshes only the item fields and does not call
                // SetOperationItemsValues. The overview properties keep the symbol objects from
                // the last selection, while dynamicUpdate copies the PelreVanMode value out of the
                // new configItems.
                configItems = SelectedDevice.ConfigurationItems.Where(i => i is BelteTraConfigurationItem).Select(i => i as BelteTraConfigurationItem).SingleOrDefault();
                operationItems = SelectedDevice.OperationItems.Where(i => i is BelteTraOperationItem).Select(i => i as BelteTraOperationItem).SingleOrDefault();

                _alarmShutdownItems =
                    SelectedDevice.OperationItems.Where(i => i is AlarmShutdownItem)
                        .Select(i => i as AlarmShutdownItem)
                        .SingleOrDefault();

                // Same online-only read and swallowed CommunicationException as on selection, so
                // after an upload or download the alarm page shows the ECU's current values when a
                // read is possible.
                if (_communicationService.GetIsOnline())
                {
                    try
                    {
                        _communicationService.GetChannel(SelectedDevice, false).
                            ReadItem(_alarmShutdownItems);
                    }
                    catch (CommunicationException)
                    {
                    }
                }

                // Replaces the alarm Act symbols with those of the freshly fetched item and raises
                // the dependent state notifications.
                SetAlarmShutdownItemsValues();
            }
        }

        /// <summary>
        /// Sets the view's dynamic ('Operation') variable's values.
        /// </summary>
        private void SetOperationItemsValues()
        {
            // Copy from operation items
            PelreVanMode = configItems.PelreVanMode;
            //Jumpers
            AnalogInput = operationItems.AnalogInput;
            // Jumper input symbols. Their visibility is controlled separately by the jumper
            // events, not by these values.
            RaiseInputOp = operationItems.RaiseInputOp;
            LowerInputOp = operationItems.LowerInputOp;
            RunEnableOp = operationItems.RunEnableOp;
            IdleRatedOp = operationItems.IdleRatedOp;
            Rated1_2 = operationItems.Rated1_2;
            IsoDroop = operationItems.IsoDroop;
            AltDynamics = operationItems.AltDynamics;
            MpuVrms = operationItems.MpuVrms;
            MpuHz = operationItems.MpuHz;
            //Jumpers
            SetpointMode = operationItems.SetpointMode;
            // Plain reference copies. Each property now shares the symbol object with the
            // operation item, so later reads into that item change these values without another
            // assignment.
            TargetSetpoint = operationItems.TargetSetpoint;
            BoostInput = operationItems.BoostInput;
            SpeedSetpointResult = operationItems.SpeedSetpointResult;
            SpeedSpDroopResult = operationItems.SpeedSpDroopResult;
            SpeedInputResult = operationItems.SpeedInputResult;
            DroopRpm = operationItems.DroopRpm;
            SpeedInput = operationItems.SpeedInput;
            SpeedVoltage = operationItems.SpeedVoltage;
            DynaGain = operationItems.DynaGain;
            // The source member is spelled DynaIntergral on the operation item and maps to
            // DynaIntegral here.
            DynaIntegral = operationItems.DynaIntergral;
            DynaDerivate = operationItems.DynaDerivate;
            DynaGainWindow = operationItems.DynaGainWindow;
            DynaGainRatio = operationItems.DynaGainRatio;
            StartFuel = operationItems.StartFuel;
            FuelLimitFlag = operationItems.FuelLimitFlag;
            FuelLimit = operationItems.FuelLimit;
            PidResult = operationItems.PidResult;
            // Goes through the StMAMode setter, which also sets SelectedStMAModesIndex to the raw
            // mode number. A null symbol would throw there with a NullReferenceException.
            StMAMode = operationItems.StMAMode;
            StartFuelPos = operationItems.StartFuelPos;
            ActualPos = operationItems.ActualPos;
            EstCurrent = operationItems.EstCurrent;
            Supplyvoltage = operationItems.Supplyvoltage;
            ElecTemp = operationItems.ElecTemp;
            OPAnalogOutput = operationItems.OPAnalogOutput;
            DiscreteOutput = operationItems.DiscreteOutput;
            // Status symbols are set here from the operation item. Each private setter raises the
            // matching ...State name, so a bound alarm indicator re-evaluates once it has both its
            // status and its Act symbol.
            PowerUpResetStatus = operationItems.PowerUpResetStatus;
            AnalogInputHigh_0_5_Status = operationItems.AnalogInpHigh_0_5_Status;
            AnalogInputLow_0_5_Status = operationItems.AnalogInpLow_0_5_Status;
            AnalogInputHigh_4_20_Status = operationItems.AnalogInpHigh_4_20_Status;
            AnalogInputLow_4_20_Status = operationItems.AnalogInpLow_4_20_Status;
            SupplyVoltageHighStatus = operationItems.SupplyVoltageHighStatus;
            SupplyVoltageLowStatus = operationItems.SupplyVoltageLowStatus;
            EcuTemperatureHighStatus = operationItems.EcuTempHighStatus;
            EcuTemperatureLowStatus = operationItems.EcuTempLowStatus;
            PositionErrorStatus = operationItems.PosErrorStatus;
            GovernorHighSpeedStatus = operationItems.GovSpeedHighStatus;
            GovernorLowSpeedStatus = operationItems.GovSpeedLowStatus;
            OverspeedStatus = operationItems.OverspeedStatus;
            CrankSynchFaultDataStatus = operationItems.CrankSynchFaultDataStatus;
            StartFailedStatus = operationItems.StartFailedStatus;

            // Must run after SetpointMode is assigned above. The raw int is cast to SpeedSpMode
            // and turned into a label, for example a value matching SpeedSpMode.RATED gives
            // "Rated".
            switch ((SpeedSpMode)SetpointMode.Value)
            {
                case SpeedSpMode.UNSET:
                    SpeedSpModeText = "Unset";
                    break;
                case SpeedSpMode.RATED:
                    SpeedSpModeText = "Rated";
                    break;
                case SpeedSpMode.IDLERATED:
                    SpeedSpModeText = "Idle Rated";
                    break;
                case SpeedSpMode.STARTUPSELECT:
                    SpeedSpModeText = "Startup Select";
                    break;
                case SpeedSpMode.RUNTIMESELECT:
                    SpeedSpModeText = "Runtime Select";
                    break;
                // A value that matches none of the five modes leaves SpeedSpModeText as it was,
                // which is null if no earlier call set it.
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the view's dynamic ('Alarm Shutdown') variable's values.
        /// </summary>
        private void SetAlarmShutdownItemsValues()
        {
            // Copies the alarm-shutdown symbols by reference. Each Act setter raises both its
            // Is...Shutdown and its ...State name, so the view re-evaluates every dependent alarm
            // from this one pass.
            IsFaultLatchingEnabled = _alarmShutdownItems.FaultLatching;
            // AnalogInConfig chooses which analog status pair feeds the analog input states, so
            // its setter raises both AnalogInputHighState and AnalogInputLowState.
            AnalogInConfig = _alarmShutdownItems.AnalogInConfig;
            PowerUpResetAct = _alarmShutdownItems.PowerUpResetAct;
            AnalogInputHighAct = _alarmShutdownItems.AnalogInpHighAct;
            AnalogInputLowAct = _alarmShutdownItems.AnalogInpLowAct;
            SupplyVoltageHighAct = _alarmShutdownItems.SupplyVoltageHighAct;
            SupplyVoltageLowAct = _alarmShutdownItems.SupplyVoltageLowAct;
            EcuTemperatureHighAct = _alarmShutdownItems.EcuTempHighAct;
            EcuTemperatureLowAct = _alarmShutdownItems.EcuTempLowAct;
            PositionErrorAct = _alarmShutdownItems.PosErrorAct;
            GovernorHighSpeedAct = _alarmShutdownItems.GovSpeedHighAct;
            GovernorLowSpeedAct = _alarmShutdownItems.GovSpeedLowAct;
            // CrankSynchFaultData serves as the enable for the crank sync alarm. There is no
            // separate Act symbol for it.
            CrankSynchFaultData = _alarmShutdownItems.CrankSynchFaultData;
        }

        # endregion

        #region Public properties

        /// <summary>
        /// The currently selected device in the 'device browser' panel.
        /// </summary>
        public BelteTraDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                // Only the DeviceNodeSelected handler writes this property within the class. A
                // null value stops dynamicUpdate and the item refresh in the upload and download
                // handler.
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// PelreVan Mode in current model
        /// </summary>
        public Symbol<byte> PelreVanMode
        {
            get
            {
                return _PelreVanMode;
            }
            set
            {
                // Reassigning the same instance, as dynamicUpdate does, still raises the
                // notification, because the setter does not compare old and new values.
                _PelreVanMode = value;
                OnPropertyChanged("PelreVanMode");
            }
        }

        # region Visibility Jumpers

        /// <summary>
        /// Bound visibility for the raise input jumper, written by IsRaiseInpActive. The other
        /// visibility properties below follow the same pattern with their own event.
        /// </summary>
        public bool RaiseInputOpVisible
        {
            get
            {
                return _RaiseInputOpVisible;
            }
            set
            {
                _RaiseInputOpVisible = value;
                OnPropertyChanged("RaiseInputOpVisible");
            }
        }

        public bool LowerInputOpVisible
        {
            get
            {
                return _LowerInputOpVisible;
            }
            set
            {
                _LowerInputOpVisible = value;
                OnPropertyChanged("LowerInputOpVisible");
            }
        }

        public bool RunEnableOpVisible
        {
            get
            {
                return _RunEnableOpVisible;
            }
            set
            {
                _RunEnableOpVisible = value;
                OnPropertyChanged("RunEnableOpVisible");
            }
        }

        public bool IdleRatedOpVisible
        {
            get
            {
                return _IdleRatedOpVisible;
            }
            set
            {
                _IdleRatedOpVisible = value;
                OnPropertyChanged("IdleRatedOpVisible");
            }
        }

        public bool Rated1_2Visible
        {
            get
            {
                return _Rated1_2Visible;
            }
            set
            {
                _Rated1_2Visible = value;
                OnPropertyChanged("Rated1_2Visible");
            }
        }

        public bool IsoDroopVisible
        {
            get
            {
                return _IsoDroopVisible;
            }
            set
            {
                _IsoDroopVisible = value;
                OnPropertyChanged("IsoDroopVisible");
            }
        }

        public bool AltDynamicsVisible
        {
            get
            {
                return _AltDynamicsVisible;
            }
            set
            {
                _AltDynamicsVisible = value;
                OnPropertyChanged("AltDynamicsVisible");
            }
        }

        #endregion

        # region Overview

        /// <summary>
        /// The overview symbol properties below all share one pattern: the setter replaces the
        /// symbol reference and always raises its own name, with no equality check. Self-assignment
        /// is used elsewhere to force a refresh.
        /// </summary>
        public Symbol<float> AnalogInput
        {
            get
            {
                return _AnalogInput;
            }
            set
            {
                _AnalogInput = value;
                OnPropertyChanged("AnalogInput");
            }
        }

        public Symbol<byte> RaiseInputOp
        {
            get
            {
                return _RaiseInputOp;
            }
            set
            {
                _RaiseInputOp = value;
                OnPropertyChanged("RaiseInputOp");
            }
        }

        public Symbol<byte> LowerInputOp
        {
            get
            {
                return _LowerInputOp;
            }
            set
            {
                _LowerInputOp = value;
                OnPropertyChanged("LowerInputOp");
            }
        }

        public Symbol<byte> RunEnableOp
        {
            get
            {
                return _RunEnableOp;
            }
            set
            {
                _RunEnableOp = value;
                OnPropertyChanged("RunEnableOp");
            }
        }

        public Symbol<byte> IdleRatedOp
        {
            get
            {
                return _IdleRatedOp;
            }
            set
            {
                _IdleRatedOp = value;
                OnPropertyChanged("IdleRatedOp");
            }
        }

        public Symbol<byte> Rated1_2
        {
            get
            {
                return _Rated1_2;
            }
            set
            {
                _Rated1_2 = value;
                OnPropertyChanged("Rated1_2");
            }
        }

        public Symbol<byte> IsoDroop
        {
            get
            {
                return _IsoDroop;
            }
            set
            {
                _IsoDroop = value;
                OnPropertyChanged("IsoDroop");
            }
        }

        public Symbol<byte> AltDynamics
        {
            get
            {
                return _AltDynamics;
            }
            set
            {
                _AltDynamics = value;
                OnPropertyChanged("AltDynamics");
            }
        }

        public Symbol<float> MpuVrms
        {
            get
            {
                return _MpuVrms;
            }
            set
            {
                _MpuVrms = value;
                OnPropertyChanged("MpuVrms");
            }
        }

        public Symbol<float> MpuHz
        {
            get
            {
                return _MpuHz;
            }
            set
            {
                _MpuHz = value;
                OnPropertyChanged("MpuHz");
            }
        }

        /// <summary>
        /// Text form of SetpointMode, derived in SetOperationItemsValues and dynamicUpdate. It is
        /// not recomputed when SetpointMode is assigned on its own.
        /// </summary>
        public string SpeedSpModeText
        {
            get
            {
                return _SpeedSpModeText;
            }
            set
            {
                _SpeedSpModeText = value;
                OnPropertyChanged("SpeedSpModeText");
            }
        }
        /// <summary>
        /// Raw setpoint mode symbol. Its Value is cast to SpeedSpMode wherever the label is built.
        /// </summary>
        public Symbol<int> SetpointMode
        {
            get
            {
                return _SetpointMode;
            }
            set
            {
                _SetpointMode = value;
                OnPropertyChanged("SetpointMode");
            }
        }

        public Symbol<float> TargetSetpoint
        {
            get
            {
                return _TargetSetpoint;
            }
            set
            {
                _TargetSetpoint = value;
                OnPropertyChanged("TargetSetpoint");
            }
        }

        public Symbol<float> BoostInput
        {
            get
            {
                return _BoostInput;
            }
            set
            {
                _BoostInput = value;
                OnPropertyChanged("BoostInput");
            }
        }

        public Symbol<float> SpeedSetpointResult
        {
            get
            {
                return _SpeedSetpointResult;
            }
            set
            {
                _SpeedSetpointResult = value;
                OnPropertyChanged("SpeedSetpointResult");
            }
        }

        public Symbol<float> SpeedSpDroopResult
        {
            get
            {
                return _SpeedSpDroopResult;
            }
            set
            {
                _SpeedSpDroopResult = value;
                OnPropertyChanged("SpeedSpDroopResult");
            }
        }

        public Symbol<float> SpeedInputResult
        {
            get
            {
                return _SpeedInputResult;
            }
            set
            {
                _SpeedInputResult = value;
                OnPropertyChanged("SpeedInputResult");
            }
        }

        public Symbol<float> DroopRpm
        {
            get
            {
                return _DroopRpm;
            }
            set
            {
                _DroopRpm = value;
                OnPropertyChanged("DroopRpm");
            }
        }

        public Symbol<byte> SpeedInput
        {
            get
            {
                return _SpeedInput;
            }
            set
            {
                _SpeedInput = value;
                OnPropertyChanged("SpeedInput");
            }
        }

        public Symbol<byte> SpeedVoltage
        {
            get
            {
                return _SpeedVoltage;
            }
            set
            {
                _SpeedVoltage = value;
                OnPropertyChanged("SpeedVoltage");
            }
        }

        public Symbol<float> DynaGain
        {
            get
            {
                return _DynaGain;
            }
            set
            {
                _DynaGain = value;
                OnPropertyChanged("DynaGain");
            }
        }

        public Symbol<float> DynaIntegral
        {
            get
            {
                return _DynaIntegral;
            }
            set
            {
                _DynaIntegral = value;
                OnPropertyChanged("DynaIntegral");
            }
        }

        public Symbol<float> DynaDerivate
        {
            get
            {
                return _DynaDerivate;
            }
            set
            {
                _DynaDerivate = value;
                OnPropertyChanged("DynaDerivate");
            }
        }

        public Symbol<float> DynaGainWindow
        {
            get
            {
                return _DynaGainWindow;
            }
            set
            {
                _DynaGainWindow = value;
                OnPropertyChanged("DynaGainWindow");
            }
        }

        public Symbol<float> DynaGainRatio
        {
            get
            {
                return _DynaGainRatio;
            }
            set
            {
                _DynaGainRatio = value;
                OnPropertyChanged("DynaGainRatio");
            }
        }

        public Symbol<float> StartFuel
        {
            get
            {
                return _StartFuel;
            }
            set
            {
                _StartFuel = value;
                OnPropertyChanged("StartFuel");
            }
        }

        public Symbol<byte> FuelLimitFlag
        {
            get
            {
                return _FuelLimitFlag;
            }
            set
            {
                _FuelLimitFlag = value;
                OnPropertyChanged("FuelLimitFlag");
            }
        }

        public Symbol<float> FuelLimit
        {
            get
            {
                return _FuelLimit;
            }
            set
            {
                _FuelLimit = value;
                OnPropertyChanged("FuelLimit");
            }
        }

        /// <summary>
        /// Result value of the PID loop as read from the operation item.
        /// </summary>
        public Symbol<float> PidResult
        {
            get { return _PidResult; }
            set
            {
                _PidResult = value;
                OnPropertyChanged("PidResult");
            }
        }

        public Symbol<int> StMAMode
        {
            get
            {
                return _StMAMode;
            }
            set
            {
                // The index is set before the field. value.Value is the raw mode number, used
                // directly as a position in AvailableStMAModes. For example, 4 selects "Run" and 8
                // also shows "Run". A null value throws here, before the field is changed.
                SelectedStMAModesIndex = value.Value;
                // Stored only after the index update, so the field and the combo box stay in step
                // whenever the setter completes.
                _StMAMode = value;
                OnPropertyChanged("StMAMode");
            }
        }

        public Symbol<float> StartFuelPos
        {
            get
            {
                return _StartFuelPos;
            }
            set
            {
                _StartFuelPos = value;
                OnPropertyChanged("StartFuelPos");
            }
        }

        public Symbol<float> ActualPos
        {
            get
            {
                return _ActualPos;
            }
            set
            {
                _ActualPos = value;
                OnPropertyChanged("ActualPos");
            }
        }

        public Symbol<float> EstCurrent
        {
            get
            {
                return _EstCurrent;
            }
            set
            {
                _EstCurrent = value;
                OnPropertyChanged("EstCurrent");
            }
        }

        public Symbol<float> Supplyvoltage
        {
            get
            {
                return _Supplyvoltage;
            }
            set
            {
                _Supplyvoltage = value;
                OnPropertyChanged("Supplyvoltage");
            }
        }

        public Symbol<float> ElecTemp
        {
            get
            {
                return _ElecTemp;
            }
            set
            {
                _ElecTemp = value;
                OnPropertyChanged("ElecTemp");
            }
        }

        public Symbol<float> OPAnalogOutput
        {
            get
            {
                return _OPAnalogOutput;
            }
            set
            {
                _OPAnalogOutput = value;
                OnPropertyChanged("OPAnalogOutput");
            }
        }

        public Symbol<byte> DiscreteOutput
        {
            get
            {
                return _DiscreteOutput;
            }
            set
            {
                _DiscreteOutput = value;
                OnPropertyChanged("DiscreteOutput");
            }
        }

        # endregion
        # region AlarmShutdown Symbols
        /// <summary>
        /// The status properties are private, and each setter raises the derived ...State name
        /// instead of its own, so only the AlarmState properties see the change.
        /// </summary>
        private Symbol<byte> PowerUpResetStatus
        {
            get { return _powerUpResetStatus; }
            set
            {
                _powerUpResetStatus = value;
                OnPropertyChanged("PowerUpResetState");
            }
        }

        private Symbol<byte> AnalogInputHigh_4_20_Status
        {
            get
            {
                return _analogInputHigh_4_20_Status;
            }
            set
            {
                _analogInputHigh_4_20_Status = value;
                // The 4-20 and 0-5 status setters share one notification name for each of high and
                // low. AnalogInputHighState then picks which status to use from AnalogInConfig.
                OnPropertyChanged("AnalogInputHighState");
            }
        }

        private Symbol<byte> AnalogInputLow_4_20_Status
        {
            get
            {
                return _analogInputLow_4_20_Status;
            }
            set
            {
                _analogInputLow_4_20_Status = value;
                OnPropertyChanged("AnalogInputLowState");
            }
        }

        private Symbol<byte> AnalogInputHigh_0_5_Status
        {
            get
            {
                return _analogInputHigh_0_5_Status;
            }
            set
            {
                _analogInputHigh_0_5_Status = value;
                // Same name as the 4-20 high setter. Whichever analog range changes, the single
                // high-side state is re-evaluated.
                OnPropertyChanged("AnalogInputHighState");
            }
        }

        private Symbol<byte> AnalogInputLow_0_5_Status
        {
            get
            {
                return _analogInputLow_0_5_Status;
            }
            set
            {
                _analogInputLow_0_5_Status = value;
                OnPropertyChanged("AnalogInputLowState");
            }
        }

        private Symbol<byte> SupplyVoltageHighStatus
        {
            get { return _supplyVoltageHighStatus; }
            set
            {
                _supplyVoltageHighStatus = value;
                OnPropertyChanged("SupplyVoltageHighState");
            }
        }

        private Symbol<byte> SupplyVoltageLowStatus
        {
            get { return _supplyVoltageLowStatus; }
            set
            {
                _supplyVoltageLowStatus = value;
                OnPropertyChanged("SupplyVoltageLowState");
            }
        }

        private Symbol<byte> EcuTemperatureHighStatus
        {
            get { return _ecuTemperatureHighStatus; }
            set
            {
                _ecuTemperatureHighStatus = value;
                OnPropertyChanged("EcuTemperatureHighState");
            }
        }

        private Symbol<byte> EcuTemperatureLowStatus
        {
            get { return _ecuTemperatureLowStatus; }
            set
            {
                _ecuTemperatureLowStatus = value;
                OnPropertyChanged("EcuTemperatureLowState");
            }
        }

        private Symbol<byte> PositionErrorStatus
        {
            get { return _positionErrorStatus; }
            set
            {
                _positionErrorStatus = value;
                OnPropertyChanged("PositionErrorState");
            }
        }

        private Symbol<byte> GovernorHighSpeedStatus
        {
            get { return _governorHighSpeedStatus; }
            set
            {
                _governorHighSpeedStatus = value;
                OnPropertyChanged("GovernorHighSpeedState");
            }
        }

        private Symbol<byte> GovernorLowSpeedStatus
        {
            get { return _governorLowSpeedStatus; }
            set
            {
                _governorLowSpeedStatus = value;
                OnPropertyChanged("GovernorLowSpeedState");
            }
        }

        /// <summary>
        /// Overspeed has no Act symbol, so this status alone decides OverspeedState.
        /// </summary>
        private Symbol<byte> OverspeedStatus
        {
            get { return _overspeedStatus; }
            set
            {
                _overspeedStatus = value;
                OnPropertyChanged("OverspeedState");
            }
        }

        private Symbol<byte> CrankSynchFaultDataStatus
        {
            get { return _crankSynchFaultDataStatus; }
            set
            {
                _crankSynchFaultDataStatus = value;
                OnPropertyChanged("CrankSynchFaultDataState");
            }
        }

        /// <summary>
        /// Start-failed has no Act symbol, so this status alone decides StartFailedState.
        /// </summary>
        private Symbol<byte> StartFailedStatus
        {
            get { return _startFailedStatus; }
            set
            {
                _startFailedStatus = value;
                OnPropertyChanged("StartFailedState");
            }
        }

        /// <summary>
        /// The Act (enable) properties each raise two names: the Is...Shutdown flag and the
        /// ...State that depends on the same symbol.
        /// </summary>
        private Symbol<byte> PowerUpResetAct
        {
            get { return _powerUpResetAct; }
            set
            {
                _powerUpResetAct = value;
                OnPropertyChanged("IsPowerUpResetShutdown");
                OnPropertyChanged("PowerUpResetState");
            }
        }

        private Symbol<byte> AnalogInputHighAct
        {
            get
            {
                return _analogInputHighAct;
            }
            set
            {
                _analogInputHighAct = value;
                OnPropertyChanged("IsAnalogInputHighShutdown");
                OnPropertyChanged("AnalogInputHighState");
            }
        }

        private Symbol<byte> AnalogInputLowAct
        {
            get
            {
                return _analogInputLowAct;
            }
            set
            {
                _analogInputLowAct = value;
                OnPropertyChanged("IsAnalogInputLowShutdown");
                OnPropertyChanged("AnalogInputLowState");
            }
        }

        private Symbol<byte> SupplyVoltageHighAct
        {
            get { return _supplyVoltageHighAct; }
            set
            {
                _supplyVoltageHighAct = value;
                OnPropertyChanged("IsSupplyVoltageHighShutdown");
                OnPropertyChanged("SupplyVoltageHighState");
            }
        }

        private Symbol<byte> SupplyVoltageLowAct
        {
            get { return _supplyVoltageLowAct; }
            set
            {
                _supplyVoltageLowAct = value;
                OnPropertyChanged("IsSupplyVoltageLowShutdown");
                OnPropertyChanged("SupplyVoltageLowState");
            }
        }

        private Symbol<byte> EcuTemperatureHighAct
        {
            get { return _ecuTemperatureHighAct; }
            set
            {
                _ecuTemperatureHighAct = value;
                OnPropertyChanged("IsEcuTemperatureHighShutdown");
                OnPropertyChanged("EcuTemperatureHighState");
            }
        }

        private Symbol<byte> EcuTemperatureLowAct
        {
            get { return _ecuTemperatureLowAct; }
            set
            {
                _ecuTemperatureLowAct = value;
                OnPropertyChanged("IsEcuTemperatureLowShutdown");
                OnPropertyChanged("EcuTemperatureLowState");
            }
        }

        private Symbol<byte> PositionErrorAct
        {
            get { return _positionErrorAct; }
            set
            {
                _positionErrorAct = value;
                OnPropertyChanged("IsPositionErrorShutdown");
                OnPropertyChanged("PositionErrorState");
            }
        }

        private Symbol<byte> GovernorHighSpeedAct
        {
            get { return _governorHighSpeedAct; }
            set
            {
                _governorHighSpeedAct = value;
                OnPropertyChanged("IsGovernorHighSpeedShutdown");
                OnPropertyChanged("GovernorHighSpeedState");
            }
        }

        private Symbol<byte> GovernorLowSpeedAct
        {
            get { return _governorLowSpeedAct; }
            set
            {
                _governorLowSpeedAct = value;
                OnPropertyChanged("IsGovernorLowSpeedShutdown");
                OnPropertyChanged("GovernorLowSpeedState");
            }
        }

        private Symbol<byte> CrankSynchFaultData
        {
            get { return _crankSynchFaultData; }
            set
            {
                _crankSynchFaultData = value;
                OnPropertyChanged("IsCrankSynchFaultDataShutdown");
                OnPropertyChanged("CrankSynchFaultDataState");
            }
        }

        //Non Shutdown Alarm Symbols for displaying alarm status (only setting enable or disable)
        public Symbol<byte> IsFaultLatchingEnabled
        {
            get { return _isFaultLatchingEnabled; }
            set
            {
                _isFaultLatchingEnabled = value;
                OnPropertyChanged("IsFaultLatchingEnabled");
            }
        }

        /// <summary>
        /// Selects the analog input range: Value 0 makes the analog states use the 0-5 statuses, 1
        /// the 4-20 statuses, and any other value yields NOT_AVAILABLE.
        /// </summary>
        public Symbol<byte> AnalogInConfig
        {
            get { return _analogInConfig; }
            set
            {
                _analogInConfig = value;
                OnPropertyChanged("AnalogInputHighState");
                OnPropertyChanged("AnalogInputLowState");
            }
        }

        /// <summary>
        /// True only when the symbol exists and its Value is exactly 1. For example 0, 2 or a null
        /// symbol all give false.
        /// </summary>
        public bool IsPowerUpResetShutdown
        {
            get { return PowerUpResetAct != null && PowerUpResetAct.Value == 1; }
        }

        public bool IsAnalogInputHighShutdown
        {
            get { return AnalogInputHighAct != null && AnalogInputHighAct.Value == 1; }
        }

        public bool IsAnalogInputLowShutdown
        {
            get { return AnalogInputLowAct != null && AnalogInputLowAct.Value == 1; }
        }

        public bool IsSupplyVoltageHighShutdown
        {
            get { return SupplyVoltageHighAct != null && SupplyVoltageHighAct.Value == 1; }
        }

        public bool IsSupplyVoltageLowShutdown
        {
            get { return SupplyVoltageLowAct != null && SupplyVoltageLowAct.Value == 1; }
        }

        public bool IsEcuTemperatureHighShutdown
        {
            get { return EcuTemperatureHighAct != null && EcuTemperatureHighAct.Value == 1; }
        }

        public bool IsEcuTemperatureLowShutdown
        {
            get { return EcuTemperatureLowAct != null && EcuTemperatureLowAct.Value == 1; }
        }

        public bool IsPositionErrorShutdown
        {
            get { return PositionErrorAct != null && PositionErrorAct.Value == 1; }
        }

        public bool IsGovernorHighSpeedShutdown
        {
            get { return GovernorHighSpeedAct != null && GovernorHighSpeedAct.Value == 1; }
        }

        public bool IsGovernorLowSpeedShutdown
        {
            get { return GovernorLowSpeedAct != null && GovernorLowSpeedAct.Value == 1; }
        }

        public bool IsCrankSynchFaultDataShutdown
        {
            get { return CrankSynchFaultData != null && CrankSynchFaultData.Value == 1; }
        }

        /// <summary>
        /// Fixed at true. No symbol is consulted and no notification is ever raised for it.
        /// </summary>
        public bool IsOverspeedShutdown
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Fixed at false. No symbol is consulted and no notification is ever raised for it.
        /// </summary>
        public bool IsStartFailedShutdown
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The alarm states share a three-step rule. A missing Act or status gives NOT_AVAILABLE;
        /// Act 0 gives DISABLED whatever the status is; otherwise status 0 gives NORMAL and any
        /// non-zero status gives ACTIVE. For example Act 1 with status 3 gives ACTIVE.
        /// </summary>
        public AlarmState PowerUpResetState
        {
            get
            {
                // Both symbols are checked before any Value is read. Until both item sets have
                // been copied in, the state stays NOT_AVAILABLE.
                if (PowerUpResetAct == null || PowerUpResetStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                // The enable is checked before the status, so a disabled alarm reads DISABLED even
                // while its status is raised.
                if (PowerUpResetAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (PowerUpResetStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// This state also depends on AnalogInConfig. For example, with Act 1, config 1 and a 4-20
        /// high status of 0 it gives NORMAL, and the 0-5 status is ignored.
        /// </summary>
        public AlarmState AnalogInputHighState
        {
            get
            {
                // The status symbols are not checked here but only inside the branch that uses
                // them. A missing config, however, gives NOT_AVAILABLE even when the alarm is
                // disabled.
                if (AnalogInConfig == null || AnalogInputHighAct == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (AnalogInputHighAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                // Config 0 selects the 0-5 status pair.
                if (AnalogInConfig.Value == 0)
                {
                    if (AnalogInputHigh_0_5_Status == null)
                    {
                        return AlarmState.NOT_AVAILABLE;
                    }
                    if (AnalogInputHigh_0_5_Status.Value == 0)
                    {
                        return AlarmState.NORMAL;
                    }
                    return AlarmState.ACTIVE;
                }
                // Config 1 selects the 4-20 status pair.
                if (AnalogInConfig.Value == 1)
                {
                    if (AnalogInputHigh_4_20_Status == null)
                    {
                        return AlarmState.NOT_AVAILABLE;
                    }
                    if (AnalogInputHigh_4_20_Status.Value == 0)
                    {
                        return AlarmState.NORMAL;
                    }
                    return AlarmState.ACTIVE;
                }

                // Any config value other than 0 or 1, for example 2, cannot be mapped to a status,
                // so the state is NOT_AVAILABLE.
                return AlarmState.NOT_AVAILABLE;
            }
        }

        /// <summary>
        /// Mirrors AnalogInputHighState using the low statuses: config 0 uses
        /// AnalogInputLow_0_5_Status and config 1 uses AnalogInputLow_4_20_Status.
        /// </summary>
        public AlarmState AnalogInputLowState
        {
            get
            {
                if (AnalogInConfig == null || AnalogInputLowAct == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (AnalogInputLowAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (AnalogInConfig.Value == 0)
                {
                    if (AnalogInputLow_0_5_Status == null)
                    {
                        return AlarmState.NOT_AVAILABLE;
                    }
                    if (AnalogInputLow_0_5_Status.Value == 0)
                    {
                        return AlarmState.NORMAL;
                    }
                    return AlarmState.ACTIVE;
                }
                if (AnalogInConfig.Value == 1)
                {
                    if (AnalogInputLow_4_20_Status == null)
                    {
                        return AlarmState.NOT_AVAILABLE;
                    }
                    if (AnalogInputLow_4_20_Status.Value == 0)
                    {
                        return AlarmState.NORMAL;
                    }
                    return AlarmState.ACTIVE;
                }
                return AlarmState.NOT_AVAILABLE;
            }
        }

        /// <summary>
        /// Standard Act and status rule, raised by both the SupplyVoltageHighAct and
        /// SupplyVoltageHighStatus setters.
        /// </summary>
        public AlarmState SupplyVoltageHighState
        {
            get
            {
                if (SupplyVoltageHighAct == null || SupplyVoltageHighStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (SupplyVoltageHighAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (SupplyVoltageHighStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Standard Act and status rule for low supply voltage.
        /// </summary>
        public AlarmState SupplyVoltageLowState
        {
            get
            {
                if (SupplyVoltageLowAct == null || SupplyVoltageLowStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (SupplyVoltageLowAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (SupplyVoltageLowStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Standard Act and status rule for high ECU temperature.
        /// </summary>
        public AlarmState EcuTemperatureHighState
        {
            get
            {
                if (EcuTemperatureHighAct == null || EcuTemperatureHighStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (EcuTemperatureHighAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (EcuTemperatureHighStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Standard Act and status rule for low ECU temperature.
        /// </summary>
        public AlarmState EcuTemperatureLowState
        {
            get
            {
                if (EcuTemperatureLowAct == null || EcuTemperatureLowStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (EcuTemperatureLowAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (EcuTemperatureLowStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Standard Act and status rule for position error.
        /// </summary>
        public AlarmState PositionErrorState
        {
            get
            {
                if (PositionErrorAct == null || PositionErrorStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (PositionErrorAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (PositionErrorStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Standard Act and status rule for governor high speed.
        /// </summary>
        public AlarmState GovernorHighSpeedState
        {
            get
            {
                if (GovernorHighSpeedAct == null || GovernorHighSpeedStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (GovernorHighSpeedAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (GovernorHighSpeedStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Standard Act and status rule for governor low speed.
        /// </summary>
        public AlarmState GovernorLowSpeedState
        {
            get
            {
                if (GovernorLowSpeedAct == null || GovernorLowSpeedStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (GovernorLowSpeedAct.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (GovernorLowSpeedStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// With no enable symbol there is no DISABLED case; the only results are NOT_AVAILABLE,
        /// NORMAL or ACTIVE.
        /// </summary>
        public AlarmState OverspeedState
        {
            get
            {
                if (OverspeedStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (OverspeedStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// CrankSynchFaultData serves as the enable here, so its Value 0 gives DISABLED before the
        /// status is looked at.
        /// </summary>
        public AlarmState CrankSynchFaultDataState
        {
            get
            {
                if (CrankSynchFaultData == null || CrankSynchFaultDataStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (CrankSynchFaultData.Value == 0)
                {
                    return AlarmState.DISABLED;
                }
                if (CrankSynchFaultDataStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        /// <summary>
        /// Like OverspeedState, this uses only the status symbol, so it can never report DISABLED.
        /// </summary>
        public AlarmState StartFailedState
        {
            get
            {
                if (StartFailedStatus == null)
                {
                    return AlarmState.NOT_AVAILABLE;
                }

                if (StartFailedStatus.Value == 0)
                {
                    return AlarmState.NORMAL;
                }
                return AlarmState.ACTIVE;
            }
        }

        #endregion

        # region StMAMode

        /// <summary>
        /// Available StMAMode values for ComboBox.
        /// </summary>
        public List<string> AvailableStMAModes
        {
            // The list order is the index contract used by SelectedStMAModesIndex. It is filled
            // once in the constructor with the 14 texts for modes 0 to 13.
            get
            {
                return _availableStMAModes;
            }
            set
            {
                _availableStMAModes = value;
                OnPropertyChanged("AvailableStMAModes");
            }
        }

        /// <summary>
        /// The selected index of the StMAModes ComboBox of the view.
        /// </summary>
        public int SelectedStMAModesIndex
        {
            get
            {
                return _selectedStMAModesIndex;
            }
            set
            {
                // No range check is made. The StMAMode setter passes any raw value straight
                // through, so a mode above 13 or below 0 yields an index outside
                // AvailableStMAModes.
                _selectedStMAModesIndex = value;
                OnPropertyChanged("SelectedStMAModesIndex");
            }
        }

        # endregion

        #region UIupdate

        /// <summary>
        /// Refreshes the view from the device. It does nothing unless a BelteTra device is
        /// selected, and it needs SetOperationItemsValues to have run first, because it
        /// dereferences configItems, PelreVanMode and SetpointMode. Nothing in this class calls it.
        /// </summary>
        public void dynamicUpdate()
        {
            // SelectedDevice being set implies that DeviceNodeSelected filled configItems and the
            // overview symbols, since only that handler sets it within the class.
            if (SelectedDevice != null)
            {
                try
                {
                    // Copy from configuration items
                    PelreVanMode.Value = configItems.PelreVanMode.Value;
                    // Reassigning the same instance only raises the change notification. After an
                    // upload, configItems may hold a new symbol, so the line above copies its
                    // value into the symbol the view is already bound to.
                    PelreVanMode = PelreVanMode;
                    // The live read runs only while a connected BelteTra device exists and the
                    // service reports online. When offline, only the configuration copy above is
                    // refreshed.
                    if (_connectedDevice != null && _communicationService.GetIsOnline())
                    {
                        // Reads from the connected device, which may differ from the selected one,
                        // into symbols that the properties share by reference. The
                        // self-assignments after it carry no data and only raise notifications.
                        _communicationService.ReadAllRepeatedValues(_connectedDevice);
                        // Each status self-assignment raises its ...State name, so the alarm
                        // indicators re-evaluate against the values just read.
                        PowerUpResetStatus = PowerUpResetStatus;
                        AnalogInputHigh_0_5_Status = AnalogInputHigh_0_5_Status;
                        AnalogInputLow_0_5_Status = AnalogInputLow_0_5_Status;
                        AnalogInputHigh_4_20_Status = AnalogInputHigh_4_20_Status;
                        AnalogInputLow_4_20_Status = AnalogInputLow_4_20_Status;
                        SupplyVoltageHighStatus = SupplyVoltageHighStatus;
                        SupplyVoltageLowStatus = SupplyVoltageLowStatus;
                        EcuTemperatureHighStatus = EcuTemperatureHighStatus;
                        EcuTemperatureLowStatus = EcuTemperatureLowStatus;
                        PositionErrorStatus = PositionErrorStatus;
                        GovernorHighSpeedStatus = GovernorHighSpeedStatus;
                        GovernorLowSpeedStatus = GovernorLowSpeedStatus;
                        OverspeedStatus = OverspeedStatus;
                        CrankSynchFaultDataStatus = CrankSynchFaultDataStatus;
                        StartFailedStatus = StartFailedStatus;
                        // Re-runs the StMAMode setter, which moves the combo box index to the
                        // freshly read mode number, for example 12 selects "Wait".
                        StMAMode = StMAMode;

                        // Rebuilds the label from the current SetpointMode value, matching the
                        // mapping in SetOperationItemsValues. This happens only on the online
                        // path.
                        switch ((SpeedSpMode)SetpointMode.Value)
                        {
                            case SpeedSpMode.UNSET:
                                SpeedSpModeText = "Unset";
                                break;
                            case SpeedSpMode.RATED:
                                SpeedSpModeText = "Rated";
                                break;
                            case SpeedSpMode.IDLERATED:
                                SpeedSpModeText = "Idle Rated";
                                break;
                            case SpeedSpMode.STARTUPSELECT:
                                SpeedSpModeText = "Startup Select";
                                break;
                            case SpeedSpMode.RUNTIMESELECT:
                                SpeedSpModeText = "Runtime Select";
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch (CommunicationException)
                {
                }
                catch (Exception)
                {
                    // Communication failures above are swallowed and leave the view as it was. Any
                    // other exception, such as a null item, is rethrown with its original stack
                    // trace.
                    throw;
                }

            }
        }

        #endregion
    }

    #endregion
}
