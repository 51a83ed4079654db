/*
 * Presents one device's configuration as bindable properties for a setup screen and keeps a few
 * derived values in step with them. Aggregator events drive the loading: selecting a node, or
 * finishing an upload or download, pulls the device's configuration items and copies each symbol
 * reference into a property. The same pass rebuilds the two five-point chart collections and
 * refilters the firing patterns. View commands then act on those shared symbols: valve presets and
 * custom snapshots per channel, cylinder-count filtering, and a guard on timing steps. Symbol
 * properties start null, so anything that reads their values needs a device load first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Entities;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using LorvoRix.Common;
using System.Windows;
using LorvoRix.Common.Resources;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.GallaVan.Items;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceSetup
{
    /// <summary>
    /// View model behind the device setup screen. It mirrors the device's configuration symbols as
    /// bindable properties, applies preset valve calibrations for two channels (plain and B),
    /// filters firing patterns by engine type and cylinder count, rejects large injection-timing
    /// steps unless the override symbol is set, and maps the authorization level onto three access
    /// flags for the view.
    /// </summary>
    public class ConfigurationViewModel : ViewModelBase, IConfigurationViewModel
    {
        #region Fields
        /// <summary>
        /// Public fields, so other code can replace the aggregator or service after construction.
        /// Every subscription is made once, in the constructor, on the instance held at that time.
        /// </summary>
        public IEventAggregator _eventAggregator;
        /// <summary>
        /// Used only by GetValFromSymbol. That method resolves a display name to the target's
        /// symbol name and reads the value as text through the selected device's channel.
        /// </summary>
        public ICommunicationService _communicationService;
        /// <summary>
        /// Holds the general configuration item of the last device read. DeviceNodeSelected and
        /// DeviceItemsUploaded both overwrite it, and it becomes null when the device's items
        /// contain no item of this type.
        /// </summary>
        private GallaVanConfigurationItem configurationItem;
        /// <summary>
        /// Position setup item of the last device read, looked up in the same pass as
        /// configurationItem. Its symbols feed the crank, cam and position-bus properties.
        /// </summary>
        private GallaVanBB2PosSetupItem configurationBB2PosItem;
        /// <summary>
        /// Control setup item. It is looked up in the same pass as the other two items and handed
        /// to its own SetConfigItemsValues overload.
        /// </summary>
        private GallaVanBB2CtrlSetupItem configurationBB2CtrlItem;
        /// <summary>
        /// Backing field of SelectedDevice. Both device events store an as-cast result here, so it
        /// is null whenever the last device received was not a GallaVanDevice.
        /// </summary>
        private GallaVanDevice _selectedDevice;
        /// <summary>
        /// Source of the full firing-pattern list and of every filtered list. The EngineType setter
        /// calls into it, so it must exist before EngineType is first assigned. The constructor
        /// creates it before any device data can arrive.
        /// </summary>
        private FiringPatternHandler FirPatHandler;
        private bool _a2lFileLoaded;
        /// <summary>
        /// AuthorizationChanged always writes the three access fields together. For every level it
        /// handles, expert implies service and service implies customer, so the view can gate
        /// nested panels on them without extra checks.
        /// </summary>
        private bool _expertUserAccess;
        private bool _serviceUserAccess;
        private bool _customerUserAccess;
        /// <summary>
        /// Mirrors the last SentDataWithoutPersistEvent payload, so the view can show that values
        /// were sent but not persisted.
        /// </summary>
        private bool _dataSavedWithoutPersist;
        /// <summary>
        /// Starts as an empty collection so bindings have something to show before the constructor
        /// replaces it with the handler's list.
        /// </summary>
        private ObservableCollection<FiringPattern> _FirPatterns = new ObservableCollection<FiringPattern>();
        private bool _Conversion;
        private bool _HB1;
        /// <summary>
        /// Each Symbol field below starts null and gets a reference from one of the device's
        /// configuration items during SetConfigItemsValues. Reading .Value before the first load
        /// therefore throws a NullReferenceException. After a load, edits made through these
        /// properties land in the item's own symbols, because nothing is copied.
        /// </summary>
        private Symbol<int> _EndOfAdmEnable;
        private Symbol<int> _FunctionMode;
        /// <summary>
        /// Built once in the constructor, with eleven entries: the localized show-all text followed
        /// by ten cylinder counts from 4 to 20.
        /// </summary>
        private List<string> _NoOfCylList;
        /// <summary>
        /// NoOfCylSelected and FirPatternChanged pass this value to the pattern handler as the
        /// engine-type argument. dynamicUpdate compares it against each pattern's id. One number
        /// therefore serves both as engine type and as selected pattern id, and FirPatternChanged
        /// writes a pattern id straight into it.
        /// </summary>
        private Symbol<int> _EngineType;
        private Symbol<int> _CogsOnCrank;
        private Symbol<int> _ResetPos;
        private Symbol<float> _CrankInjDur;
        private Symbol<int> _PosSensConfig;
        private Symbol<byte> _CamInputType;
        private Symbol<byte> _CamEdgeDetect;
        private Symbol<byte> _CamExtraPulses;
        private Symbol<int> _CamOffsetPos0;
        private Symbol<int> _CamOffsetPos1;
        private Symbol<int> _CamOffsetPos2;
        private Symbol<int> _CamOffsetPos3;
        private Symbol<int> _CamOffsetPos4;
        private Symbol<int> _CamOffsetPos5;
        private Symbol<int> _CamOffsetPos6;
        private Symbol<int> _CamOffsetPos7;
        private Symbol<int> _CamOffsetPos8;
        private Symbol<int> _CamOffsetPos9;
        private Symbol<int> _CamSynchConfig;
        private Symbol<int> _CamTolerance;
        private Symbol<byte> _CamNrAllowedMissed;
        private Symbol<byte> _CrankResetInputType;
        private Symbol<int> _CrankRefWindowStart;
        private Symbol<int> _CrankRefWindowEnd;
        private Symbol<byte> _CrankResetEdgeDetect;
        private Symbol<int> _CrankResetTolerance;
        private Symbol<int> _CrankResetNoOfAllowMissed;
        private Symbol<byte> _CrankEdgeDetect;
        private Symbol<byte> _CrankInputType;
        private Symbol<byte> _CrankNumMissing;
        private Symbol<byte> _CrankTolerance;
        private Symbol<byte> _TeethDiffFaultTreshold;
        private Symbol<byte> _TeethDiffWarnTreshold;
        private Symbol<byte> _StrokeType;
        private Symbol<byte> _PosbusCfgMaster;
        private Symbol<byte> _PosOutMult;
        private Symbol<float> _OutpHallSupply;
        private Symbol<byte> _EngLoadVia420;
        /// <summary>
        /// Gate for the timing guard. CheckInjTiming checks the step size only while this symbol's
        /// value is 0, and it puts this symbol's Title into the rejection message.
        /// </summary>
        private Symbol<byte> _StOverride;
        /// <summary>
        /// Both timing channels share CheckInjTimingCommand; the view hands over whichever of these
        /// two symbols it edited.
        /// </summary>
        private Symbol<int> _InjectionTiming;
        private Symbol<int> _InjectionTimingB;
        private Symbol<float> _StallEntrySpeed;
        private Symbol<byte> _AntiStickEnabled;
        private Symbol<int> _EspdSpMax;
        private Symbol<int> _EspdSpMin;
        private Symbol<int> _EspdSpVia420;
        private Symbol<int> _InjDurMax;
        private Symbol<int> _InjDurMin;
        /// <summary>
        /// dynamicUpdate reads this symbol together with _EspdSpVia420. Load input 1 is set to
        /// choice 2 only when both values are 0.
        /// </summary>
        private Symbol<int> _Disable420;
        /// <summary>
        /// In function mode 2, dynamicUpdate writes 0 into this symbol's value. The symbol belongs
        /// to the configuration item, so that write changes the item itself, not only the screen.
        /// </summary>
        private Symbol<int> _MapFuelDur;
        private Symbol<int> _BoostCtrlCmd;
        private Symbol<int> _BoostDuration;
        private Symbol<int> _MinPullInCurrent;
        private Symbol<int> _MinHoldCurrent;
        private Symbol<int> _MaxPullInCurrent;
        private Symbol<int> _MaxHoldCurrent;
        private Symbol<int> _PullInTime;
        /// <summary>
        /// Channel A preset selector, holding an SDMCalibrationEnum number. SetCalibration writes,
        /// and CalibrationChanged copies, the six symbols from _BoostDuration to _PullInTime.
        /// _BoostCtrlCmd is not part of that set.
        /// </summary>
        private Symbol<int> _ValveType;
        /// <summary>
        /// Channel B mirrors channel A. The six valve symbols from here to _PullInTimeB, plus
        /// _ValveTypeB, are handled by the B calibration methods. _InjDurMaxB, _InjDurMinB and
        /// _MapFuelDurB are loaded alongside them, but those methods leave them alone.
        /// </summary>
        private Symbol<int> _BoostDurationB;
        private Symbol<int> _MinPullInCurrentB;
        private Symbol<int> _MinHoldCurrentB;
        private Symbol<int> _MaxPullInCurrentB;
        private Symbol<int> _MaxHoldCurrentB;
        private Symbol<int> _PullInTimeB;
        private Symbol<int> _ValveTypeB;
        private Symbol<int> _InjDurMaxB;
        private Symbol<int> _InjDurMinB;
        private Symbol<int> _MapFuelDurB;
        /// <summary>
        /// The *Custom fields keep the last user-entered calibration for each channel.
        /// SetCalibration copies them back when Custom is chosen again after a preset. They hold
        /// plain ints, not symbols, so a preset written into the live symbols leaves them
        /// untouched.
        /// </summary>
        private int _BoostDurationCustom;
        private int _MinPullInCurrentCustom;
        private int _MinHoldCurrentCustom;
        private int _MaxPullInCurrentCustom;
        private int _MaxHoldCurrentCustom;
        private int _PullInTimeCustom;
        private int _BoostDurationCustomB;
        private int _MinPullInCurrentCustomB;
        private int _MinHoldCurrentCustomB;
        private int _MaxPullInCurrentCustomB;
        private int _MaxHoldCurrentCustomB;
        private int _PullInTimeCustomB;
        private Symbol<int> _DeltaTeeth;
        private Symbol<float> _RunEntrySpeed;
        private Symbol<float> _OverrunEntrySpeed;
        private Symbol<float> _StopEntrySpeed;
        private Symbol<float> _OverrunExitSpeed;
        private Symbol<float> _InitEntrySpeed;
        private Symbol<int> _EsgDisable;
        private Symbol<float> _FuelActMax;
        private Symbol<float> _FuelActMin;
        private Symbol<float> _FuelSlewDecRate;
        private Symbol<float> _FuelSlewIncRate;
        private Symbol<float> _PidKd;
        private Symbol<float> _PidKi;
        private Symbol<float> _PidKp;
        private Symbol<float> _SpMax;
        private Symbol<float> _SpMin;
        private Symbol<float> _SpSlewDecRate;
        private Symbol<float> _SpSlewIncRate;
        private Symbol<float> _Droop;
        private Symbol<int> _DroopEnable;
        private Symbol<float> _PidKdDroop;
        private Symbol<float> _PidKiDroop;
        private Symbol<float> _PidKpDroop;
        private Symbol<int> _MapEngLoad;
        private Symbol<int> _EngLoadMin;
        private Symbol<int> _EngLoadMax;
        private Symbol<int> _AstkActivationTime;
        private Symbol<int> _AstkMinPullInCurrent;
        private Symbol<int> _AstkMinHoldCurrent;
        private Symbol<int> _AstkMaxPullInCurrent;
        private Symbol<int> _AstkMaxHoldCurrent;
        private Symbol<int> _AstkInjDurCmd;
        private Symbol<int> _ModbCh1Baud;
        private Symbol<int> _ModbCh1Parity;
        private Symbol<int> _ModbCh1NodeId;
        private Symbol<int> _ModbCh2Baud;
        private Symbol<int> _ModbCh2Parity;
        private Symbol<int> _ModbCh2NodeId1;
        private Symbol<int> _TstMEnable;
        private Symbol<int> _TstMSolActFreq;
        private Symbol<int> _TstMInjDur;
        private Symbol<int> _ShtdnOn420;
        private Symbol<int> _ShtdnOnInjFault;
        /// <summary>
        /// Five chart inputs. FuelDurStepN gives the key and FuelDurDataN the value of point N in
        /// the FuelDurStep collection, so the index suffixes of the two sets must stay in step.
        /// </summary>
        private Symbol<int> _FuelDurStep0;
        private Symbol<int> _FuelDurStep1;
        private Symbol<int> _FuelDurStep2;
        private Symbol<int> _FuelDurStep3;
        private Symbol<int> _FuelDurStep4;
        private Symbol<float> _FuelDurData0;
        private Symbol<float> _FuelDurData1;
        private Symbol<float> _FuelDurData2;
        private Symbol<float> _FuelDurData3;
        private Symbol<float> _FuelDurData4;
        /// <summary>
        /// Chart points built from the five FuelDurStep/FuelDurData symbol pairs. The key is
        /// Step/1000 in integer division; the value is Data/1000 in float division.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> _FuelDurStep;
        /// <summary>
        /// Data symbols are declared before step symbols here, but they pair by suffix in the same
        /// way: EngLoadStepN is the key and EngLoadDataN the value of point N in EngLoadData.
        /// </summary>
        private Symbol<float> _EngLoadData0;
        private Symbol<float> _EngLoadData1;
        private Symbol<float> _EngLoadData2;
        private Symbol<float> _EngLoadData3;
        private Symbol<float> _EngLoadData4;
        private Symbol<int> _EngLoadStep0;
        private Symbol<int> _EngLoadStep1;
        private Symbol<int> _EngLoadStep2;
        private Symbol<int> _EngLoadStep3;
        private Symbol<int> _EngLoadStep4;
        /// <summary>
        /// Chart points built from the five EngLoadStep/EngLoadData symbol pairs. The key is
        /// Step/1000 in integer division; the value is Data unscaled.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> _EngLoadData;
        /// <summary>
        /// Twenty symbols, numbered 0 to 19. Each is bound from the configuration item field of the
        /// same name, with no derived state on this screen.
        /// </summary>
        private Symbol<int> _Bias0;
        private Symbol<int> _Bias1;
        private Symbol<int> _Bias2;
        private Symbol<int> _Bias3;
        private Symbol<int> _Bias4;
        private Symbol<int> _Bias5;
        private Symbol<int> _Bias6;
        private Symbol<int> _Bias7;
        private Symbol<int> _Bias8;
        private Symbol<int> _Bias9;
        private Symbol<int> _Bias10;
        private Symbol<int> _Bias11;
        private Symbol<int> _Bias12;
        private Symbol<int> _Bias13;
        private Symbol<int> _Bias14;
        private Symbol<int> _Bias15;
        private Symbol<int> _Bias16;
        private Symbol<int> _Bias17;
        private Symbol<int> _Bias18;
        private Symbol<int> _Bias19;
        /// <summary>
        /// Active and passive limits for levels 1 to 4, held as float symbols and bound from the
        /// item unchanged.
        /// </summary>
        private Symbol<float> _ActiveLimitLvl1;
        private Symbol<float> _ActiveLimitLvl2;
        private Symbol<float> _ActiveLimitLvl3;
        private Symbol<float> _ActiveLimitLvl4;
        private Symbol<float> _PassiveLimitLvl1;
        private Symbol<float> _PassiveLimitLvl2;
        private Symbol<float> _PassiveLimitLvl3;
        private Symbol<float> _PassiveLimitLvl4;
        private Symbol<int> _SkipSylShiftCycleLvl1;
        private Symbol<int> _SkipSylShiftCycleLvl2;
        private Symbol<int> _SkipSylShiftCycleLvl3;
        private Symbol<int> _SkipSylShiftCycleLvl4;
        /// <summary>
        /// Four levels of twenty slots, 80 symbols named Lvl&lt;level&gt;_&lt;slot&gt;. Each is
        /// copied from the item field with the same name. A slot added here also needs its own
        /// property and its own assignment in SetConfigItemsValues, because no loop or collection
        /// ties them together.
        /// </summary>
        private Symbol<int> _CylSkipOrderLvl1_0;
        private Symbol<int> _CylSkipOrderLvl1_1;
        private Symbol<int> _CylSkipOrderLvl1_2;
        private Symbol<int> _CylSkipOrderLvl1_3;
        private Symbol<int> _CylSkipOrderLvl1_4;
        private Symbol<int> _CylSkipOrderLvl1_5;
        private Symbol<int> _CylSkipOrderLvl1_6;
        private Symbol<int> _CylSkipOrderLvl1_7;
        private Symbol<int> _CylSkipOrderLvl1_8;
        private Symbol<int> _CylSkipOrderLvl1_9;
        private Symbol<int> _CylSkipOrderLvl1_10;
        private Symbol<int> _CylSkipOrderLvl1_11;
        private Symbol<int> _CylSkipOrderLvl1_12;
        private Symbol<int> _CylSkipOrderLvl1_13;
        private Symbol<int> _CylSkipOrderLvl1_14;
        private Symbol<int> _CylSkipOrderLvl1_15;
        private Symbol<int> _CylSkipOrderLvl1_16;
        private Symbol<int> _CylSkipOrderLvl1_17;
        private Symbol<int> _CylSkipOrderLvl1_18;
        private Symbol<int> _CylSkipOrderLvl1_19;
        private Symbol<int> _CylSkipOrderLvl2_0;
        private Symbol<int> _CylSkipOrderLvl2_1;
        private Symbol<int> _CylSkipOrderLvl2_2;
        private Symbol<int> _CylSkipOrderLvl2_3;
        private Symbol<int> _CylSkipOrderLvl2_4;
        private Symbol<int> _CylSkipOrderLvl2_5;
        private Symbol<int> _CylSkipOrderLvl2_6;
        private Symbol<int> _CylSkipOrderLvl2_7;
        private Symbol<int> _CylSkipOrderLvl2_8;
        private Symbol<int> _CylSkipOrderLvl2_9;
        private Symbol<int> _CylSkipOrderLvl2_10;
        private Symbol<int> _CylSkipOrderLvl2_11;
        private Symbol<int> _CylSkipOrderLvl2_12;
        private Symbol<int> _CylSkipOrderLvl2_13;
        private Symbol<int> _CylSkipOrderLvl2_14;
        private Symbol<int> _CylSkipOrderLvl2_15;
        private Symbol<int> _CylSkipOrderLvl2_16;
        private Symbol<int> _CylSkipOrderLvl2_17;
        private Symbol<int> _CylSkipOrderLvl2_18;
        private Symbol<int> _CylSkipOrderLvl2_19;
        private Symbol<int> _CylSkipOrderLvl3_0;
        private Symbol<int> _CylSkipOrderLvl3_1;
        private Symbol<int> _CylSkipOrderLvl3_2;
        private Symbol<int> _CylSkipOrderLvl3_3;
        private Symbol<int> _CylSkipOrderLvl3_4;
        private Symbol<int> _CylSkipOrderLvl3_5;
        private Symbol<int> _CylSkipOrderLvl3_6;
        private Symbol<int> _CylSkipOrderLvl3_7;
        private Symbol<int> _CylSkipOrderLvl3_8;
        private Symbol<int> _CylSkipOrderLvl3_9;
        private Symbol<int> _CylSkipOrderLvl3_10;
        private Symbol<int> _CylSkipOrderLvl3_11;
        private Symbol<int> _CylSkipOrderLvl3_12;
        private Symbol<int> _CylSkipOrderLvl3_13;
        private Symbol<int> _CylSkipOrderLvl3_14;
        private Symbol<int> _CylSkipOrderLvl3_15;
        private Symbol<int> _CylSkipOrderLvl3_16;
        private Symbol<int> _CylSkipOrderLvl3_17;
        private Symbol<int> _CylSkipOrderLvl3_18;
        private Symbol<int> _CylSkipOrderLvl3_19;
        private Symbol<int> _CylSkipOrderLvl4_0;
        private Symbol<int> _CylSkipOrderLvl4_1;
        private Symbol<int> _CylSkipOrderLvl4_2;
        private Symbol<int> _CylSkipOrderLvl4_3;
        private Symbol<int> _CylSkipOrderLvl4_4;
        private Symbol<int> _CylSkipOrderLvl4_5;
        private Symbol<int> _CylSkipOrderLvl4_6;
        private Symbol<int> _CylSkipOrderLvl4_7;
        private Symbol<int> _CylSkipOrderLvl4_8;
        private Symbol<int> _CylSkipOrderLvl4_9;
        private Symbol<int> _CylSkipOrderLvl4_10;
        private Symbol<int> _CylSkipOrderLvl4_11;
        private Symbol<int> _CylSkipOrderLvl4_12;
        private Symbol<int> _CylSkipOrderLvl4_13;
        private Symbol<int> _CylSkipOrderLvl4_14;
        private Symbol<int> _CylSkipOrderLvl4_15;
        private Symbol<int> _CylSkipOrderLvl4_16;
        private Symbol<int> _CylSkipOrderLvl4_17;
        private Symbol<int> _CylSkipOrderLvl4_18;
        private Symbol<int> _CylSkipOrderLvl4_19;
        /// <summary>
        /// Twenty fire-order slots, 0 to 19, bound one by one from the item like the skip-order
        /// slots.
        /// </summary>
        private Symbol<int> _CylFireOrder0;
        private Symbol<int> _CylFireOrder1;
        private Symbol<int> _CylFireOrder2;
        private Symbol<int> _CylFireOrder3;
        private Symbol<int> _CylFireOrder4;
        private Symbol<int> _CylFireOrder5;
        private Symbol<int> _CylFireOrder6;
        private Symbol<int> _CylFireOrder7;
        private Symbol<int> _CylFireOrder8;
        private Symbol<int> _CylFireOrder9;
        private Symbol<int> _CylFireOrder10;
        private Symbol<int> _CylFireOrder11;
        private Symbol<int> _CylFireOrder12;
        private Symbol<int> _CylFireOrder13;
        private Symbol<int> _CylFireOrder14;
        private Symbol<int> _CylFireOrder15;
        private Symbol<int> _CylFireOrder16;
        private Symbol<int> _CylFireOrder17;
        private Symbol<int> _CylFireOrder18;
        private Symbol<int> _CylFireOrder19;
        /// <summary>
        /// Holds a Visibility name as a string ("Visible" or "Collapsed") rather than the enum, so
        /// the view binds to text.
        /// </summary>
        private string _NoteVisible;
        /// <summary>
        /// Starts at 0; within this class only dynamicUpdate changes it.
        /// </summary>
        private int _LoadInput1Selected;
        private int _LoadInput2Selected;

        #endregion

        /// <summary>
        /// Both dependencies are resolved by the container. The event subscriptions are made before
        /// the commands exist, so an event published during construction may reach a handler before
        /// the command properties are set.
        /// </summary>
        public ConfigurationViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
            : base()
        {
            // Stored before any Subscribe call, because each subscription below goes through this
            // field.
            this._eventAggregator = eventAggregator;
            // Kept for GetValFromSymbol; the constructor itself makes no channel calls.
            _communicationService = communicationService;

            // Node selection is the path that first binds the symbols: it sets SelectedDevice and
            // then rereads all three configuration items.
            this._eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            // Uploads reuse the reread logic but take the items from SelectedDevice, so they
            // refresh the screen only after a node of this device type has been selected.
            this._eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Uploads and downloads share one handler, because either way the device's
            // configuration items have been replaced and the screen must reread them.
            this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);

            // An A2L load can only raise the latched flag; a false payload never clears it.
            this._eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            this._eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            this._eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            // Later authorization changes arrive through this event. The constructor's own call
            // further down sets the starting flags directly instead.
            this._eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            this._eventAggregator.GetEvent<SentDataWithoutPersistEvent>().Subscribe(SentDataWithoutPersist);
            // The parameterless commands read the current ValveType or ValveTypeB value when they
            // run. The selector symbol must therefore already hold the new choice before the view
            // executes them.
            CalibrationSelectedCommand = new DelegateCommand(SetCalibration);
            CalibrationBSelectedCommand = new DelegateCommand(SetCalibrationB);
            // The changed commands ignore their string argument. Any edit of one of a channel's
            // valve fields snapshots all six of that channel's values and forces the channel's
            // type to Custom.
            CalibrationChangedCommand = new DelegateCommand<string>(CalibrationChanged);
            CalibrationBChangedCommand = new DelegateCommand<string>(CalibrationBChanged);
            // Takes the dropdown entry as text. Only entries from NoOfCylList are safe here,
            // because anything other than the show-all text goes to int.Parse.
            NoOfCylSelectedCommand = new DelegateCommand<string>(NoOfCylSelected);
            // Takes a pattern id as text. The handler returns early on non-numeric input, so a bad
            // value changes nothing.
            FirPatternChangedCommand = new DelegateCommand<string>(FirPatternChanged);
            // Typed on Symbol<int>, so the handler receives the edited symbol itself and can
            // compare its Value with its PreviousValue.
            CheckInjTimingCommand = new DelegateCommand<Symbol<int>>(CheckInjTiming);
            // Must be created before anything assigns EngineType, because the EngineType setter
            // filters through this handler.
            FirPatHandler = new FiringPatternHandler();
            // The full list is shown until a device load assigns EngineType, whose setter swaps in
            // a list filtered by engine type.
            FirPatterns = FirPatHandler.FirPatterns;
            // List<string> raises no item events. The entries that FillNoOfCylList adds next are
            // therefore seen only by readers that fetch the list after construction.
            NoOfCylList = new List<string>();
            // Index 0 of NoOfCylList must stay the "show all" entry. NoOfCylSelected compares
            // against NoOfCylList[0] and parses every other entry as an int.
            FillNoOfCylList();
            // Visible is also the state NoOfCylSelected produces for the show-all entry, which
            // matches the situation before any filter is chosen.
            NoteVisible = Visibility.Visible.ToString();
            // Starts with every access flag cleared, so nothing is editable until an
            // AuthorizationChangedEvent grants a level.
            AuthorizationChanged(AuthorizationLevel.None);
        }

        /// <summary>
        /// Stores the flag as received. A later event with false clears it again.
        /// </summary>
        private void SentDataWithoutPersist(bool sentWithoutPersist)
        {
            // The setter raises DataSavedWithoutPersist on every event, even when the same value
            // arrives twice in a row.
            DataSavedWithoutPersist = sentWithoutPersist;
        }

        /// <summary>
        /// Maps an authorization level onto the three view flags. Each level grants a superset of
        /// the one below: configuration gives customer, service adds service, administrative adds
        /// expert.
        /// </summary>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            switch (level)
            {
                // None clears all flags; a lower level clears the flags above it.
                case AuthorizationLevel.None:
                    // Every assignment in this switch goes through a property setter. Each
                    // therefore raises its own notification, even when the flag already had that
                    // value.
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = false;
                    break;
                // Customer is the lowest level that grants anything; only CustomerUserAccess is
                // set.
                case AuthorizationLevel.Customer:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = true;
                    break;
                // Service sets ServiceUserAccess and explicitly clears ExpertUserAccess. Going
                // from Expert to Service therefore revokes expert access, and going from Service
                // to Customer clears service access in turn. Each step down removes exactly the
                // flags above it.
                case AuthorizationLevel.Service:
                    ExpertUserAccess = false;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;
                // Expert is the only level that sets all three flags. Reaching it from None flips
                // each flag from false to true.
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;
                // Debug and unknown levels leave all three flags exactly as they were.
                case AuthorizationLevel.Debug:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// On connect, only the selected device is replaced; the configuration symbols are reread
        /// later, on node selection or on an upload/download event. A device of another type sets
        /// SelectedDevice to null through the as-cast.
        /// </summary>
        private void DevConnected(Device device)
        {
            // The setter raises SelectedDevice even when the same device arrives again. A connect
            // does not touch the bound symbols, which keep pointing at the last loaded items.
            SelectedDevice = device as GallaVanDevice;
        }

        /// <summary>
        /// Going offline changes nothing on this screen; the displayed symbols stay as last read.
        /// </summary>
        private void Offline(bool obj)
        {
        }

        /// <summary>
        /// The order here is the order of the filter dropdown. Every entry after the first must
        /// parse as an int, because NoOfCylSelected calls int.Parse on it.
        /// </summary>
        private void FillNoOfCylList()
        {
            // The show-all text is read from the localized resources once, at construction.
            // NoOfCylSelected compares against this stored copy, so a later culture change does
            // not break the match for this list.
            NoOfCylList.Add(Common.Resources.LanguageStrings.SDM_Resources.Setup_FirPatt_NoOfCylFilter_ShowAll);
            // The numeric entries go to the pattern handler as cylinder counts. None of them is 0
            // or -1, the two counts that the other calls in this class pass with special meanings.
            NoOfCylList.Add("4");
            NoOfCylList.Add("6");
            NoOfCylList.Add("8");
            // 9 is the only count for which NoOfCylSelected leaves the note visible.
            NoOfCylList.Add("9");
            NoOfCylList.Add("10");
            NoOfCylList.Add("12");
            NoOfCylList.Add("14");
            NoOfCylList.Add("16");
            NoOfCylList.Add("18");
            NoOfCylList.Add("20");
        }

        /// <summary>
        /// Never assigned in this class, so it stays null unless set from outside through a derived
        /// type.
        /// </summary>
        public DelegateCommand<string> FuncModeSelectedCommand { get; private set; }
        /// <summary>
        /// Each command is created once in the constructor. The private setters keep the view bound
        /// to that same instance for the lifetime of the view model.
        /// </summary>
        public DelegateCommand CalibrationSelectedCommand { get; private set; }
        public DelegateCommand CalibrationBSelectedCommand { get; private set; }
        public DelegateCommand<string> CalibrationChangedCommand { get; private set; }
        public DelegateCommand<string> CalibrationBChangedCommand { get; private set; }
        /// <summary>
        /// Receives the selected NoOfCylList entry as text.
        /// </summary>
        public DelegateCommand<string> NoOfCylSelectedCommand { get; private set; }
        public DelegateCommand<string> FirPatternChangedCommand { get; private set; }
        /// <summary>
        /// Receives the timing symbol that was just edited, either InjectionTiming or
        /// InjectionTimingB.
        /// </summary>
        public DelegateCommand<Symbol<int>> CheckInjTimingCommand { get; private set; }

        /// <summary>
        /// Filters the firing-pattern list by the chosen cylinder count for the current engine
        /// type. The note is collapsed first, then shown again only for "show all" and for 9
        /// cylinders.
        /// </summary>
        private void NoOfCylSelected(string obj)
        {
            NoteVisible = Visibility.Collapsed.ToString();
            // Compares by string value against the localized "show all" text. If a numeric entry
            // ever equaled that text, it would be treated as "show all".
            if (obj == NoOfCylList[0])
            {
                // A cylinder count of 0 asks the handler for every pattern of the current engine
                // type.
                FirPatterns = FirPatHandler.GetFilteredPatterns(EngineType.Value, 0);
                // Visible is written after the list replacement, so a listener on NoteVisible
                // already finds the new list in place.
                NoteVisible = Visibility.Visible.ToString();
            }
            else
            {
                // EngineType must already be set from a device, otherwise reading EngineType.Value
                // throws. Any entry that is not the first and not numeric throws FormatException
                // here.
                FirPatterns = FirPatHandler.GetFilteredPatterns(EngineType.Value, int.Parse(obj));
                // The 9-cylinder filter is the only numeric choice that keeps the note visible.
                if (int.Parse(obj) == 9)
                {
                    // Worked case with EngineType.Value 5: choosing "9" calls
                    // GetFilteredPatterns(5, 9) and ends with the note visible. Choosing "12"
                    // calls GetFilteredPatterns(5, 12) and ends with it collapsed, from the write
                    // at the start of the method.
                    NoteVisible = Visibility.Visible.ToString();
                }
            }
        }

        /// <summary>
        /// The argument is a pattern id as text. Non-numeric input is ignored, leaving EngineType
        /// and the list unchanged.
        /// </summary>
        public void FirPatternChanged(string obj)
        {
            // Needs a loaded device, because EngineType is null before the first load and its
            // Value is written below. val receives the parsed id and becomes the new engine-type
            // value.
            int val;
            // TryParse accepts a leading sign and surrounding spaces, so inputs such as " 12" or
            // "-3" pass this check. The later int.Parse on the same text accepts the same forms
            // and therefore cannot throw.
            if (!Int32.TryParse(obj, out val))
            {
                // Returning early leaves both EngineType and FirPatterns as they were, with no
                // message to the user.
                return;
            }
            // Writes the id into the engine-type symbol's value, not by replacing the symbol, so
            // the EngineType setter and its refiltering do not run. The next line refilters by
            // hand.
            EngineType.Value = val;
            // A count of -1 asks the handler to filter by engine type only, with no cylinder-count
            // restriction. For example, a pattern id "12" gives the patterns for engine type 12 in
            // any cylinder count.
            FirPatterns = FirPatHandler.GetFilteredPatterns(int.Parse(obj), -1);
        }

        /// <summary>
        /// Only a true payload is stored. A later false event leaves the field true.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded == true)
            {
                this._a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Loads channel A's six valve symbols from the preset selected in ValveType. Custom
        /// restores the stored custom values; any number with no matching case writes zeros to all
        /// six.
        /// </summary>
        public void SetCalibration()
        {
            // Direct cast from the symbol's int. C# allows enum values with no named member, so
            // unknown numbers reach the default branch instead of throwing.
            SDMCalibrationEnum calibration = (SDMCalibrationEnum)ValveType.Value;
            // The switch only chooses the numbers. Every branch writes the six symbols in the same
            // order, minimum pull-in, minimum hold, maximum pull-in, maximum hold, pull-in time,
            // boost. A listener that reacts to one symbol may therefore see the later ones still
            // holding the previous values.
            switch (calibration)
            {
                // Restores what CalibrationChanged or SetConfigItemsValues last stored, so
                // switching from a preset back to Custom does not lose the user's values.
                case SDMCalibrationEnum.Custom:
                    // Custom takes its numbers from the custom store. That store holds either the
                    // device's values from the last load or the last user edit, whichever came
                    // later.
                    MinPullInCurrent.Value = MinPullInCurrentCustom;
                    MinHoldCurrent.Value = MinHoldCurrentCustom;
                    MaxPullInCurrent.Value = MaxPullInCurrentCustom;
                    MaxHoldCurrent.Value = MaxHoldCurrentCustom;
                    PullInTime.Value = PullInTimeCustom;
                    BoostDuration.Value = BoostDurationCustom;
                    break;
                // Preset values for this valve type: pull-in current range 10000 to 11000, hold
                // current range 3500 to 4000, pull-in time 750 and boost 700. Each Max stays 1000
                // above its Min on the pull-in side and 500 above on the hold side.
                case SDMCalibrationEnum.Rexroth:
                    MinPullInCurrent.Value = 10000;
                    MinHoldCurrent.Value = 3500;
                    MaxPullInCurrent.Value = 11000;
                    MaxHoldCurrent.Value = 4000;
                    PullInTime.Value = 750;
                    // Rexroth is the only preset whose boost duration differs from its pull-in
                    // time: 700 against 750.
                    BoostDuration.Value = 700;
                    break;
                // Preset: pull-in current 17000 to 18000, hold current 3500 to 4000, pull-in time
                // and boost both 1500.
                case SDMCalibrationEnum.Bosch:
                    // Bosch shares the hold window of 3500 to 4000 with Rexroth. It differs only
                    // in pull-in current and in timing.
                    MinPullInCurrent.Value = 17000;
                    MinHoldCurrent.Value = 3500;
                    MaxPullInCurrent.Value = 18000;
                    MaxHoldCurrent.Value = 4000;
                    PullInTime.Value = 1500;
                    BoostDuration.Value = 1500;
                    break;
                // Preset: pull-in current 15000 to 16000, hold current 2000 to 2500, pull-in time
                // and boost both 3000.
                case SDMCalibrationEnum.Mm:
                    // Mm has the lowest hold window of the three presets and the longest pull-in
                    // time and boost, 3000 each.
                    MinPullInCurrent.Value = 15000;
                    MinHoldCurrent.Value = 2000;
                    MaxPullInCurrent.Value = 16000;
                    MaxHoldCurrent.Value = 2500;
                    PullInTime.Value = 3000;
                    BoostDuration.Value = 3000;
                    break;
                // Reached for any number other than Custom and the three presets, such as a value
                // the device stored that this enum does not name.
                default:
                    MinPullInCurrent.Value = 0;
                    MinHoldCurrent.Value = 0;
                    MaxPullInCurrent.Value = 0;
                    MaxHoldCurrent.Value = 0;
                    PullInTime.Value = 0;
                    BoostDuration.Value = 0;
                    break;
            }
            // Writes back the same number that was read. The write happens after the six value
            // writes, so whatever reacts to ValveType sees the new currents and times.
            ValveType.Value = (int)calibration;
        }

        /// <summary>
        /// Channel B twin of SetCalibration. It uses the same presets, reads ValveTypeB and writes
        /// only the B symbols and B custom store.
        /// </summary>
        public void SetCalibrationB()
        {
            // Unknown numbers fall to the default branch and zero all six B values, as on channel
            // A.
            SDMCalibrationEnum calibration = (SDMCalibrationEnum)ValveTypeB.Value;
            // Same switch as on channel A. A preset value changed on one channel has to be changed
            // in both methods if the channels are to keep matching.
            switch (calibration)
            {
                // Restores from the B custom store only, so channel A's custom values never carry
                // over into channel B.
                case SDMCalibrationEnum.Custom:
                    MinPullInCurrentB.Value = MinPullInCurrentCustomB;
                    MinHoldCurrentB.Value = MinHoldCurrentCustomB;
                    MaxPullInCurrentB.Value = MaxPullInCurrentCustomB;
                    MaxHoldCurrentB.Value = MaxHoldCurrentCustomB;
                    PullInTimeB.Value = PullInTimeCustomB;
                    BoostDurationB.Value = BoostDurationCustomB;
                    break;
                case SDMCalibrationEnum.Rexroth:
                    MinPullInCurrentB.Value = 10000;
                    MinHoldCurrentB.Value = 3500;
                    MaxPullInCurrentB.Value = 11000;
                    MaxHoldCurrentB.Value = 4000;
                    PullInTimeB.Value = 750;
                    BoostDurationB.Value = 700;
                    break;
                case SDMCalibrationEnum.Bosch:
                    MinPullInCurrentB.Value = 17000;
                    MinHoldCurrentB.Value = 3500;
                    MaxPullInCurrentB.Value = 18000;
                    MaxHoldCurrentB.Value = 4000;
                    PullInTimeB.Value = 1500;
                    BoostDurationB.Value = 1500;
                    break;
                case SDMCalibrationEnum.Mm:
                    MinPullInCurrentB.Value = 15000;
                    MinHoldCurrentB.Value = 2000;
                    MaxPullInCurrentB.Value = 16000;
                    MaxHoldCurrentB.Value = 2500;
                    PullInTimeB.Value = 3000;
                    BoostDurationB.Value = 3000;
                    break;
                default:
                    MinPullInCurrentB.Value = 0;
                    MinHoldCurrentB.Value = 0;
                    MaxPullInCurrentB.Value = 0;
                    MaxHoldCurrentB.Value = 0;
                    PullInTimeB.Value = 0;
                    BoostDurationB.Value = 0;
                    break;
            }
            // Written after the six values, as on channel A.
            ValveTypeB.Value = (int)calibration;
        }

        /// <summary>
        /// Runs when the user edits one of channel A's valve values. The text argument is not used.
        /// All six current values are copied into the custom store, so preset values just applied
        /// become the new custom set once any one field is touched.
        /// </summary>
        public void CalibrationChanged(string text)
        {
            // Worked case: Bosch is applied, then MinPullInCurrent is edited to 17500. The store
            // then holds 17500, 3500, 18000, 4000, 1500 and 1500 as minimum pull-in, minimum hold,
            // maximum pull-in, maximum hold, pull-in time and boost.
            MinPullInCurrentCustom = MinPullInCurrent.Value;
            MinHoldCurrentCustom = MinHoldCurrent.Value;
            MaxPullInCurrentCustom = MaxPullInCurrent.Value;
            MaxHoldCurrentCustom = MaxHoldCurrent.Value;
            PullInTimeCustom = PullInTime.Value;
            // Each of these copies goes through a property setter, so the view receives six change
            // notifications before ValveType changes.
            BoostDurationCustom = BoostDuration.Value;
            // Switching the type to Custom after copying means a later SetCalibration restores
            // exactly these six numbers.
            ValveType.Value = (int)SDMCalibrationEnum.Custom;
        }

        /// <summary>
        /// Channel B twin of CalibrationChanged. It snapshots the six B values and marks channel B
        /// as Custom. The argument is not used.
        /// </summary>
        public void CalibrationBChanged(string text)
        {
            // The channel B snapshot reads only the B symbols, leaving channel A's custom store as
            // it was.
            MinPullInCurrentCustomB = MinPullInCurrentB.Value;
            MinHoldCurrentCustomB = MinHoldCurrentB.Value;
            MaxPullInCurrentCustomB = MaxPullInCurrentB.Value;
            MaxHoldCurrentCustomB = MaxHoldCurrentB.Value;
            PullInTimeCustomB = PullInTimeB.Value;
            BoostDurationCustomB = BoostDurationB.Value;
            // Writing Custom here does not run SetCalibrationB; the live B values already equal
            // the snapshot just taken.
            ValveTypeB.Value = (int)SDMCalibrationEnum.Custom;
        }

        /// <summary>
        /// Rejects a timing change larger than 3 in either direction while the override symbol is
        /// 0. For example, previous 10 and new 14 gives diff 4, which is reverted to 10; new 13
        /// gives diff 3, which is kept. Any non-zero override value allows every step.
        /// </summary>
        public void CheckInjTiming(Symbol<int> injectionTiming)
        {
            // Requires StOverride and the passed symbol to be set; both are null before a device
            // load.
            if (StOverride.Value == 0)
            {
                // Depends on the symbol keeping the value before the edit in PreviousValue.
                // Math.Abs makes the limit symmetric, so -4 is rejected like +4.
                int diff = Math.Abs(injectionTiming.Value - injectionTiming.PreviousValue);
                // Only the size of the latest edit counts, so steps of 3 pass one at a time. From
                // 10, editing to 13 and then to 16 is allowed, while going from 10 to 16 in one
                // edit is not. A sign change counts too: -2 to 2 is a step of 4 and is rejected.
                if (diff > 3)
                {
                    // The revert happens before the message box. The symbol already holds the old
                    // value while the modal dialog is open.
                    injectionTiming.Value = injectionTiming.PreviousValue;
                    // The message names the edited symbol and the override symbol by their Title
                    // values. The dialog has only an Ok button, so it offers no way to keep the
                    // change.
                    Modules.WPFMessageBox.Views.WPFMessageBoxView.Show(string.Format("A change to {0} above 3 CAD is not allowed.\r\n Use {1} to be able to change it.", injectionTiming.Title, StOverride.Title), "Change not allowed", Modules.WPFMessageBox.Enums.WPFMessageBoxButtons.Ok, null);
                    // Both timing properties are raised because one command serves both channels
                    // and the argument does not say which one was edited; raising both refreshes
                    // whichever is bound.
                    OnPropertyChanged("InjectionTiming");
                    // Raised even when the edit came from channel A. The extra notification only
                    // makes the view reread a value that has not changed.
                    OnPropertyChanged("InjectionTimingB");
                }
            }
        }

        /// <summary>
        /// Brings derived UI state in line with the current symbols. It does nothing until a device
        /// has supplied EngineType.
        /// </summary>
        public void dynamicUpdate()
        {
            // A null EngineType means no configuration item has been loaded yet. FunctionMode,
            // Disable420 and EspdSpVia420 come from the same load, so they are read only inside
            // this check.
            if (EngineType != null)
            {
                // Only clears selections; it never sets one. Any pattern whose id differs from the
                // engine type is unselected, and the matching one keeps its current flag. Every
                // IDFiringPattern must parse as an int, or int.Parse throws.
                foreach (FiringPattern fp in FirPatterns)
                {
                    // Worked case with EngineType.Value 12: the pattern with id "12" keeps
                    // whatever flag it had, and patterns "4" and "8" are set to false.
                    if (int.Parse(fp.IDFiringPattern) != EngineType.Value)
                    {
                        // Only patterns in the current FirPatterns collection are visited.
                        // Patterns outside the list shown at the moment are not touched.
                        fp.SelectedFiringPattern = false;
                    }
                }

                // Function mode 2 forces load input 1 to choice 1 and writes 0 into the MapFuelDur
                // symbol.
                if (FunctionMode.Value == 2)
                {
                    // Function mode 2 with Disable420 at 1 ends the method with LoadInput1Selected
                    // 1 and MapFuelDur 0.
                    LoadInput1Selected = 1;
                    MapFuelDur.Value = 0;
                }
                // Checked after the mode check, so when both conditions hold the final
                // LoadInput1Selected is 2, not 1. Reordering these blocks changes the result.
                if (Disable420.Value == 0 &&
                    EspdSpVia420.Value == 0)
                {
                    // With FunctionMode 3 and both Disable420 and EspdSpVia420 at 0, only this
                    // block runs, giving 2. With FunctionMode 3 and either symbol non-zero,
                    // LoadInput1Selected keeps its previous value.
                    LoadInput1Selected = 2;
                }
            }
        }

        /// <summary>
        /// The setter is public, so outside code can replace the device. Doing so rereads no
        /// symbols; only DeviceNodeSelected and DeviceItemsUploaded do that.
        /// </summary>
        public GallaVanDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }

            set
            {
                _selectedDevice = value;
                // There is no equality check, so every assignment notifies, including an
                // assignment of null.
                OnPropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Rereads all configuration items from the newly selected node. A device of another type
        /// gives null here, and nothing is reread, so the previous device's symbols stay bound.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The as-cast turns a device of another type into null. That both clears
            // SelectedDevice and skips the reread below.
            SelectedDevice = selectedDevice as GallaVanDevice;

            if (SelectedDevice != null)
            {
                // SingleOrDefault gives null when the device has no item of this type and throws
                // InvalidOperationException when it has more than one. The items are read in a
                // fixed order: general configuration, then position setup, then control setup.
                configurationItem = SelectedDevice.ConfigurationItems.
                    Where(i => i is GallaVanConfigurationItem).
                    Select(i => i as GallaVanConfigurationItem).SingleOrDefault();

                // The overload is chosen by the field's declared type, so each item goes to its
                // own SetConfigItemsValues. This one reads the item's members directly, so it
                // needs a device that carries exactly one general configuration item.
                SetConfigItemsValues(configurationItem);

                // The position item is read after the general item, so the EngineType refilter has
                // already happened by the time the position symbols change.
                configurationBB2PosItem = SelectedDevice.ConfigurationItems.
                    Where(i => i is GallaVanBB2PosSetupItem).
                    Select(i => i as GallaVanBB2PosSetupItem).SingleOrDefault();

                // Like the general overload, this one reads the item's members directly and needs
                // a device that carries a position setup item.
                SetConfigItemsValues(configurationBB2PosItem);

                configurationBB2CtrlItem = SelectedDevice.ConfigurationItems.
                    Where(i => i is GallaVanBB2CtrlSetupItem).
                    Select(i => i as GallaVanBB2CtrlSetupItem).SingleOrDefault();

                SetConfigItemsValues(configurationBB2CtrlItem);
            }
        }

        /// <summary>
        /// The event's device only gates the refresh: the items are read from SelectedDevice, not
        /// from conDevice. An upload for a non-selected device of this type therefore rereads the
        /// selected device's items; with no device selected nothing is reread.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice as GallaVanDevice != null && SelectedDevice != null)
            {
                // Same lookup and order as in DeviceNodeSelected. A change to one handler's lookup
                // should be made in both.
                configurationItem = SelectedDevice.ConfigurationItems.
                   Where(i => i is GallaVanConfigurationItem).
                   Select(i => i as GallaVanConfigurationItem).SingleOrDefault();

                // An upload or download therefore resets the firing-pattern list and both custom
                // calibration stores to the device's values. Any custom snapshot taken since the
                // last load is replaced.
                SetConfigItemsValues(configurationItem);

                configurationBB2PosItem = SelectedDevice.ConfigurationItems.
                    Where(i => i is GallaVanBB2PosSetupItem).
                    Select(i => i as GallaVanBB2PosSetupItem).SingleOrDefault();

                SetConfigItemsValues(configurationBB2PosItem);

                configurationBB2CtrlItem = SelectedDevice.ConfigurationItems.
                    Where(i => i is GallaVanBB2CtrlSetupItem).
                    Select(i => i as GallaVanBB2CtrlSetupItem).SingleOrDefault();

                SetConfigItemsValues(configurationBB2CtrlItem);
            }
        }

        /// <summary>
        /// Rebuilds the five chart points in place from the symbols after an edit field loses
        /// focus. Replacing items by index, not the collection, keeps the bound chart's reference
        /// and raises item-replace notifications. Both collections must already hold five items
        /// from SetConfigItemsValues, or the index assignments throw.
        /// </summary>
        public void LostControlFocus()
        {
            // FuelDurStep doubles as the check for EngLoadData, since SetConfigItemsValues creates
            // both together. Before any device is loaded, both are null and nothing happens.
            if (FuelDurStep != null)
            {
                // Integer division on the step and float division on the data. For example, step
                // 2500 and data 2500 give the point (2, 2.5). Any step under 1000 becomes 0, so
                // two steps such as 1200 and 1900 both map to key 1.
                FuelDurStep[0] = new KeyValuePair<int, float>(FuelDurStep0.Value / 1000, FuelDurData0.Value / 1000);
                // Each index gets a fresh pair, because KeyValuePair is immutable and cannot be
                // edited in place.
                FuelDurStep[1] = new KeyValuePair<int, float>(FuelDurStep1.Value / 1000, FuelDurData1.Value / 1000);
                FuelDurStep[2] = new KeyValuePair<int, float>(FuelDurStep2.Value / 1000, FuelDurData2.Value / 1000);
                FuelDurStep[3] = new KeyValuePair<int, float>(FuelDurStep3.Value / 1000, FuelDurData3.Value / 1000);
                FuelDurStep[4] = new KeyValuePair<int, float>(FuelDurStep4.Value / 1000, FuelDurData4.Value / 1000);

                // Engine-load data is kept unscaled, unlike fuel-duration data. Step 4500 and data
                // 37.5 give the point (4, 37.5).
                EngLoadData[0] = new KeyValuePair<int, float>(EngLoadStep0.Value / 1000, EngLoadData0.Value);
                // Engine-load keys use the same integer division as the fuel-duration keys: step
                // 999 gives key 0, 1000 gives key 1, and a negative step such as -1500 truncates
                // toward zero to -1.
                EngLoadData[1] = new KeyValuePair<int, float>(EngLoadStep1.Value / 1000, EngLoadData1.Value);
                EngLoadData[2] = new KeyValuePair<int, float>(EngLoadStep2.Value / 1000, EngLoadData2.Value);
                EngLoadData[3] = new KeyValuePair<int, float>(EngLoadStep3.Value / 1000, EngLoadData3.Value);
                EngLoadData[4] = new KeyValuePair<int, float>(EngLoadStep4.Value / 1000, EngLoadData4.Value);
            }
        }
        /// <summary>
        /// Nothing happens when a field gains focus; all chart rebuilding happens when focus is
        /// lost.
        /// </summary>
        public void GotControlFocus() { }
        /// <summary>
        /// Publishes the exception on the aggregator so subscribers elsewhere can react to the lost
        /// connection. The aggregator is read from the public field at call time, not the instance
        /// captured at construction.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        /// <summary>
        /// Same pattern for general communication errors, published on a separate event type.
        /// </summary>
        public void sendCommunicationEvent(CommunicationException ex)
        {
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
        }

        #region getset
        /// <summary>
        /// Resolves the display name to the target's symbol name and then reads it as text through
        /// the channel of the selected device. SelectedDevice and _selectedDevice are the same
        /// field, so both calls use one channel.
        /// </summary>
        private string GetValFromSymbol(string Symbol)
        {
            // The name passed in is a display name, not a target name. The channel maps it first,
            // and only the mapped name reaches Read.
            string TargetSymbol = _communicationService.
                GetChannel(SelectedDevice).GetSymbolTargetName(Symbol);
            return _communicationService.GetChannel(_selectedDevice).
                Read(TargetSymbol);
        }
        /// <summary>
        /// Binds the position-setup symbols of the selected device. The symbols are shared by
        /// reference with the item, not copied, so edits on the screen change the item's own
        /// symbols.
        /// </summary>
        private void SetConfigItemsValues(GallaVanBB2PosSetupItem configurationBB2PosItem)
        {
            // The parameter hides the field of the same name, so every read here comes from the
            // argument. The caller has already stored the same reference in the field.
            CogsOnCrank = configurationBB2PosItem.CogsOnCrank;
            ResetPos = configurationBB2PosItem.ResetPos;
            PosSensConfig = configurationBB2PosItem.PosSensConfig;
            CamInputType = configurationBB2PosItem.CamInputType;
            CamEdgeDetect = configurationBB2PosItem.CamEdgeDetect;
            CamExtraPulses = configurationBB2PosItem.CamExtraPulses;
            PosSensConfig = configurationBB2PosItem.PosSensConfig;
            CamInputType = configurationBB2PosItem.CamInputType;
            CamEdgeDetect = configurationBB2PosItem.CamEdgeDetect;
            CamExtraPulses = configurationBB2PosItem.CamExtraPulses;

            // Ten cam offset slots, 0 to 9, each bound one to one from the item.
            CamOffsetPos0 = configurationBB2PosItem.CamOffsetPos0;
            CamOffsetPos1 = configurationBB2PosItem.CamOffsetPos1;
            CamOffsetPos2 = configurationBB2PosItem.CamOffsetPos2;
            CamOffsetPos3 = configurationBB2PosItem.CamOffsetPos3;
            CamOffsetPos4 = configurationBB2PosItem.CamOffsetPos4;
            CamOffsetPos5 = configurationBB2PosItem.CamOffsetPos5;
            CamOffsetPos6 = configurationBB2PosItem.CamOffsetPos6;
            CamOffsetPos7 = configurationBB2PosItem.CamOffsetPos7;
            CamOffsetPos8 = configurationBB2PosItem.CamOffsetPos8;
            CamOffsetPos9 = configurationBB2PosItem.CamOffsetPos9;
            // The cam synchronization settings follow the offsets; none of them feed derived state
            // on this screen.
            CamSynchConfig = configurationBB2PosItem.CamSynchConfig;
            CamTolerance = configurationBB2PosItem.CamTolerance;
            CamNrAllowedMissed = configurationBB2PosItem.CamNrAllowedMissed;

            // Crank reset input settings come first, then the crank input itself. Each property
            // raises its own notification as it is assigned, so the view updates field by field
            // during the load.
            CrankResetInputType = configurationBB2PosItem.CrankResetInputType;
            CrankRefWindowStart = configurationBB2PosItem.CrankRefWindowStart;
            CrankRefWindowEnd = configurationBB2PosItem.CrankRefWindowEnd;
            CrankResetEdgeDetect = configurationBB2PosItem.CrankResetEdgeDetect;
            CrankResetTolerance = configurationBB2PosItem.CrankResetTolerance;
            CrankResetNoOfAllowMissed = configurationBB2PosItem.CrankResetNoOfAllowMissed;
            CrankEdgeDetect = configurationBB2PosItem.CrankEdgeDetect;
            CrankInputType = configurationBB2PosItem.CrankInputType;
            CrankNumMissing = configurationBB2PosItem.CrankNumMissing;
            CrankTolerance = configurationBB2PosItem.CrankTolerance;
            // Both teeth-difference thresholds are byte symbols, like most of the input-type and
            // edge settings in this item.
            TeethDiffFaultTreshold = configurationBB2PosItem.TeethDiffFaultTreshold;
            TeethDiffWarnTreshold = configurationBB2PosItem.TeethDiffWarnTreshold;
            StrokeType = configurationBB2PosItem.StrokeType;

            // The position-bus and output settings close the position item.
            PosbusCfgMaster = configurationBB2PosItem.PosbusCfgMaster;
            PosOutMult = configurationBB2PosItem.PosOutMult;
            OutpHallSupply = configurationBB2PosItem.OutpHallSupply;
        }
        private void SetConfigItemsValues(GallaVanBB2CtrlSetupItem configurationBB2CtrlItem)
        {
            //Not used for now
        }
        /// <summary>
        /// Binds the general configuration symbols and seeds both channels' custom calibration
        /// stores from the device. Order matters: EngineType is set early, and its setter refilters
        /// the firing-pattern list, so FirPatHandler must exist and the incoming symbol must not be
        /// null.
        /// </summary>
        private void SetConfigItemsValues(GallaVanConfigurationItem configurationItem)
        {
            // Assignments go through the properties. Each one raises a change notification, so the
            // view rebinds to the new device's symbol at once, long before the method ends.
            EndOfAdmEnable = configurationItem.EndOfAdmEnable;
            // FunctionMode is bound before EngineType, but nothing in this method reads it;
            // dynamicUpdate uses it later.
            FunctionMode = configurationItem.FunctionMode;
            // This assignment also replaces FirPatterns with the engine-type-filtered list,
            // discarding any cylinder-count filter the user had chosen.
            EngineType = configurationItem.EngineType;
            CrankInjDur = configurationItem.CrankInjDur;
            EngLoadVia420 = configurationItem.EngLoadVia420;
            // Must be bound before any timing edit, because CheckInjTiming reads its value first.
            StOverride = configurationItem.StOverride;
            InjectionTiming = configurationItem.InjectionTiming;
            InjectionTimingB = configurationItem.InjectionTimingB;
            StallEntrySpeed = configurationItem.StallEntrySpeed;
            AntiStickEnabled = configurationItem.AntiStickEnabled;
            EspdSpMax = configurationItem.EspdSpMax;
            EspdSpMin = configurationItem.EspdSpMin;
            EspdSpVia420 = configurationItem.EspdSpVia420;
            InjDurMax = configurationItem.InjDurMax;
            InjDurMin = configurationItem.InjDurMin;
            // Disable420 and EspdSpVia420 are both bound by this load, so dynamicUpdate can run
            // safely once this method has returned.
            Disable420 = configurationItem.Disable420;
            MapFuelDur = configurationItem.MapFuelDur;
            BoostCtrlCmd = configurationItem.BoostCtrlCmd;
            BoostDuration = configurationItem.BoostDuration;
            MinPullInCurrent = configurationItem.MinPullInCurrent;
            MinHoldCurrent = configurationItem.MinHoldCurrent;
            MaxPullInCurrent = configurationItem.MaxPullInCurrent;
            MaxHoldCurrent = configurationItem.MaxHoldCurrent;
            PullInTime = configurationItem.PullInTime;
            // ValveType is bound after the six values it selects, so a listener reacting to
            // ValveType sees the device's currents already in place.
            ValveType = configurationItem.ValveType;
            
            BoostDurationB = configurationItem.BoostDurationB;
            MinPullInCurrentB = configurationItem.MinPullInCurrentB;
            MinHoldCurrentB = configurationItem.MinHoldCurrentB;
            MaxPullInCurrentB = configurationItem.MaxPullInCurrentB;
            MaxHoldCurrentB = configurationItem.MaxHoldCurrentB;
            PullInTimeB = configurationItem.PullInTimeB;
            // Channel B follows the same order: ValveTypeB comes after its six values.
            ValveTypeB = configurationItem.ValveTypeB;
            InjDurMaxB = configurationItem.InjDurMaxB;
            InjDurMinB = configurationItem.InjDurMinB;
            MapFuelDurB = configurationItem.MapFuelDurB;

            // The device's current values become the Custom set. Choosing Custom right after
            // loading therefore reproduces what the device holds, whatever preset ValveType names.
            MinPullInCurrentCustom = configurationItem.MinPullInCurrent.Value;
            MinHoldCurrentCustom = configurationItem.MinHoldCurrent.Value;
            MaxPullInCurrentCustom = configurationItem.MaxPullInCurrent.Value;
            MaxHoldCurrentCustom = configurationItem.MaxHoldCurrent.Value;
            PullInTimeCustom = configurationItem.PullInTime.Value;
            BoostDurationCustom = configurationItem.BoostDuration.Value;

            // Worked case: a device holding 12000 as MinPullInCurrentB, with ValveTypeB naming a
            // preset, gives MinPullInCurrentCustomB 12000. Choosing Custom later writes 12000
            // back, even after a preset has overwritten the live symbol.
            MinPullInCurrentCustomB = configurationItem.MinPullInCurrentB.Value;
            MinHoldCurrentCustomB = configurationItem.MinHoldCurrentB.Value;
            MaxPullInCurrentCustomB = configurationItem.MaxPullInCurrentB.Value;
            MaxHoldCurrentCustomB = configurationItem.MaxHoldCurrentB.Value;
            PullInTimeCustomB = configurationItem.PullInTimeB.Value;
            BoostDurationCustomB = configurationItem.BoostDurationB.Value;

            // DeltaTeeth starts the speed and control block. These symbols are bound as they are,
            // with no derived values.
            DeltaTeeth = configurationItem.DeltaTeeth;
            RunEntrySpeed = configurationItem.RunEntrySpeed;
            OverrunEntrySpeed = configurationItem.OverrunEntrySpeed;
            StopEntrySpeed = configurationItem.StopEntrySpeed;
            OverrunExitSpeed = configurationItem.OverrunExitSpeed;
            InitEntrySpeed = configurationItem.InitEntrySpeed;
            EsgDisable = configurationItem.EsgDisable;
            FuelActMax = configurationItem.FuelActMax;
            FuelActMin = configurationItem.FuelActMin;
            FuelSlewDecRate = configurationItem.FuelSlewDecRate;
            FuelSlewIncRate = configurationItem.FuelSlewIncRate;
            // PID gains and setpoint limits are bound here; the droop variants follow with symbols
            // of their own.
            PidKd = configurationItem.PidKd;
            PidKi = configurationItem.PidKi;
            PidKp = configurationItem.PidKp;
            SpMax = configurationItem.SpMax;
            SpMin = configurationItem.SpMin;
            SpSlewDecRate = configurationItem.SpSlewDecRate;
            SpSlewIncRate = configurationItem.SpSlewIncRate;
            Droop = configurationItem.Droop;
            DroopEnable = configurationItem.DroopEnable;
            PidKdDroop = configurationItem.PidKdDroop;
            PidKiDroop = configurationItem.PidKiDroop;
            PidKpDroop = configurationItem.PidKpDroop;
            MapEngLoad = configurationItem.MapEngLoad;
            EngLoadMin = configurationItem.EngLoadMin;
            EngLoadMax = configurationItem.EngLoadMax;
            // The anti-stick settings come from the same item as the valve set, but no calibration
            // method touches them.
            AstkActivationTime = configurationItem.AstkActivationTime;
            AstkMinPullInCurrent = configurationItem.AstkMinPullInCurrent;
            AstkMinHoldCurrent = configurationItem.AstkMinHoldCurrent;
            AstkMaxPullInCurrent = configurationItem.AstkMaxPullInCurrent;
            AstkMaxHoldCurrent = configurationItem.AstkMaxHoldCurrent;
            AstkInjDurCmd = configurationItem.AstkInjDurCmd;
            // Two Modbus channels, each with baud and parity. Channel 1 binds ModbCh1NodeId and
            // channel 2 binds ModbCh2NodeId1.
            ModbCh1Baud = configurationItem.ModbCh1Baud;
            ModbCh1Parity = configurationItem.ModbCh1Parity;
            ModbCh1NodeId = configurationItem.ModbCh1NodeId;
            ModbCh2Baud = configurationItem.ModbCh2Baud;
            ModbCh2Parity = configurationItem.ModbCh2Parity;
            ModbCh2NodeId1 = configurationItem.ModbCh2NodeId1;
            ShtdnOn420 = configurationItem.ShtdnOn420;
            ShtdnOnInjFault = configurationItem.ShtdnOnInjFault;
            // All ten fuel symbols must be bound before the collection below is built, because its
            // points read their values.
            FuelDurStep0 = configurationItem.FuelDurStep0;
            FuelDurStep1 = configurationItem.FuelDurStep1;
            FuelDurStep2 = configurationItem.FuelDurStep2;
            FuelDurStep3 = configurationItem.FuelDurStep3;
            FuelDurStep4 = configurationItem.FuelDurStep4;
            FuelDurData0 = configurationItem.FuelDurData0;
            FuelDurData1 = configurationItem.FuelDurData1;
            FuelDurData2 = configurationItem.FuelDurData2;
            FuelDurData3 = configurationItem.FuelDurData3;
            FuelDurData4 = configurationItem.FuelDurData4;

            // New collections are built on every load, replacing the old objects. Anything holding
            // the previous collection stops seeing updates, and LostControlFocus depends on
            // exactly five items being added here.
            FuelDurStep = new ObservableCollection<KeyValuePair<int, float>>();
            // First-point example: FuelDurStep0 at 500 and FuelDurData0 at 1500 give the point (0,
            // 1.5), since the step is below 1000 and drops to key 0.
            FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep0.Value / 1000, FuelDurData0.Value / 1000));
            FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep1.Value / 1000, FuelDurData1.Value / 1000));
            FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep2.Value / 1000, FuelDurData2.Value / 1000));
            FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep3.Value / 1000, FuelDurData3.Value / 1000));
            FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep4.Value / 1000, FuelDurData4.Value / 1000));

            // The engine-load symbols are likewise bound before their collection is built.
            EngLoadStep0 = configurationItem.EngLoadStep0;
            EngLoadStep1 = configurationItem.EngLoadStep1;
            EngLoadStep2 = configurationItem.EngLoadStep2;
            EngLoadStep3 = configurationItem.EngLoadStep3;
            EngLoadStep4 = configurationItem.EngLoadStep4;
            EngLoadData0 = configurationItem.EngLoadData0;
            EngLoadData1 = configurationItem.EngLoadData1;
            EngLoadData2 = configurationItem.EngLoadData2;
            EngLoadData3 = configurationItem.EngLoadData3;
            EngLoadData4 = configurationItem.EngLoadData4;

            // Built with the same five-point shape as FuelDurStep, with keys in steps/1000 and
            // values unscaled.
            EngLoadData = new ObservableCollection<KeyValuePair<int, float>>();
            // Example: EngLoadStep0 at 3000 and EngLoadData0 at 20.5 give the point (3, 20.5).
            EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep0.Value / 1000, EngLoadData0.Value));
            EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep1.Value / 1000, EngLoadData1.Value));
            EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep2.Value / 1000, EngLoadData2.Value));
            EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep3.Value / 1000, EngLoadData3.Value));
            EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep4.Value / 1000, EngLoadData4.Value));

            // The remaining symbols (bias, limits, skip orders and fire order) are bound as they
            // are; none of them feeds a derived value on this screen.
            Bias0 = configurationItem.Bias0;
            Bias1 = configurationItem.Bias1;
            Bias2 = configurationItem.Bias2;
            Bias3 = configurationItem.Bias3;
            Bias4 = configurationItem.Bias4;
            Bias5 = configurationItem.Bias5;
            Bias6 = configurationItem.Bias6;
            Bias7 = configurationItem.Bias7;
            Bias8 = configurationItem.Bias8;
            Bias9 = configurationItem.Bias9;
            Bias10 = configurationItem.Bias10;
            Bias11 = configurationItem.Bias11;
            Bias12 = configurationItem.Bias12;
            Bias13 = configurationItem.Bias13;
            Bias14 = configurationItem.Bias14;
            Bias15 = configurationItem.Bias15;
            Bias16 = configurationItem.Bias16;
            Bias17 = configurationItem.Bias17;
            Bias18 = configurationItem.Bias18;
            Bias19 = configurationItem.Bias19;
            ActiveLimitLvl1 = configurationItem.ActiveLimitLvl1;
            ActiveLimitLvl2 = configurationItem.ActiveLimitLvl2;
            ActiveLimitLvl3 = configurationItem.ActiveLimitLvl3;
            ActiveLimitLvl4 = configurationItem.ActiveLimitLvl4;
            PassiveLimitLvl1 = configurationItem.PassiveLimitLvl1;
            PassiveLimitLvl2 = configurationItem.PassiveLimitLvl2;
            PassiveLimitLvl3 = configurationItem.PassiveLimitLvl3;
            PassiveLimitLvl4 = configurationItem.PassiveLimitLvl4;
            SkipSylShiftCycleLvl1 = configurationItem.SkipSylShiftCycleLvl1;
            SkipSylShiftCycleLvl2 = configurationItem.SkipSylShiftCycleLvl2;
            SkipSylShiftCycleLvl3 = configurationItem.SkipSylShiftCycleLvl3;
            SkipSylShiftCycleLvl4 = configurationItem.SkipSylShiftCycleLvl4;
            // Eighty skip-order assignments follow, level by level, with slots 0 to 19 in each
            // level.
            CylSkipOrderLvl1_0 = configurationItem.CylSkipOrderLvl1_0;
            CylSkipOrderLvl1_1 = configurationItem.CylSkipOrderLvl1_1;
            CylSkipOrderLvl1_2 = configurationItem.CylSkipOrderLvl1_2;
            CylSkipOrderLvl1_3 = configurationItem.CylSkipOrderLvl1_3;
            CylSkipOrderLvl1_4 = configurationItem.CylSkipOrderLvl1_4;
            CylSkipOrderLvl1_5 = configurationItem.CylSkipOrderLvl1_5;
            CylSkipOrderLvl1_6 = configurationItem.CylSkipOrderLvl1_6;
            CylSkipOrderLvl1_7 = configurationItem.CylSkipOrderLvl1_7;
            CylSkipOrderLvl1_8 = configurationItem.CylSkipOrderLvl1_8;
            CylSkipOrderLvl1_9 = configurationItem.CylSkipOrderLvl1_9;
            CylSkipOrderLvl1_10 = configurationItem.CylSkipOrderLvl1_10;
            CylSkipOrderLvl1_11 = configurationItem.CylSkipOrderLvl1_11;
            CylSkipOrderLvl1_12 = configurationItem.CylSkipOrderLvl1_12;
            CylSkipOrderLvl1_13 = configurationItem.CylSkipOrderLvl1_13;
            CylSkipOrderLvl1_14 = configurationItem.CylSkipOrderLvl1_14;
            CylSkipOrderLvl1_15 = configurationItem.CylSkipOrderLvl1_15;
            CylSkipOrderLvl1_16 = configurationItem.CylSkipOrderLvl1_16;
            CylSkipOrderLvl1_17 = configurationItem.CylSkipOrderLvl1_17;
            CylSkipOrderLvl1_18 = configurationItem.CylSkipOrderLvl1_18;
            CylSkipOrderLvl1_19 = configurationItem.CylSkipOrderLvl1_19;
            CylSkipOrderLvl2_0 = configurationItem.CylSkipOrderLvl2_0;
            CylSkipOrderLvl2_1 = configurationItem.CylSkipOrderLvl2_1;
            CylSkipOrderLvl2_2 = configurationItem.CylSkipOrderLvl2_2;
            CylSkipOrderLvl2_3 = configurationItem.CylSkipOrderLvl2_3;
            CylSkipOrderLvl2_4 = configurationItem.CylSkipOrderLvl2_4;
            CylSkipOrderLvl2_5 = configurationItem.CylSkipOrderLvl2_5;
            CylSkipOrderLvl2_6 = configurationItem.CylSkipOrderLvl2_6;
            CylSkipOrderLvl2_7 = configurationItem.CylSkipOrderLvl2_7;
            CylSkipOrderLvl2_8 = configurationItem.CylSkipOrderLvl2_8;
            CylSkipOrderLvl2_9 = configurationItem.CylSkipOrderLvl2_9;
            CylSkipOrderLvl2_10 = configurationItem.CylSkipOrderLvl2_10;
            CylSkipOrderLvl2_11 = configurationItem.CylSkipOrderLvl2_11;
            CylSkipOrderLvl2_12 = configurationItem.CylSkipOrderLvl2_12;
            CylSkipOrderLvl2_13 = configurationItem.CylSkipOrderLvl2_13;
            CylSkipOrderLvl2_14 = configurationItem.CylSkipOrderLvl2_14;
            CylSkipOrderLvl2_15 = configurationItem.CylSkipOrderLvl2_15;
            CylSkipOrderLvl2_16 = configurationItem.CylSkipOrderLvl2_16;
            CylSkipOrderLvl2_17 = configurationItem.CylSkipOrderLvl2_17;
            CylSkipOrderLvl2_18 = configurationItem.CylSkipOrderLvl2_18;
            CylSkipOrderLvl2_19 = configurationItem.CylSkipOrderLvl2_19;
            CylSkipOrderLvl3_0 = configurationItem.CylSkipOrderLvl3_0;
            CylSkipOrderLvl3_1 = configurationItem.CylSkipOrderLvl3_1;
            CylSkipOrderLvl3_2 = configurationItem.CylSkipOrderLvl3_2;
            CylSkipOrderLvl3_3 = configurationItem.CylSkipOrderLvl3_3;
            CylSkipOrderLvl3_4 = configurationItem.CylSkipOrderLvl3_4;
            CylSkipOrderLvl3_5 = configurationItem.CylSkipOrderLvl3_5;
            CylSkipOrderLvl3_6 = configurationItem.CylSkipOrderLvl3_6;
            CylSkipOrderLvl3_7 = configurationItem.CylSkipOrderLvl3_7;
            CylSkipOrderLvl3_8 = configurationItem.CylSkipOrderLvl3_8;
            CylSkipOrderLvl3_9 = configurationItem.CylSkipOrderLvl3_9;
            CylSkipOrderLvl3_10 = configurationItem.CylSkipOrderLvl3_10;
            CylSkipOrderLvl3_11 = configurationItem.CylSkipOrderLvl3_11;
            CylSkipOrderLvl3_12 = configurationItem.CylSkipOrderLvl3_12;
            CylSkipOrderLvl3_13 = configurationItem.CylSkipOrderLvl3_13;
            CylSkipOrderLvl3_14 = configurationItem.CylSkipOrderLvl3_14;
            CylSkipOrderLvl3_15 = configurationItem.CylSkipOrderLvl3_15;
            CylSkipOrderLvl3_16 = configurationItem.CylSkipOrderLvl3_16;
            CylSkipOrderLvl3_17 = configurationItem.CylSkipOrderLvl3_17;
            CylSkipOrderLvl3_18 = configurationItem.CylSkipOrderLvl3_18;
            CylSkipOrderLvl3_19 = configurationItem.CylSkipOrderLvl3_19;
            CylSkipOrderLvl4_0 = configurationItem.CylSkipOrderLvl4_0;
            CylSkipOrderLvl4_1 = configurationItem.CylSkipOrderLvl4_1;
            CylSkipOrderLvl4_2 = configurationItem.CylSkipOrderLvl4_2;
            CylSkipOrderLvl4_3 = configurationItem.CylSkipOrderLvl4_3;
            CylSkipOrderLvl4_4 = configurationItem.CylSkipOrderLvl4_4;
            CylSkipOrderLvl4_5 = configurationItem.CylSkipOrderLvl4_5;
            CylSkipOrderLvl4_6 = configurationItem.CylSkipOrderLvl4_6;
            CylSkipOrderLvl4_7 = configurationItem.CylSkipOrderLvl4_7;
            CylSkipOrderLvl4_8 = configurationItem.CylSkipOrderLvl4_8;
            CylSkipOrderLvl4_9 = configurationItem.CylSkipOrderLvl4_9;
            CylSkipOrderLvl4_10 = configurationItem.CylSkipOrderLvl4_10;
            CylSkipOrderLvl4_11 = configurationItem.CylSkipOrderLvl4_11;
            CylSkipOrderLvl4_12 = configurationItem.CylSkipOrderLvl4_12;
            CylSkipOrderLvl4_13 = configurationItem.CylSkipOrderLvl4_13;
            CylSkipOrderLvl4_14 = configurationItem.CylSkipOrderLvl4_14;
            CylSkipOrderLvl4_15 = configurationItem.CylSkipOrderLvl4_15;
            CylSkipOrderLvl4_16 = configurationItem.CylSkipOrderLvl4_16;
            CylSkipOrderLvl4_17 = configurationItem.CylSkipOrderLvl4_17;
            CylSkipOrderLvl4_18 = configurationItem.CylSkipOrderLvl4_18;
            CylSkipOrderLvl4_19 = configurationItem.CylSkipOrderLvl4_19;
            // Fire order is the last group bound. When this method returns, every general symbol
            // property points into the new item.
            CylFireOrder0 = configurationItem.CylFireOrder0;
            CylFireOrder1 = configurationItem.CylFireOrder1;
            CylFireOrder2 = configurationItem.CylFireOrder2;
            CylFireOrder3 = configurationItem.CylFireOrder3;
            CylFireOrder4 = configurationItem.CylFireOrder4;
            CylFireOrder5 = configurationItem.CylFireOrder5;
            CylFireOrder6 = configurationItem.CylFireOrder6;
            CylFireOrder7 = configurationItem.CylFireOrder7;
            CylFireOrder8 = configurationItem.CylFireOrder8;
            CylFireOrder9 = configurationItem.CylFireOrder9;
            CylFireOrder10 = configurationItem.CylFireOrder10;
            CylFireOrder11 = configurationItem.CylFireOrder11;
            CylFireOrder12 = configurationItem.CylFireOrder12;
            CylFireOrder13 = configurationItem.CylFireOrder13;
            CylFireOrder14 = configurationItem.CylFireOrder14;
            CylFireOrder15 = configurationItem.CylFireOrder15;
            CylFireOrder16 = configurationItem.CylFireOrder16;
            CylFireOrder17 = configurationItem.CylFireOrder17;
            CylFireOrder18 = configurationItem.CylFireOrder18;
            CylFireOrder19 = configurationItem.CylFireOrder19;
        }

        /// <summary>
        /// Plain flag rather than a device symbol; the setter notifies on every assignment.
        /// </summary>
        public bool Conversion
        {
            get
            {
                return _Conversion;
            }
            set
            {
                _Conversion = value;
                OnPropertyChanged("Conversion");
            }
        }

        public bool HB1
        {
            get
            {
                return _HB1;
            }
            set
            {
                _HB1 = value;
                OnPropertyChanged("HB1");
            }
        }

        /// <summary>
        /// Like every symbol property here, this returns the shared symbol. Edits reach the item
        /// through the symbol's Value, while assigning the property only swaps the reference and
        /// notifies.
        /// </summary>
        public Symbol<int> EndOfAdmEnable
        {
            get
            {
                return _EndOfAdmEnable;
            }
            set
            {
                _EndOfAdmEnable = value;
                OnPropertyChanged("EndOfAdmEnable");
            }
        }

        /// <summary>
        /// Read by dynamicUpdate, which reacts only to the value 2.
        /// </summary>
        public Symbol<int> FunctionMode
        {
            get
            {
                return _FunctionMode;
            }
            set
            {
                _FunctionMode = value;
                OnPropertyChanged("FunctionMode");
            }
        }

        /// <summary>
        /// The setter is public. If a replacement list had a numeric first entry, NoOfCylSelected
        /// would treat that count as show-all.
        /// </summary>
        public List<string> NoOfCylList
        {
            get
            {
                return _NoOfCylList;
            }
            set
            {
                _NoOfCylList = value;
                OnPropertyChanged("NoOfCylList");
            }
        }

        /// <summary>
        /// The engine type also drives the firing-pattern list. Assigning a new symbol refilters
        /// with -1, meaning no cylinder-count filter. Assigning null throws, because the setter
        /// reads .Value before raising the change.
        /// </summary>
        public Symbol<int> EngineType
        {
            get
            {
                return _EngineType;
            }
            set
            {
                // The field is stored before the refilter, so GetFilteredPatterns receives the new
                // symbol's value.
                _EngineType = value;
                // Runs before the change notification, so listeners of EngineType already see the
                // filtered list.
                FirPatterns = FirPatHandler.GetFilteredPatterns(_EngineType.Value, -1);
                OnPropertyChanged("EngineType");
            }
        }

        /// <summary>
        /// Bound from the position setup item. CrankInjDur, just below, comes from the general item
        /// instead, although it sits among the position properties.
        /// </summary>
        public Symbol<int> CogsOnCrank
        {
            get
            {
                return _CogsOnCrank;
            }
            set
            {
                _CogsOnCrank = value;
                OnPropertyChanged("CogsOnCrank");
            }
        }

        public Symbol<int> ResetPos
        {
            get
            {
                return _ResetPos;
            }
            set
            {
                _ResetPos = value;
                OnPropertyChanged("ResetPos");
            }
        }

        /// <summary>
        /// Float symbol from the general configuration item, placed among the position properties.
        /// </summary>
        public Symbol<float> CrankInjDur
        {
            get
            {
                return _CrankInjDur;
            }
            set
            {
                _CrankInjDur = value;
                OnPropertyChanged("CrankInjDur");
            }
        }

        public Symbol<int> PosSensConfig
        {
            get
            {
                return _PosSensConfig;
            }
            set
            {
                _PosSensConfig = value;
                OnPropertyChanged("PosSensConfig");
            }
        }

        public Symbol<byte> CamInputType
        {
            get
            {
                return _CamInputType;
            }
            set
            {
                _CamInputType = value;
                OnPropertyChanged("CamInputType");
            }
        }

        public Symbol<byte> CamEdgeDetect
        {
            get
            {
                return _CamEdgeDetect;
            }
            set
            {
                _CamEdgeDetect = value;
                OnPropertyChanged("CamEdgeDetect");
            }
        }

        public Symbol<byte> CamExtraPulses
        {
            get
            {
                return _CamExtraPulses;
            }
            set
            {
                _CamExtraPulses = value;
                OnPropertyChanged("CamExtraPulses");
            }
        }

        /// <summary>
        /// CamOffsetPos0 to CamOffsetPos9 are ten independent symbols; no collection view of them
        /// exists here.
        /// </summary>
        public Symbol<int> CamOffsetPos0
        {
            get
            {
                return _CamOffsetPos0;
            }
            set
            {
                _CamOffsetPos0 = value;
                OnPropertyChanged("CamOffsetPos0");
            }
        }

        public Symbol<int> CamOffsetPos1
        {
            get
            {
                return _CamOffsetPos1;
            }
            set
            {
                _CamOffsetPos1 = value;
                OnPropertyChanged("CamOffsetPos1");
            }
        }

        public Symbol<int> CamOffsetPos2
        {
            get
            {
                return _CamOffsetPos2;
            }
            set
            {
                _CamOffsetPos2 = value;
                OnPropertyChanged("CamOffsetPos2");
            }
        }

        public Symbol<int> CamOffsetPos3
        {
            get
            {
                return _CamOffsetPos3;
            }
            set
            {
                _CamOffsetPos3 = value;
                OnPropertyChanged("CamOffsetPos3");
            }
        }

        public Symbol<int> CamOffsetPos4
        {
            get
            {
                return _CamOffsetPos4;
            }
            set
            {
                _CamOffsetPos4 = value;
                OnPropertyChanged("CamOffsetPos4");
            }
        }

        public Symbol<int> CamOffsetPos5
        {
            get
            {
                return _CamOffsetPos5;
            }
            set
            {
                _CamOffsetPos5 = value;
                OnPropertyChanged("CamOffsetPos5");
            }
        }

        public Symbol<int> CamOffsetPos6
        {
            get
            {
                return _CamOffsetPos6;
            }
            set
            {
                _CamOffsetPos6 = value;
                OnPropertyChanged("CamOffsetPos6");
            }
        }

        public Symbol<int> CamOffsetPos7
        {
            get
            {
                return _CamOffsetPos7;
            }
            set
            {
                _CamOffsetPos7 = value;
                OnPropertyChanged("CamOffsetPos7");
            }
        }

        public Symbol<int> CamOffsetPos8
        {
            get
            {
                return _CamOffsetPos8;
            }
            set
            {
                _CamOffsetPos8 = value;
                OnPropertyChanged("CamOffsetPos8");
            }
        }

        public Symbol<int> CamOffsetPos9
        {
            get
            {
                return _CamOffsetPos9;
            }
            set
            {
                _CamOffsetPos9 = value;
                OnPropertyChanged("CamOffsetPos9");
            }
        }

        public Symbol<int> CamSynchConfig
        {
            get
            {
                return _CamSynchConfig;
            }
            set
            {
                _CamSynchConfig = value;
                OnPropertyChanged("CamSynchConfig");
            }
        }

        public Symbol<int> CamTolerance
        {
            get
            {
                return _CamTolerance;
            }
            set
            {
                _CamTolerance = value;
                OnPropertyChanged("CamTolerance");
            }
        }

        /// <summary>
        /// Byte symbol, while CrankResetNoOfAllowMissed is an int symbol; each property takes the
        /// type of the item field it is bound from.
        /// </summary>
        public Symbol<byte> CamNrAllowedMissed
        {
            get
            {
                return _CamNrAllowedMissed;
            }
            set
            {
                _CamNrAllowedMissed = value;
                OnPropertyChanged("CamNrAllowedMissed");
            }
        }

        public Symbol<byte> CrankResetInputType
        {
            get
            {
                return _CrankResetInputType;
            }
            set
            {
                _CrankResetInputType = value;
                OnPropertyChanged("CrankResetInputType");
            }
        }

        /// <summary>
        /// Start and end of the reference window are separate int symbols, bound independently from
        /// the position item.
        /// </summary>
        public Symbol<int> CrankRefWindowStart
        {
            get
            {
                return _CrankRefWindowStart;
            }
            set
            {
                _CrankRefWindowStart = value;
                OnPropertyChanged("CrankRefWindowStart");
            }
        }

        public Symbol<int> CrankRefWindowEnd
        {
            get
            {
                return _CrankRefWindowEnd;
            }
            set
            {
                _CrankRefWindowEnd = value;
                OnPropertyChanged("CrankRefWindowEnd");
            }
        }

        public Symbol<byte> CrankResetEdgeDetect
        {
            get
            {
                return _CrankResetEdgeDetect;
            }
            set
            {
                _CrankResetEdgeDetect = value;
                OnPropertyChanged("CrankResetEdgeDetect");
            }
        }

        public Symbol<int> CrankResetTolerance
        {
            get
            {
                return _CrankResetTolerance;
            }
            set
            {
                _CrankResetTolerance = value;
                OnPropertyChanged("CrankResetTolerance");
            }
        }

        public Symbol<int> CrankResetNoOfAllowMissed
        {
            get
            {
                return _CrankResetNoOfAllowMissed;
            }
            set
            {
                _CrankResetNoOfAllowMissed = value;
                OnPropertyChanged("CrankResetNoOfAllowMissed");
            }
        }

        public Symbol<byte> CrankEdgeDetect
        {
            get
            {
                return _CrankEdgeDetect;
            }
            set
            {
                _CrankEdgeDetect = value;
                OnPropertyChanged("CrankEdgeDetect");
            }
        }

        public Symbol<byte> CrankInputType
        {
            get
            {
                return _CrankInputType;
            }
            set
            {
                _CrankInputType = value;
                OnPropertyChanged("CrankInputType");
            }
        }

        public Symbol<byte> CrankNumMissing
        {
            get
            {
                return _CrankNumMissing;
            }
            set
            {
                _CrankNumMissing = value;
                OnPropertyChanged("CrankNumMissing");
            }
        }

        /// <summary>
        /// Byte symbol, unlike CrankResetTolerance and CamTolerance, which are int symbols; the
        /// view binds each through its own type.
        /// </summary>
        public Symbol<byte> CrankTolerance
        {
            get
            {
                return _CrankTolerance;
            }
            set
            {
                _CrankTolerance = value;
                OnPropertyChanged("CrankTolerance");
            }
        }

        public Symbol<byte> TeethDiffFaultTreshold
        {
            get
            {
                return _TeethDiffFaultTreshold;
            }
            set
            {
                _TeethDiffFaultTreshold = value;
                OnPropertyChanged("TeethDiffFaultTreshold");
            }
        }

        public Symbol<byte> TeethDiffWarnTreshold
        {
            get
            {
                return _TeethDiffWarnTreshold;
            }
            set
            {
                _TeethDiffWarnTreshold = value;
                OnPropertyChanged("TeethDiffWarnTreshold");
            }
        }

        public Symbol<byte> StrokeType
        {
            get
            {
                return _StrokeType;
            }
            set
            {
                _StrokeType = value;
                OnPropertyChanged("StrokeType");
            }
        }

        public Symbol<byte> PosbusCfgMaster
        {
            get
            {
                return _PosbusCfgMaster;
            }
            set
            {
                _PosbusCfgMaster = value;
                OnPropertyChanged("PosbusCfgMaster");
            }
        }

        public Symbol<byte> PosOutMult
        {
            get
            {
                return _PosOutMult;
            }
            set
            {
                _PosOutMult = value;
                OnPropertyChanged("PosOutMult");
            }
        }

        /// <summary>
        /// The only float symbol bound from the position item; all the others are byte or int.
        /// </summary>
        public Symbol<float> OutpHallSupply
        {
            get
            {
                return _OutpHallSupply;
            }
            set
            {
                _OutpHallSupply = value;
                OnPropertyChanged("OutpHallSupply");
            }
        }

        /// <summary>
        /// Byte symbol from the general item. dynamicUpdate does not read it; its decisions use
        /// Disable420 and EspdSpVia420.
        /// </summary>
        public Symbol<byte> EngLoadVia420
        {
            get
            {
                return _EngLoadVia420;
            }
            set
            {
                _EngLoadVia420 = value;
                OnPropertyChanged("EngLoadVia420");
            }
        }

        public Symbol<byte> StOverride
        {
            get
            {
                return _StOverride;
            }
            set
            {
                // Replacing this symbol affects the next timing edit, because CheckInjTiming reads
                // the current StOverride every time it runs.
                _StOverride = value;
                OnPropertyChanged("StOverride");
            }
        }

        /// <summary>
        /// Edits to this symbol go through CheckInjTimingCommand, which may revert them and raise
        /// this property again.
        /// </summary>
        public Symbol<int> InjectionTiming
        {
            get
            {
                return _InjectionTiming;
            }
            set
            {
                // The setter only swaps the symbol. The step guard applies to value edits routed
                // through CheckInjTimingCommand, not to loads.
                _InjectionTiming = value;
                OnPropertyChanged("InjectionTiming");
            }
        }

        public Symbol<int> InjectionTimingB
        {
            get
            {
                return _InjectionTimingB;
            }
            set
            {
                // CheckInjTiming raises this name after every rejected edit, whichever channel was
                // edited.
                _InjectionTimingB = value;
                OnPropertyChanged("InjectionTimingB");
            }
        }

        public Symbol<float> StallEntrySpeed
        {
            get
            {
                return _StallEntrySpeed;
            }
            set
            {
                _StallEntrySpeed = value;
                OnPropertyChanged("StallEntrySpeed");
            }
        }

        public Symbol<byte> AntiStickEnabled
        {
            get
            {
                return _AntiStickEnabled;
            }
            set
            {
                _AntiStickEnabled = value;
                OnPropertyChanged("AntiStickEnabled");
            }
        }

        /// <summary>
        /// Int symbols, unlike the float SpMax and SpMin bound later in the same load; the two
        /// pairs are separate symbols.
        /// </summary>
        public Symbol<int> EspdSpMax
        {
            get
            {
                return _EspdSpMax;
            }
            set
            {
                _EspdSpMax = value;
                OnPropertyChanged("EspdSpMax");
            }
        }

        public Symbol<int> EspdSpMin
        {
            get
            {
                return _EspdSpMin;
            }
            set
            {
                _EspdSpMin = value;
                OnPropertyChanged("EspdSpMin");
            }
        }

        /// <summary>
        /// Read by dynamicUpdate together with Disable420.
        /// </summary>
        public Symbol<int> EspdSpVia420
        {
            get
            {
                return _EspdSpVia420;
            }
            set
            {
                _EspdSpVia420 = value;
                OnPropertyChanged("EspdSpVia420");
            }
        }

        public Symbol<int> Disable420
        {
            get
            {
                return _Disable420;
            }
            set
            {
                _Disable420 = value;
                OnPropertyChanged("Disable420");
            }
        }

        /// <summary>
        /// In function mode 2, dynamicUpdate writes 0 into this symbol's Value. That write does not
        /// pass through this setter.
        /// </summary>
        public Symbol<int> MapFuelDur
        {
            get
            {
                return _MapFuelDur;
            }
            set
            {
                _MapFuelDur = value;
                OnPropertyChanged("MapFuelDur");
            }
        }

        /// <summary>
        /// Channel A injection-duration limits. The calibration methods do not touch them, and the
        /// B pair is kept in separate symbols.
        /// </summary>
        public Symbol<int> InjDurMax
        {
            get
            {
                return _InjDurMax;
            }
            set
            {
                _InjDurMax = value;
                OnPropertyChanged("InjDurMax");
            }
        }

        public Symbol<int> InjDurMin
        {
            get
            {
                return _InjDurMin;
            }
            set
            {
                _InjDurMin = value;
                OnPropertyChanged("InjDurMin");
            }
        }

        /// <summary>
        /// Channel B fuel-duration symbol; neither calibration method writes it.
        /// </summary>
        public Symbol<int> MapFuelDurB
        {
            get
            {
                return _MapFuelDurB;
            }
            set
            {
                _MapFuelDurB = value;
                OnPropertyChanged("MapFuelDurB");
            }
        }

        public Symbol<int> InjDurMaxB
        {
            get
            {
                return _InjDurMaxB;
            }
            set
            {
                _InjDurMaxB = value;
                OnPropertyChanged("InjDurMaxB");
            }
        }

        public Symbol<int> InjDurMinB
        {
            get
            {
                return _InjDurMinB;
            }
            set
            {
                _InjDurMinB = value;
                OnPropertyChanged("InjDurMinB");
            }
        }

        /// <summary>
        /// Bound next to the valve set but outside it: the calibration methods neither write nor
        /// snapshot it.
        /// </summary>
        public Symbol<int> BoostCtrlCmd
        {
            get
            {
                return _BoostCtrlCmd;
            }
            set
            {
                _BoostCtrlCmd = value;
                OnPropertyChanged("BoostCtrlCmd");
            }
        }

        /// <summary>
        /// One of channel A's six valve values; every branch of SetCalibration writes it, and
        /// CalibrationChanged copies it.
        /// </summary>
        public Symbol<int> BoostDuration
        {
            get
            {
                return _BoostDuration;
            }
            set
            {
                _BoostDuration = value;
                OnPropertyChanged("BoostDuration");
            }
        }

        /// <summary>
        /// All three presets set MaxPullInCurrent 1000 above this value and MaxHoldCurrent 500
        /// above MinHoldCurrent. Custom values and user edits are not held to those gaps.
        /// </summary>
        public Symbol<int> MinPullInCurrent
        {
            get
            {
                return _MinPullInCurrent;
            }
            set
            {
                _MinPullInCurrent = value;
                OnPropertyChanged("MinPullInCurrent");
            }
        }

        public Symbol<int> MinHoldCurrent
        {
            get
            {
                return _MinHoldCurrent;
            }
            set
            {
                _MinHoldCurrent = value;
                OnPropertyChanged("MinHoldCurrent");
            }
        }

        public Symbol<int> MaxPullInCurrent
        {
            get
            {
                return _MaxPullInCurrent;
            }
            set
            {
                _MaxPullInCurrent = value;
                OnPropertyChanged("MaxPullInCurrent");
            }
        }

        public Symbol<int> MaxHoldCurrent
        {
            get
            {
                return _MaxHoldCurrent;
            }
            set
            {
                _MaxHoldCurrent = value;
                OnPropertyChanged("MaxHoldCurrent");
            }
        }

        /// <summary>
        /// Timing member of the valve set: every preset writes it, and CalibrationChanged copies it
        /// along with the currents.
        /// </summary>
        public Symbol<int> PullInTime
        {
            get
            {
                return _PullInTime;
            }
            set
            {
                _PullInTime = value;
                OnPropertyChanged("PullInTime");
            }
        }

        /// <summary>
        /// Holds an SDMCalibrationEnum number. SetCalibration reads it to choose the preset, and
        /// CalibrationChanged forces it to Custom.
        /// </summary>
        public Symbol<int> ValveType
        {
            get
            {
                return _ValveType;
            }
            set
            {
                // SetCalibration and CalibrationChanged write this symbol's Value, not the
                // property, so this setter runs only when a new symbol is bound.
                _ValveType = value;
                OnPropertyChanged("ValveType");
            }
        }

        /// <summary>
        /// First of channel B's six valve values, handled only by SetCalibrationB and
        /// CalibrationBChanged.
        /// </summary>
        public Symbol<int> BoostDurationB
        {
            get
            {
                return _BoostDurationB;
            }
            set
            {
                _BoostDurationB = value;
                OnPropertyChanged("BoostDurationB");
            }
        }

        public Symbol<int> MinPullInCurrentB
        {
            get
            {
                return _MinPullInCurrentB;
            }
            set
            {
                _MinPullInCurrentB = value;
                OnPropertyChanged("MinPullInCurrentB");
            }
        }

        public Symbol<int> MinHoldCurrentB
        {
            get
            {
                return _MinHoldCurrentB;
            }
            set
            {
                _MinHoldCurrentB = value;
                OnPropertyChanged("MinHoldCurrentB");
            }
        }

        public Symbol<int> MaxPullInCurrentB
        {
            get
            {
                return _MaxPullInCurrentB;
            }
            set
            {
                _MaxPullInCurrentB = value;
                OnPropertyChanged("MaxPullInCurrentB");
            }
        }

        public Symbol<int> MaxHoldCurrentB
        {
            get
            {
                return _MaxHoldCurrentB;
            }
            set
            {
                _MaxHoldCurrentB = value;
                OnPropertyChanged("MaxHoldCurrentB");
            }
        }

        public Symbol<int> PullInTimeB
        {
            get
            {
                return _PullInTimeB;
            }
            set
            {
                _PullInTimeB = value;
                OnPropertyChanged("PullInTimeB");
            }
        }

        /// <summary>
        /// Holds the SDMCalibrationEnum number for channel B, used by SetCalibrationB and
        /// CalibrationBChanged.
        /// </summary>
        public Symbol<int> ValveTypeB
        {
            get
            {
                return _ValveTypeB;
            }
            set
            {
                _ValveTypeB = value;
                OnPropertyChanged("ValveTypeB");
            }
        }

        /// <summary>
        /// Plain value, not a device symbol. It survives preset switches and is refreshed only by
        /// CalibrationChanged or a device load.
        /// </summary>
        public int BoostDurationCustom
        {
            get
            {
                return _BoostDurationCustom;
            }
            set
            {
                // The setter notifies, so the view can show the stored custom value even while a
                // preset is active.
                _BoostDurationCustom = value;
                OnPropertyChanged("BoostDurationCustom");
            }
        }

        /// <summary>
        /// Written back into MinPullInCurrent when channel A's type is Custom and SetCalibration
        /// runs.
        /// </summary>
        public int MinPullInCurrentCustom
        {
            get
            {
                return _MinPullInCurrentCustom;
            }
            set
            {
                _MinPullInCurrentCustom = value;
                OnPropertyChanged("MinPullInCurrentCustom");
            }
        }

        public int MinHoldCurrentCustom
        {
            get
            {
                return _MinHoldCurrentCustom;
            }
            set
            {
                _MinHoldCurrentCustom = value;
                OnPropertyChanged("MinHoldCurrentCustom");
            }
        }

        public int MaxPullInCurrentCustom
        {
            get
            {
                return _MaxPullInCurrentCustom;
            }
            set
            {
                _MaxPullInCurrentCustom = value;
                OnPropertyChanged("MaxPullInCurrentCustom");
            }
        }

        public int MaxHoldCurrentCustom
        {
            get
            {
                return _MaxHoldCurrentCustom;
            }
            set
            {
                _MaxHoldCurrentCustom = value;
                OnPropertyChanged("MaxHoldCurrentCustom");
            }
        }

        public int PullInTimeCustom
        {
            get
            {
                return _PullInTimeCustom;
            }
            set
            {
                _PullInTimeCustom = value;
                OnPropertyChanged("PullInTimeCustom");
            }
        }

        /// <summary>
        /// Channel B custom store, refreshed only by CalibrationBChanged or a device load.
        /// </summary>
        public int BoostDurationCustomB
        {
            get
            {
                return _BoostDurationCustomB;
            }
            set
            {
                // Written by SetConfigItemsValues and CalibrationBChanged; SetCalibrationB only
                // reads it.
                _BoostDurationCustomB = value;
                OnPropertyChanged("BoostDurationCustomB");
            }
        }

        public int MinPullInCurrentCustomB
        {
            get
            {
                return _MinPullInCurrentCustomB;
            }
            set
            {
                _MinPullInCurrentCustomB = value;
                OnPropertyChanged("MinPullInCurrentCustomB");
            }
        }

        public int MinHoldCurrentCustomB
        {
            get
            {
                return _MinHoldCurrentCustomB;
            }
            set
            {
                _MinHoldCurrentCustomB = value;
                OnPropertyChanged("MinHoldCurrentCustomB");
            }
        }

        public int MaxPullInCurrentCustomB
        {
            get
            {
                return _MaxPullInCurrentCustomB;
            }
            set
            {
                _MaxPullInCurrentCustomB = value;
                OnPropertyChanged("MaxPullInCurrentCustomB");
            }
        }

        public int MaxHoldCurrentCustomB
        {
            get
            {
                return _MaxHoldCurrentCustomB;
            }
            set
            {
                _MaxHoldCurrentCustomB = value;
                OnPropertyChanged("MaxHoldCurrentCustomB");
            }
        }

        public int PullInTimeCustomB
        {
            get
            {
                return _PullInTimeCustomB;
            }
            set
            {
                _PullInTimeCustomB = value;
                OnPropertyChanged("PullInTimeCustomB");
            }
        }

        /// <summary>
        /// Speed thresholds bound from the general item and shown without conversion.
        /// </summary>
        public Symbol<float> RunEntrySpeed
        {
            get
            {
                return _RunEntrySpeed;
            }
            set
            {
                _RunEntrySpeed = value;
                OnPropertyChanged("RunEntrySpeed");
            }
        }

        public Symbol<float> OverrunEntrySpeed
        {
            get
            {
                return _OverrunEntrySpeed;
            }
            set
            {
                _OverrunEntrySpeed = value;
                OnPropertyChanged("OverrunEntrySpeed");
            }
        }

        public Symbol<float> StopEntrySpeed
        {
            get
            {
                return _StopEntrySpeed;
            }
            set
            {
                _StopEntrySpeed = value;
                OnPropertyChanged("StopEntrySpeed");
            }
        }

        public Symbol<float> OverrunExitSpeed
        {
            get
            {
                return _OverrunExitSpeed;
            }
            set
            {
                _OverrunExitSpeed = value;
                OnPropertyChanged("OverrunExitSpeed");
            }
        }

        public Symbol<float> InitEntrySpeed
        {
            get
            {
                return _InitEntrySpeed;
            }
            set
            {
                _InitEntrySpeed = value;
                OnPropertyChanged("InitEntrySpeed");
            }
        }

        public Symbol<int> EsgDisable
        {
            get
            {
                return _EsgDisable;
            }
            set
            {
                _EsgDisable = value;
                OnPropertyChanged("EsgDisable");
            }
        }

        /// <summary>
        /// Fuel actuator limits held as float symbols; neither chart collection uses them.
        /// </summary>
        public Symbol<float> FuelActMax
        {
            get
            {
                return _FuelActMax;
            }
            set
            {
                _FuelActMax = value;
                OnPropertyChanged("FuelActMax");
            }
        }

        public Symbol<float> FuelActMin
        {
            get
            {
                return _FuelActMin;
            }
            set
            {
                _FuelActMin = value;
                OnPropertyChanged("FuelActMin");
            }
        }

        public Symbol<float> FuelSlewDecRate
        {
            get
            {
                return _FuelSlewDecRate;
            }
            set
            {
                _FuelSlewDecRate = value;
                OnPropertyChanged("FuelSlewDecRate");
            }
        }

        public Symbol<float> FuelSlewIncRate
        {
            get
            {
                return _FuelSlewIncRate;
            }
            set
            {
                _FuelSlewIncRate = value;
                OnPropertyChanged("FuelSlewIncRate");
            }
        }

        public Symbol<float> SpMax
        {
            get
            {
                return _SpMax;
            }
            set
            {
                _SpMax = value;
                OnPropertyChanged("SpMax");
            }
        }

        public Symbol<float> SpMin
        {
            get
            {
                return _SpMin;
            }
            set
            {
                _SpMin = value;
                OnPropertyChanged("SpMin");
            }
        }

        public Symbol<float> SpSlewDecRate
        {
            get
            {
                return _SpSlewDecRate;
            }
            set
            {
                _SpSlewDecRate = value;
                OnPropertyChanged("SpSlewDecRate");
            }
        }

        public Symbol<float> SpSlewIncRate
        {
            get
            {
                return _SpSlewIncRate;
            }
            set
            {
                _SpSlewIncRate = value;
                OnPropertyChanged("SpSlewIncRate");
            }
        }

        /// <summary>
        /// PID gains are float symbols shown without scaling. The droop gains further down are
        /// separate symbols, not derived from these.
        /// </summary>
        public Symbol<float> PidKd
        {
            get
            {
                return _PidKd;
            }
            set
            {
                _PidKd = value;
                OnPropertyChanged("PidKd");
            }
        }

        public Symbol<float> PidKi
        {
            get
            {
                return _PidKi;
            }
            set
            {
                _PidKi = value;
                OnPropertyChanged("PidKi");
            }
        }

        public Symbol<float> PidKp
        {
            get
            {
                return _PidKp;
            }
            set
            {
                _PidKp = value;
                OnPropertyChanged("PidKp");
            }
        }

        public Symbol<float> Droop
        {
            get
            {
                return _Droop;
            }
            set
            {
                _Droop = value;
                OnPropertyChanged("Droop");
            }
        }

        public Symbol<int> DroopEnable
        {
            get
            {
                return _DroopEnable;
            }
            set
            {
                _DroopEnable = value;
                OnPropertyChanged("DroopEnable");
            }
        }

        /// <summary>
        /// Int symbol bound together with EngLoadMin and EngLoadMax. The EngLoadData chart is built
        /// from the step and data symbols instead.
        /// </summary>
        public Symbol<int> MapEngLoad
        {
            get
            {
                return _MapEngLoad;
            }
            set
            {
                _MapEngLoad = value;
                OnPropertyChanged("MapEngLoad");
            }
        }

        public Symbol<int> EngLoadMin
        {
            get
            {
                return _EngLoadMin;
            }
            set
            {
                _EngLoadMin = value;
                OnPropertyChanged("EngLoadMin");
            }
        }

        public Symbol<int> EngLoadMax
        {
            get
            {
                return _EngLoadMax;
            }
            set
            {
                _EngLoadMax = value;
                OnPropertyChanged("EngLoadMax");
            }
        }

        public Symbol<float> PidKdDroop
        {
            get
            {
                return _PidKdDroop;
            }
            set
            {
                _PidKdDroop = value;
                OnPropertyChanged("PidKdDroop");
            }
        }

        public Symbol<float> PidKiDroop
        {
            get
            {
                return _PidKiDroop;
            }
            set
            {
                _PidKiDroop = value;
                OnPropertyChanged("PidKiDroop");
            }
        }

        public Symbol<float> PidKpDroop
        {
            get
            {
                return _PidKpDroop;
            }
            set
            {
                _PidKpDroop = value;
                OnPropertyChanged("PidKpDroop");
            }
        }

        /// <summary>
        /// Anti-stick symbols. They hold currents like the valve set, but no preset writes them.
        /// </summary>
        public Symbol<int> AstkActivationTime
        {
            get
            {
                return _AstkActivationTime;
            }
            set
            {
                _AstkActivationTime = value;
                OnPropertyChanged("AstkActivationTime");
            }
        }

        public Symbol<int> AstkMinPullInCurrent
        {
            get
            {
                return _AstkMinPullInCurrent;
            }
            set
            {
                _AstkMinPullInCurrent = value;
                OnPropertyChanged("AstkMinPullInCurrent");
            }
        }

        public Symbol<int> AstkMinHoldCurrent
        {
            get
            {
                return _AstkMinHoldCurrent;
            }
            set
            {
                _AstkMinHoldCurrent = value;
                OnPropertyChanged("AstkMinHoldCurrent");
            }
        }

        public Symbol<int> AstkMaxPullInCurrent
        {
            get
            {
                return _AstkMaxPullInCurrent;
            }
            set
            {
                _AstkMaxPullInCurrent = value;
                OnPropertyChanged("AstkMaxPullInCurrent");
            }
        }

        public Symbol<int> AstkMaxHoldCurrent
        {
            get
            {
                return _AstkMaxHoldCurrent;
            }
            set
            {
                _AstkMaxHoldCurrent = value;
                OnPropertyChanged("AstkMaxHoldCurrent");
            }
        }

        public Symbol<int> AstkInjDurCmd
        {
            get
            {
                return _AstkInjDurCmd;
            }
            set
            {
                _AstkInjDurCmd = value;
                OnPropertyChanged("AstkInjDurCmd");
            }
        }

        /// <summary>
        /// Modbus settings are int symbols bound straight from the item.
        /// </summary>
        public Symbol<int> ModbCh1Baud
        {
            get
            {
                return _ModbCh1Baud;
            }
            set
            {
                _ModbCh1Baud = value;
                OnPropertyChanged("ModbCh1Baud");
            }
        }

        public Symbol<int> ModbCh1Parity
        {
            get
            {
                return _ModbCh1Parity;
            }
            set
            {
                _ModbCh1Parity = value;
                OnPropertyChanged("ModbCh1Parity");
            }
        }

        public Symbol<int> ModbCh1NodeId
        {
            get
            {
                return _ModbCh1NodeId;
            }
            set
            {
                _ModbCh1NodeId = value;
                OnPropertyChanged("ModbCh1NodeId");
            }
        }

        public Symbol<int> ModbCh2Baud
        {
            get
            {
                return _ModbCh2Baud;
            }
            set
            {
                _ModbCh2Baud = value;
                OnPropertyChanged("ModbCh2Baud");
            }
        }

        public Symbol<int> ModbCh2Parity
        {
            get
            {
                return _ModbCh2Parity;
            }
            set
            {
                _ModbCh2Parity = value;
                OnPropertyChanged("ModbCh2Parity");
            }
        }

        public Symbol<int> ModbCh2NodeId1
        {
            get
            {
                return _ModbCh2NodeId1;
            }
            set
            {
                _ModbCh2NodeId1 = value;
                OnPropertyChanged("ModbCh2NodeId1");
            }
        }

        public Symbol<int> TstMEnable
        {
            get
            {
                return _TstMEnable;
            }
            set
            {
                _TstMEnable = value;
                OnPropertyChanged("TstMEnable");
            }
        }

        public Symbol<int> TstMSolActFreq
        {
            get
            {
                return _TstMSolActFreq;
            }
            set
            {
                _TstMSolActFreq = value;
                OnPropertyChanged("TstMSolActFreq");
            }
        }

        public Symbol<int> TstMInjDur
        {
            get
            {
                return _TstMInjDur;
            }
            set
            {
                _TstMInjDur = value;
                OnPropertyChanged("TstMInjDur");
            }
        }

        public Symbol<int> DeltaTeeth
        {
            get
            {
                return _DeltaTeeth;
            }
            set
            {
                _DeltaTeeth = value;
                OnPropertyChanged("DeltaTeeth");
            }
        }

        public Symbol<int> ShtdnOn420
        {
            get
            {
                return _ShtdnOn420;
            }
            set
            {
                _ShtdnOn420 = value;
                OnPropertyChanged("ShtdnOn420");
            }
        }

        public Symbol<int> ShtdnOnInjFault
        {
            get
            {
                return _ShtdnOnInjFault;
            }
            set
            {
                _ShtdnOnInjFault = value;
                OnPropertyChanged("ShtdnOnInjFault");
            }
        }

        /// <summary>
        /// Editing this symbol does not rebuild the chart at once. LostControlFocus refreshes point
        /// 0 when the field loses focus.
        /// </summary>
        public Symbol<int> FuelDurStep0
        {
            get
            {
                return _FuelDurStep0;
            }
            set
            {
                _FuelDurStep0 = value;
                OnPropertyChanged("FuelDurStep0");
            }
        }

        public Symbol<int> FuelDurStep1
        {
            get
            {
                return _FuelDurStep1;
            }
            set
            {
                _FuelDurStep1 = value;
                OnPropertyChanged("FuelDurStep1");
            }
        }

        public Symbol<int> FuelDurStep2
        {
            get
            {
                return _FuelDurStep2;
            }
            set
            {
                _FuelDurStep2 = value;
                OnPropertyChanged("FuelDurStep2");
            }
        }

        public Symbol<int> FuelDurStep3
        {
            get
            {
                return _FuelDurStep3;
            }
            set
            {
                _FuelDurStep3 = value;
                OnPropertyChanged("FuelDurStep3");
            }
        }

        public Symbol<int> FuelDurStep4
        {
            get
            {
                return _FuelDurStep4;
            }
            set
            {
                _FuelDurStep4 = value;
                OnPropertyChanged("FuelDurStep4");
            }
        }

        /// <summary>
        /// Point 0's value is this symbol's value divided by 1000, computed both on load and on
        /// focus loss.
        /// </summary>
        public Symbol<float> FuelDurData0
        {
            get
            {
                return _FuelDurData0;
            }
            set
            {
                _FuelDurData0 = value;
                OnPropertyChanged("FuelDurData0");
            }
        }

        public Symbol<float> FuelDurData1
        {
            get
            {
                return _FuelDurData1;
            }
            set
            {
                _FuelDurData1 = value;
                OnPropertyChanged("FuelDurData1");
            }
        }

        public Symbol<float> FuelDurData2
        {
            get
            {
                return _FuelDurData2;
            }
            set
            {
                _FuelDurData2 = value;
                OnPropertyChanged("FuelDurData2");
            }
        }

        public Symbol<float> FuelDurData3
        {
            get
            {
                return _FuelDurData3;
            }
            set
            {
                _FuelDurData3 = value;
                OnPropertyChanged("FuelDurData3");
            }
        }

        public Symbol<float> FuelDurData4
        {
            get
            {
                return _FuelDurData4;
            }
            set
            {
                _FuelDurData4 = value;
                OnPropertyChanged("FuelDurData4");
            }
        }

        /// <summary>
        /// Replaced wholesale on each device load and edited item by item on focus loss. Bindings
        /// follow both through this property's notification and the collection's own events.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> FuelDurStep
        {
            get
            {
                return _FuelDurStep;
            }
            set
            {
                _FuelDurStep = value;
                OnPropertyChanged("FuelDurStep");
            }
        }

        /// <summary>
        /// Unscaled value of point 0 in EngLoadData, refreshed on load and on focus loss.
        /// </summary>
        public Symbol<float> EngLoadData0
        {
            get
            {
                return _EngLoadData0;
            }
            set
            {
                _EngLoadData0 = value;
                OnPropertyChanged("EngLoadData0");
            }
        }

        public Symbol<float> EngLoadData1
        {
            get
            {
                return _EngLoadData1;
            }
            set
            {
                _EngLoadData1 = value;
                OnPropertyChanged("EngLoadData1");
            }
        }

        public Symbol<float> EngLoadData2
        {
            get
            {
                return _EngLoadData2;
            }
            set
            {
                _EngLoadData2 = value;
                OnPropertyChanged("EngLoadData2");
            }
        }

        public Symbol<float> EngLoadData3
        {
            get
            {
                return _EngLoadData3;
            }
            set
            {
                _EngLoadData3 = value;
                OnPropertyChanged("EngLoadData3");
            }
        }

        public Symbol<float> EngLoadData4
        {
            get
            {
                return _EngLoadData4;
            }
            set
            {
                _EngLoadData4 = value;
                OnPropertyChanged("EngLoadData4");
            }
        }

        /// <summary>
        /// Key of point 0 in EngLoadData, after integer division by 1000.
        /// </summary>
        public Symbol<int> EngLoadStep0
        {
            get
            {
                return _EngLoadStep0;
            }
            set
            {
                _EngLoadStep0 = value;
                OnPropertyChanged("EngLoadStep0");
            }
        }

        public Symbol<int> EngLoadStep1
        {
            get
            {
                return _EngLoadStep1;
            }
            set
            {
                _EngLoadStep1 = value;
                OnPropertyChanged("EngLoadStep1");
            }
        }

        public Symbol<int> EngLoadStep2
        {
            get
            {
                return _EngLoadStep2;
            }
            set
            {
                _EngLoadStep2 = value;
                OnPropertyChanged("EngLoadStep2");
            }
        }

        public Symbol<int> EngLoadStep3
        {
            get
            {
                return _EngLoadStep3;
            }
            set
            {
                _EngLoadStep3 = value;
                OnPropertyChanged("EngLoadStep3");
            }
        }

        public Symbol<int> EngLoadStep4
        {
            get
            {
                return _EngLoadStep4;
            }
            set
            {
                _EngLoadStep4 = value;
                OnPropertyChanged("EngLoadStep4");
            }
        }

        /// <summary>
        /// Same lifecycle as FuelDurStep: replaced on load and updated in place by
        /// LostControlFocus.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> EngLoadData
        {
            get
            {
                return _EngLoadData;
            }
            set
            {
                _EngLoadData = value;
                OnPropertyChanged("EngLoadData");
            }
        }

        public Symbol<int> Bias0
        {
            get
            {
                return _Bias0;
            }
            set
            {
                _Bias0 = value;
                OnPropertyChanged("Bias0");
            }
        }

        public Symbol<int> Bias1
        {
            get
            {
                return _Bias1;
            }
            set
            {
                _Bias1 = value;
                OnPropertyChanged("Bias1");
            }
        }

        public Symbol<int> Bias2
        {
            get
            {
                return _Bias2;
            }
            set
            {
                _Bias2 = value;
                OnPropertyChanged("Bias2");
            }
        }

        public Symbol<int> Bias3
        {
            get
            {
                return _Bias3;
            }
            set
            {
                _Bias3 = value;
                OnPropertyChanged("Bias3");
            }
        }

        public Symbol<int> Bias4
        {
            get
            {
                return _Bias4;
            }
            set
            {
                _Bias4 = value;
                OnPropertyChanged("Bias4");
            }
        }

        public Symbol<int> Bias5
        {
            get
            {
                return _Bias5;
            }
            set
            {
                _Bias5 = value;
                OnPropertyChanged("Bias5");
            }
        }

        public Symbol<int> Bias6
        {
            get
            {
                return _Bias6;
            }
            set
            {
                _Bias6 = value;
                OnPropertyChanged("Bias6");
            }
        }

        public Symbol<int> Bias7
        {
            get
            {
                return _Bias7;
            }
            set
            {
                _Bias7 = value;
                OnPropertyChanged("Bias7");
            }
        }

        public Symbol<int> Bias8
        {
            get
            {
                return _Bias8;
            }
            set
            {
                _Bias8 = value;
                OnPropertyChanged("Bias8");
            }
        }

        public Symbol<int> Bias9
        {
            get
            {
                return _Bias9;
            }
            set
            {
                _Bias9 = value;
                OnPropertyChanged("Bias9");
            }
        }

        public Symbol<int> Bias10
        {
            get
            {
                return _Bias10;
            }
            set
            {
                _Bias10 = value;
                OnPropertyChanged("Bias10");
            }
        }

        public Symbol<int> Bias11
        {
            get
            {
                return _Bias11;
            }
            set
            {
                _Bias11 = value;
                OnPropertyChanged("Bias11");
            }
        }

        public Symbol<int> Bias12
        {
            get
            {
                return _Bias12;
            }
            set
            {
                _Bias12 = value;
                OnPropertyChanged("Bias12");
            }
        }

        public Symbol<int> Bias13
        {
            get
            {
                return _Bias13;
            }
            set
            {
                _Bias13 = value;
                OnPropertyChanged("Bias13");
            }
        }

        public Symbol<int> Bias14
        {
            get
            {
                return _Bias14;
            }
            set
            {
                _Bias14 = value;
                OnPropertyChanged("Bias14");
            }
        }

        public Symbol<int> Bias15
        {
            get
            {
                return _Bias15;
            }
            set
            {
                _Bias15 = value;
                OnPropertyChanged("Bias15");
            }
        }

        public Symbol<int> Bias16
        {
            get
            {
                return _Bias16;
            }
            set
            {
                _Bias16 = value;
                OnPropertyChanged("Bias16");
            }
        }

        public Symbol<int> Bias17
        {
            get
            {
                return _Bias17;
            }
            set
            {
                _Bias17 = value;
                OnPropertyChanged("Bias17");
            }
        }

        public Symbol<int> Bias18
        {
            get
            {
                return _Bias18;
            }
            set
            {
                _Bias18 = value;
                OnPropertyChanged("Bias18");
            }
        }

        public Symbol<int> Bias19
        {
            get
            {
                return _Bias19;
            }
            set
            {
                _Bias19 = value;
                OnPropertyChanged("Bias19");
            }
        }

        public Symbol<float> ActiveLimitLvl1
        {
            get
            {
                return _ActiveLimitLvl1;
            }
            set
            {
                _ActiveLimitLvl1 = value;
                OnPropertyChanged("ActiveLimitLvl1");
            }
        }

        public Symbol<float> ActiveLimitLvl2
        {
            get
            {
                return _ActiveLimitLvl2;
            }
            set
            {
                _ActiveLimitLvl2 = value;
                OnPropertyChanged("ActiveLimitLvl2");
            }
        }

        public Symbol<float> ActiveLimitLvl3
        {
            get
            {
                return _ActiveLimitLvl3;
            }
            set
            {
                _ActiveLimitLvl3 = value;
                OnPropertyChanged("ActiveLimitLvl3");
            }
        }

        public Symbol<float> ActiveLimitLvl4
        {
            get
            {
                return _ActiveLimitLvl4;
            }
            set
            {
                _ActiveLimitLvl4 = value;
                OnPropertyChanged("ActiveLimitLvl4");
            }
        }

        public Symbol<float> PassiveLimitLvl1
        {
            get
            {
                return _PassiveLimitLvl1;
            }
            set
            {
                _PassiveLimitLvl1 = value;
                OnPropertyChanged("PassiveLimitLvl1");
            }
        }

        public Symbol<float> PassiveLimitLvl2
        {
            get
            {
                return _PassiveLimitLvl2;
            }
            set
            {
                _PassiveLimitLvl2 = value;
                OnPropertyChanged("PassiveLimitLvl2");
            }
        }

        public Symbol<float> PassiveLimitLvl3
        {
            get
            {
                return _PassiveLimitLvl3;
            }
            set
            {
                _PassiveLimitLvl3 = value;
                OnPropertyChanged("PassiveLimitLvl3");
            }
        }

        public Symbol<float> PassiveLimitLvl4
        {
            get
            {
                return _PassiveLimitLvl4;
            }
            set
            {
                _PassiveLimitLvl4 = value;
                OnPropertyChanged("PassiveLimitLvl4");
            }
        }

        public Symbol<int> SkipSylShiftCycleLvl1
        {
            get
            {
                return _SkipSylShiftCycleLvl1;
            }
            set
            {
                _SkipSylShiftCycleLvl1 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl1");
            }
        }

        public Symbol<int> SkipSylShiftCycleLvl2
        {
            get
            {
                return _SkipSylShiftCycleLvl2;
            }
            set
            {
                _SkipSylShiftCycleLvl2 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl2");
            }
        }

        public Symbol<int> SkipSylShiftCycleLvl3
        {
            get
            {
                return _SkipSylShiftCycleLvl3;
            }
            set
            {
                _SkipSylShiftCycleLvl3 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl3");
            }
        }

        public Symbol<int> SkipSylShiftCycleLvl4
        {
            get
            {
                return _SkipSylShiftCycleLvl4;
            }
            set
            {
                _SkipSylShiftCycleLvl4 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl4");
            }
        }

        /// <summary>
        /// Every slot property repeats one pattern: return the field, store the field, raise the
        /// literal name. A literal that did not match the property name would leave that field's
        /// binding stale.
        /// </summary>
        public Symbol<int> CylSkipOrderLvl1_0
        {
            get
            {
                return _CylSkipOrderLvl1_0;
            }
            set
            {
                _CylSkipOrderLvl1_0 = value;
                OnPropertyChanged("CylSkipOrderLvl1_0");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_1
        {
            get
            {
                return _CylSkipOrderLvl1_1;
            }
            set
            {
                _CylSkipOrderLvl1_1 = value;
                OnPropertyChanged("CylSkipOrderLvl1_1");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_2
        {
            get
            {
                return _CylSkipOrderLvl1_2;
            }
            set
            {
                _CylSkipOrderLvl1_2 = value;
                OnPropertyChanged("CylSkipOrderLvl1_2");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_3
        {
            get
            {
                return _CylSkipOrderLvl1_3;
            }
            set
            {
                _CylSkipOrderLvl1_3 = value;
                OnPropertyChanged("CylSkipOrderLvl1_3");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_4
        {
            get
            {
                return _CylSkipOrderLvl1_4;
            }
            set
            {
                _CylSkipOrderLvl1_4 = value;
                OnPropertyChanged("CylSkipOrderLvl1_4");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_5
        {
            get
            {
                return _CylSkipOrderLvl1_5;
            }
            set
            {
                _CylSkipOrderLvl1_5 = value;
                OnPropertyChanged("CylSkipOrderLvl1_5");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_6
        {
            get
            {
                return _CylSkipOrderLvl1_6;
            }
            set
            {
                _CylSkipOrderLvl1_6 = value;
                OnPropertyChanged("CylSkipOrderLvl1_6");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_7
        {
            get
            {
                return _CylSkipOrderLvl1_7;
            }
            set
            {
                _CylSkipOrderLvl1_7 = value;
                OnPropertyChanged("CylSkipOrderLvl1_7");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_8
        {
            get
            {
                return _CylSkipOrderLvl1_8;
            }
            set
            {
                _CylSkipOrderLvl1_8 = value;
                OnPropertyChanged("CylSkipOrderLvl1_8");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_9
        {
            get
            {
                return _CylSkipOrderLvl1_9;
            }
            set
            {
                _CylSkipOrderLvl1_9 = value;
                OnPropertyChanged("CylSkipOrderLvl1_9");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_10
        {
            get
            {
                return _CylSkipOrderLvl1_10;
            }
            set
            {
                _CylSkipOrderLvl1_10 = value;
                OnPropertyChanged("CylSkipOrderLvl1_10");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_11
        {
            get
            {
                return _CylSkipOrderLvl1_11;
            }
            set
            {
                _CylSkipOrderLvl1_11 = value;
                OnPropertyChanged("CylSkipOrderLvl1_11");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_12
        {
            get
            {
                return _CylSkipOrderLvl1_12;
            }
            set
            {
                _CylSkipOrderLvl1_12 = value;
                OnPropertyChanged("CylSkipOrderLvl1_12");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_13
        {
            get
            {
                return _CylSkipOrderLvl1_13;
            }
            set
            {
                _CylSkipOrderLvl1_13 = value;
                OnPropertyChanged("CylSkipOrderLvl1_13");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_14
        {
            get
            {
                return _CylSkipOrderLvl1_14;
            }
            set
            {
                _CylSkipOrderLvl1_14 = value;
                OnPropertyChanged("CylSkipOrderLvl1_14");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_15
        {
            get
            {
                return _CylSkipOrderLvl1_15;
            }
            set
            {
                _CylSkipOrderLvl1_15 = value;
                OnPropertyChanged("CylSkipOrderLvl1_15");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_16
        {
            get
            {
                return _CylSkipOrderLvl1_16;
            }
            set
            {
                _CylSkipOrderLvl1_16 = value;
                OnPropertyChanged("CylSkipOrderLvl1_16");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_17
        {
            get
            {
                return _CylSkipOrderLvl1_17;
            }
            set
            {
                _CylSkipOrderLvl1_17 = value;
                OnPropertyChanged("CylSkipOrderLvl1_17");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_18
        {
            get
            {
                return _CylSkipOrderLvl1_18;
            }
            set
            {
                _CylSkipOrderLvl1_18 = value;
                OnPropertyChanged("CylSkipOrderLvl1_18");
            }
        }

        public Symbol<int> CylSkipOrderLvl1_19
        {
            get
            {
                return _CylSkipOrderLvl1_19;
            }
            set
            {
                _CylSkipOrderLvl1_19 = value;
                OnPropertyChanged("CylSkipOrderLvl1_19");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_0
        {
            get
            {
                return _CylSkipOrderLvl2_0;
            }
            set
            {
                _CylSkipOrderLvl2_0 = value;
                OnPropertyChanged("CylSkipOrderLvl2_0");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_1
        {
            get
            {
                return _CylSkipOrderLvl2_1;
            }
            set
            {
                _CylSkipOrderLvl2_1 = value;
                OnPropertyChanged("CylSkipOrderLvl2_1");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_2
        {
            get
            {
                return _CylSkipOrderLvl2_2;
            }
            set
            {
                _CylSkipOrderLvl2_2 = value;
                OnPropertyChanged("CylSkipOrderLvl2_2");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_3
        {
            get
            {
                return _CylSkipOrderLvl2_3;
            }
            set
            {
                _CylSkipOrderLvl2_3 = value;
                OnPropertyChanged("CylSkipOrderLvl2_3");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_4
        {
            get
            {
                return _CylSkipOrderLvl2_4;
            }
            set
            {
                _CylSkipOrderLvl2_4 = value;
                OnPropertyChanged("CylSkipOrderLvl2_4");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_5
        {
            get
            {
                return _CylSkipOrderLvl2_5;
            }
            set
            {
                _CylSkipOrderLvl2_5 = value;
                OnPropertyChanged("CylSkipOrderLvl2_5");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_6
        {
            get
            {
                return _CylSkipOrderLvl2_6;
            }
            set
            {
                _CylSkipOrderLvl2_6 = value;
                OnPropertyChanged("CylSkipOrderLvl2_6");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_7
        {
            get
            {
                return _CylSkipOrderLvl2_7;
            }
            set
            {
                _CylSkipOrderLvl2_7 = value;
                OnPropertyChanged("CylSkipOrderLvl2_7");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_8
        {
            get
            {
                return _CylSkipOrderLvl2_8;
            }
            set
            {
                _CylSkipOrderLvl2_8 = value;
                OnPropertyChanged("CylSkipOrderLvl2_8");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_9
        {
            get
            {
                return _CylSkipOrderLvl2_9;
            }
            set
            {
                _CylSkipOrderLvl2_9 = value;
                OnPropertyChanged("CylSkipOrderLvl2_9");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_10
        {
            get
            {
                return _CylSkipOrderLvl2_10;
            }
            set
            {
                _CylSkipOrderLvl2_10 = value;
                OnPropertyChanged("CylSkipOrderLvl2_10");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_11
        {
            get
            {
                return _CylSkipOrderLvl2_11;
            }
            set
            {
                _CylSkipOrderLvl2_11 = value;
                OnPropertyChanged("CylSkipOrderLvl2_11");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_12
        {
            get
            {
                return _CylSkipOrderLvl2_12;
            }
            set
            {
                _CylSkipOrderLvl2_12 = value;
                OnPropertyChanged("CylSkipOrderLvl2_12");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_13
        {
            get
            {
                return _CylSkipOrderLvl2_13;
            }
            set
            {
                _CylSkipOrderLvl2_13 = value;
                OnPropertyChanged("CylSkipOrderLvl2_13");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_14
        {
            get
            {
                return _CylSkipOrderLvl2_14;
            }
            set
            {
                _CylSkipOrderLvl2_14 = value;
                OnPropertyChanged("CylSkipOrderLvl2_14");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_15
        {
            get
            {
                return _CylSkipOrderLvl2_15;
            }
            set
            {
                _CylSkipOrderLvl2_15 = value;
                OnPropertyChanged("CylSkipOrderLvl2_15");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_16
        {
            get
            {
                return _CylSkipOrderLvl2_16;
            }
            set
            {
                _CylSkipOrderLvl2_16 = value;
                OnPropertyChanged("CylSkipOrderLvl2_16");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_17
        {
            get
            {
                return _CylSkipOrderLvl2_17;
            }
            set
            {
                _CylSkipOrderLvl2_17= value;
                OnPropertyChanged("CylSkipOrderLvl2_17");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_18
        {
            get
            {
                return _CylSkipOrderLvl2_18;
            }
            set
            {
                _CylSkipOrderLvl2_18 = value;
                OnPropertyChanged("CylSkipOrderLvl2_18");
            }
        }

        public Symbol<int> CylSkipOrderLvl2_19
        {
            get
            {
                return _CylSkipOrderLvl2_19;
            }
            set
            {
                _CylSkipOrderLvl2_19 = value;
                OnPropertyChanged("CylSkipOrderLvl2_19");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_0
        {
            get
            {
                return _CylSkipOrderLvl3_0;
            }
            set
            {
                _CylSkipOrderLvl3_0 = value;
                OnPropertyChanged("CylSkipOrderLvl3_0");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_1
        {
            get
            {
                return _CylSkipOrderLvl3_1;
            }
            set
            {
                _CylSkipOrderLvl3_1 = value;
                OnPropertyChanged("CylSkipOrderLvl3_1");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_2
        {
            get
            {
                return _CylSkipOrderLvl3_2;
            }
            set
            {
                _CylSkipOrderLvl3_2 = value;
                OnPropertyChanged("CylSkipOrderLvl3_2");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_3
        {
            get
            {
                return _CylSkipOrderLvl3_3;
            }
            set
            {
                _CylSkipOrderLvl3_3 = value;
                OnPropertyChanged("CylSkipOrderLvl3_3");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_4
        {
            get
            {
                return _CylSkipOrderLvl3_4;
            }
            set
            {
                _CylSkipOrderLvl3_4 = value;
                OnPropertyChanged("CylSkipOrderLvl3_4");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_5
        {
            get
            {
                return _CylSkipOrderLvl3_5;
            }
            set
            {
                _CylSkipOrderLvl3_5 = value;
                OnPropertyChanged("CylSkipOrderLvl3_5");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_6
        {
            get
            {
                return _CylSkipOrderLvl3_6;
            }
            set
            {
                _CylSkipOrderLvl3_6 = value;
                OnPropertyChanged("CylSkipOrderLvl3_6");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_7
        {
            get
            {
                return _CylSkipOrderLvl3_7;
            }
            set
            {
                _CylSkipOrderLvl3_7 = value;
                OnPropertyChanged("CylSkipOrderLvl3_7");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_8
        {
            get
            {
                return _CylSkipOrderLvl3_8;
            }
            set
            {
                _CylSkipOrderLvl3_8 = value;
                OnPropertyChanged("CylSkipOrderLvl3_8");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_9
        {
            get
            {
                return _CylSkipOrderLvl3_9;
            }
            set
            {
                _CylSkipOrderLvl3_9 = value;
                OnPropertyChanged("CylSkipOrderLvl3_9");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_10
        {
            get
            {
                return _CylSkipOrderLvl3_10;
            }
            set
            {
                _CylSkipOrderLvl3_10 = value;
                OnPropertyChanged("CylSkipOrderLvl3_10");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_11
        {
            get
            {
                return _CylSkipOrderLvl3_11;
            }
            set
            {
                _CylSkipOrderLvl3_11 = value;
                OnPropertyChanged("CylSkipOrderLvl3_11");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_12
        {
            get
            {
                return _CylSkipOrderLvl3_12;
            }
            set
            {
                _CylSkipOrderLvl3_12 = value;
                OnPropertyChanged("CylSkipOrderLvl3_12");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_13
        {
            get
            {
                return _CylSkipOrderLvl3_13;
            }
            set
            {
                _CylSkipOrderLvl3_13 = value;
                OnPropertyChanged("CylSkipOrderLvl3_13");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_14
        {
            get
            {
                return _CylSkipOrderLvl3_14;
            }
            set
            {
                _CylSkipOrderLvl3_14 = value;
                OnPropertyChanged("CylSkipOrderLvl3_14");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_15
        {
            get
            {
                return _CylSkipOrderLvl3_15;
            }
            set
            {
                _CylSkipOrderLvl3_15 = value;
                OnPropertyChanged("CylSkipOrderLvl3_15");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_16
        {
            get
            {
                return _CylSkipOrderLvl3_16;
            }
            set
            {
                _CylSkipOrderLvl3_16 = value;
                OnPropertyChanged("CylSkipOrderLvl3_16");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_17
        {
            get
            {
                return _CylSkipOrderLvl3_17;
            }
            set
            {
                _CylSkipOrderLvl3_17 = value;
                OnPropertyChanged("CylSkipOrderLvl3_17");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_18
        {
            get
            {
                return _CylSkipOrderLvl3_18;
            }
            set
            {
                _CylSkipOrderLvl3_18 = value;
                OnPropertyChanged("CylSkipOrderLvl3_18");
            }
        }

        public Symbol<int> CylSkipOrderLvl3_19
        {
            get
            {
                return _CylSkipOrderLvl3_19;
            }
            set
            {
                _CylSkipOrderLvl3_19 = value;
                OnPropertyChanged("CylSkipOrderLvl3_19");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_0
        {
            get
            {
                return _CylSkipOrderLvl4_0;
            }
            set
            {
                _CylSkipOrderLvl4_0 = value;
                OnPropertyChanged("CylSkipOrderLvl4_0");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_1
        {
            get
            {
                return _CylSkipOrderLvl4_1;
            }
            set
            {
                _CylSkipOrderLvl4_1 = value;
                OnPropertyChanged("CylSkipOrderLvl4_1");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_2
        {
            get
            {
                return _CylSkipOrderLvl4_2;
            }
            set
            {
                _CylSkipOrderLvl4_2 = value;
                OnPropertyChanged("CylSkipOrderLvl4_2");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_3
        {
            get
            {
                return _CylSkipOrderLvl4_3;
            }
            set
            {
                _CylSkipOrderLvl4_3 = value;
                OnPropertyChanged("CylSkipOrderLvl4_3");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_4
        {
            get
            {
                return _CylSkipOrderLvl4_4;
            }
            set
            {
                _CylSkipOrderLvl4_4 = value;
                OnPropertyChanged("CylSkipOrderLvl4_4");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_5
        {
            get
            {
                return _CylSkipOrderLvl4_5;
            }
            set
            {
                _CylSkipOrderLvl4_5 = value;
                OnPropertyChanged("CylSkipOrderLvl4_5");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_6
        {
            get
            {
                return _CylSkipOrderLvl4_6;
            }
            set
            {
                _CylSkipOrderLvl4_6 = value;
                OnPropertyChanged("CylSkipOrderLvl4_6");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_7
        {
            get
            {
                return _CylSkipOrderLvl4_7;
            }
            set
            {
                _CylSkipOrderLvl4_7 = value;
                OnPropertyChanged("CylSkipOrderLvl4_7");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_8
        {
            get
            {
                return _CylSkipOrderLvl4_8;
            }
            set
            {
                _CylSkipOrderLvl4_8 = value;
                OnPropertyChanged("CylSkipOrderLvl4_8");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_9
        {
            get
            {
                return _CylSkipOrderLvl4_9;
            }
            set
            {
                _CylSkipOrderLvl4_9 = value;
                OnPropertyChanged("CylSkipOrderLvl4_9");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_10
        {
            get
            {
                return _CylSkipOrderLvl4_10;
            }
            set
            {
                _CylSkipOrderLvl4_10 = value;
                OnPropertyChanged("CylSkipOrderLvl4_10");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_11
        {
            get
            {
                return _CylSkipOrderLvl4_11;
            }
            set
            {
                _CylSkipOrderLvl4_11 = value;
                OnPropertyChanged("CylSkipOrderLvl4_11");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_12
        {
            get
            {
                return _CylSkipOrderLvl4_12;
            }
            set
            {
                _CylSkipOrderLvl4_12 = value;
                OnPropertyChanged("CylSkipOrderLvl4_12");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_13
        {
            get
            {
                return _CylSkipOrderLvl4_13;
            }
            set
            {
                _CylSkipOrderLvl4_13 = value;
                OnPropertyChanged("CylSkipOrderLvl4_13");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_14
        {
            get
            {
                return _CylSkipOrderLvl4_14;
            }
            set
            {
                _CylSkipOrderLvl4_14 = value;
                OnPropertyChanged("CylSkipOrderLvl4_14");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_15
        {
            get
            {
                return _CylSkipOrderLvl4_15;
            }
            set
            {
                _CylSkipOrderLvl4_15 = value;
                OnPropertyChanged("CylSkipOrderLvl4_15");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_16
        {
            get
            {
                return _CylSkipOrderLvl4_16;
            }
            set
            {
                _CylSkipOrderLvl4_16 = value;
                OnPropertyChanged("CylSkipOrderLvl4_16");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_17
        {
            get
            {
                return _CylSkipOrderLvl4_17;
            }
            set
            {
                _CylSkipOrderLvl4_17 = value;
                OnPropertyChanged("CylSkipOrderLvl4_17");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_18
        {
            get
            {
                return _CylSkipOrderLvl4_18;
            }
            set
            {
                _CylSkipOrderLvl4_18 = value;
                OnPropertyChanged("CylSkipOrderLvl4_18");
            }
        }

        public Symbol<int> CylSkipOrderLvl4_19
        {
            get
            {
                return _CylSkipOrderLvl4_19;
            }
            set
            {
                _CylSkipOrderLvl4_19 = value;
                OnPropertyChanged("CylSkipOrderLvl4_19");
            }
        }

        public Symbol<int> CylFireOrder0
        {
            get
            {
                return _CylFireOrder0;
            }
            set
            {
                _CylFireOrder0 = value;
                OnPropertyChanged("CylFireOrder0");
            }
        }

        public Symbol<int> CylFireOrder1
        {
            get
            {
                return _CylFireOrder1;
            }
            set
            {
                _CylFireOrder1 = value;
                OnPropertyChanged("CylFireOrder1");
            }
        }

        public Symbol<int> CylFireOrder2
        {
            get
            {
                return _CylFireOrder2;
            }
            set
            {
                _CylFireOrder2 = value;
                OnPropertyChanged("CylFireOrder2");
            }
        }

        public Symbol<int> CylFireOrder3
        {
            get
            {
                return _CylFireOrder3;
            }
            set
            {
                _CylFireOrder3 = value;
                OnPropertyChanged("CylFireOrder3");
            }
        }

        public Symbol<int> CylFireOrder4
        {
            get
            {
                return _CylFireOrder4;
            }
            set
            {
                _CylFireOrder4 = value;
                OnPropertyChanged("CylFireOrder4");
            }
        }

        public Symbol<int> CylFireOrder5
        {
            get
            {
                return _CylFireOrder5;
            }
            set
            {
                _CylFireOrder5 = value;
                OnPropertyChanged("CylFireOrder5");
            }
        }

        public Symbol<int> CylFireOrder6
        {
            get
            {
                return _CylFireOrder6;
            }
            set
            {
                _CylFireOrder6 = value;
                OnPropertyChanged("CylFireOrder6");
            }
        }

        public Symbol<int> CylFireOrder7
        {
            get
            {
                return _CylFireOrder7;
            }
            set
            {
                _CylFireOrder7 = value;
                OnPropertyChanged("CylFireOrder7");
            }
        }

        public Symbol<int> CylFireOrder8
        {
            get
            {
                return _CylFireOrder8;
            }
            set
            {
                _CylFireOrder8 = value;
                OnPropertyChanged("CylFireOrder8");
            }
        }

        public Symbol<int> CylFireOrder9
        {
            get
            {
                return _CylFireOrder9;
            }
            set
            {
                _CylFireOrder9 = value;
                OnPropertyChanged("CylFireOrder9");
            }
        }

        public Symbol<int> CylFireOrder10
        {
            get
            {
                return _CylFireOrder10;
            }
            set
            {
                _CylFireOrder10 = value;
                OnPropertyChanged("CylFireOrder10");
            }
        }

        public Symbol<int> CylFireOrder11
        {
            get
            {
                return _CylFireOrder11;
            }
            set
            {
                _CylFireOrder11 = value;
                OnPropertyChanged("CylFireOrder11");
            }
        }

        public Symbol<int> CylFireOrder12
        {
            get
            {
                return _CylFireOrder12;
            }
            set
            {
                _CylFireOrder12 = value;
                OnPropertyChanged("CylFireOrder12");
            }
        }

        public Symbol<int> CylFireOrder13
        {
            get
            {
                return _CylFireOrder13;
            }
            set
            {
                _CylFireOrder13 = value;
                OnPropertyChanged("CylFireOrder13");
            }
        }

        public Symbol<int> CylFireOrder14
        {
            get
            {
                return _CylFireOrder14;
            }
            set
            {
                _CylFireOrder14 = value;
                OnPropertyChanged("CylFireOrder14");
            }
        }

        public Symbol<int> CylFireOrder15
        {
            get
            {
                return _CylFireOrder15;
            }
            set
            {
                _CylFireOrder15 = value;
                OnPropertyChanged("CylFireOrder15");
            }
        }

        public Symbol<int> CylFireOrder16
        {
            get
            {
                return _CylFireOrder16;
            }
            set
            {
                _CylFireOrder16 = value;
                OnPropertyChanged("CylFireOrder16");
            }
        }

        public Symbol<int> CylFireOrder17
        {
            get
            {
                return _CylFireOrder17;
            }
            set
            {
                _CylFireOrder17 = value;
                OnPropertyChanged("CylFireOrder17");
            }
        }

        public Symbol<int> CylFireOrder18
        {
            get
            {
                return _CylFireOrder18;
            }
            set
            {
                _CylFireOrder18 = value;
                OnPropertyChanged("CylFireOrder18");
            }
        }

        public Symbol<int> CylFireOrder19
        {
            get
            {
                return _CylFireOrder19;
            }
            set
            {
                _CylFireOrder19 = value;
                OnPropertyChanged("CylFireOrder19");
            }
        }

        /// <summary>
        /// Replaced, not refilled, on every filter change, so the view rebinds to a new collection
        /// each time. Selection flags live on the FiringPattern objects themselves.
        /// </summary>
        public ObservableCollection<FiringPattern> FirPatterns
        {
            get
            {
                return _FirPatterns;
            }
            set
            {
                // Assigned by the EngineType setter, NoOfCylSelected and FirPatternChanged; each
                // assignment raises FirPatterns.
                _FirPatterns = value;
                OnPropertyChanged("FirPatterns");
            }
        }

        /// <summary>
        /// Carries a Visibility name as text. The constructor starts it visible, and
        /// NoOfCylSelected toggles it.
        /// </summary>
        public string NoteVisible
        {
            get
            {
                return _NoteVisible;
            }
            set
            {
                // Only the names Visible and Collapsed are ever written to this property by this
                // class.
                _NoteVisible = value;
                OnPropertyChanged("NoteVisible");
            }
        }

        /// <summary>
        /// Set only for the administrative level, and cleared only for None.
        /// </summary>
        public bool ExpertUserAccess
        {
            get
            {
                return _expertUserAccess;
            }
            set
            {
                // Only the Expert level sets this; None, Customer and Service all clear it.
                _expertUserAccess = value;
                OnPropertyChanged("ExpertUserAccess");
            }
        }

        /// <summary>
        /// Set for the service and administrative levels, and cleared only for None.
        /// </summary>
        public bool ServiceUserAccess
        {
            get
            {
                return _serviceUserAccess;
            }
            set
            {
                // Set by Service and Expert; cleared by None and Customer.
                _serviceUserAccess = value;
                OnPropertyChanged("ServiceUserAccess");
            }
        }

        /// <summary>
        /// Set for every level except None and Debug, and cleared only for None.
        /// </summary>
        public bool CustomerUserAccess
        {
            get
            {
                return _customerUserAccess;
            }
            set
            {
                // Set by Customer, Service and Expert, and cleared only by None. Debug and
                // unlisted levels keep the last value.
                _customerUserAccess = value;
                OnPropertyChanged("CustomerUserAccess");
            }
        }

        public bool DataSavedWithoutPersist
        {
            get
            {
                return this._dataSavedWithoutPersist;
            }
            set
            {
                // Mirrors the last payload of SentDataWithoutPersistEvent; nothing in this class
                // resets it when the device changes.
                this._dataSavedWithoutPersist = value;
                OnPropertyChanged("DataSavedWithoutPersist");
            }
        }

        /// <summary>
        /// Written by dynamicUpdate: 1 in function mode 2, and 2 when both Disable420 and
        /// EspdSpVia420 are 0, with the second rule winning when both apply.
        /// </summary>
        public int LoadInput1Selected
        {
            get
            {
                return _LoadInput1Selected;
            }
            set
            {
                // Worked case: FunctionMode 2 with Disable420 at 1 ends at 1. FunctionMode 2 with
                // both Disable420 and EspdSpVia420 at 0 passes through 1 and ends at 2, raising
                // two notifications.
                _LoadInput1Selected = value;
                OnPropertyChanged("LoadInput1Selected");
            }
        }

        /// <summary>
        /// Never written inside this class; it stays 0 unless the view binds it two-way.
        /// </summary>
        public int LoadInput2Selected
        {
            get
            {
                return _LoadInput2Selected;
            }
            set
            {
                _LoadInput2Selected = value;
                OnPropertyChanged("LoadInput2Selected");
            }
        }
        #endregion
    }
}
