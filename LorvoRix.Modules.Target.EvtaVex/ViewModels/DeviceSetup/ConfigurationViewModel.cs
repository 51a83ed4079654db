/*
 * Presents and edits the configuration of one device type on a setup page, backed by Symbol
 * objects taken from the selected device's single EvtaVexConfigurationItem. The constructor
 * subscribes to aggregator events. Selecting a device node copies the item's symbols into
 * properties. An upload or download event re-derives the control-mode flags, infers the motor type
 * index and re-bounds the voltage limits. Display properties turn stored relative limit values
 * into volts and back, and step-mode and motor-type changes rescale the maximum travel distance,
 * while IdReset broadcasts a new RS485 device id. A device must be selected before the upload
 * handler or any display getter can do its work, and the voltage limits must be loaded before the
 * display limits are read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Items;
using System.Threading;
using LorvoRix.Modules.WPFMessageBox.Views;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Common.Exceptions;
using System.Windows;
using LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceSetup;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceSetup
{
    /// <summary>
    /// Property setters raise OnPropertyChanged from ViewModelBase with their own name, and several
    /// also raise the names of values derived from them.
    /// </summary>
    public class ConfigurationViewModel : ViewModelBase, IConfigurationViewModel
    {

        #region constants
        const int MAX_STEPS_FULL_STEP = 144;
        #endregion

        #region member variables
        /// <summary>
        /// Used to subscribe in the constructor and to publish status bar and communication events.
        /// It is assigned only in the constructor.
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Only IdReset uses this service, to fetch channels, query the online state, reconnect,
        /// close all channels and check that the device answers again.
        /// </summary>
        public ICommunicationService _communicationService;

        #region Common
        /// <summary>
        /// Null until a device node with such an item is selected. The Symbol properties below hold
        /// references to the same objects as this item, so writing a symbol's Value through a
        /// property changes the item too. Symbol is a reference type here, since its Value is
        /// assigned through property getters.
        /// </summary>
        private EvtaVexConfigurationItem configurationItem;
        /// <summary>
        /// Backing field of SelectedDevice. IdReset reads it directly instead of through the
        /// property.
        /// </summary>
        private EvtaVexDevice _selectedDevice;
        /// <summary>
        /// Set by DeviceItemsUploaded and cleared when a communication error or another exception
        /// is reported.
        /// </summary>
        private bool _isUpload;
        /// <summary>
        /// Becomes true on the first true A2LFileLoaded event and stays true afterwards.
        /// </summary>
        private bool _a2lFileLoaded;
        private bool _isConnected;

        /// <summary>
        /// The three access flags are always written together by AuthorizationChanged.
        /// ExpertUserAccess also decides whether an unclear motor type is asked about or set to the
        /// unspecified type.
        /// </summary>
        private bool _expertUserAccess;
        private bool _serviceUserAccess;
        private bool _customerUserAccess;
        private ViewState _viewState;
        #endregion

        #region Input Output
        /// <summary>
        /// Created in the constructor before any display limit getter or setter can run, because
        /// every one of them converts the raw voltage limits through it.
        /// </summary>
        private LinearFunctionConverter lineFuncConverter;
        #endregion

        #region Communication
        /// <summary>
        /// IdReset broadcasts this same symbol as the configuration-mode switch, with its Value set
        /// to 1 and then 0.
        /// </summary>
        private Symbol<int> _IsConfigurationMode;
        /// <summary>
        /// 0 selects CAN and 1 selects RS485. dynamicUpdate turns the value into BusType, and
        /// IdReset acts only on 1.
        /// </summary>
        private Symbol<byte> _SelectedLayer;
        private Symbol<byte> _SelectedCanProtocol;
        private Symbol<int> _CanCommAdress;
        private Symbol<int> _NewCanCommAdress;
        private Symbol<byte> _CanCommBaudrate;
        private Symbol<byte> _SelectedRS485Protocol;
        private Symbol<int> _RS485CommAdress;
        /// <summary>
        /// IdReset sends this value as the new device id and refuses 0.
        /// </summary>
        private Symbol<int> _NewRS485CommAdress;
        private Symbol<byte> _RS485CommBaudrate;
        #endregion

        #region InputConfig
        /// <summary>
        /// Holds the raw control mode. The four bool fields that follow are UI flags derived from
        /// it and from IsCurrentControlling by GetControllingType.
        /// </summary>
        private Symbol<byte> _ControllingType;
        private bool _BusControlling;
        private bool _PWMControlling;

        private Symbol<byte> _IsCurrentControlling;
        private bool _VoltageControlling;
        private bool _CurrentControlling;

        /// <summary>
        /// Display name of the bus: "Can", "RS485" or "N/A".
        /// </summary>
        private string _BusType;
        private Symbol<byte> _SetPosInput;
        private Symbol<byte> _DI2PWMDir;
        private Symbol<byte> _PWMType;

        private Symbol<int> _LowerVoltLimit;
        private Symbol<int> _UpperVoltLimit;
        private Symbol<int> _UpperVWarningLimit;
        private Symbol<int> _LowerVWarningLimit;
        private Symbol<int> _UpperVErrorLimit;
        private Symbol<int> _LowerVErrorLimit;
        /// <summary>
        /// Curve points as symbols holding integer lists. dynamicUpdate needs each list to have at
        /// least two entries and treats entry 1 as a value in 0..100.
        /// </summary>
        private Symbol<List<int>>[] _CurveValueArr;

        /// <summary>
        /// Chart points for the curve, with x at 0, 10, …, 100. The constructor fills it, and
        /// dynamicUpdate replaces entries in place.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, int>> _CurveVoltValue;
        private Symbol<byte> _Is420Controlling;
        private Symbol<byte> _CurrentCurve;
        private Symbol<int> _UpperCWarningLimit;
        private Symbol<int> _LowerCWarningLimit;
        private Symbol<int> _UpperCErrorLimit;
        private Symbol<int> _LowerCErrorLimit;
        private Symbol<byte> _StartSource;
        private Symbol<byte> _DI1RS;
        private Symbol<int> _DebounceTime;

        /// <summary>
        /// Bound command that runs VoltLimitChanged. Edits to a limit symbol's Value do not pass
        /// through the limit property setters, so this is the path in this class that re-bounds
        /// after such edits.
        /// </summary>
        public DelegateCommand VoltLimitChangedCommand { get; private set; }
        /// <summary>
        /// Bound command that sets MaxTravelDistSteps to the maximum for the current motor type and
        /// step mode.
        /// </summary>
        public DelegateCommand SetMaxTravelingDistDefaultCommand { get; private set; }
        #endregion

        #region OutputConfig
        private Symbol<byte> _DO1Error;
        private Symbol<byte> _DO2Warning;
        private Symbol<byte> _DO3Ready;
        private Symbol<byte> _AnalogOutType;
        #endregion

        #region Functionality
        /// <summary>
        /// A plain UI flag. Nothing in this class ties it to FilterType or loads it from the
        /// device.
        /// </summary>
        private bool _LPFilterSelected;
        private Symbol<int> _MotorSettMotion;
        private Symbol<byte> _MotorSettIdle;
        /// <summary>
        /// The microstep mode multiplies a motor's FullStep to give the maximum travel distance.
        /// Its PreviousValue is the divisor when a mode change rescales the distance.
        /// </summary>
        private Symbol<int> _MSStepMode;
        private Symbol<int> _MotorSpeed;
        private Symbol<int> _MotorAcc;
        private Symbol<int> _MSRevBacklash;
        private Symbol<int> _InpFilterDeadRange;
        private Symbol<byte> _FilterType;
        private Symbol<int> _LpFilterCF;
        private Symbol<byte> _AutoStart;
        #endregion

        #region Device Information
        private Symbol<string> _DeviceProductID;
        private Symbol<string> _DeviceSerialNumber;
        private Symbol<string> _HWVersion;
        private Symbol<string> _SWVersion;
        private Symbol<int> _SNDriverCard;
        private Symbol<byte> _EncType;
        private Symbol<byte> _PosFeedSource;
        private Symbol<int> _PNDevice;
        private Symbol<int> _SNDevice;
        /// <summary>
        /// 0 is a standard stepper and 1 is a friction wheel drive; DeviceItemsUploaded and
        /// DisplayStepMotorTypeIndex map between these values and display indices.
        /// </summary>
        private Symbol<byte> _StepMotorType;
        /// <summary>
        /// Index into MotorTypes. It starts at 0, so the first motor's FullStep applies until a
        /// type is identified or chosen.
        /// </summary>
        private int _DisplayStepMotorTypeIndex;
        /// <summary>
        /// Display index before the latest change, used as the divisor side of the motor ratio. −1
        /// means no type has been identified yet.
        /// </summary>
        private int _PrevDisplayStepMotorTypeIndex = -1;
        /// <summary>
        /// Motor list for selection, filled in the constructor.
        /// </summary>
        public List<MotorType> MotorTypes { get; set; }
        private Symbol<byte> _RefRunType;
        private Symbol<byte> _RefRunDir;
        private Symbol<int> _MotorSpdRefRun;
        private Symbol<int> _MotorAccRefRun;
        /// <summary>
        /// Travel distance in steps. Its MaxValue is recomputed by the step-mode and motor-type
        /// handlers.
        /// </summary>
        private Symbol<int> _MaxTravelDistSteps;
        #endregion

        #region cyclic values

        /// <summary>
        /// The cyclic transmission settings are plain values kept only in this view model;
        /// SetConfigItemsValues does not load them.
        /// </summary>
        private int _SampleTime;
        private bool _IsEnableCyclicTransmission;
        private bool _IsActualPositionMotorControllerPeriodic;
        private bool _IsActualPositionEncoderPeriodic;
        private bool _IsTargetPositionPeriodic;
        private bool _IsReleasedTargetPositionPeriodic;
        private bool _IsVoltagePeriodic;
        private bool _IsCurrentPeriodic;
        private bool _IsTemperaturePeriodic;
        private bool _IsSystemModePeriodic;
        private bool _IsSystemStatusPeriodic;
        private bool _IsHomingStatusPeriodic;
        #endregion

        #endregion

        /// <summary>
        /// Describes one selectable motor. Within this class only FullStep is read, for the
        /// maximum-step calculation and for the ratio between two motor types.
        /// </summary>
        public class MotorType
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public float MaxCurrent { get; set; }
            public string Winding { get; set; }
            public float StepAngle { get; set; }
            public bool Enabled { get; set; }
            public float FullStep { get; set; }
        }

        #region constructor
        /// <summary>
        /// Both the upload and the download event go to DeviceItemsUploaded, so motor type
        /// detection and limit re-bounding run after either transfer.
        /// </summary>
        public ConfigurationViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            this._eventAggregator = eventAggregator;
            this._communicationService = communicationService;
            this._eventAggregator.GetEvent<LorvoRix.Common.DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            this._eventAggregator.GetEvent<LorvoRix.Common.DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            this._eventAggregator.GetEvent<LorvoRix.Common.DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            this._eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            this._eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(ViewStateChanged);
            this._eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            this._eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DevDisconnected);

            VoltLimitChangedCommand = new DelegateCommand(VoltLimitChanged);
            SetMaxTravelingDistDefaultCommand = new DelegateCommand(SetMaxTravelingDistDefault);
            this.lineFuncConverter = new LinearFunctionConverter();

            // The setter only raises notifications here, because configurationItem is still null,
            // and the getter returns false until a device is loaded.
            LinearOutputCurve = false;
            // The chart collection is created once here; dynamicUpdate only replaces its entries
            // and never builds a new collection.
            if (this.CurveVoltValue == null)
            {
                this.CurveVoltValue = new ObservableCollection<KeyValuePair<int, int>>();
                // Eleven zero points, for x = 0 to 100 in steps of 10, so the chart has a full set
                // of slots before any device data arrives.
                for (int i = 0; i <= 10; ++i)
                {
                    this.CurveVoltValue.Add(new KeyValuePair<int, int>());
                }
            }
            // DoIdReset runs IdReset with no can-execute check, so the confirmation box appears
            // whichever bus is selected.
            this.DoIdReset = new DelegateCommand(IdReset);
            // The order of this list is the displayed motor-type index. Detection and the
            // index-to-StepMotorType mapping use these positions directly, so entries must not be
            // reordered. FullStep is the full-range step count per microstep mode unit.
            this.MotorTypes = new List<MotorType>()
            {
                new MotorType(){Id = 0, Name = "Motor for EvtaVex (small)", MaxCurrent = 1.5f, StepAngle = 0.9f, Winding = "serial", Enabled = true, FullStep = 144.5f },
                new MotorType(){Id = 1, Name = "Motor for EvtaVex (large)", MaxCurrent = 1.5f, StepAngle = 0.9f, Winding = "serial", Enabled = true, FullStep = 1000f },
                new MotorType(){Id = 2, Name = "Motor for PelreVan 3 / PelreVan +", MaxCurrent = 6.0f, StepAngle = 1.8f, Winding = "parallel", Enabled = true, FullStep = 50f},
                new MotorType(){Id = 3, Name = "Motor for PelreVan 5 / PelreVan +", MaxCurrent = 8.0f, StepAngle = 1.8f, Winding = "parallel", Enabled = false, FullStep = 50f},
                new MotorType(){Id = 4, Name = "Unspecified EvtaVex Motor", MaxCurrent = 1.5f, StepAngle = 0.9f, Winding = "serial", Enabled = false, FullStep = 144.5f},
            };
        }

        #endregion

        void ViewStateChanged(ViewState viewState)
        {
            this._viewState = viewState;
        }
        /// <summary>
        /// The connection flag changes for any device's connect or disconnect event, because the
        /// handlers ignore their argument.
        /// </summary>
        void DevConnected(Device obj)
        {
            this._isConnected = true;
        }
        void DevDisconnected(Device obj)
        {
            _isConnected = false;
        }
        /// <summary>
        /// A level not covered by the four cases leaves all three flags as they were.
        /// </summary>
        void AuthorizationChanged(AuthorizationLevel level)
        {
            // Each level turns on its own flag and the lower ones, and turns off the higher ones.
            switch (level)
            {
                case AuthorizationLevel.User:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = false;
                    break;
                case AuthorizationLevel.Customer:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = true;
                    break;
                case AuthorizationLevel.Service:
                    ExpertUserAccess = false;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;

            }
        }

        void A2LFileLoaded(bool a2lFileLoaded)
        {
            // Only a true value is recorded; a later false does not clear the flag.
            if (a2lFileLoaded)
                _a2lFileLoaded = a2lFileLoaded;

        }

        /// <summary>
        /// This refreshes the bus name and copies the curve points into the chart collection.
        /// Points are at x = 0, 10, …, 100. A curve value outside 0..100 is reverted to the last
        /// accepted chart value instead of being shown.
        /// </summary>
        public void dynamicUpdate()
        {
            // Nothing happens without a selected device. With one, SelectedLayer and CurveValueArr
            // must already be loaded, since both are dereferenced.
            if (SelectedDevice != null)
            {
                this.SetCurrentBus(this.SelectedLayer.Value);
                // CurveVoltValue has 11 entries, so the array must not be longer than 11, or the
                // indexing fails.
                for (int i = 0; i < this.CurveValueArr.Count(); ++i)
                {
                    // Example: entry 1 = 45 at i = 3 places the chart point (30, 45). Entry 1 =
                    // 120 fails the test and is overwritten with the chart's current y for that
                    // slot.
                    if ((this.CurveValueArr[i].Value[1] >= 0) && (this.CurveValueArr[i].Value[1] <= 100))
                    {
                        // Replacing an element of the ObservableCollection raises a Replace
                        // collection notification, so only that point is updated.
                        this.CurveVoltValue[i] = new KeyValuePair<int,int>(i*10, Convert.ToInt32(this.CurveValueArr[i].Value[1]));
                    }
                    else
                    {
                        // The revert writes into the shared symbol's list, so the configuration
                        // item also gets the last accepted value. Before any accepted value, the
                        // chart slot still holds 0.
                        this.CurveValueArr[i].Value[1] = this.CurveVoltValue[i].Value;
                        // The notification is raised once for each reverted entry, inside the
                        // loop.
                        OnPropertyChanged("CurveValueArr");
                    }
                }

            }
        }

        void DeviceNodeSelected(LorvoRix.Common.Entities.Device selectedDevice)
        {
            // A selection that is not an EvtaVex device sets SelectedDevice to null and leaves the
            // earlier configuration values in place.
            SelectedDevice = selectedDevice as LorvoRix.Modules.Target.EvtaVex.Entities.EvtaVexDevice;
            if (SelectedDevice != null)
            {
                // The device may hold at most one EvtaVexConfigurationItem, and
                // SetConfigItemsValues dereferences the result at once, so exactly one must be
                // present.
                this.configurationItem = this.SelectedDevice.ConfigurationItems
                                                            .Where(i => i is EvtaVexConfigurationItem)
                                                            .Select(i => i as EvtaVexConfigurationItem)
                                                            .SingleOrDefault();
                // Loading replaces the properties' symbol references with the item's. The motor
                // type index is not touched here and keeps its earlier value until the next upload
                // or download event.
                this.SetConfigItemsValues();
            }
        }

        /// <summary>
        /// The loaders run in a fixed order. Within SetInputConfigValues, the limit symbols must be
        /// assigned before the voltage limits, because each voltage-limit setter calls
        /// VoltLimitChanged.
        /// </summary>
        private void SetConfigItemsValues()
        {
            this.IsConfigurationMode = configurationItem.IsConfigurationMode;
            this.SetCommConfigValues();
            this.SetInputConfigValues();
            this.SetOutputConfigValues();
            this.SetFunctionalityValues();
            this.SetDeviceInfoValues();
        }
        /// <summary>
        /// Copies the CAN and RS485 settings. None of these setters does more than raise its own
        /// notification.
        /// </summary>
        private void SetCommConfigValues()
        {
            this.SelectedLayer = configurationItem.SelectedLayer;
            this.SelectedCanProtocol = configurationItem.SelectedCanProtocol;
            this.CanCommAdress = configurationItem.CanCommAdress;
            this.CanCommBaudrate = configurationItem.CanCommBaudrate;

            this.NewCanCommAdress = configurationItem.NewCanCommAdress;

            this.SelectedRS485Protocol = configurationItem.SelectedRS485Protocol;
            this.RS485CommAdress = configurationItem.RS485CommAdress;
            this.RS485CommBaudrate = configurationItem.RS485CommBaudrate;
            this.NewRS485CommAdress = configurationItem.NewRS485CommAdress;
        }
        private void SetInputConfigValues()
        {
            // The bus name is cleared first, and it is set again from SelectedLayer only by
            // dynamicUpdate.
            SetCurrentBus(-1);
            // ControllingType and IsCurrentControlling are assigned before GetControllingType,
            // which reads both. The derived flags match the loaded values, so the setter of the
            // flag that is true finds nothing to write back.
            this.ControllingType = configurationItem.ControllingType;
            this.IsCurrentControlling = configurationItem.IsCurrentControlling;
            this.GetControllingType();
            this.BusType = "N/A";
            this.SetPosInput = configurationItem.SetPosInput;
            this.DI2PWMDir = configurationItem.DI2PWMDir;
            this.PWMType = configurationItem.PWMType;
            // The warning and error limit symbols are assigned before the voltage limits. Setting
            // a voltage limit calls VoltLimitChanged, which reassigns the display warning limits
            // and so reads UpperVWarningLimit and LowerVWarningLimit.
            this.UpperVWarningLimit = configurationItem.UpperVWarningLimit;
            this.LowerVWarningLimit = configurationItem.LowerVWarningLimit;
            this.UpperVErrorLimit = configurationItem.UpperVErrorLimit;
            this.LowerVErrorLimit = configurationItem.LowerVErrorLimit;
            this.UpperVoltLimit = configurationItem.UpperVoltLimit;
            // Once both voltage limits are present, this setter's VoltLimitChanged call also sets
            // LowerVoltLimit.MaxValue and UpperVoltLimit.MinValue from the loaded pair.
            this.LowerVoltLimit = configurationItem.LowerVoltLimit;
            // Assigning each display property to itself runs its setter. That rewrites the stored
            // relative value from the just-loaded limits (rounded through Convert.ToInt32) and
            // raises the change notification. The lower and upper voltage limits must be set
            // before this, because both getters read them.
            this.DisplayUpperVWarningLimit = this.DisplayUpperVWarningLimit;
            this.DisplayLowerVWarningLimit = this.DisplayLowerVWarningLimit;
            this.DisplayUpperVErrorLimit = this.DisplayUpperVErrorLimit;
            this.DisplayLowerVErrorLimit = this.DisplayLowerVErrorLimit;
            // This is the item's own array. The chart is refreshed from it only by dynamicUpdate.
            this.CurveValueArr = configurationItem.CurveValueArr;
            // The setter writes the same value back into the item and raises LinearOutputCurve and
            // CurveValueArr again.
            this.LinearOutputCurve = configurationItem.LinearOutputCurve;
            this.Is420Controlling = configurationItem.Is420Controlling;
            this.UpperCWarningLimit = configurationItem.UpperCWarningLimit;
            this.LowerCWarningLimit = configurationItem.LowerCWarningLimit;
            this.UpperCErrorLimit = configurationItem.UpperCErrorLimit;
            this.LowerCErrorLimit = configurationItem.LowerCErrorLimit;
            this.StartSource = configurationItem.StartSource;
            this.DI1RS = configurationItem.DI1RS;
            this.DebounceTime = configurationItem.DebounceTime;
        }
        /// <summary>
        /// Copies the output symbols unchanged.
        /// </summary>
        private void SetOutputConfigValues()
        {
            this.DO1Error = configurationItem.DO1Error;
            this.DO2Warning = configurationItem.DO2Warning;
            this.DO3Ready = configurationItem.DO3Ready;
            this.AnalogOutType = configurationItem.AnalogOutType;
        }
        /// <summary>
        /// Copies the motion and filter symbols. The MSStepMode loaded here is what the
        /// maximum-step calculations use.
        /// </summary>
        private void SetFunctionalityValues()
        {
            this.MotorSettMotion = configurationItem.MotorSettMotion;
            this.MotorSettIdle = configurationItem.MotorSettIdle;
            this.MSStepMode = configurationItem.MSStepMode;
            this.MotorSpeed = configurationItem.MotorSpeed;
            this.MotorAcc = configurationItem.MotorAcc;
            this.MSRevBacklash = configurationItem.MSRevBacklash;
            this.InpFilterDeadRange = configurationItem.InpFilterDeadRange;
            this.FilterType = configurationItem.FilterType;
            this.LpFilterCF = configurationItem.LpFilterCF;
            this.AutoStart = configurationItem.AutoStart;
        }
        /// <summary>
        /// The device-information symbols are copied last. Assigning HWVersion and SWVersion also
        /// raises their display names, and StepMotorType is set without changing
        /// DisplayStepMotorTypeIndex.
        /// </summary>
        private void SetDeviceInfoValues()
        {
            this.DeviceProductID = configurationItem.DeviceProductID;
            this.DeviceSerialNumber = configurationItem.DeviceSerialNumber;
            this.HWVersion = configurationItem.HWVersion;
            this.SWVersion = configurationItem.SWVersion;
            this.SNDriverCard = configurationItem.SNDriverCard;

            this.EncType = configurationItem.EncType;
            this.PosFeedSource = configurationItem.PosFeedSource;
            this.PNDevice = configurationItem.PNDevice;
            this.SNDevice = configurationItem.SNDevice;
            this.StepMotorType = configurationItem.StepMotorType;
            this.RefRunType = configurationItem.RefRunType;
            this.RefRunDir = configurationItem.RefRunDir;
            this.MotorSpdRefRun = configurationItem.MotorSpdRefRun;
            this.MotorAccRefRun = configurationItem.MotorAccRefRun;
            this.MaxTravelDistSteps = configurationItem.MaxTravelDistSteps;
        }

        /// <summary>
        /// Handles both the uploaded and the downloaded event. It ignores events for other device
        /// types, and it works on the selected device, not on the device passed in.
        /// </summary>
        void DeviceItemsUploaded(Device conDevice)
        {
            if(conDevice is EvtaVexDevice && this.SelectedDevice != null)
            {
                // This reads SelectedDevice, not conDevice. So the upload handler only works once
                // a device node has been selected, and it takes that device's single configuration
                // item. SingleOrDefault throws if there is more than one.
                this.configurationItem = this.SelectedDevice.ConfigurationItems
                                                            .Where(i => i is EvtaVexConfigurationItem)
                                                            .Select(i => i as EvtaVexConfigurationItem)
                                                            .SingleOrDefault();

                // GetControllingType reads the symbols that the properties already hold.
                // SetConfigItemsValues is not called here, so the properties keep the references
                // taken at selection while configurationItem is fetched again.
                this.GetControllingType();
                // Marks a completed transfer. A later communication error or exception report
                // clears it.
                this._isUpload = true;

                // Motor type 0 is a standard stepper. The device does not report small versus
                // large, so the type is inferred from the stored travel distance. A match means
                // the distance equals step mode times that motor's FullStep exactly; the float
                // product must equal the integer, so an odd mode on the small motor (x.5) can
                // never match.
                if (this.StepMotorType.Value == 0) // standard stepper
                {
                    
                    // try to identify motor type
                    // motor type small
                    if (configurationItem.MSStepMode.Value * MotorTypes[0].FullStep == configurationItem.MaxTravelDistSteps.Value) 
                    {
                        // The previous and current indices are set together through the fields,
                        // not through the property. This keeps the detection from writing
                        // StepMotorType and from giving MotorTypeSelectionChanged a stale ratio.
                        _PrevDisplayStepMotorTypeIndex = 0;
                        // Example: step mode 2 with a stored distance of 289 gives 2 × 144.5 =
                        // 289, so the small motor at index 0 is chosen.
                        _DisplayStepMotorTypeIndex = 0;
                    }
                    // motor type large
                    else if (configurationItem.MSStepMode.Value * MotorTypes[1].FullStep == configurationItem.MaxTravelDistSteps.Value)
                    {
                        // Example: step mode 2 with a stored distance of 2000 gives 2 × 1000 =
                        // 2000, so the large motor at index 1 is chosen.
                        _PrevDisplayStepMotorTypeIndex = 1;
                        _DisplayStepMotorTypeIndex = 1;
                    }
                    else if (_expertUserAccess)
                    {

                        // try to differentiate esier between small and big motor
                        // small motor Max. travel dist is 144, big motor is 1000
                        if(configurationItem.MSStepMode.Value * MotorTypes[0].FullStep < configurationItem.MaxTravelDistSteps.Value)
                        {
                            // Example: step mode 2 with a distance of 500 exceeds 2 × 144.5 = 289,
                            // so only the large motor fits and index 1 is chosen without asking.
                            _PrevDisplayStepMotorTypeIndex = 1;
                            _DisplayStepMotorTypeIndex = 1;
                        }
                            // the 'normal' situation for small motor
                        else
                        {
                            // Reached for expert users when the distance is at most the small
                            // motor's product but equals neither product, for example 250 at step
                            // mode 2. Show returns the answer, so the handler waits for the user
                            // here.
                            WPFMessageBoxResult result = WPFMessageBoxView.Show(
                            "Cannot decide motor type for EvtaVex device.\nSelect 'Yes' for small motor or 'No' for big motor?",
                                "Motor selection", WPFMessageBoxButtons.YesNo);
                            // Yes picks the small motor; any other result picks the large one.
                            if (result == WPFMessageBoxResult.Yes)
                            {
                                _PrevDisplayStepMotorTypeIndex = 0;
                                _DisplayStepMotorTypeIndex = 0;
                            }
                            else
                            {
                                _PrevDisplayStepMotorTypeIndex = 1;
                                _DisplayStepMotorTypeIndex = 1;
                            }
                        }
                    }
                    // Unspecified EvtaVex Motor
                    else
                    {
                        // Users without expert access get the unspecified type at index 4 when
                        // neither product matches, and they are not asked.
                        _PrevDisplayStepMotorTypeIndex = 4;
                        _DisplayStepMotorTypeIndex = 4;
                    }

                    // The change is raised by hand because the fields were written directly.
                    // StepMotorType is not touched.
                    OnPropertyChanged("DisplayStepMotorTypeIndex");
                }
                // friction wheel drive
                else if (this.StepMotorType.Value == 1) 
                {
                    // A friction wheel drive always maps to index 2, so detection never chooses
                    // index 3. Any other StepMotorType value leaves both indices unchanged.
                    _PrevDisplayStepMotorTypeIndex = 2;
                    _DisplayStepMotorTypeIndex = 2;
                    OnPropertyChanged("DisplayStepMotorTypeIndex");
                }


                // Raised so that the formatted version strings are read again after the transfer.
                OnPropertyChanged("DisplayHWVersion");
                OnPropertyChanged("DisplaySWVersion");
                // The voltage limits are re-bounded against each other after a load, and the
                // derived display values are refreshed.
                VoltLimitChanged();
            }
        }
        /// <summary>
        /// ControllingType values other than 0, 1 and 2 leave all four flags false. Example:
        /// ControllingType 1 with IsCurrentControlling 0 sets only VoltageControlling.
        /// </summary>
        private void GetControllingType()
        {
            // The three UI choices come from two device values: ControllingType 0 = bus, 2 = PWM,
            // 1 = analog. For 1, IsCurrentControlling picks current (1) or voltage (0).
            this.BusControlling = (this.ControllingType.Value == 0);
            this.PWMControlling = (this.ControllingType.Value == 2);
            this.VoltageControlling = (this.ControllingType.Value == 1) && (this.IsCurrentControlling.Value == 0);
            this.CurrentControlling = (this.ControllingType.Value == 1) && (this.IsCurrentControlling.Value == 1);

        }
        /// <param name="index">0 = CAN, 1 = RS485</param>
        private void SetCurrentBus(Int32 index)
        {
            switch(index)
            {
                case 0:
                    this.BusType = "Can";
                    break;
                case 1:
                    this.BusType = "RS485";
                    break;
                default:
                    this.BusType = "N/A";
                    break;
            }
        }
        #region public Properties

        #region Common
        /// <summary>
        /// Replacing the device only raises the notification. The configuration symbols are
        /// reloaded by DeviceNodeSelected, not by this setter.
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

        /// <summary>
        /// Written by AuthorizationChanged. DeviceItemsUploaded reads its backing field when the
        /// motor type is unclear.
        /// </summary>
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
        public bool ServiceUserAccess
        {
            get
            {
                return _serviceUserAccess;
            }
            set
            {
                _serviceUserAccess = value;
                OnPropertyChanged("ServiceUserAccess");
            }
        }

        public bool CustomerUserAccess
        {
            get
            {
                return _customerUserAccess;
            }
            set
            {
                _customerUserAccess = value;
                OnPropertyChanged("CustomerUserAccess");
            }
        }
        #endregion

        #region Communication

        /// <summary>
        /// Replacing a symbol raises the notification. Changes made to a symbol's Value do not go
        /// through these pass-through setters.
        /// </summary>
        public Symbol<Int32> IsConfigurationMode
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

        /// <summary>
        /// dynamicUpdate and IdReset read this as a plain number. Values other than 0 and 1 give
        /// "N/A" in dynamicUpdate and no action in IdReset.
        /// </summary>
        public Symbol<Byte> SelectedLayer
        {
            get
            {
                return _SelectedLayer;
            }
            set
            {
                _SelectedLayer = value;
                OnPropertyChanged("SelectedLayer");
            }
        }
        public Symbol<Byte> SelectedCanProtocol
        {
            get
            {
                return _SelectedCanProtocol;
            }
            set
            {
                _SelectedCanProtocol = value;
                OnPropertyChanged("SelectedCanProtocol");
            }
        }
        public Symbol<Int32> CanCommAdress
        {
            get
            {
                return _CanCommAdress;
            }
            set
            {
                _CanCommAdress = value;
                OnPropertyChanged("CanCommAdress");
            }
        }
        /// <summary>
        /// Loaded from the item. IdReset does not use it; it uses the RS485 counterpart.
        /// </summary>
        public Symbol<Int32> NewCanCommAdress
        {
            get
            {
                return _NewCanCommAdress;
            }
            set
            {
                _NewCanCommAdress = value;
                OnPropertyChanged("NewCanCommAdress");
            }
        }
        public Symbol<Byte> CanCommBaudrate
        {
            get
            {
                return _CanCommBaudrate;
            }
            set
            {
                _CanCommBaudrate = value;
                OnPropertyChanged("CanCommBaudrate");
            }
        }
        public Symbol<Byte> SelectedRS485Protocol
        {
            get
            {
                return _SelectedRS485Protocol;
            }
            set
            {
                _SelectedRS485Protocol = value;
                OnPropertyChanged("SelectedRS485Protocol");
            }
        }
        public Symbol<Int32> RS485CommAdress
        {
            get
            {
                return _RS485CommAdress;
            }
            set
            {
                _RS485CommAdress = value;
                OnPropertyChanged("RS485CommAdress");
            }
        }
        /// <summary>
        /// IdReset sends this symbol's Value as the new id and refuses 0.
        /// </summary>
        public Symbol<Int32> NewRS485CommAdress
        {
            get
            {
                return _NewRS485CommAdress;
            }
            set
            {
                _NewRS485CommAdress = value;
                OnPropertyChanged("NewRS485CommAdress");
            }
        }
        public Symbol<Byte> RS485CommBaudrate
        {
            get
            {
                return _RS485CommBaudrate;
            }
            set
            {
                _RS485CommBaudrate = value;
                OnPropertyChanged("RS485CommBaudrate");
            }
        }

        #endregion

        #region Input Config
        /// <summary>
        /// GetControllingType and the four mode flags read and write this symbol's Value, so it
        /// must be loaded before any of them runs.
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
        public bool BusControlling
        {
            get
            {
                return _BusControlling;
            }
            set
            {
                _BusControlling = value;
                if (value)
                {
                    // Selecting a mode writes the device value only if it differs. Clearing a mode
                    // never writes anything, so radio-button deselection does not reset the type.
                    if(ControllingType.Value != 0){
                        ControllingType.Value = 0;
                    }
                }
                OnPropertyChanged("BusControlling");
            }
        }
        /// <summary>
        /// Selecting PWM writes ControllingType 2 when it differs and leaves IsCurrentControlling
        /// as it is.
        /// </summary>
        public bool PWMControlling
        {
            get
            {
                return _PWMControlling;
            }
            set
            {
                _PWMControlling = value;
                if (value)
                {
                    if (ControllingType.Value != 2)
                    {
                        ControllingType.Value = 2;
                    }
                }
                OnPropertyChanged("PWMControlling");
            }
        }
        public Symbol<Byte> IsCurrentControlling
        {
            get
            {
                return _IsCurrentControlling;
            }
            set
            {
                _IsCurrentControlling = value;
                OnPropertyChanged("IsCurrentControlling");
            }
        }

        /// <summary>
        /// Voltage and current selection both use ControllingType 1 and differ only in
        /// IsCurrentControlling.
        /// </summary>
        public bool VoltageControlling
        {
            get
            {
                return _VoltageControlling;
            }
            set
            {
                _VoltageControlling = value;
                if (value)
                {
                    // Example: ControllingType 1 with IsCurrentControlling 1 fails the second
                    // test, so both values are written and become 1 and 0.
                    if ((this.ControllingType.Value != 1) || (this.IsCurrentControlling.Value != 0))
                    {
                        this.ControllingType.Value = 1;
                        this.IsCurrentControlling.Value = 0;
                    }
                }
                OnPropertyChanged("VoltageControlling");
                // CurrentOrVoltageControlling has no setter and no backing field, so both analog
                // setters raise its name.
                OnPropertyChanged("CurrentOrVoltageControlling");
            }
        }

        public bool CurrentControlling
        {
            get
            {
                return _CurrentControlling;
            }
            set
            {
                _CurrentControlling = value;
                if (value)
                {
                    // Mirrors the voltage case with IsCurrentControlling 1. Example:
                    // ControllingType 2 becomes 1, and IsCurrentControlling becomes 1.
                    if ((this.ControllingType.Value != 1) || (this.IsCurrentControlling.Value != 1))
                    {
                        this.ControllingType.Value = 1;
                        this.IsCurrentControlling.Value = 1;
                    }
                }
                OnPropertyChanged("CurrentControlling");
                OnPropertyChanged("CurrentOrVoltageControlling");
            }
        }
        /// <summary>
        /// True for either analog mode, and false for bus or PWM control.
        /// </summary>
        public bool CurrentOrVoltageControlling
        {
            get
            {
                return (this.CurrentControlling || this.VoltageControlling);
            }
        }
        public string BusType
        {
            get
            {
                return _BusType;
            }
            set
            {
                _BusType = value;
                OnPropertyChanged("BusType");
            }
        }
        public Symbol<Byte> SetPosInput
        {
            get
            {
                return _SetPosInput;
            }
            set
            {
                _SetPosInput = value;
                OnPropertyChanged("SetPosInput");
            }
        }
        public Symbol<Byte> DI2PWMDir
        {
            get
            {
                return _DI2PWMDir;
            }
            set
            {
                _DI2PWMDir = value;
                OnPropertyChanged("DI2PWMDir");
            }
        }
        public Symbol<Byte> PWMType
        {
            get
            {
                return _PWMType;
            }
            set
            {
                _PWMType = value;
                OnPropertyChanged("PWMType");
            }
        }
        /// <summary>
        /// Replacing the symbol runs VoltLimitChanged again. Edits to its Value bypass this setter
        /// and rely on VoltLimitChangedCommand.
        /// </summary>
        public Symbol<Int32> LowerVoltLimit
        {
            get
            {
                return _LowerVoltLimit;
            }
            set
            {
                _LowerVoltLimit = value;
                OnPropertyChanged("LowerVoltLimit");
                this.VoltLimitChanged();
            }
        }
        /// <summary>
        /// As with the lower limit, replacing the symbol calls VoltLimitChanged after the
        /// notification.
        /// </summary>
        public Symbol<Int32> UpperVoltLimit
        {
            get
            {
                return _UpperVoltLimit;
            }
            set
            {
                _UpperVoltLimit = value;
                OnPropertyChanged("UpperVoltLimit");
                this.VoltLimitChanged();
            }
        }

        public void VoltLimitChanged()
        {
            // Both limit symbols may be null before a device is loaded. The notifications below
            // still fire, and the display getters would then dereference null if bound.
            if ((this.LowerVoltLimit != null) && (this.UpperVoltLimit != null))
            {
                // Reassigning the warning limits re-stores them relative to the new voltage
                // limits, so their displayed voltage stays the same when the range moves. The
                // error limits are only re-announced, so their stored relative values stay and
                // their displayed voltage moves with the range.
                this.DisplayUpperVWarningLimit = this.DisplayUpperVWarningLimit;
                this.DisplayLowerVWarningLimit = this.DisplayLowerVWarningLimit;

                // Each limit bounds the other, so the lower limit cannot pass the upper one and
                // the reverse.
                this.LowerVoltLimit.MaxValue = this.UpperVoltLimit.Value;
                // Example: with lower 50 and upper 150, LowerVoltLimit.MaxValue becomes 150 and
                // UpperVoltLimit.MinValue becomes 50.
                this.UpperVoltLimit.MinValue = this.LowerVoltLimit.Value;
            }
            OnPropertyChanged("DisplayUpperVWarningLimit");
            OnPropertyChanged("DisplayLowerVWarningLimit");
            OnPropertyChanged("DisplayUpperVErrorLimit");
            OnPropertyChanged("DisplayLowerVErrorLimit");
        }

        /// <summary>
        /// Raw warning limit stored relative to the upper voltage limit. DisplayUpperVWarningLimit
        /// converts it to volts.
        /// </summary>
        public Symbol<Int32> UpperVWarningLimit
        {
            get
            {
                return _UpperVWarningLimit;
            }
            set
            {
                _UpperVWarningLimit = value;
                OnPropertyChanged("UpperVWarningLimit");
            }
        }

        /// <summary>
        /// The stored warning and error limits are relative values with 300 as the zero point and
        /// 1000 per full span. A stored value v means limit + (v − 300) / 1000 × span, where span =
        /// upper − lower after mapping 0..200 onto −10..10 V. Example: with lower 50 (−5 V), upper
        /// 150 (5 V) and v = 400, the displayed value is 5 + 10 × 0.1 = 6 V.
        /// </summary>
        public double DisplayUpperVWarningLimit
        {
            get
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                // Example with limits −5 V and 5 V: a stored 300 shows exactly 5 V, the upper
                // limit itself, and a stored 200 shows 4 V.
                return upperVoltLimit + ((upperVoltLimit - lowerVoltLimit) * (this.UpperVWarningLimit.Value - 300) / 10 / 100);
            }
            set
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                // When upper equals lower, the span is zero and the value cannot be converted
                // back. The stored value is then left unchanged, but the change is still
                // announced.
                if (upperVoltLimit != lowerVoltLimit)
                {
                    // This is the inverse of the getter. Example: showing 6 V with limits −5 V and
                    // 5 V stores (6 − 5) × 1000 / 10 + 300 = 400.
                    this.UpperVWarningLimit.Value = Convert.ToInt32((value - upperVoltLimit) * 100 * 10 / (upperVoltLimit - lowerVoltLimit) + 300);
                }

                OnPropertyChanged("DisplayUpperVWarningLimit");
            }
        }
        /// <summary>
        /// Raw warning limit stored relative to the lower voltage limit.
        /// </summary>
        public Symbol<Int32> LowerVWarningLimit
        {
            get
            {
                return _LowerVWarningLimit;
            }
            set
            {
                _LowerVWarningLimit = value;
                OnPropertyChanged("LowerVWarningLimit");
            }
        }
        /// <summary>
        /// Example with limits −5 V and 5 V: a stored 200 shows −5 + 10 × (−100) / 1000 = −6 V, and
        /// a stored 400 shows −4 V.
        /// </summary>
        public double DisplayLowerVWarningLimit
        {
            get
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                // Lower limits use the same scale but are offset from the lower voltage limit, so
                // v below 300 places the limit below it.
                return lowerVoltLimit + ((upperVoltLimit - lowerVoltLimit) * (this.LowerVWarningLimit.Value - 300) / 10 / 100);
            }
            set
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                // As for the upper warning limit, equal voltage limits leave the stored value as
                // it is.
                if (upperVoltLimit != lowerVoltLimit)
                {
                    // Inverse example: showing −6 V with limits −5 V and 5 V stores (−6 + 5) ×
                    // 1000 / 10 + 300 = 200. Convert.ToInt32 rounds half to even, so 200.5 becomes
                    // 200.
                    this.LowerVWarningLimit.Value = Convert.ToInt32((value - lowerVoltLimit) * 100 * 10 / (upperVoltLimit - lowerVoltLimit) + 300);
                }
                OnPropertyChanged("DisplayLowerVWarningLimit");
            }
        }

        /// <summary>
        /// Raw error limit on the same 300-centred scale as the upper warning limit.
        /// </summary>
        public Symbol<Int32> UpperVErrorLimit
        {
            get
            {
                return _UpperVErrorLimit;
            }
            set
            {
                _UpperVErrorLimit = value;
                OnPropertyChanged("UpperVErrorLimit");
            }
        }
        /// <summary>
        /// Same conversion as DisplayUpperVWarningLimit. Example with limits −5 V and 5 V: a stored
        /// 350 shows 5 + 10 × 50 / 1000 = 5.5 V.
        /// </summary>
        public double DisplayUpperVErrorLimit
        {
            get
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                return upperVoltLimit + ((upperVoltLimit - lowerVoltLimit) * (this.UpperVErrorLimit.Value - 300) / 10 / 100);
            }
            set
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                if (upperVoltLimit != lowerVoltLimit)
                {
                    // Inverse example: showing 5.5 V stores (5.5 − 5) × 1000 / 10 + 300 = 350.
                    this.UpperVErrorLimit.Value = Convert.ToInt32((value - upperVoltLimit) * 100 * 10 / (upperVoltLimit - lowerVoltLimit) + 300);
                }

                OnPropertyChanged("DisplayUpperVErrorLimit");
            }
        }
        public Symbol<Int32> LowerVErrorLimit
        {
            get
            {
                return _LowerVErrorLimit;
            }
            set
            {
                _LowerVErrorLimit = value;
                OnPropertyChanged("LowerVErrorLimit");
            }
        }
        /// <summary>
        /// Same conversion as DisplayLowerVWarningLimit. With limits −5 V and 5 V, a stored 250
        /// shows −5 + 10 × (−50) / 1000 = −5.5 V.
        /// </summary>
        public double DisplayLowerVErrorLimit
        {
            get
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                return lowerVoltLimit + ((upperVoltLimit - lowerVoltLimit) * (this.LowerVErrorLimit.Value - 300) / 10 / 100);
            }
            set
            {
                double lowerVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.LowerVoltLimit.Value, 0, 200, -10, 10));
                double upperVoltLimit = Convert.ToDouble(this.lineFuncConverter.Convert(this.UpperVoltLimit.Value, 0, 200, -10, 10));
                if (upperVoltLimit != lowerVoltLimit)
                {
                    // Inverse example: showing −5.5 V stores (−0.5) × 1000 / 10 + 300 = 250.
                    this.LowerVErrorLimit.Value = Convert.ToInt32((value - lowerVoltLimit) * 100 * 10 / (upperVoltLimit - lowerVoltLimit) + 300);
                }
                OnPropertyChanged("DisplayLowerVErrorLimit");
            }
        }

        public Boolean LinearOutputCurve
        {
            get
            {
                // This reads and writes straight through to the configuration item; there is no
                // local copy. The null test on a bool is always true once the item exists.
                if ((this.configurationItem != null) && (this.configurationItem.LinearOutputCurve != null))
                {
                    return this.configurationItem.LinearOutputCurve;
                }
                // Without a loaded configuration item, the getter reports false.
                return false;
            }
            set
            {
                if ((this.configurationItem != null) && (this.configurationItem.LinearOutputCurve != null))
                {
                    // The value is written only to the item. Without one, it is dropped and only
                    // the notifications are raised.
                    this.configurationItem.LinearOutputCurve = value;
                }
                OnPropertyChanged("LinearOutputCurve");
                // CurveValueArr is raised as well, so bindings on the curve array are evaluated
                // again when the flag changes.
                OnPropertyChanged("CurveValueArr");
            }
        }

        /// <summary>
        /// Holds the item's array itself, so the reverts in dynamicUpdate reach the item.
        /// </summary>
        public Symbol<List<Int32>>[] CurveValueArr
        {
            get
            {
                return _CurveValueArr;
            }
            set
            {
                _CurveValueArr = value;
                OnPropertyChanged("CurveValueArr");
            }
        }

        public ObservableCollection<KeyValuePair<int, int>> CurveVoltValue
        {
            get
            {
                return _CurveVoltValue;
            }
            set
            {
                _CurveVoltValue = value;
                OnPropertyChanged("CurveVoltValue");
            }
        }
        public Symbol<Byte> Is420Controlling
        {
            get
            {
                return _Is420Controlling;
            }
            set
            {
                _Is420Controlling = value;
                OnPropertyChanged("Is420Controlling");
            }
        }
        /// <summary>
        /// SetInputConfigValues does not load this symbol, so it stays null unless it is assigned
        /// from outside.
        /// </summary>
        public Symbol<Byte> CurrentCurve
        {
            get
            {
                return _CurrentCurve;
            }
            set
            {
                _CurrentCurve = value;
                OnPropertyChanged("CurrentCurve");
            }
        }
        /// <summary>
        /// The current limits are stored and shown as raw symbol values; this class has no
        /// volt-style display conversion for them.
        /// </summary>
        public Symbol<Int32> UpperCWarningLimit
        {
            get
            {
                return _UpperCWarningLimit;
            }
            set
            {
                _UpperCWarningLimit = value;
                OnPropertyChanged("UpperCWarningLimit");
            }
        }
        public Symbol<Int32> LowerCWarningLimit
        {
            get
            {
                return _LowerCWarningLimit;
            }
            set
            {
                _LowerCWarningLimit = value;
                OnPropertyChanged("LowerCWarningLimit");
            }
        }
        public Symbol<Int32> UpperCErrorLimit
        {
            get
            {
                return _UpperCErrorLimit;
            }
            set
            {
                _UpperCErrorLimit = value;
                OnPropertyChanged("UpperCErrorLimit");
            }
        }
        public Symbol<Int32> LowerCErrorLimit
        {
            get
            {
                return _LowerCErrorLimit;
            }
            set
            {
                _LowerCErrorLimit = value;
                OnPropertyChanged("LowerCErrorLimit");
            }
        }
        public Symbol<Byte> StartSource
        {
            get
            {
                return _StartSource;
            }
            set
            {
                _StartSource = value;
                OnPropertyChanged("StartSource");
            }
        }
        public Symbol<Byte> DI1RS
        {
            get
            {
                return _DI1RS;
            }
            set
            {
                _DI1RS = value;
                OnPropertyChanged("DI1RS");
            }
        }
        public Symbol<Int32> DebounceTime
        {
            get
            {
                return _DebounceTime;
            }
            set
            {
                _DebounceTime = value;
                OnPropertyChanged("DebounceTime");
            }
        }
        #endregion

        #region Output Config
        public Symbol<Byte> DO1Error
        {
            get
            {
                return _DO1Error;
            }
            set
            {
                _DO1Error = value;
                OnPropertyChanged("DO1Error");
            }
        }
        public Symbol<Byte> DO2Warning
        {
            get
            {
                return _DO2Warning;
            }
            set
            {
                _DO2Warning = value;
                OnPropertyChanged("DO2Warning");
            }
        }
        public Symbol<Byte> DO3Ready
        {
            get
            {
                return _DO3Ready;
            }
            set
            {
                _DO3Ready = value;
                OnPropertyChanged("DO3Ready");
            }
        }
        public Symbol<Byte> AnalogOutType
        {
            get
            {
                return _AnalogOutType;
            }
            set
            {
                _AnalogOutType = value;
                OnPropertyChanged("AnalogOutType");
            }
        }
        #endregion

        #region Functionality
        public Boolean LPFilterSelected
        {
            get
            {
                return _LPFilterSelected;

            }
            set
            {
                _LPFilterSelected = value;
                OnPropertyChanged("LPFilterSelected");
            }
        }
        public Symbol<Int32> MotorSettMotion
        {
            get
            {
                return _MotorSettMotion;
            }
            set
            {
                _MotorSettMotion = value;
                OnPropertyChanged("MotorSettMotion");
            }
        }
        public Symbol<Byte> MotorSettIdle
        {
            get
            {
                return _MotorSettIdle;
            }
            set
            {
                _MotorSettIdle = value;
                OnPropertyChanged("MotorSettIdle");
            }
        }
        /// <summary>
        /// StepModeSelectionChanged divides by this symbol's PreviousValue, so that value must hold
        /// the mode from before the change.
        /// </summary>
        public Symbol<Int32> MSStepMode
        {
            get
            {
                return _MSStepMode;
            }
            set
            {
                _MSStepMode = value;
                OnPropertyChanged("MSStepMode");
            }
        }
        public Symbol<Int32> MotorSpeed
        {
            get
            {
                return _MotorSpeed;
            }
            set
            {
                _MotorSpeed = value;
                OnPropertyChanged("MotorSpeed");
            }
        }
        public Symbol<Int32> MotorAcc
        {
            get
            {
                return _MotorAcc;
            }
            set
            {
                _MotorAcc = value;
                OnPropertyChanged("MotorAcc");
            }
        }
        public Symbol<Int32> MSRevBacklash
        {
            get
            {
                return _MSRevBacklash;
            }
            set
            {
                _MSRevBacklash = value;
                OnPropertyChanged("MSRevBacklash");
            }
        }
        public Symbol<Int32> InpFilterDeadRange
        {
            get
            {
                return _InpFilterDeadRange;
            }
            set
            {
                _InpFilterDeadRange = value;
                OnPropertyChanged("InpFilterDeadRange");
            }
        }
        public Symbol<Byte> FilterType
        {
            get
            {
                return _FilterType;
            }
            set
            {
                _FilterType = value;
                OnPropertyChanged("FilterType");
            }
        }
        public Symbol<Int32> LpFilterCF
        {
            get
            {
                return _LpFilterCF;
            }
            set
            {
                _LpFilterCF = value;
                OnPropertyChanged("LpFilterCF");
            }
        }
        public Symbol<Byte> AutoStart
        {
            get
            {
                return _AutoStart;
            }
            set
            {
                _AutoStart = value;
                OnPropertyChanged("AutoStart");
            }
        }
        #endregion

        #region Device Information
        public Symbol<string> DeviceProductID
        {
            get
            {
                return _DeviceProductID;
            }
            set
            {
                _DeviceProductID = value;
                OnPropertyChanged("DeviceProductID");
            }
        }
        public Symbol<string> DeviceSerialNumber
        {
            get
            {
                return _DeviceSerialNumber;
            }
            set
            {
                _DeviceSerialNumber = value;
                OnPropertyChanged("DeviceSerialNumber");
            }
        }
        public Symbol<string> HWVersion
        {
            get
            {
                return _HWVersion;
            }
            set
            {
                _HWVersion = value;
                OnPropertyChanged("HWVersion");
                // DisplayHWVersion is raised too, because it is derived from this symbol.
                OnPropertyChanged("DisplayHWVersion");
            }
        }

        /// <summary>
        /// Formats with an empty prefix, so "012" shows as "12". HWVersion must be loaded, since
        /// its Value is read.
        /// </summary>
        public string DisplayHWVersion
        {
            get
            {
                return this.formatVersionString(this.HWVersion.Value, "");
            }
        }
        
        public Symbol<string> SWVersion
        {
            get
            {
                return _SWVersion;
            }
            set
            {
                _SWVersion = value;
                OnPropertyChanged("SWVersion");
                OnPropertyChanged("DisplaySWVersion");
            }
        }

        /// <summary>
        /// Formats with the prefix "0.", so "012" shows as "0.12" and "120" shows as "0.120".
        /// </summary>
        public string DisplaySWVersion
        {
            get
            {
                return this.formatVersionString(this.SWVersion.Value, "0.");
            }
        }
        
        public Symbol<Int32> SNDriverCard
        {
            get
            {
                return _SNDriverCard;
            }
            set
            {
                _SNDriverCard = value;
                OnPropertyChanged("SNDriverCard");
            }
        }
        public Symbol<Byte> EncType
        {
            get
            {
                return _EncType;
            }
            set
            {
                _EncType = value;
                OnPropertyChanged("EncType");
            }
        }
        public Symbol<Byte> PosFeedSource
        {
            get
            {
                return _PosFeedSource;
            }
            set
            {
                _PosFeedSource = value;
                OnPropertyChanged("PosFeedSource");
            }
        }
        public Symbol<Int32> PNDevice
        {
            get
            {
                return _PNDevice;
            }
            set
            {
                _PNDevice = value;
                OnPropertyChanged("PNDevice");
            }
        }
        public Symbol<Int32> SNDevice
        {
            get
            {
                return _SNDevice;
            }
            set
            {
                _SNDevice = value;
                OnPropertyChanged("SNDevice");
            }
        }

        /// <summary>
        /// Written both by loading and by the DisplayStepMotorTypeIndex setter. That setter changes
        /// only its Value, so it must be loaded before a motor type is chosen.
        /// </summary>
        public Symbol<Byte> StepMotorType
        {
            get
            {
                return _StepMotorType;
            }
            set
            {
                this._StepMotorType = value;
                this.OnPropertyChanged("StepMotorType");
            }
        }
        public int DisplayStepMotorTypeIndex
        {
            get
            {
                return this._DisplayStepMotorTypeIndex;
            }
            set
            {
                // The index before the change is remembered so that MotorTypeSelectionChanged can
                // scale by the old-to-new FullStep ratio. Indices 0, 1 and 4 write StepMotorType
                // 0, indices 2 and 3 write 1, and any other value leaves it untouched.
                this._PrevDisplayStepMotorTypeIndex = this._DisplayStepMotorTypeIndex;
                this._DisplayStepMotorTypeIndex = value;
                if ((this._DisplayStepMotorTypeIndex == 0) || (this._DisplayStepMotorTypeIndex == 1) || (this._DisplayStepMotorTypeIndex == 4))
                {
                    this.StepMotorType.Value = 0;
                }
                else if ((this._DisplayStepMotorTypeIndex == 2)|| (this._DisplayStepMotorTypeIndex == 3))
                {
                    this.StepMotorType.Value = 1;
                }
                // The setter does not rescale the travel distance. MotorTypeSelectionChanged must
                // be called afterwards, once per change, because it reads the previous index
                // recorded here.
                this.OnPropertyChanged("DisplayStepMotorTypeIndex");
            }
        }
        public Symbol<Byte> RefRunType
        {
            get
            {
                return _RefRunType;
            }
            set
            {
                _RefRunType = value;
                OnPropertyChanged("RefRunType");
            }
        }
        public Symbol<Byte> RefRunDir
        {
            get
            {
                return _RefRunDir;
            }
            set
            {
                _RefRunDir = value;
                OnPropertyChanged("RefRunDir");
            }
        }
        public Symbol<Int32> MotorSpdRefRun
        {
            get
            {
                return _MotorSpdRefRun;
            }
            set
            {
                _MotorSpdRefRun = value;
                OnPropertyChanged("MotorSpdRefRun");
            }
        }
        public Symbol<Int32> MotorAccRefRun
        {
            get
            {
                return _MotorAccRefRun;
            }
            set
            {
                _MotorAccRefRun = value;
                OnPropertyChanged("MotorAccRefRun");
            }
        }
        public Symbol<Int32> MaxTravelDistSteps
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
        #endregion

        #region cyclic values
        public Int32 SampleTime
        {
            get
            {
                return _SampleTime;
            }
            set
            {
                _SampleTime = value;
                OnPropertyChanged("SampleTime");
            }
        }

        public bool IsEnableCyclicTransmission
        {
            get
            {
                return _IsEnableCyclicTransmission;
            }
            set
            {
                _IsEnableCyclicTransmission = value;
                OnPropertyChanged("IsEnableCyclicTransmission");
            }
        }

        public bool IsActualPositionMotorControllerPeriodic
        {
            get
            {
                return _IsActualPositionMotorControllerPeriodic;
            }
            set
            {
                _IsActualPositionMotorControllerPeriodic = value;
                OnPropertyChanged("IsActualPositionMotorControllerPeriodic");
            }
        }
        public bool IsActualPositionEncoderPeriodic
        {
            get
            {
                return _IsActualPositionEncoderPeriodic;
            }
            set
            {
                _IsActualPositionEncoderPeriodic = value;
                OnPropertyChanged("IsActualPositionEncoderPeriodic");
            }
        }
        public bool IsTargetPositionPeriodic
        {
            get
            {
                return _IsTargetPositionPeriodic;
            }
            set
            {
                _IsTargetPositionPeriodic = value;
                OnPropertyChanged("IsTargetPositionPeriodic");
            }
        }
        public bool IsReleasedTargetPositionPeriodic
        {
            get
            {
                return _IsReleasedTargetPositionPeriodic;
            }
            set
            {
                _IsReleasedTargetPositionPeriodic = value;
                OnPropertyChanged("IsReleasedTargetPositionPeriodic");
            }
        }
        public bool IsVoltagePeriodic
        {
            get
            {
                return _IsVoltagePeriodic;
            }
            set
            {
                _IsVoltagePeriodic = value;
                OnPropertyChanged("IsVoltagePeriodic");
            }
        }
        public bool IsCurrentPeriodic
        {
            get
            {
                return _IsCurrentPeriodic;
            }
            set
            {
                _IsCurrentPeriodic = value;
                OnPropertyChanged("IsCurrentPeriodic");
            }
        }
        public bool IsTemperaturePeriodic
        {
            get
            {
                return _IsTemperaturePeriodic;
            }
            set
            {
                _IsTemperaturePeriodic = value;
                OnPropertyChanged("IsTemperaturePeriodic");
            }
        }
        public bool IsSystemModePeriodic
        {
            get
            {
                return _IsSystemModePeriodic;
            }
            set
            {
                _IsSystemModePeriodic = value;
                OnPropertyChanged("IsSystemModePeriodic");
            }
        }
        public bool IsSystemStatusPeriodic
        {
            get
            {
                return _IsSystemStatusPeriodic;
            }
            set
            {
                _IsSystemStatusPeriodic = value;
                OnPropertyChanged("IsSystemStatusPeriodic");
            }
        }
        public bool IsHomingStatusPeriodic
        {
            get
            {
                return _IsHomingStatusPeriodic;
            }
            set
            {
                _IsHomingStatusPeriodic = value;
                OnPropertyChanged("IsHomingStatusPeriodic");
            }
        }
        #endregion
        #endregion

        #region exception events

        /// <summary>
        /// Publishes the lost-communication exception. Unlike the other two reporters, it leaves
        /// _isUpload as it is.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            this._eventAggregator.GetEvent<LorvoRix.Common.CommunicationLostExceptionEvent>().Publish(ex);
        }

        public void sendCommunicationEvent(LorvoRix.Common.Exceptions.CommunicationException ex)
        {
            this._eventAggregator.GetEvent<LorvoRix.Common.CommunicationExceptionEvent>().Publish(ex);
            // A communication error ends the upload state, so the next uploaded event is not
            // treated as part of a failed transfer.
            _isUpload = false;
        }

        /// <summary>
        /// Reports any other exception as a status bar warning built from ex.Message, so ex must
        /// not be null.
        /// </summary>
        public void sendExceptionEvent(Exception ex)
        {
            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, "<Unknown> Throttle Setup Error", UrgencyLevel.Warning));
            _isUpload = false;
        }


        #endregion
        
        public DelegateCommand DoIdReset { get; private set; }
        /// <summary>
        /// Runs synchronously on the caller's thread, including the pauses of the broadcast
        /// sequence. It reports the outcome in the status bar or in a warning box.
        /// </summary>
        public void IdReset()
        {
            // The confirmation is asked before the bus is checked. On CAN the answer is ignored
            // and nothing is sent; only the RS485 path acts on it.
            var confirmationResult = WPFMessageBoxView.Show("Attention! All connected devices will be reseted to New Device ID.\nOnly the device that has to be reseted should be connected to LorvoRix", "Reset Confirmation", WPFMessageBoxButtons.OkCancel, WPFMessageBoxImage.Exclamation);
            // Layers other than 0 and 1 also end without any action after the confirmation box.
            if (this.SelectedLayer.Value == 0) // CAN
            {
                return;
            }
            else if (this.SelectedLayer.Value == 1)
            {
                if (confirmationResult != WPFMessageBoxResult.Ok)
                {
                    return;
                }

                // Id 0 is refused as a target because the code treats it as the server address.
                // The user gets a warning box instead.
                if (NewRS485CommAdress.Value != 0) //0 is server
                {
                    // The id is sent in a new symbol named "ResetIds" that holds a copy of the
                    // address value, not in the address symbol itself.
                    var deviceId = new Symbol<Int32>()
                    {
                        Name = "ResetIds",
                        Title = "ResetIds",
                        Value = NewRS485CommAdress.Value
                    };

                    // The reset runs only when the selected device's channel supports broadcast
                    // and the device uses the serial ASCII protocol. Otherwise it reports a
                    // failure and stops.
                    if (_selectedDevice != null && _communicationService.GetChannel(_selectedDevice, true) is IBroadcastCommunicationChannel && _selectedDevice.DefaultProtocol is LorvoRix.Common.MtaSmcSerialASCIIProtocol)
                    {
                        var targetId = ((LorvoRix.Common.MtaSmcSerialASCIIProtocol)_selectedDevice.DefaultProtocol).TargetId;
                        // The configuration mode value from before the reset is read here but not
                        // used again. After the sequence the mode is always left at 0, whatever it
                        // was before.
                        var immediatelyWrite = this.IsConfigurationMode.Value;

                        // The outer try swallows anything thrown while an inner failure is being
                        // reported, so no exception leaves IdReset from this point on.
                        try
                        {
                            try
                            {
                                // isOnline stays false when the query throws, so a connect attempt
                                // follows.
                                var isOnline = false;

                                // Failures of the online query and of the connect attempt are
                                // swallowed. Any real communication fault then shows up in the
                                // broadcasts and is reported by the catch around them.
                                try
                                {
                                    isOnline = _communicationService.GetIsOnline();
                                }
                                catch (Exception) { }

                                if (!isOnline)
                                {
                                    try
                                    {
                                        _communicationService.GetChannel(_selectedDevice, true).Connect(_selectedDevice);
                                    }
                                    catch (Exception) { }
                                }

                                // The reset is sent as a broadcast sequence: enter configuration
                                // mode, send the new id, then leave configuration mode, with 100
                                // ms pauses between the broadcasts. The id broadcast comes after
                                // configuration mode is set to 1, and the mode goes back to 0 only
                                // after that broadcast.
                                IsConfigurationMode.Value = 1;
                                ((IBroadcastCommunicationChannel)_communicationService.GetChannel(_selectedDevice, true)).Broadcast(IsConfigurationMode);
                                // Each pause blocks the calling thread, and the three pauses
                                // together take at least 300 ms.
                                Thread.Sleep(100);
                                ((IBroadcastCommunicationChannel)_communicationService.GetChannel(_selectedDevice, true)).Broadcast(deviceId);

                                // The mode Value is set back to 0 before the pause and is then
                                // broadcast.
                                IsConfigurationMode.Value = 0;
                                Thread.Sleep(100);
                                ((IBroadcastCommunicationChannel)_communicationService.GetChannel(_selectedDevice, true)).Broadcast(IsConfigurationMode);
                                // After the last pause, the protocol's TargetId is switched to the
                                // new id, so later traffic to the selected device addresses it by
                                // that id.
                                Thread.Sleep(100);
                                ((LorvoRix.Common.MtaSmcSerialASCIIProtocol)_selectedDevice.DefaultProtocol).TargetId = deviceId.Value;

                                // All channels are closed and a channel is fetched again, so the
                                // online check below runs on a connection that uses the updated
                                // target id.
                                _communicationService.CloseAllChannels();
                                _communicationService.GetChannel(_selectedDevice, false);
                                // The result of CheckOnline alone decides between the success and
                                // the failure message.
                                var check = _communicationService.GetChannel(_selectedDevice, false).CheckOnline();

                                // A successful check is reported as "all device ids reset". The
                                // message reads the new address from configurationItem, not from
                                // NewRS485CommAdress, so it assumes both still hold the same
                                // symbol.
                                if (check)
                                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("All Device id's reseted to " + configurationItem.NewRS485CommAdress.Value + ".", "Reset Device", UrgencyLevel.Information));
                                else
                                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to reset device id.", "Reset Device", UrgencyLevel.Error));
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the sequence, including one from a broadcast or
                                // from CheckOnline, ends here. Broadcasts sent before the failure
                                // have already gone out.
                                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to reset devices." + ex.Message, "Reset Device", UrgencyLevel.Error));
                            }
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        // Reached when no device is selected, the channel cannot broadcast, or the
                        // protocol is not MtaSmcSerialASCIIProtocol.
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to reset device id.", "Reset Device", UrgencyLevel.Error));
                        return;
                    }
                }
                else
                {
                    WPFMessageBoxView.Show(
                            "Cannot set device address to Server address 0",
                                "Reset Confirmation", WPFMessageBoxButtons.Ok, WPFMessageBoxImage.Warning);
                }
            }
        } 

        /// <summary>
        /// Needs MaxTravelDistSteps, MSStepMode and a valid DisplayStepMotorTypeIndex. Before any
        /// type is identified, the index is 0, so the first motor's FullStep sets the maximum.
        /// </summary>
        public void StepModeSelectionChanged()
        {
            if (this.MaxTravelDistSteps != null)
            {
                // MaxValue is updated before the distance, so the clamp below uses the maximum for
                // the new mode.
                this.MaxTravelDistSteps.MaxValue = this.calcMaxStep(
                    this.MotorTypes[this.DisplayStepMotorTypeIndex].FullStep, 
                    this.MSStepMode.Value);
                // The travel distance keeps its physical length when the step mode changes: it is
                // scaled by the ratio of new to old mode and clamped to the new maximum. Example:
                // 288 steps with the mode going from 2 to 4 gives 576, capped at floor(144.5 * 4)
                // = 578. If PreviousValue is 0, the ratio becomes infinity (or NaN when both are
                // 0) before the clamp.
                var stepRatio = (float)this.MSStepMode.Value / (float)this.MSStepMode.PreviousValue;
                this.MaxTravelDistSteps.Value = Math.Min((int)Math.Round(this.MaxTravelDistSteps.Value * stepRatio, 0), this.MaxTravelDistSteps.MaxValue);
                // Raised by hand because only the symbol's members changed, not the reference the
                // property holds.
                OnPropertyChanged("MaxTravelDistSteps");
            }
        }

        public void MotorTypeSelectionChanged()
        {
            // While _PrevDisplayStepMotorTypeIndex is still -1, no motor type has been identified
            // yet. Scaling is skipped, because the ratio would index MotorTypes[-1].
            if (this.MaxTravelDistSteps != null && this._PrevDisplayStepMotorTypeIndex != -1)
            {
                // As with a step-mode change, the new motor's maximum is set first, so the clamp
                // uses it.
                this.MaxTravelDistSteps.MaxValue = this.calcMaxStep(
                    this.MotorTypes[this.DisplayStepMotorTypeIndex].FullStep,
                    this.MSStepMode.Value);
                // Switching motor type scales the distance by the ratio of the two FullStep
                // values. Example: small to large is 1000 / 144.5, about 6.92, so 289 steps become
                // 2000. The result is then capped by the new motor's maximum.
                var motorRatio = this.MotorTypes[this.DisplayStepMotorTypeIndex].FullStep / this.MotorTypes[this._PrevDisplayStepMotorTypeIndex].FullStep;
                // The previous index is not advanced here, so call this once per index change; a
                // second call would apply the same ratio again.
                this.MaxTravelDistSteps.Value = Math.Min((int)Math.Round(this.MaxTravelDistSteps.Value * motorRatio, 0), this.MaxTravelDistSteps.MaxValue);
                OnPropertyChanged("MaxTravelDistSteps");
            }
        }

        /// <summary>
        /// Example: index 1 with step mode 4 sets 4000, and index 0 with mode 3 sets 433. MaxValue
        /// is not updated here.
        /// </summary>
        private void SetMaxTravelingDistDefault()
        {
            if (this.MaxTravelDistSteps != null)
            {
                this.MaxTravelDistSteps.Value =
                    calcMaxStep(this.MotorTypes[this.DisplayStepMotorTypeIndex].FullStep,
                        this.MSStepMode.Value);
                OnPropertyChanged("MaxTravelDistSteps");
            }
        }

        private int calcMaxStep(float fullStep, int stepMode)
        {
            // The maximum step count is the motor's full-step count times the microstep mode,
            // floored. Example: 144.5 * 3 = 433.5 becomes 433. Because of the fractional 144.5,
            // odd modes on the small motor never land exactly on the product.
            return (int)Math.Floor(fullStep * stepMode);
        }

        private string formatVersionString(string verStr, string prefix)
        {
            var formattedString = prefix;
            // This drops everything before the first digit 1–9 and adds the prefix. Example: "003"
            // with prefix "0." becomes "0.3". Strings with no such digit, such as "000", are
            // returned unchanged and without the prefix. A null string throws.
            var chars = verStr.ToCharArray();
            var i = 0;
            for (; i < chars.Length; ++i)
            {
                if ((chars[i] >= '1' && chars[i] <= '9'))
                {
                    break;
                }
            }
            if (i == chars.Length)
            {
                return verStr;
            }
            // Every character from the first digit 1–9 on is kept, zeros and separators included.
            // With an empty prefix, "0102" becomes "102" and "01.2" becomes "1.2".
            while(i < chars.Length)
            {
                formattedString += chars[i++];
            }
            return formattedString;
        }
    }
}
