using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.Sdm.Items;
using Microsoft.Practices.Prism.Commands;
using LorvoRix.Modules.Target.Sdm.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceSetup;
using System.Windows;


namespace LorvoRix.Modules.Target.Sdm.ViewModels.DeviceSetup
{
    /// <summary>
    /// Inherits OnPropertyChanged, which this class calls but does not define. Every setter passes
    /// its own property name as a literal string, so renaming a property without renaming that
    /// string leaves the view bound to a name that is never raised. The class is not partial, so
    /// all of its state is in the fields and properties below.
    /// </summary>
    public class ConfigurationViewModel : ViewModelBase, IConfigurationViewModel
    {
        #region Fields
        /// <summary>
        /// Stored once by the constructor, which subscribes five handlers through it; later it
        /// publishes the uploaded-items, status-bar and communication events. It is a public field
        /// rather than a property, so reassigning it raises no change notification.
        /// </summary>
        public IEventAggregator _eventAggregator;
        /// <summary>
        /// Every device access asks this service for a channel with GetChannel(SelectedDevice) at
        /// the moment of use. No channel is kept in this class, so a change of SelectedDevice takes
        /// effect on the very next call.
        /// </summary>
        public ICommunicationService _communicationService;

        /// <summary>
        /// copy of the configuration item
        /// </summary>
        private SdmConfigurationItem configurationItem;

        /// <summary>
        /// Backing field of SelectedDevice. GetValFromSymbol reads it directly for its second
        /// channel lookup while everything else goes through the property; both give the same
        /// object because the setter stores the value unchanged.
        /// </summary>
        private SdmDevice _selectedDevice;
        /// <summary>
        /// Gate for device traffic in dynamicUpdate. DevConnected and DeviceItemsUploaded set it,
        /// while Offline and a failed connection check in dynamicUpdate clear it. It starts false,
        /// so nothing is read or written before a connect or an uploaded-items event.
        /// </summary>
        private bool _isUpload;

        /// <summary>
        /// The function-mode index last chosen by the user, or last read from the device on
        /// rebinding. It starts at 0.
        /// </summary>
        private int _lastChosen;

        /// <summary>
        /// The initializer runs before the constructor body, so this property is never null. The
        /// constructor then swaps in the handler's full list, and NoOfCylSelected later swaps
        /// between that list and filtered ones.
        /// </summary>
        private ObservableCollection<FiringPattern> _FirPatterns = new ObservableCollection<FiringPattern>();

        /// <summary>
        /// Created once in the constructor and never replaced. Its FirPatterns is the unfiltered
        /// list, and its GetFilteredPatterns supplies the cylinder-count subsets.
        /// </summary>
        private FiringPatternHandler FirPatHandler;

        /// <summary>
        /// Set by A2LFileLoaded and only ever to true, so once an A2L file has been reported it
        /// stays set for the life of this view model. While it is false, DeviceNodeSelected binds
        /// nothing, both calibration presets do nothing and dynamicUpdate skips the device
        /// exchange.
        /// </summary>
        private bool _a2lFileLoaded;
        /// <summary>
        /// Pending-edit flag. LostControlFocus sets it; dynamicUpdate then encodes
        /// HyperBalanceConfig and writes the calibration items. dynamicUpdate clears it on both of
        /// its return paths, including the early return after a failed connection check.
        /// </summary>
        private bool _ControlHasLostFocus;
        /// <summary>
        /// True between GotControlFocus and LostControlFocus. While it is set, dynamicUpdate still
        /// writes pending edits but does not read items back, so the device's copy does not replace
        /// a value in the focused control.
        /// </summary>
        private bool _ControlHasFocus;
        
        #endregion

        #region Constructor
        /// <summary>
        /// Subscribes the five event handlers first, then builds the fixed lists, commands and
        /// pattern source; the lists are filled here once and never rebuilt. Their order is part of
        /// the contract. Position n of FunctionModeList stands for function-mode value n. Each
        /// calibration list position is expected to equal the integer value of the enum member at
        /// that position, because SetCalibration uses that value as the selected index.
        /// </summary>
        public ConfigurationViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            // Selecting a node is the path that binds a configuration into the properties, through
            // SetConfigItemsValues.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            // DevConnected in this class publishes this event after a successful read, so a
            // connect also reaches DeviceItemsUploaded here.
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // A2LFileLoaded keeps only a true payload; a false one has no effect.
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            // The handler only clears _isUpload; bound values stay as they are.
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            // DevConnected overwrites SelectedDevice with the connected device, whatever node was
            // selected before.
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);

            // Entries are added in the order normal, dual, AEC, droop, the same order as values 0
            // to 3 in the FunctionModeIndex map. Inserting or reordering entries would make every
            // stored mode value select the wrong text.
            this.FunctionModeList = new List<string>();
            this.FunctionModeList.Add(Common.Resources.LanguageStrings.SDM_Resources.Setup_EngConf_FuncMode_Norm);
            this.FunctionModeList.Add(Common.Resources.LanguageStrings.SDM_Resources.Setup_EngConf_FuncMode_Dual);
            this.FunctionModeList.Add(Common.Resources.LanguageStrings.SDM_Resources.Setup_EngConf_FuncMode_AEC);
            this.FunctionModeList.Add(Common.Resources.LanguageStrings.SDM_Resources.Setup_EngConf_FuncMode_Droop);

            // FuncMode ignores the string it receives and reads FunctionModeIndex instead, so
            // whatever argument the view passes has no effect.
            FuncModeSelectedCommand = new DelegateCommand<string>(FuncMode);

            // Both lists receive the same names, one per SDMCalibrationEnum member, in the order
            // Enum.GetValues returns them. SetCalibration and SetCalibrationB can therefore turn
            // the selected text back into the member with Enum.TryParse.
            this.CalibrationList = new List<string>();
            this.CalibrationBList = new List<string>();
            foreach (SDMCalibrationEnum calibration in Enum.GetValues(typeof(SDMCalibrationEnum)))
            {
                CalibrationList.Add(calibration.ToString());
                CalibrationBList.Add(calibration.ToString());
            }

            // The Selected commands apply a preset to channel A or B. The Changed commands ignore
            // their text and move the matching selector back to Normal.
            CalibrationSelectedCommand = new DelegateCommand<string>(SetCalibration);
            CalibrationBSelectedCommand = new DelegateCommand<string>(SetCalibrationB);
            CalibrationChangedCommand = new DelegateCommand<string>(CalibrationChanged);
            CalibrationBChangedCommand = new DelegateCommand<string>(CalibrationBChanged);


            // Receives the chosen filter text: either the show-all entry or a cylinder count such
            // as "12".
            NoOfCylSelectedCommand = new DelegateCommand<string>(NoOfCylSelected);

            // The handler's full list is bound first; this is the same list that the show-all
            // filter entry restores.
            FirPatHandler = new FiringPatternHandler();
            FirPatterns = FirPatHandler.FirPatterns;


            // The list must exist before FillNoOfCylList adds to it. Its first entry is the
            // show-all text that NoOfCylSelected compares against.
            NoOfCylList = new List<string>();
            FillNoOfCylList();


            // Visibility is kept as the enum's name, "Collapsed" here, because NoteVisible is a
            // string. The note stays hidden until the 9-cylinder filter is chosen.
            NoteVisible = Visibility.Collapsed.ToString();


        }

        /// <summary>
        /// if connected uplad the items
        /// </summary>
        /// <param name="device"></param>
        private void DevConnected(Device device)
        {
            // The as-cast yields null for any non-Sdm device, and the property is assigned before
            // the check. Such an event therefore clears SelectedDevice, and dynamicUpdate stops
            // touching the device.
            SelectedDevice = device as SdmDevice;
            if (SelectedDevice == null)
                return;

            // Everything from the reads to the hyper-balance decode runs inside this try, so an
            // exception from a channel call ends up in the status-bar error below.
            try
            {
                //if device is connected upload and update items
                Item item = null;
                // Reads every calibration item in turn, asking for the channel again for each one;
                // item keeps only the result of the latest read.
                foreach (Item calitem in SelectedDevice.GetCalibrationItems())
                {
                    // Only whether the read returned null is used; the returned item itself is
                    // overwritten on the next pass.
                    item = _communicationService.GetChannel(SelectedDevice).ReadItem(calitem);
                    // A null result stops the loop at once and leaves item null. That suppresses
                    // the event and message below, while _isUpload is still set.
                    if (item == null) break;
                }
                // False both after a null read and when GetCalibrationItems yields nothing, since
                // item starts null. For example, a device with no calibration items publishes
                // nothing but still enables uploading.
                if (item!=null)
                {
                    // This publication also reaches DeviceItemsUploaded in this class, which
                    // rereads the configuration item and resets both calibration selectors to
                    // Normal.
                    _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(SelectedDevice);
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Setup parameters updated from device",
                          "Read Items", Common.Enumerations.UrgencyLevel.Info));
                }
                // Set whenever the loop finished without an exception, whether or not every read
                // returned an item.
                _isUpload = true;
                // Decodes HyperBalanceConfig into HB1 and Conversion; it does nothing if no
                // configuration has been bound yet and the symbol is still null.
                GetHyperBalanceConf();
            }
            catch (Exception error)
            {
                // Only reached on an exception, so _isUpload keeps whatever value it had. The
                // message joins the fixed text and the exception message with a line break.
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n"
                                + error.Message, "Read Setup Items", Common.Enumerations.UrgencyLevel.Error));
            }
        }

        /// <summary>
        /// device offline. do not upload any more
        /// </summary>
        /// <param name="obj"></param>
        private void Offline(bool obj)
        {
            // The bool payload is ignored. Any OfflineEvent stops dynamicUpdate's device traffic
            // until the next connect or uploaded-items event sets the flag again.
            _isUpload = false;
        }

        /// <summary>
        /// Fills the cylinder filter with eleven entries: the show-all text at index 0, then the
        /// counts 4, 6, 8, 9, 10, 12, 14, 16, 18 and 20 as strings. NoOfCylSelected parses every
        /// entry after the first with int.Parse, so any entry added after index 0 has to be plain
        /// integer text.
        /// </summary>
        private void FillNoOfCylList() 

        {
                // Index 0 is the no-filter sentinel. NoOfCylSelected matches it by string
                // equality, so its localized text must not equal any of the numbers.
                this.NoOfCylList.Add(Common.Resources.LanguageStrings.SDM_Resources.Setup_FirPatt_NoOfCylFilter_ShowAll);
                this.NoOfCylList.Add("4");
                this.NoOfCylList.Add("6");
                this.NoOfCylList.Add("8");
                // 9 is the count for which NoOfCylSelected makes the note visible.
                this.NoOfCylList.Add("9");
                this.NoOfCylList.Add("10");
                this.NoOfCylList.Add("12");
                this.NoOfCylList.Add("14");
                this.NoOfCylList.Add("16");
                this.NoOfCylList.Add("18");
                this.NoOfCylList.Add("20");
        }

        /// <summary>
        /// ounctionMode
        /// </summary>
        public DelegateCommand<string> FuncModeSelectedCommand { get; private set; }
        /// <summary>
        /// Like FuncModeSelectedCommand, these are assigned once in the constructor. The private
        /// setters let the view bind to them but not replace them.
        /// </summary>
        public DelegateCommand<string> CalibrationSelectedCommand { get; private set; }
        public DelegateCommand<string> CalibrationBSelectedCommand { get; private set; }
        public DelegateCommand<string> CalibrationChangedCommand { get; private set; }
        public DelegateCommand<string> CalibrationBChangedCommand { get; private set; }
        public DelegateCommand<string> NoOfCylSelectedCommand { get; private set; }

        #endregion

        #region Commands
        
        /// <summary>
        /// Wenn noOfCyl verändert wird, wird die entsprechende liste geladen
        /// </summary>
        /// <param name="obj"></param>
        private void NoOfCylSelected(string obj)
        {
            // The note is hidden first and shown again only for 9, so it never outlives a change
            // of filter. For example, choosing 9 and then 12 ends with the note collapsed.
            NoteVisible = Visibility.Collapsed.ToString();
            // Compares with the show-all entry by string equality. A null argument fails this test
            // and then makes int.Parse throw, as does any text that is not an integer.
            if (obj == NoOfCylList[0])
                FirPatterns = FirPatHandler.FirPatterns;
            else
            {
                // Passes -1 and the parsed count to the handler and binds the result in place of
                // the previous list; for example, "12" gives GetFilteredPatterns(-1, 12).
                FirPatterns = FirPatHandler.GetFilteredPatterns(-1, int.Parse(obj));
                // The text is parsed a second time here to test for 9.
                if (int.Parse(obj) == 9)
                    NoteVisible = Visibility.Visible.ToString();
            }
        }
        /// <summary>
        /// a2l file loaded
        /// </summary>
        /// <param name="a2lFileLoaded"></param>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            //if the files are loaded, then dynamicUpdate has to take place

            if (a2lFileLoaded)
            {
                // Only a true value is stored, so this class never clears the flag; a later false
                // event leaves it true.
                this._a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// FunctionMode changes
        /// </summary>
        /// <param name="mode"></param>
        public void FuncMode(string mode)
        {
            // The mode text is ignored. Nothing is written until a configuration has been bound
            // and FunctionMode is non-null. The remembered mode below is updated either way, and
            // without a binding it comes from the getter's fallback of 1.
            if (FunctionMode != null)
            {
                FunctionMode.Value = FunctionModeIndex;
            }

            // Remembered as the last chosen mode. DeviceNodeSelected updates it from the device.
            _lastChosen = FunctionModeIndex;

        }

        /// <summary>
        /// Applies a preset to the six channel-A driver symbols and then selects its entry, but
        /// only once an A2L file has been reported. Soft and Hard write fixed numbers; Normal
        /// writes nothing and only moves the index; any other member zeroes all six. For example,
        /// "Hard" gives pull-in current 13000, hold 4000, hysteresis 500, short-circuit threshold
        /// 20000, pull-in time 2000 and boost duration 1000.
        /// </summary>
        public void SetCalibration(string mode)
        {
            // Without this flag the whole method is skipped, index change included.
            if (_a2lFileLoaded)
            {
                SDMCalibrationEnum calibration;
                
                // The result of TryParse is discarded. On a failed parse, calibration is left at
                // the enum's zero value, so unmatched text is handled as whichever member has the
                // value 0.
                Enum.TryParse<SDMCalibrationEnum>(mode, out calibration);

                // A member with value -1 returns here without any write or index change.
                if ((int)calibration == -1)
                    return;

                switch (calibration)
                {
                    // The Soft preset uses the lower numbers, for example 8500 pull-in current
                    // against 13000 for Hard; only the hysteresis of 500 is the same in both
                    // presets.
                    case SDMCalibrationEnum.Soft:
                        PullInCurrent.Value = 8500;
                        HoldCurrent.Value =2500;
                        HystCurrent.Value = 500;
                        ScTreshold.Value = 15000;
                        PullInTime.Value = 800;
                        BoostDuration.Value = 300;
                        break;
                    case SDMCalibrationEnum.Hard:
                        PullInCurrent.Value = 13000;
                        HoldCurrent.Value = 4000;
                        HystCurrent.Value = 500;
                        ScTreshold.Value = 20000;
                        PullInTime.Value = 2000;
                        BoostDuration.Value = 1000;
                        break;
                    // Normal leaves the six values as they are; only the index moves below.
                    case SDMCalibrationEnum.Normal:
                        break;
                    // Any other member that parsed sets all six values to 0.
                    default:
                        PullInCurrent.Value = 0;
                        HoldCurrent.Value = 0;
                        HystCurrent.Value = 0;
                        ScTreshold.Value = 0;
                        PullInTime.Value = 0;
                        BoostDuration.Value = 0;
                        break;
                }

                // The enum's integer value doubles as the list position; for example, a member
                // with value 2 selects CalibrationList[2].
                CalibrationIndex = (int)calibration;
            }
        }
        /// <summary>
        /// Mirror of SetCalibration for the B-suffixed symbols and CalibrationBIndex. The preset
        /// numbers are written out separately in each method, so changing a preset in one leaves
        /// the other as it was.
        /// </summary>
        public void SetCalibrationB(string mode)
        {
            if (_a2lFileLoaded)
            {
                SDMCalibrationEnum calibration;
                // As in SetCalibration, a failed parse leaves the enum's zero value in
                // calibration.
                Enum.TryParse<SDMCalibrationEnum>(mode, out calibration);

                // A value of -1 leaves channel B and its index untouched.
                if ((int)calibration == -1)
                    return;

                switch (calibration)
                {
                    case SDMCalibrationEnum.Soft:
                        PullInCurrentB.Value = 8500;
                        HoldCurrentB.Value = 2500;
                        HystCurrentB.Value = 500;
                        ScTresholdB.Value = 15000;
                        PullInTimeB.Value = 800;
                        BoostDurationB.Value = 300;
                        break;
                    case SDMCalibrationEnum.Hard:
                        PullInCurrentB.Value = 13000;
                        HoldCurrentB.Value = 4000;
                        HystCurrentB.Value = 500;
                        ScTresholdB.Value = 20000;
                        PullInTimeB.Value = 2000;
                        BoostDurationB.Value = 1000;
                        break;
                    case SDMCalibrationEnum.Normal:
                        break;
                    default:
                        PullInCurrentB.Value = 0;
                        HoldCurrentB.Value = 0;
                        HystCurrentB.Value = 0;
                        ScTresholdB.Value = 0;
                        PullInTimeB.Value = 0;
                        BoostDurationB.Value = 0;
                        break;
                }
                // Same integer-as-position rule as CalibrationIndex, here indexing into
                // CalibrationBList.
                CalibrationBIndex = (int)calibration;
            }
        }


        /// <summary>
        /// Runs when the channel-A values are edited. The text is ignored and the selector returns
        /// to Normal, the entry whose preset leaves values untouched.
        /// </summary>
        public void CalibrationChanged(string text)
        {
            CalibrationIndex = (int)SDMCalibrationEnum.Normal;
        }

        /// <summary>
        /// Channel-B counterpart of CalibrationChanged; it moves only CalibrationBIndex.
        /// </summary>
        public void CalibrationBChanged(string text)
        {
            CalibrationBIndex = (int)SDMCalibrationEnum.Normal;
        }

        #endregion

        #region Properties

        #region Definition

        /// <summary>
        /// SdmDevice, to provide bindings
        /// </summary>
        public LorvoRix.Modules.Target.Sdm.Entities.SdmDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                // Stores the device unchanged and always raises PropertyChanged, even when the
                // same device or null is assigned again.
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }


        /// <summary>
        /// Binds the view to the chosen node's configuration when the node is an Sdm device and an
        /// A2L file has been reported; otherwise only SelectedDevice changes. The configuration is
        /// the single SdmConfigurationItem among the device's ConfigurationItems. SingleOrDefault
        /// throws if there are two or more and gives null if there are none.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {

            // Assigned before the checks, so choosing a non-Sdm node leaves SelectedDevice null
            // while the previously bound symbols stay in the properties.
            SelectedDevice = selectedDevice as SdmDevice;
            if (SelectedDevice != null && _a2lFileLoaded == true)
            {
                //read configuration item from device
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is SdmConfigurationItem).Select(i => i as SdmConfigurationItem).SingleOrDefault();

                // Replaces every symbol property, decodes HyperBalanceConfig and rebuilds the
                // fuel-duration and engine-load collections.
                SetConfigItemsValues(configurationItem);
                //calibration and patterns
                //show setup item in view

                _lastChosen = FunctionModeIndex;

                // Decodes HyperBalanceConfig into the two check flags; for example, a value of 3
                // gives HB1 true and Conversion false.
                GetHyperBalanceConf();
                
            }
        }

        /// <summary>
        /// Handles the uploaded-items event, including the one DevConnected publishes. It finds the
        /// configuration through SelectedDevice, not through the event's device, so the two are
        /// expected to be the same object, as they are when DevConnected publishes. The symbols
        /// bound into the properties are not reassigned here.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Any payload that is not an Sdm device, null included, is ignored.
            if (conDevice is SdmDevice)
                {
                    //read configuration item from device
                    configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is SdmConfigurationItem).Select(i => i as SdmConfigurationItem).SingleOrDefault();
                    // Guarded because the FunctionModeIndex setter writes through FunctionMode.
                    // The value copied is the configuration item's FunctionMode.Value, and the
                    // setter raises PropertyChanged so the view's binding to FunctionModeIndex
                    // refreshes.
                    if (FunctionMode != null)
                        FunctionModeIndex = configurationItem.FunctionMode.Value;

                    // Both selectors return to Normal because the values just read from the device
                    // need not match either preset.
                    CalibrationIndex = (int)SDMCalibrationEnum.Normal;
                    CalibrationBIndex = (int)SDMCalibrationEnum.Normal;

                    // Decodes the device's HyperBalanceConfig into HB1 and Conversion; values
                    // outside 0 to 3 leave both as they were.
                    GetHyperBalanceConf();

                    // Turns on dynamicUpdate's device exchange, as DevConnected does after its
                    // reads.
                    _isUpload = true;
                }
        }
        #region Static Lists







        /// <summary>
        /// Filled once in the constructor with four localized names. It is a plain List, so only
        /// reassigning the property notifies the view; adding to the existing list does not.
        /// </summary>
        private List<string> _FunctionModeList;
        /// <summary>
        /// FunctionModelist
        /// </summary>
        public List<string> FunctionModeList
        {
            get { return _FunctionModeList; }
            set
            {
                _FunctionModeList = value;
                OnPropertyChanged("FunctionModeList");
            }
        }


        /// <summary>
        /// FunctionModelist
        /// </summary>
        public int FunctionModeIndex
        {
            //LocalMap
            //0 == normal 
            //1 == dual
            //2 == AEC
            //3 == Droop
            get
            {
                // Reads the bound symbol directly, so the index always equals the stored mode
                // value. With no configuration bound it falls back to 1, the dual entry in the map
                // above.
                if (this.FunctionMode != null)
                    return this.FunctionMode.Value;

                return 1;
            }
            set
            {
                // FunctionMode is dereferenced without a check, so this setter may only run after
                // SetConfigItemsValues has bound it. DeviceItemsUploaded guards its call for that
                // reason, and SetConfigItemsValues assigns FunctionMode just before it.
                FunctionMode.Value = value;
                OnPropertyChanged("FunctionModeIndex");
            }
        }





        /// <summary>
        /// Filled once by FillNoOfCylList. As a plain List, later additions reach the view only if
        /// the property is reassigned.
        /// </summary>
        private List<string> _NoOfCylList;
        /// <summary>
        /// NoOfCyllist
        /// </summary>
        public List<string> NoOfCylList
        {
            get { return _NoOfCylList; }
            set
            {
                _NoOfCylList = value;
                OnPropertyChanged("NoOfCylList");
            }
        }

        #endregion
        
        #region SDM Configuration Items

        /// <summary>
        /// EndOfAdmEnable, Enable end of air dosing measurement
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EndOfAdmEnable;
        /// <summary>
        /// Like every Symbol property in this region, it is null until SetConfigItemsValues assigns
        /// the configuration item's symbol. Its setter replaces the Symbol object and raises
        /// PropertyChanged under its own name; editing .Value raises nothing through this class.
        /// </summary>
        public LorvoRix.Common.Symbol<int> EndOfAdmEnable
        {
            get { return _EndOfAdmEnable; }
            set
            {
                _EndOfAdmEnable = value;
                OnPropertyChanged("EndOfAdmEnable");
            }
        }
        /// <summary>
        /// FunctionMode, Based on a digital io ot a dl_setup parameter
        /// </summary>
        private LorvoRix.Common.Symbol<int> _FunctionMode;
        /// <summary>
        /// Besides binding, this symbol drives FunctionModeIndex, is written by FuncMode and is
        /// updated from the configuration item by DeviceItemsUploaded. It must be set before
        /// FunctionModeIndex is assigned.
        /// </summary>
        public LorvoRix.Common.Symbol<int> FunctionMode
        {
            get { return _FunctionMode; }
            set
            {
                _FunctionMode = value;
                OnPropertyChanged("FunctionMode");
            }
        }
        /// <summary>
        /// EngineType, Number of cylinders 
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngineType;
        /// <summary>
        /// Only carried through for binding. The cylinder filter in NoOfCylSelected works from the
        /// filter text and does not read this symbol.
        /// </summary>
        public LorvoRix.Common.Symbol<int> EngineType
        {
            get { return _EngineType; }
            set
            {
                _EngineType = value;
                OnPropertyChanged("EngineType");
            }
        }
        /// <summary>
        /// CogsOnCrank, NOC of the signal disc
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CogsOnCrank;
        /// <summary>
        /// Assigned only in SetConfigItemsValues and read nowhere else in this class.
        /// </summary>
        public LorvoRix.Common.Symbol<int> CogsOnCrank
        {
            get { return _CogsOnCrank; }
            set
            {
                _CogsOnCrank = value;
                OnPropertyChanged("CogsOnCrank");
            }
        }
        /// <summary>
        /// ResetPos, Defines if the rising or falling edge of the engine sensor signal is
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ResetPos;
        public LorvoRix.Common.Symbol<int> ResetPos
        {
            get { return _ResetPos; }
            set
            {
                _ResetPos = value;
                OnPropertyChanged("ResetPos");
            }
        }
        /// <summary>
        /// CrankInjDur, Fueling time for each cylinder during engine cranking [ms]
        /// </summary>
        private LorvoRix.Common.Symbol<float> _CrankInjDur;
        /// <summary>
        /// Float-typed, like the speed, fuel-actuator and controller symbols. SetConfigItemsValues
        /// copies each with the type the configuration item declares, so the property type has to
        /// match the item's.
        /// </summary>
        public LorvoRix.Common.Symbol<float> CrankInjDur
        {
            get { return _CrankInjDur; }
            set
            {
                _CrankInjDur = value;
                OnPropertyChanged("CrankInjDur");
            }
        }
        /// <summary>
        /// MaxDur, Maximum fueling time [ms]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _MaxDur;
        public LorvoRix.Common.Symbol<int> MaxDur
        {
            get { return _MaxDur; }
            set
            {
                _MaxDur = value;
                OnPropertyChanged("MaxDur");
            }
        }
        /// <summary>
        /// EspdSpMax, This value is an upper limit for the setpoint via external speed request
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EspdSpMax;
        public LorvoRix.Common.Symbol<int> EspdSpMax
        {
            get { return _EspdSpMax; }
            set
            {
                _EspdSpMax = value;
                OnPropertyChanged("EspdSpMax");
            }
        }
        /// <summary>
        /// EspdSpMin, This value is an lower limit for the setpoint via external speed request
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EspdSpMin;
        public LorvoRix.Common.Symbol<int> EspdSpMin
        {
            get { return _EspdSpMin; }
            set
            {
                _EspdSpMin = value;
                OnPropertyChanged("EspdSpMin");
            }
        }
        /// <summary>
        /// EspdSpVia420, Enable external 4-20 mA speed-setpoint request
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EspdSpVia420;
        public LorvoRix.Common.Symbol<int> EspdSpVia420
        {
            get { return _EspdSpVia420; }
            set
            {
                _EspdSpVia420 = value;
                OnPropertyChanged("EspdSpVia420");
            }
        }
        /// <summary>
        /// Disable420, Disable 4_20 sensor error check
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Disable420;
        public LorvoRix.Common.Symbol<int> Disable420
        {
            get { return _Disable420; }
            set
            {
                _Disable420 = value;
                OnPropertyChanged("Disable420");
            }
        }
        /// <summary>
        /// MapFuelDur, Always ??
        /// </summary>
        private LorvoRix.Common.Symbol<int> _MapFuelDur;
        /// <summary>
        /// Bound next to Disable420 in SetConfigItemsValues; channel B has its own MapFuelDurB.
        /// </summary>
        public LorvoRix.Common.Symbol<int> MapFuelDur
        {
            get { return _MapFuelDur; }
            set
            {
                _MapFuelDur = value;
                OnPropertyChanged("MapFuelDur");
            }
        }
        /// <summary>
        /// InjDurMax, Maximum injection duration [ms]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _InjDurMax;
        /// <summary>
        /// Channel-A limit, with InjDurMaxB as its B twin. Neither limit nor MapFuelDur is touched
        /// by the calibration presets.
        /// </summary>
        public LorvoRix.Common.Symbol<int> InjDurMax
        {
            get { return _InjDurMax; }
            set
            {
                _InjDurMax = value;
                OnPropertyChanged("InjDurMax");
            }
        }
        /// <summary>
        /// InjDurMin, Kick-off fueling time [ms]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _InjDurMin;
        public LorvoRix.Common.Symbol<int> InjDurMin
        {
            get { return _InjDurMin; }
            set
            {
                _InjDurMin = value;
                OnPropertyChanged("InjDurMin");
            }
        }
        /// <summary>
        /// MapFuelDurB
        /// </summary>
        private LorvoRix.Common.Symbol<int> _MapFuelDurB;
        /// <summary>
        /// First of the B-suffixed symbols outside the preset six. SetConfigItemsValues binds the
        /// whole B group together, right after MinDurOlDiag.
        /// </summary>
        public LorvoRix.Common.Symbol<int> MapFuelDurB
        {
            get { return _MapFuelDurB; }
            set
            {
                _MapFuelDurB = value;
                OnPropertyChanged("MapFuelDurB");
            }
        }
        /// <summary>
        /// InjDurMaxB, Maximum injection duration [ms]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _InjDurMaxB;
        /// <summary>
        /// Channel-B twin of InjDurMax, also outside the presets.
        /// </summary>
        public LorvoRix.Common.Symbol<int> InjDurMaxB
        {
            get { return _InjDurMaxB; }
            set
            {
                _InjDurMaxB = value;
                OnPropertyChanged("InjDurMaxB");
            }
        }

        /// <summary>
        /// InjDurMinB, Kick-off fueling time [ms]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _InjDurMinB;
        public LorvoRix.Common.Symbol<int> InjDurMinB
        {
            get { return _InjDurMinB; }
            set
            {
                _InjDurMinB = value;
                OnPropertyChanged("InjDurMinB");
            }
        }

        /// <summary>
        /// CalibrationList
        /// </summary>
        private List<string> _CalibrationList;
        /// <summary>
        /// Holds the same names as CalibrationBList. Both are built from SDMCalibrationEnum in the
        /// constructor and not changed afterwards.
        /// </summary>
        public List<string> CalibrationList
        {
            get { return _CalibrationList; }
            set
            {
                _CalibrationList = value;
                OnPropertyChanged("CalibrationList");
            }
        }
         /// <summary>
        /// CalibrationBList
        /// </summary>
        private List<string> _CalibrationBList;
        /// <summary>
        /// A separate list object with the same content as CalibrationList, so replacing one list
        /// does not change the other.
        /// </summary>
        public List<string> CalibrationBList
        {
            get { return _CalibrationBList; }
            set
            {
                _CalibrationBList = value;
                OnPropertyChanged("CalibrationBList");
            }
        }

        /// <summary>
        /// CalibrationIndex
        /// </summary>
        private int _CalibrationIndex;
        /// <summary>
        /// Selected position in CalibrationList. SetCalibration sets it to the chosen member's
        /// integer value, while CalibrationChanged and DeviceItemsUploaded set it to Normal's
        /// value. As an int field it starts at 0.
        /// </summary>
        public int CalibrationIndex
        {
            get { return _CalibrationIndex; }
            set
            {
                _CalibrationIndex = value;
                OnPropertyChanged("CalibrationIndex");
            }
        }
         /// <summary>
        /// CalibrationBIndex
        /// </summary>
        private int _CalibrationBIndex;
        /// <summary>
        /// Channel-B selector, moved by SetCalibrationB, CalibrationBChanged and
        /// DeviceItemsUploaded in the same way as CalibrationIndex.
        /// </summary>
        public int CalibrationBIndex
        {
            get { return _CalibrationBIndex; }
            set
            {
                _CalibrationBIndex = value;
                OnPropertyChanged("CalibrationBIndex");
            }
        }

        /// <summary>
        /// BoostCtrlCmd, Always ??
        /// </summary>
        private LorvoRix.Common.Symbol<int> _BoostCtrlCmd;
        /// <summary>
        /// Not part of either preset: SetCalibration writes BoostDuration but leaves this command
        /// alone.
        /// </summary>
        public LorvoRix.Common.Symbol<int> BoostCtrlCmd
        {
            get { return _BoostCtrlCmd; }
            set
            {
                _BoostCtrlCmd = value;
                OnPropertyChanged("BoostCtrlCmd");
            }
        }
        /// <summary>
        /// BoostDuration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _BoostDuration;

        /// <summary>
        /// Written by SetCalibration: 300 for Soft, 1000 for Hard, and 0 for any member other than
        /// Soft, Hard and Normal.
        /// </summary>
        public LorvoRix.Common.Symbol<int> BoostDuration
        {
            get { return _BoostDuration; }
            set
            {
                _BoostDuration = value;
                OnPropertyChanged("BoostDuration");
            }
        }
        /// <summary>
        /// BoostDurationB
        /// </summary>
        private LorvoRix.Common.Symbol<int> _BoostDurationB;
        /// <summary>
        /// Written by SetCalibrationB with the same numbers as BoostDuration: 300, 1000 or 0.
        /// </summary>
        public LorvoRix.Common.Symbol<int> BoostDurationB
        {
            get { return _BoostDurationB; }
            set
            {
                _BoostDurationB = value;
                OnPropertyChanged("BoostDurationB");
            }
        }
        /// <summary>
        /// PullInCurrent, PullIn current to be applied [mA]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _PullInCurrent;
        /// <summary>
        /// Preset values from SetCalibration: 8500 for Soft, 13000 for Hard, and 0 in the default
        /// branch.
        /// </summary>
        public LorvoRix.Common.Symbol<int> PullInCurrent
        {
            get { return _PullInCurrent; }
            set
            {
                _PullInCurrent = value;
                OnPropertyChanged("PullInCurrent");
            }
        }
        /// <summary>
        /// PullInCurrentB, PullIn current to be applied [mA]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _PullInCurrentB;
        /// <summary>
        /// Channel-B pull-in current, set by SetCalibrationB to 8500, 13000 or 0, as for channel A.
        /// </summary>
        public LorvoRix.Common.Symbol<int> PullInCurrentB
        {
            get { return _PullInCurrentB; }
            set
            {
                _PullInCurrentB = value;
                OnPropertyChanged("PullInCurrentB");
            }
        }
        /// <summary>
        /// HoldCurrent, Hold current to be applied [mA]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _HoldCurrent;
        /// <summary>
        /// Preset values: 2500 for Soft and 4000 for Hard.
        /// </summary>
        public LorvoRix.Common.Symbol<int> HoldCurrent
        {
            get { return _HoldCurrent; }
            set
            {
                _HoldCurrent = value;
                OnPropertyChanged("HoldCurrent");
            }
        }
        /// <summary>
        /// HoldCurrentB, Hold current to be applied [mA]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _HoldCurrentB;
        /// <summary>
        /// Same 2500 and 4000 presets as HoldCurrent, written by SetCalibrationB.
        /// </summary>
        public LorvoRix.Common.Symbol<int> HoldCurrentB
        {
            get { return _HoldCurrentB; }
            set
            {
                _HoldCurrentB = value;
                OnPropertyChanged("HoldCurrentB");
            }
        }
        /// <summary>
        /// HystCurrent, Hysteresis current to be applied [mA]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _HystCurrent;
        /// <summary>
        /// Both presets write 500, so choosing Soft or Hard changes this value only if it was not
        /// already 500.
        /// </summary>
        public LorvoRix.Common.Symbol<int> HystCurrent
        {
            get { return _HystCurrent; }
            set
            {
                _HystCurrent = value;
                OnPropertyChanged("HystCurrent");
            }
        }
        /// <summary>
        /// HystCurrentB, Hysteresis current to be applied [mA]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _HystCurrentB;
        /// <summary>
        /// Also 500 under both channel-B presets.
        /// </summary>
        public LorvoRix.Common.Symbol<int> HystCurrentB
        {
            get { return _HystCurrentB; }
            set
            {
                _HystCurrentB = value;
                OnPropertyChanged("HystCurrentB");
            }
        }
        /// <summary>
        /// ScTreshold, short circuit current [mA]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ScTreshold;
        /// <summary>
        /// Preset values: 15000 for Soft and 20000 for Hard.
        /// </summary>
        public LorvoRix.Common.Symbol<int> ScTreshold
        {
            get { return _ScTreshold; }
            set
            {
                _ScTreshold = value;
                OnPropertyChanged("ScTreshold");
            }
        }
        /// <summary>
        /// ScTresholdB, short circuit current [mA]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ScTresholdB;
        /// <summary>
        /// Set to 15000 or 20000 under the channel-B presets, and to 0 in the default branch.
        /// </summary>
        public LorvoRix.Common.Symbol<int> ScTresholdB
        {
            get { return _ScTresholdB; }
            set
            {
                _ScTresholdB = value;
                OnPropertyChanged("ScTresholdB");
            }
        }
        /// <summary>
        /// PullInTime, The PullIn current is being applied this time after the change of the pattern index [10 ms]
        /// </summary>
        private LorvoRix.Common.Symbol<int> _PullInTime;
        /// <summary>
        /// Preset values: 800 for Soft and 2000 for Hard. This is the last of the six symbols that
        /// SetCalibration writes.
        /// </summary>
        public LorvoRix.Common.Symbol<int> PullInTime
        {
            get { return _PullInTime; }
            set
            {
                _PullInTime = value;
                OnPropertyChanged("PullInTime");
            }
        }
        /// <summary>
        /// MinDurOlDiag
        /// </summary>
        private LorvoRix.Common.Symbol<int> _MinDurOlDiag;
        /// <summary>
        /// Bound right after the channel-A preset symbols, yet neither preset writes it.
        /// </summary>
        public LorvoRix.Common.Symbol<int> MinDurOlDiag
        {
            get { return _MinDurOlDiag; }
            set
            {
                _MinDurOlDiag = value;
                OnPropertyChanged("MinDurOlDiag");
            }
        }
        /// <summary>
        /// PullInTimeB, The PullIn current is being applied this time after the change of the pattern index [10 ms]B
        /// </summary>
        private LorvoRix.Common.Symbol<int> _PullInTimeB;
        /// <summary>
        /// Set by SetCalibrationB to 800, 2000 or 0, like PullInTime.
        /// </summary>
        public LorvoRix.Common.Symbol<int> PullInTimeB
        {
            get { return _PullInTimeB; }
            set
            {
                _PullInTimeB = value;
                OnPropertyChanged("PullInTimeB");
            }
        }
        /// <summary>
        /// RunEntrySpeed, Setpoint to enter the "running state control" [rpm]
        /// </summary>
        private LorvoRix.Common.Symbol<float> _RunEntrySpeed;
        /// <summary>
        /// One of five float speed thresholds bound together in SetConfigItemsValues; nothing in
        /// this class compares them with one another.
        /// </summary>
        public LorvoRix.Common.Symbol<float> RunEntrySpeed
        {
            get { return _RunEntrySpeed; }
            set
            {
                _RunEntrySpeed = value;
                OnPropertyChanged("RunEntrySpeed");
            }
        }
        /// <summary>
        /// OverrunEntrySpeed,  Calculated engine speed actual to enter state overrun speed limiter [rpm]
        /// </summary>
        private LorvoRix.Common.Symbol<float> _OverrunEntrySpeed;
        public LorvoRix.Common.Symbol<float> OverrunEntrySpeed
        {
            get { return _OverrunEntrySpeed; }
            set
            {
                _OverrunEntrySpeed = value;
                OnPropertyChanged("OverrunEntrySpeed");
            }
        }
        /// <summary>
        /// StopEntrySpeed, Setpoint to reduce fueling when stopping via digital ?input [rpm]
        /// </summary>
        private LorvoRix.Common.Symbol<float> _StopEntrySpeed;
        public LorvoRix.Common.Symbol<float> StopEntrySpeed
        {
            get { return _StopEntrySpeed; }
            set
            {
                _StopEntrySpeed = value;
                OnPropertyChanged("StopEntrySpeed");
            }
        }
        /// <summary>
        /// OverrunExitSpeed,  Measured engine speed to exit state overrun speed limiter [rpm]
        /// </summary>
        private LorvoRix.Common.Symbol<float> _OverrunExitSpeed;
        public LorvoRix.Common.Symbol<float> OverrunExitSpeed
        {
            get { return _OverrunExitSpeed; }
            set
            {
                _OverrunExitSpeed = value;
                OnPropertyChanged("OverrunExitSpeed");
            }
        }
        /// <summary>
        /// InitEntrySpeed,  Setpoint at which the speed controller is activated during start [rpm]
        /// </summary>
        private LorvoRix.Common.Symbol<float> _InitEntrySpeed;
        public LorvoRix.Common.Symbol<float> InitEntrySpeed
        {
            get { return _InitEntrySpeed; }
            set
            {
                _InitEntrySpeed = value;
                OnPropertyChanged("InitEntrySpeed");
            }
        }
        /// <summary>
        /// EsgDisable, Generic engine speed disable command
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EsgDisable;
        public LorvoRix.Common.Symbol<int> EsgDisable
        {
            get { return _EsgDisable; }
            set
            {
                _EsgDisable = value;
                OnPropertyChanged("EsgDisable");
            }
        }
        /// <summary>
        /// FuelActMax, Maximum limit for fuel actuator value
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelActMax;
        public LorvoRix.Common.Symbol<float> FuelActMax
        {
            get { return _FuelActMax; }
            set
            {
                _FuelActMax = value;
                OnPropertyChanged("FuelActMax");
            }
        }
        /// <summary>
        /// FuelActMin, Minimum limit for fuel actuator value
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelActMin;
        public LorvoRix.Common.Symbol<float> FuelActMin
        {
            get { return _FuelActMin; }
            set
            {
                _FuelActMin = value;
                OnPropertyChanged("FuelActMin");
            }
        }
        /// <summary>
        /// FuelSlewDecRate, Decrement rate limit for negative fuel actuator value slew
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelSlewDecRate;
        public LorvoRix.Common.Symbol<float> FuelSlewDecRate
        {
            get { return _FuelSlewDecRate; }
            set
            {
                _FuelSlewDecRate = value;
                OnPropertyChanged("FuelSlewDecRate");
            }
        }
        /// <summary>
        /// FuelSlewIncRate, Increment rate limit for positive fuel actuator value slew
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelSlewIncRate;
        public LorvoRix.Common.Symbol<float> FuelSlewIncRate
        {
            get { return _FuelSlewIncRate; }
            set
            {
                _FuelSlewIncRate = value;
                OnPropertyChanged("FuelSlewIncRate");
            }
        }
        /// <summary>
        /// SpMax, Maximum engine speed setpoint
        /// </summary>
        private LorvoRix.Common.Symbol<float> _SpMax;
        /// <summary>
        /// SpMax and SpMin are copied as independent symbols, as are the two setpoint slew rates
        /// that follow.
        /// </summary>
        public LorvoRix.Common.Symbol<float> SpMax
        {
            get { return _SpMax; }
            set
            {
                _SpMax = value;
                OnPropertyChanged("SpMax");
            }
        }
        /// <summary>
        /// SpMin, Minimum engine speed setpoint
        /// </summary>
        private LorvoRix.Common.Symbol<float> _SpMin;
        public LorvoRix.Common.Symbol<float> SpMin
        {
            get { return _SpMin; }
            set
            {
                _SpMin = value;
                OnPropertyChanged("SpMin");
            }
        }
        /// <summary>
        /// SpSlewDecRate, Decrement rate for positive setpoint slew, A negative command indicates an
        /// </summary>
        private LorvoRix.Common.Symbol<float> _SpSlewDecRate;
        public LorvoRix.Common.Symbol<float> SpSlewDecRate
        {
            get { return _SpSlewDecRate; }
            set
            {
                _SpSlewDecRate = value;
                OnPropertyChanged("SpSlewDecRate");
            }
        }
        /// <summary>
        /// SpSlewIncRate, Increment rate limit for positive engine speed slew,  A negative command indicates an
        /// </summary>
        private LorvoRix.Common.Symbol<float> _SpSlewIncRate;
        public LorvoRix.Common.Symbol<float> SpSlewIncRate
        {
            get { return _SpSlewIncRate; }
            set
            {
                _SpSlewIncRate = value;
                OnPropertyChanged("SpSlewIncRate");
            }
        }
        /// <summary>
        /// PidKd, Derivative control coefficient for speed controller
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PidKd;
        /// <summary>
        /// The speed-controller coefficients PidKd, PidKi and PidKp are separate symbols from the
        /// droop-controller set below. Selecting the droop function mode does not switch between
        /// them in this class.
        /// </summary>
        public LorvoRix.Common.Symbol<float> PidKd
        {
            get { return _PidKd; }
            set
            {
                _PidKd = value;
                OnPropertyChanged("PidKd");
            }
        }
        /// <summary>
        /// PidKi, Integral control  coefficient for speed controller
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PidKi;
        public LorvoRix.Common.Symbol<float> PidKi
        {
            get { return _PidKi; }
            set
            {
                _PidKi = value;
                OnPropertyChanged("PidKi");
            }
        }
        /// <summary>
        /// PidKp, Proportional control  coefficient for speed controller
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PidKp;
        public LorvoRix.Common.Symbol<float> PidKp
        {
            get { return _PidKp; }
            set
            {
                _PidKp = value;
                OnPropertyChanged("PidKp");
            }
        }
        /// <summary>
        /// Droop, Droop coefficient
        /// </summary>
        private LorvoRix.Common.Symbol<float> _Droop;
        /// <summary>
        /// Droop and DroopEnable are bound independently of FunctionMode; choosing the droop entry
        /// in the mode list changes only FunctionMode.
        /// </summary>
        public LorvoRix.Common.Symbol<float> Droop
        {
            get { return _Droop; }
            set
            {
                _Droop = value;
                OnPropertyChanged("Droop");
            }
        }
        /// <summary>
        /// DroopEnable, Droop enable
        /// </summary>
        private LorvoRix.Common.Symbol<int> _DroopEnable;
        public LorvoRix.Common.Symbol<int> DroopEnable
        {
            get { return _DroopEnable; }
            set
            {
                _DroopEnable = value;
                OnPropertyChanged("DroopEnable");
            }
        }
        /// <summary>
        /// MapEngLoad, Engine load mapping
        /// </summary>
        private LorvoRix.Common.Symbol<int> _MapEngLoad;
        /// <summary>
        /// MapEngLoad, EngLoadMin and EngLoadMax are separate from the five-point EngLoadData
        /// table, which this class builds only from the Step and Data symbols.
        /// </summary>
        public LorvoRix.Common.Symbol<int> MapEngLoad
        {
            get { return _MapEngLoad; }
            set
            {
                _MapEngLoad = value;
                OnPropertyChanged("MapEngLoad");
            }
        }
        /// <summary>
        /// EngLoadMin, This parameter defines the beginning of the engine load range
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadMin;
        public LorvoRix.Common.Symbol<int> EngLoadMin
        {
            get { return _EngLoadMin; }
            set
            {
                _EngLoadMin = value;
                OnPropertyChanged("EngLoadMin");
            }
        }
        /// <summary>
        /// EngLoadMax,This parameter defines the end of the engine load range
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadMax;
        public LorvoRix.Common.Symbol<int> EngLoadMax
        {
            get { return _EngLoadMax; }
            set
            {
                _EngLoadMax = value;
                OnPropertyChanged("EngLoadMax");
            }
        }
        /// <summary>
        /// PidKdDroop, Derivative control coefficient for droop controller
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PidKdDroop;
        public LorvoRix.Common.Symbol<float> PidKdDroop
        {
            get { return _PidKdDroop; }
            set
            {
                _PidKdDroop = value;
                OnPropertyChanged("PidKdDroop");
            }
        }
        /// <summary>
        /// PidKiDroop, Integral control coefficient for droop controller
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PidKiDroop;
        public LorvoRix.Common.Symbol<float> PidKiDroop
        {
            get { return _PidKiDroop; }
            set
            {
                _PidKiDroop = value;
                OnPropertyChanged("PidKiDroop");
            }
        }
        /// <summary>
        /// PidKpDroop, Proportional control coefficient for droop controller
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PidKpDroop;
        public LorvoRix.Common.Symbol<float> PidKpDroop
        {
            get { return _PidKpDroop; }
            set
            {
                _PidKpDroop = value;
                OnPropertyChanged("PidKpDroop");
            }
        }
        /// <summary>
        /// AstkActivationTime, Minimum time the injection dur0ation is applied
        /// </summary>
        private LorvoRix.Common.Symbol<int> _AstkActivationTime;
        /// <summary>
        /// First of six Astk symbols, bound one to one in SetConfigItemsValues; the calibration
        /// presets do not write them.
        /// </summary>
        public LorvoRix.Common.Symbol<int> AstkActivationTime
        {
            get { return _AstkActivationTime; }
            set
            {
                _AstkActivationTime = value;
                OnPropertyChanged("AstkActivationTime");
            }
        }
        /// <summary>
        /// AstkPullInCurrent, PullIn current to be applied for cyl stopper drivers
        /// </summary>
        private LorvoRix.Common.Symbol<int> _AstkPullInCurrent;
        public LorvoRix.Common.Symbol<int> AstkPullInCurrent
        {
            get { return _AstkPullInCurrent; }
            set
            {
                _AstkPullInCurrent = value;
                OnPropertyChanged("AstkPullInCurrent");
            }
        }
        /// <summary>
        /// AstkHoldCurrent, Hold current to be applied for cyl stopper drivers
        /// </summary>
        private LorvoRix.Common.Symbol<int> _AstkHoldCurrent;
        public LorvoRix.Common.Symbol<int> AstkHoldCurrent
        {
            get { return _AstkHoldCurrent; }
            set
            {
                _AstkHoldCurrent = value;
                OnPropertyChanged("AstkHoldCurrent");
            }
        }
        /// <summary>
        /// AstkHystCurrent, Hysteresis current jump limit for cyl stopper drivers
        /// </summary>
        private LorvoRix.Common.Symbol<int> _AstkHystCurrent;
        public LorvoRix.Common.Symbol<int> AstkHystCurrent
        {
            get { return _AstkHystCurrent; }
            set
            {
                _AstkHystCurrent = value;
                OnPropertyChanged("AstkHystCurrent");
            }
        }
        /// <summary>
        /// AstkMaxCurrent, Pullin/Boost maximum current limit for cyl stopper drivers
        /// </summary>
        private LorvoRix.Common.Symbol<int> _AstkMaxCurrent;
        public LorvoRix.Common.Symbol<int> AstkMaxCurrent
        {
            get { return _AstkMaxCurrent; }
            set
            {
                _AstkMaxCurrent = value;
                OnPropertyChanged("AstkMaxCurrent");
            }
        }
        /// <summary>
        /// AstkInjDurCmd, Injection duration commanded by A-STK speed control
        /// </summary>
        private LorvoRix.Common.Symbol<int> _AstkInjDurCmd;
        public LorvoRix.Common.Symbol<int> AstkInjDurCmd
        {
            get { return _AstkInjDurCmd; }
            set
            {
                _AstkInjDurCmd = value;
                OnPropertyChanged("AstkInjDurCmd");
            }
        }
    
        /// <summary>
        /// Hyperbalance
        /// </summary>
        private LorvoRix.Common.Symbol<int> _HyperBalanceConfig;
        /// <summary>
        /// Packs HB1 and Conversion into one value: 0 means Conversion only, 1 neither, 2 both, and
        /// 3 HB1 only. SetHyperBalanceConf writes it at the start of each dynamicUpdate that has a
        /// pending edit. GetHyperBalanceConf decodes it after binding and after each read.
        /// </summary>
        public LorvoRix.Common.Symbol<int> HyperBalanceConfig
        {
            get { return _HyperBalanceConfig; }
            set
            {
                _HyperBalanceConfig = value;
                OnPropertyChanged("HyperBalanceConfig");
            }
        }

        /// <summary>
        /// ModbCh1Baud, Physical layer bus speed
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ModbCh1Baud;
        /// <summary>
        /// Channel 1 and channel 2 each have baud, parity and node id symbols, bound as six
        /// independent values.
        /// </summary>
        public LorvoRix.Common.Symbol<int> ModbCh1Baud
        {
            get { return _ModbCh1Baud; }
            set
            {
                _ModbCh1Baud = value;
                OnPropertyChanged("ModbCh1Baud");
            }
        }
        /// <summary>
        /// ModbCh1Parity, Physical layer bus parity
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ModbCh1Parity;
        public LorvoRix.Common.Symbol<int> ModbCh1Parity
        {
            get { return _ModbCh1Parity; }
            set
            {
                _ModbCh1Parity = value;
                OnPropertyChanged("ModbCh1Parity");
            }
        }
        /// <summary>
        /// ModbCh1NodeId, MODBUS standard node address
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ModbCh1NodeId;
        public LorvoRix.Common.Symbol<int> ModbCh1NodeId
        {
            get { return _ModbCh1NodeId; }
            set
            {
                _ModbCh1NodeId = value;
                OnPropertyChanged("ModbCh1NodeId");
            }
        }
        /// <summary>
        /// ModbCh2Baud, Physical layer bus speed
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ModbCh2Baud;
        public LorvoRix.Common.Symbol<int> ModbCh2Baud
        {
            get { return _ModbCh2Baud; }
            set
            {
                _ModbCh2Baud = value;
                OnPropertyChanged("ModbCh2Baud");
            }
        }
        /// <summary>
        /// ModbCh2Parity, Physical layer bus parity
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ModbCh2Parity;
        public LorvoRix.Common.Symbol<int> ModbCh2Parity
        {
            get { return _ModbCh2Parity; }
            set
            {
                _ModbCh2Parity = value;
                OnPropertyChanged("ModbCh2Parity");
            }
        }
        /// <summary>
        /// ModbCh2NodeId, MODBUS standard node address
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ModbCh2NodeId;
        public LorvoRix.Common.Symbol<int> ModbCh2NodeId
        {
            get { return _ModbCh2NodeId; }
            set
            {
                _ModbCh2NodeId = value;
                OnPropertyChanged("ModbCh2NodeId");
            }
        }
        /// <summary>
        /// TstMEnable, Enable the 'Test mode', in which the injectors are individually activated based on the parameter
        /// </summary>
        private LorvoRix.Common.Symbol<int> _TstMEnable;
        public LorvoRix.Common.Symbol<int> TstMEnable
        {
            get { return _TstMEnable; }
            set
            {
                _TstMEnable = value;
                OnPropertyChanged("TstMEnable");
            }
        }
        /// <summary>
        /// TstMSolActFreq, Test mode solenoid actuation rate
        /// </summary>
        private LorvoRix.Common.Symbol<int> _TstMSolActFreq;
        public LorvoRix.Common.Symbol<int> TstMSolActFreq
        {
            get { return _TstMSolActFreq; }
            set
            {
                _TstMSolActFreq = value;
                OnPropertyChanged("TstMSolActFreq");
            }
        }
        /// <summary>
        /// TstMInjDur, Test mode injection duration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _TstMInjDur;
        public LorvoRix.Common.Symbol<int> TstMInjDur
        {
            get { return _TstMInjDur; }
            set
            {
                _TstMInjDur = value;
                OnPropertyChanged("TstMInjDur");
            }
        }

        /// <summary>
        /// StartRpm, RPM where the firing entership index 0, changes the frequency of activation
        ///Datentyp
        ///McInt16_t
        ///IO / Parameter
        ///Parameter
        ///Calibration
        ///0): displayvalue = rawvalue;
        ///Min
        ///-32768rpm
        ///Max
        ///32767rpm
        ///Resolution
        ///0.156 rpm
        ///Byte-Order
        ///Little Endian
        ///Standard
        ///1 rpm
        ///Units
        ///rpm
        ///Fields
        ///sdmconfigItems
        ///DL-Variable
        ///FMBH_FIR, FMBH_FIR_ENGINERATE_0, CALC_ES_FIR_P_SINGLE_Pattern_0, FMBH_FIR_ENGINERATE, CALC_ES_FIR_ENGINERATE_CONTROL, FMBH_FIR_ENGINERATE_4, FMBH_FIR_ENGINERATE_3, FMBH_FIR_ENGINERATE_2, FMBH_FIR_ENGINERATE_1
        /// </summary>
        private LorvoRix.Common.Symbol<int> _StartRpm;
        public LorvoRix.Common.Symbol<int> StartRpm
        {
            get { return _StartRpm; }
            set
            {
                _StartRpm = value;
                OnPropertyChanged("StartRpm");
            }
        }
        /// <summary>
        /// StopRpm, RPM where the firing pattern index 4, change the frequency of activation
        /// </summary>
        private LorvoRix.Common.Symbol<int> _StopRpm;
        public LorvoRix.Common.Symbol<int> StopRpm
        {
            get { return _StopRpm; }
            set
            {
                _StopRpm = value;
                OnPropertyChanged("StopRpm");
            }
        }
        /// <summary>
        /// DeltaTeeth, Tooth threshold to indicate the start of an engine movement from standstill state (when less than the configured number of ISR teeth have been seen
        /// </summary>
        private LorvoRix.Common.Symbol<int> _DeltaTeeth;
        public LorvoRix.Common.Symbol<int> DeltaTeeth
        {
            get { return _DeltaTeeth; }
            set
            {
                _DeltaTeeth = value;
                OnPropertyChanged("DeltaTeeth");
            }
        }
        /// <summary>
        /// EngStandStillForRst, Defines the number of sensor teeth for startup
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngStandStillForRst;
        public LorvoRix.Common.Symbol<int> EngStandStillForRst
        {
            get { return _EngStandStillForRst; }
            set
            {
                _EngStandStillForRst = value;
                OnPropertyChanged("EngStandStillForRst");
            }
        }

        /// <summary>
        /// ShtdnOn420
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ShtdnOn420;
        /// <summary>
        /// ShtdnOn420, ShtdnOnInjFault and ConfShutOnOpen are bound in SetConfigItemsValues in that
        /// order, right after the test-mode symbols.
        /// </summary>
        public LorvoRix.Common.Symbol<int> ShtdnOn420
        {
            get { return _ShtdnOn420; }
            set
            {
                _ShtdnOn420 = value;
                OnPropertyChanged("ShtdnOn420");
            }
        }

        /// <summary>
        /// ConfShutOnOpen
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ConfShutOnOpen;
        public LorvoRix.Common.Symbol<int> ConfShutOnOpen
        {
            get { return _ConfShutOnOpen; }
            set
            {
                _ConfShutOnOpen = value;
                OnPropertyChanged("ConfShutOnOpen");
            }
        }

        /// <summary>
        /// ShtdnOnInjFault
        /// </summary>
        private LorvoRix.Common.Symbol<int> _ShtdnOnInjFault;
        public LorvoRix.Common.Symbol<int> ShtdnOnInjFault
        {
            get { return _ShtdnOnInjFault; }
            set
            {
                _ShtdnOnInjFault = value;
                OnPropertyChanged("ShtdnOnInjFault");
            }
        }

        /// <summary>
        /// FuelDurStep0, Lookup table (step index) for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _FuelDurStep0;
        /// <summary>
        /// FuelDurStep0 to FuelDurStep4 supply the Keys of the FuelDurStep collection position for
        /// position, and FuelDurData0 to FuelDurData4 supply the Values.
        /// </summary>
        public LorvoRix.Common.Symbol<int> FuelDurStep0
        {
            get { return _FuelDurStep0; }
            set
            {
                _FuelDurStep0 = value;
                OnPropertyChanged("FuelDurStep0");
            }
        }
        /// <summary>
        /// FuelDurStep1, Lookup table (step index) for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _FuelDurStep1;
        public LorvoRix.Common.Symbol<int> FuelDurStep1
        {
            get { return _FuelDurStep1; }
            set
            {
                _FuelDurStep1 = value;
                OnPropertyChanged("FuelDurStep1");
            }
        }
        /// <summary>
        /// FuelDurStep2, Lookup table (step index) for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _FuelDurStep2;
        public LorvoRix.Common.Symbol<int> FuelDurStep2
        {
            get { return _FuelDurStep2; }
            set
            {
                _FuelDurStep2 = value;
                OnPropertyChanged("FuelDurStep2");
            }
        }
        /// <summary>
        /// FuelDurStep3, Lookup table (step index) for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _FuelDurStep3;
        public LorvoRix.Common.Symbol<int> FuelDurStep3
        {
            get { return _FuelDurStep3; }
            set
            {
                _FuelDurStep3 = value;
                OnPropertyChanged("FuelDurStep3");
            }
        }
        /// <summary>
        /// FuelDurStep4, Lookup table (step index) for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<int> _FuelDurStep4;
        public LorvoRix.Common.Symbol<int> FuelDurStep4
        {
            get { return _FuelDurStep4; }
            set
            {
                _FuelDurStep4 = value;
                OnPropertyChanged("FuelDurStep4");
            }
        }
        /// <summary>
        /// FuelDurData0, Lookup table data stored at indexT for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelDurData0;
        /// <summary>
        /// The Value half of each FuelDurStep pair; a change here reaches the collection only at
        /// the next LostControlFocus.
        /// </summary>
        public LorvoRix.Common.Symbol<float> FuelDurData0
        {
            get { return _FuelDurData0; }
            set
            {
                _FuelDurData0 = value;
                OnPropertyChanged("FuelDurData0");
            }
        }
        /// <summary>
        /// FuelDurData1, Lookup table data stored at indexT for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelDurData1;
        public LorvoRix.Common.Symbol<float> FuelDurData1
        {
            get { return _FuelDurData1; }
            set
            {
                _FuelDurData1 = value;
                OnPropertyChanged("FuelDurData1");
            }
        }
        /// <summary>
        /// FuelDurData2, Lookup table data stored at indexT for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelDurData2;
        public LorvoRix.Common.Symbol<float> FuelDurData2
        {
            get { return _FuelDurData2; }
            set
            {
                _FuelDurData2 = value;
                OnPropertyChanged("FuelDurData2");
            }
        }
        /// <summary>
        /// FuelDurData3, Lookup table data stored at indexT for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelDurData3;
        public LorvoRix.Common.Symbol<float> FuelDurData3
        {
            get { return _FuelDurData3; }
            set
            {
                _FuelDurData3 = value;
                OnPropertyChanged("FuelDurData3");
            }
        }
        /// <summary>
        /// FuelDurData4, Lookup table data stored at indexT for fuel duration
        /// </summary>
        private LorvoRix.Common.Symbol<float> _FuelDurData4;
        public LorvoRix.Common.Symbol<float> FuelDurData4
        {
            get { return _FuelDurData4; }
            set
            {
                _FuelDurData4 = value;
                OnPropertyChanged("FuelDurData4");
            }
        }

        /// <summary>
        /// fueldurstep a collection, it buit up fullfill the fuel step list synamic update
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> _FuelDurStep;
        /// <summary>
        /// Five pairs built by SetConfigItemsValues and overwritten in place by LostControlFocus,
        /// which indexes 0 to 4 and so needs all five present. KeyValuePair is a struct, so each
        /// entry is a snapshot: changing FuelDurStep2.Value alters position 2 only when
        /// LostControlFocus rebuilds it. Assignments made directly to the public field skip
        /// PropertyChanged.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> FuelDurStep
        {
            get { return _FuelDurStep; }
            set
            {
                _FuelDurStep = value;
                OnPropertyChanged("FuelDurStep");
            }
        }



        /// <summary>
        /// EngLoadData0, Lookup table for speed control
        /// </summary>
        private LorvoRix.Common.Symbol<float> _EngLoadData0;
        /// <summary>
        /// Values for the EngLoadData collection, paired by position with EngLoadStep0 to
        /// EngLoadStep4 as Keys.
        /// </summary>
        public LorvoRix.Common.Symbol<float> EngLoadData0
        {
            get { return _EngLoadData0; }
            set
            {
                _EngLoadData0 = value;
                OnPropertyChanged("EngLoadData0");
            }
        }
        /// <summary>
        /// EngLoadData1, Lookup table for speed control
        /// </summary>
        private LorvoRix.Common.Symbol<float> _EngLoadData1;
        public LorvoRix.Common.Symbol<float> EngLoadData1
        {
            get { return _EngLoadData1; }
            set
            {
                _EngLoadData1 = value;
                OnPropertyChanged("EngLoadData1");
            }
        }
        /// <summary>
        /// EngLoadData2, Lookup table for speed control
        /// </summary>
        private LorvoRix.Common.Symbol<float> _EngLoadData2;
        public LorvoRix.Common.Symbol<float> EngLoadData2
        {
            get { return _EngLoadData2; }
            set
            {
                _EngLoadData2 = value;
                OnPropertyChanged("EngLoadData2");
            }
        }
        /// <summary>
        /// EngLoadData3, Lookup table for speed control
        /// </summary>
        private LorvoRix.Common.Symbol<float> _EngLoadData3;
        public LorvoRix.Common.Symbol<float> EngLoadData3
        {
            get { return _EngLoadData3; }
            set
            {
                _EngLoadData3 = value;
                OnPropertyChanged("EngLoadData3");
            }
        }
        /// <summary>
        /// EngLoadData4, Lookup table for speed control
        /// </summary>
        private LorvoRix.Common.Symbol<float> _EngLoadData4;
        public LorvoRix.Common.Symbol<float> EngLoadData4
        {
            get { return _EngLoadData4; }
            set
            {
                _EngLoadData4 = value;
                OnPropertyChanged("EngLoadData4");
            }
        }

        /// <summary>
        /// EngLoadStep0, Lookup table (step index) for engine load
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadStep0;
        /// <summary>
        /// Keys of the EngLoadData pairs; for example, EngLoadStep3 with EngLoadData3 forms the
        /// pair at index 3.
        /// </summary>
        public LorvoRix.Common.Symbol<int> EngLoadStep0
        {
            get { return _EngLoadStep0; }
            set
            {
                _EngLoadStep0 = value;
                OnPropertyChanged("EngLoadStep0");
            }
        }
        /// <summary>
        /// EngLoadStep1, Lookup table (step index) for engine load
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadStep1;
        public LorvoRix.Common.Symbol<int> EngLoadStep1
        {
            get { return _EngLoadStep1; }
            set
            {
                _EngLoadStep1 = value;
                OnPropertyChanged("EngLoadStep1");
            }
        }
        /// <summary>
        /// EngLoadStep2, Lookup table (step index) for engine load
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadStep2;
        public LorvoRix.Common.Symbol<int> EngLoadStep2
        {
            get { return _EngLoadStep2; }
            set
            {
                _EngLoadStep2 = value;
                OnPropertyChanged("EngLoadStep2");
            }
        }
        /// <summary>
        /// EngLoadStep3, Lookup table (step index) for engine load
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadStep3;
        public LorvoRix.Common.Symbol<int> EngLoadStep3
        {
            get { return _EngLoadStep3; }
            set
            {
                _EngLoadStep3 = value;
                OnPropertyChanged("EngLoadStep3");
            }
        }
        /// <summary>
        /// EngLoadStep4, Lookup table (step index) for engine load
        /// </summary>
        private LorvoRix.Common.Symbol<int> _EngLoadStep4;
        public LorvoRix.Common.Symbol<int> EngLoadStep4
        {
            get { return _EngLoadStep4; }
            set
            {
                _EngLoadStep4 = value;
                OnPropertyChanged("EngLoadStep4");
            }
        }

        /// <summary>
        /// engloaddata a collection, it built up fullfill the engload list synamic update
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> _EngLoadData;
        /// <summary>
        /// Engine-load counterpart of FuelDurStep: five snapshot pairs built in
        /// SetConfigItemsValues and refreshed by LostControlFocus, which assumes that indices 0 to
        /// 4 exist. It is created in the same call as FuelDurStep, which is why LostControlFocus
        /// checks only that one.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> EngLoadData
        {
            get { return _EngLoadData; }
            set
            {
                _EngLoadData = value;
                OnPropertyChanged("EngLoadData");
            }
        }


        /// <summary>
        /// Bias0, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias0;
        /// <summary>
        /// Bias0 to Bias19 are twenty separate symbols copied one to one in SetConfigItemsValues;
        /// nothing in this class reads their values.
        /// </summary>
        public LorvoRix.Common.Symbol<int> Bias0
        {
            get { return _Bias0; }
            set
            {
                _Bias0 = value;
                OnPropertyChanged("Bias0");
            }
        }
        /// <summary>
        /// Bias1, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias1;
        public LorvoRix.Common.Symbol<int> Bias1
        {
            get { return _Bias1; }
            set
            {
                _Bias1 = value;
                OnPropertyChanged("Bias1");
            }
        }

        /// <summary>
        /// Bias2, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias2;
        public LorvoRix.Common.Symbol<int> Bias2
        {
            get { return _Bias2; }
            set
            {
                _Bias2 = value;
                OnPropertyChanged("Bias2");
            }
        }
        /// <summary>
        /// Bias3, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias3;
        public LorvoRix.Common.Symbol<int> Bias3
        {
            get { return _Bias3; }
            set
            {
                _Bias3 = value;
                OnPropertyChanged("Bias3");
            }
        }

        /// <summary>
        /// Bias4, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias4;
        public LorvoRix.Common.Symbol<int> Bias4
        {
            get { return _Bias4; }
            set
            {
                _Bias4 = value;
                OnPropertyChanged("Bias4");
            }
        }
        /// <summary>
        /// Bias5, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias5;
        public LorvoRix.Common.Symbol<int> Bias5
        {
            get { return _Bias5; }
            set
            {
                _Bias5 = value;
                OnPropertyChanged("Bias5");
            }
        }

        /// <summary>
        /// Bias6, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias6;
        public LorvoRix.Common.Symbol<int> Bias6
        {
            get { return _Bias6; }
            set
            {
                _Bias6 = value;
                OnPropertyChanged("Bias6");
            }
        }
        /// <summary>
        /// Bias7, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias7;
        public LorvoRix.Common.Symbol<int> Bias7
        {
            get { return _Bias7; }
            set
            {
                _Bias7 = value;
                OnPropertyChanged("Bias7");
            }
        }

        /// <summary>
        /// Bias8, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias8;
        public LorvoRix.Common.Symbol<int> Bias8
        {
            get { return _Bias8; }
            set
            {
                _Bias8 = value;
                OnPropertyChanged("Bias8");
            }
        }
        /// <summary>
        /// Bias9, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias9;
        public LorvoRix.Common.Symbol<int> Bias9
        {
            get { return _Bias9; }
            set
            {
                _Bias9 = value;
                OnPropertyChanged("Bias9");
            }
        }

        /// <summary>
        /// Bias10, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias10;
        public LorvoRix.Common.Symbol<int> Bias10
        {
            get { return _Bias10; }
            set
            {
                _Bias10 = value;
                OnPropertyChanged("Bias10");
            }
        }
        /// <summary>
        /// Bias11, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias11;
        public LorvoRix.Common.Symbol<int> Bias11
        {
            get { return _Bias11; }
            set
            {
                _Bias11 = value;
                OnPropertyChanged("Bias11");
            }
        }

        /// <summary>
        /// Bias12, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias12;
        public LorvoRix.Common.Symbol<int> Bias12
        {
            get { return _Bias12; }
            set
            {
                _Bias12 = value;
                OnPropertyChanged("Bias12");
            }
        }
        /// <summary>
        /// Bias13, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias13;
        public LorvoRix.Common.Symbol<int> Bias13
        {
            get { return _Bias13; }
            set
            {
                _Bias13 = value;
                OnPropertyChanged("Bias13");
            }
        }

        /// <summary>
        /// Bias14, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias14;
        public LorvoRix.Common.Symbol<int> Bias14
        {
            get { return _Bias14; }
            set
            {
                _Bias14 = value;
                OnPropertyChanged("Bias14");
            }
        }
        /// <summary>
        /// Bias15, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias15;
        public LorvoRix.Common.Symbol<int> Bias15
        {
            get { return _Bias15; }
            set
            {
                _Bias15 = value;
                OnPropertyChanged("Bias15");
            }
        }

        /// <summary>
        /// Bias16, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias16;
        public LorvoRix.Common.Symbol<int> Bias16
        {
            get { return _Bias16; }
            set
            {
                _Bias16 = value;
                OnPropertyChanged("Bias16");
            }
        }
        /// <summary>
        /// Bias17, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias17;
        public LorvoRix.Common.Symbol<int> Bias17
        {
            get { return _Bias17; }
            set
            {
                _Bias17 = value;
                OnPropertyChanged("Bias17");
            }
        }

        /// <summary>
        /// Bias18, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias18;
        public LorvoRix.Common.Symbol<int> Bias18
        {
            get { return _Bias18; }
            set
            {
                _Bias18 = value;
                OnPropertyChanged("Bias18");
            }
        }
        /// <summary>
        /// Bias19, Fueling time bias per cylinder normalized, value range = +/-100%
        /// </summary>
        private LorvoRix.Common.Symbol<int> _Bias19;
        public LorvoRix.Common.Symbol<int> Bias19
        {
            get { return _Bias19; }
            set
            {
                _Bias19 = value;
                OnPropertyChanged("Bias19");
            }
        }

        /// <summary>
        /// ActiveLimitLvl1, Active threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _ActiveLimitLvl1;
        /// <summary>
        /// Four active limits, Lvl1 to Lvl4, match four passive limits and four skip-shift cycle
        /// counts. The level numbering starts at 1, while entries within a CylSkipOrder level start
        /// at 0.
        /// </summary>
        public LorvoRix.Common.Symbol<float> ActiveLimitLvl1
        {
            get { return _ActiveLimitLvl1; }
            set
            {
                _ActiveLimitLvl1 = value;
                OnPropertyChanged("ActiveLimitLvl1");
            }
        }
        /// <summary>
        /// ActiveLimitLvl2, Active threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _ActiveLimitLvl2;
        public LorvoRix.Common.Symbol<float> ActiveLimitLvl2
        {
            get { return _ActiveLimitLvl2; }
            set
            {
                _ActiveLimitLvl2 = value;
                OnPropertyChanged("ActiveLimitLvl2");
            }
        }
        /// <summary>
        /// ActiveLimitLvl3, Active threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _ActiveLimitLvl3;
        public LorvoRix.Common.Symbol<float> ActiveLimitLvl3
        {
            get { return _ActiveLimitLvl3; }
            set
            {
                _ActiveLimitLvl3 = value;
                OnPropertyChanged("ActiveLimitLvl3");
            }
        }
        /// <summary>
        /// ActiveLimitLvl4, Active threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _ActiveLimitLvl4;
        public LorvoRix.Common.Symbol<float> ActiveLimitLvl4
        {
            get { return _ActiveLimitLvl4; }
            set
            {
                _ActiveLimitLvl4 = value;
                OnPropertyChanged("ActiveLimitLvl4");
            }
        }

        /// <summary>
        /// Passive threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PassiveLimitLvl1;
        /// <summary>
        /// Passive counterpart of ActiveLimitLvl1, bound right after the four active limits.
        /// </summary>
        public LorvoRix.Common.Symbol<float> PassiveLimitLvl1
        {
            get { return _PassiveLimitLvl1; }
            set
            {
                _PassiveLimitLvl1 = value;
                OnPropertyChanged("PassiveLimitLvl1");
            }
        }
        /// <summary>
        /// Passive threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PassiveLimitLvl2;
        public LorvoRix.Common.Symbol<float> PassiveLimitLvl2
        {
            get { return _PassiveLimitLvl2; }
            set
            {
                _PassiveLimitLvl2 = value;
                OnPropertyChanged("PassiveLimitLvl2");
            }
        }

        /// <summary>
        /// Passive threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PassiveLimitLvl3;
        public LorvoRix.Common.Symbol<float> PassiveLimitLvl3
        {
            get { return _PassiveLimitLvl3; }
            set
            {
                _PassiveLimitLvl3 = value;
                OnPropertyChanged("PassiveLimitLvl3");
            }
        }

        /// <summary>
        /// Passive threshold on the ISR tooth count
        /// </summary>
        private LorvoRix.Common.Symbol<float> _PassiveLimitLvl4;
        public LorvoRix.Common.Symbol<float> PassiveLimitLvl4
        {
            get { return _PassiveLimitLvl4; }
            set
            {
                _PassiveLimitLvl4 = value;
                OnPropertyChanged("PassiveLimitLvl4");
            }
        }

        /// <summary>
        ///  Skipping cycles in the ISR tooth monitoring pattern
        /// </summary>
        private LorvoRix.Common.Symbol<int> _SkipSylShiftCycleLvl1;
        /// <summary>
        /// Skip-shift counts per level, bound after the passive limits and before the skip-order
        /// tables.
        /// </summary>
        public LorvoRix.Common.Symbol<int> SkipSylShiftCycleLvl1
        {
            get { return _SkipSylShiftCycleLvl1; }
            set
            {
                _SkipSylShiftCycleLvl1 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl1");
            }
        }
        /// <summary>
        /// Skipping cycles in the ISR tooth monitoring pattern
        /// </summary>
        private LorvoRix.Common.Symbol<int> _SkipSylShiftCycleLvl2;
        public LorvoRix.Common.Symbol<int> SkipSylShiftCycleLvl2
        {
            get { return _SkipSylShiftCycleLvl2; }
            set
            {
                _SkipSylShiftCycleLvl2 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl2");
            }
        }
        /// <summary>
        /// Skipping cycles in the ISR tooth monitoring pattern
        /// </summary>
        private LorvoRix.Common.Symbol<int> _SkipSylShiftCycleLvl3;
        public LorvoRix.Common.Symbol<int> SkipSylShiftCycleLvl3
        {
            get { return _SkipSylShiftCycleLvl3; }
            set
            {
                _SkipSylShiftCycleLvl3 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl3");
            }
        }
        /// <summary>
        /// Skipping cycles in the ISR tooth monitoring pattern
        /// </summary>
        private LorvoRix.Common.Symbol<int> _SkipSylShiftCycleLvl4;
        public LorvoRix.Common.Symbol<int> SkipSylShiftCycleLvl4
        {
            get { return _SkipSylShiftCycleLvl4; }
            set
            {
                _SkipSylShiftCycleLvl4 = value;
                OnPropertyChanged("SkipSylShiftCycleLvl4");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_0;
        /// <summary>
        /// CylSkipOrderLvl1_0 to CylSkipOrderLvl4_19 form four levels of twenty entries each, 80
        /// symbols in all; SetConfigItemsValues copies them level by level in index order.
        /// </summary>
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_0
        {
            get { return _CylSkipOrderLvl1_0; }
            set
            {
                _CylSkipOrderLvl1_0 = value;
                OnPropertyChanged("CylSkipOrderLvl1_0");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_1;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_1
        {
            get { return _CylSkipOrderLvl1_1; }
            set
            {
                _CylSkipOrderLvl1_1 = value;
                OnPropertyChanged("CylSkipOrderLvl1_1");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_2;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_2
        {
            get { return _CylSkipOrderLvl1_2; }
            set
            {
                _CylSkipOrderLvl1_2 = value;
                OnPropertyChanged("CylSkipOrderLvl1_2");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_3;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_3
        {
            get { return _CylSkipOrderLvl1_3; }
            set
            {
                _CylSkipOrderLvl1_3 = value;
                OnPropertyChanged("CylSkipOrderLvl1_3");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_4;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_4
        {
            get { return _CylSkipOrderLvl1_4; }
            set
            {
                _CylSkipOrderLvl1_4 = value;
                OnPropertyChanged("CylSkipOrderLvl1_4");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_5;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_5
        {
            get { return _CylSkipOrderLvl1_5; }
            set
            {
                _CylSkipOrderLvl1_5 = value;
                OnPropertyChanged("CylSkipOrderLvl1_5");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_6;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_6
        {
            get { return _CylSkipOrderLvl1_6; }
            set
            {
                _CylSkipOrderLvl1_6 = value;
                OnPropertyChanged("CylSkipOrderLvl1_6");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_7;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_7
        {
            get { return _CylSkipOrderLvl1_7; }
            set
            {
                _CylSkipOrderLvl1_7 = value;
                OnPropertyChanged("CylSkipOrderLvl1_7");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_8;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_8
        {
            get { return _CylSkipOrderLvl1_8; }
            set
            {
                _CylSkipOrderLvl1_8 = value;
                OnPropertyChanged("CylSkipOrderLvl1_8");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_9;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_9
        {
            get { return _CylSkipOrderLvl1_9; }
            set
            {
                _CylSkipOrderLvl1_9 = value;
                OnPropertyChanged("CylSkipOrderLvl1_9");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_10;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_10
        {
            get { return _CylSkipOrderLvl1_10; }
            set
            {
                _CylSkipOrderLvl1_10 = value;
                OnPropertyChanged("CylSkipOrderLvl1_10");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_11;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_11
        {
            get { return _CylSkipOrderLvl1_11; }
            set
            {
                _CylSkipOrderLvl1_11 = value;
                OnPropertyChanged("CylSkipOrderLvl1_11");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_12;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_12
        {
            get { return _CylSkipOrderLvl1_12; }
            set
            {
                _CylSkipOrderLvl1_12 = value;
                OnPropertyChanged("CylSkipOrderLvl1_12");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_13;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_13
        {
            get { return _CylSkipOrderLvl1_13; }
            set
            {
                _CylSkipOrderLvl1_13 = value;
                OnPropertyChanged("CylSkipOrderLvl1_13");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_14;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_14
        {
            get { return _CylSkipOrderLvl1_14; }
            set
            {
                _CylSkipOrderLvl1_14 = value;
                OnPropertyChanged("CylSkipOrderLvl1_14");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_15;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_15
        {
            get { return _CylSkipOrderLvl1_15; }
            set
            {
                _CylSkipOrderLvl1_15 = value;
                OnPropertyChanged("CylSkipOrderLvl1_15");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_16;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_16
        {
            get { return _CylSkipOrderLvl1_16; }
            set
            {
                _CylSkipOrderLvl1_16 = value;
                OnPropertyChanged("CylSkipOrderLvl1_16");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_17;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_17
        {
            get { return _CylSkipOrderLvl1_17; }
            set
            {
                _CylSkipOrderLvl1_17 = value;
                OnPropertyChanged("CylSkipOrderLvl1_17");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_18;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_18
        {
            get { return _CylSkipOrderLvl1_18; }
            set
            {
                _CylSkipOrderLvl1_18 = value;
                OnPropertyChanged("CylSkipOrderLvl1_18");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl1_19;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl1_19
        {
            get { return _CylSkipOrderLvl1_19; }
            set
            {
                _CylSkipOrderLvl1_19 = value;
                OnPropertyChanged("CylSkipOrderLvl1_19");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_0;
        /// <summary>
        /// Level 2 of the skip-order table, entries 0 to 19.
        /// </summary>
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_0
        {
            get { return _CylSkipOrderLvl2_0; }
            set
            {
                _CylSkipOrderLvl2_0 = value;
                OnPropertyChanged("CylSkipOrderLvl2_0");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_1;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_1
        {
            get { return _CylSkipOrderLvl2_1; }
            set
            {
                _CylSkipOrderLvl2_1 = value;
                OnPropertyChanged("CylSkipOrderLvl2_1");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_2;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_2
        {
            get { return _CylSkipOrderLvl2_2; }
            set
            {
                _CylSkipOrderLvl2_2 = value;
                OnPropertyChanged("CylSkipOrderLvl2_2");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_3;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_3
        {
            get { return _CylSkipOrderLvl2_3; }
            set
            {
                _CylSkipOrderLvl2_3 = value;
                OnPropertyChanged("CylSkipOrderLvl2_3");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_4;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_4
        {
            get { return _CylSkipOrderLvl2_4; }
            set
            {
                _CylSkipOrderLvl2_4 = value;
                OnPropertyChanged("CylSkipOrderLvl2_4");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_5;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_5
        {
            get { return _CylSkipOrderLvl2_5; }
            set
            {
                _CylSkipOrderLvl2_5 = value;
                OnPropertyChanged("CylSkipOrderLvl2_5");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_6;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_6
        {
            get { return _CylSkipOrderLvl2_6; }
            set
            {
                _CylSkipOrderLvl2_6 = value;
                OnPropertyChanged("CylSkipOrderLvl2_6");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_7;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_7
        {
            get { return _CylSkipOrderLvl2_7; }
            set
            {
                _CylSkipOrderLvl2_7 = value;
                OnPropertyChanged("CylSkipOrderLvl2_7");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_8;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_8
        {
            get { return _CylSkipOrderLvl2_8; }
            set
            {
                _CylSkipOrderLvl2_8 = value;
                OnPropertyChanged("CylSkipOrderLvl2_8");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_9;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_9
        {
            get { return _CylSkipOrderLvl2_9; }
            set
            {
                _CylSkipOrderLvl2_9 = value;
                OnPropertyChanged("CylSkipOrderLvl2_9");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_10;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_10
        {
            get { return _CylSkipOrderLvl2_10; }
            set
            {
                _CylSkipOrderLvl2_10 = value;
                OnPropertyChanged("CylSkipOrderLvl2_10");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_11;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_11
        {
            get { return _CylSkipOrderLvl2_11; }
            set
            {
                _CylSkipOrderLvl2_11 = value;
                OnPropertyChanged("CylSkipOrderLvl2_11");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_12;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_12
        {
            get { return _CylSkipOrderLvl2_12; }
            set
            {
                _CylSkipOrderLvl2_12 = value;
                OnPropertyChanged("CylSkipOrderLvl2_12");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_13;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_13
        {
            get { return _CylSkipOrderLvl2_13; }
            set
            {
                _CylSkipOrderLvl2_13 = value;
                OnPropertyChanged("CylSkipOrderLvl2_13");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_14;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_14
        {
            get { return _CylSkipOrderLvl2_14; }
            set
            {
                _CylSkipOrderLvl2_14 = value;
                OnPropertyChanged("CylSkipOrderLvl2_14");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_15;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_15
        {
            get { return _CylSkipOrderLvl2_15; }
            set
            {
                _CylSkipOrderLvl2_15 = value;
                OnPropertyChanged("CylSkipOrderLvl2_15");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_16;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_16
        {
            get { return _CylSkipOrderLvl2_16; }
            set
            {
                _CylSkipOrderLvl2_16 = value;
                OnPropertyChanged("CylSkipOrderLvl2_16");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_17;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_17
        {
            get { return _CylSkipOrderLvl2_17; }
            set
            {
                _CylSkipOrderLvl2_17 = value;
                OnPropertyChanged("CylSkipOrderLvl2_17");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_18;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_18
        {
            get { return _CylSkipOrderLvl2_18; }
            set
            {
                _CylSkipOrderLvl2_18 = value;
                OnPropertyChanged("CylSkipOrderLvl2_18");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl2_19;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl2_19
        {
            get { return _CylSkipOrderLvl2_19; }
            set
            {
                _CylSkipOrderLvl2_19 = value;
                OnPropertyChanged("CylSkipOrderLvl2_19");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_0;
        /// <summary>
        /// Level 3 of the skip-order table, entries 0 to 19.
        /// </summary>
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_0
        {
            get { return _CylSkipOrderLvl3_0; }
            set
            {
                _CylSkipOrderLvl3_0 = value;
                OnPropertyChanged("CylSkipOrderLvl3_0");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_1;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_1
        {
            get { return _CylSkipOrderLvl3_1; }
            set
            {
                _CylSkipOrderLvl3_1 = value;
                OnPropertyChanged("CylSkipOrderLvl3_1");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_2;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_2
        {
            get { return _CylSkipOrderLvl3_2; }
            set
            {
                _CylSkipOrderLvl3_2 = value;
                OnPropertyChanged("CylSkipOrderLvl3_2");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_3;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_3
        {
            get { return _CylSkipOrderLvl3_3; }
            set
            {
                _CylSkipOrderLvl3_3 = value;
                OnPropertyChanged("CylSkipOrderLvl3_3");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_4;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_4
        {
            get { return _CylSkipOrderLvl3_4; }
            set
            {
                _CylSkipOrderLvl3_4 = value;
                OnPropertyChanged("CylSkipOrderLvl3_4");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_5;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_5
        {
            get { return _CylSkipOrderLvl3_5; }
            set
            {
                _CylSkipOrderLvl3_5 = value;
                OnPropertyChanged("CylSkipOrderLvl3_5");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_6;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_6
        {
            get { return _CylSkipOrderLvl3_6; }
            set
            {
                _CylSkipOrderLvl3_6 = value;
                OnPropertyChanged("CylSkipOrderLvl3_6");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_7;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_7
        {
            get { return _CylSkipOrderLvl3_7; }
            set
            {
                _CylSkipOrderLvl3_7 = value;
                OnPropertyChanged("CylSkipOrderLvl3_7");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_8;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_8
        {
            get { return _CylSkipOrderLvl3_8; }
            set
            {
                _CylSkipOrderLvl3_8 = value;
                OnPropertyChanged("CylSkipOrderLvl3_8");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_9;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_9
        {
            get { return _CylSkipOrderLvl3_9; }
            set
            {
                _CylSkipOrderLvl3_9 = value;
                OnPropertyChanged("CylSkipOrderLvl3_9");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_10;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_10
        {
            get { return _CylSkipOrderLvl3_10; }
            set
            {
                _CylSkipOrderLvl3_10 = value;
                OnPropertyChanged("CylSkipOrderLvl3_10");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_11;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_11
        {
            get { return _CylSkipOrderLvl3_11; }
            set
            {
                _CylSkipOrderLvl3_11 = value;
                OnPropertyChanged("CylSkipOrderLvl3_11");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_12;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_12
        {
            get { return _CylSkipOrderLvl3_12; }
            set
            {
                _CylSkipOrderLvl3_12 = value;
                OnPropertyChanged("CylSkipOrderLvl3_12");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_13;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_13
        {
            get { return _CylSkipOrderLvl3_13; }
            set
            {
                _CylSkipOrderLvl3_13 = value;
                OnPropertyChanged("CylSkipOrderLvl3_13");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_14;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_14
        {
            get { return _CylSkipOrderLvl3_14; }
            set
            {
                _CylSkipOrderLvl3_14 = value;
                OnPropertyChanged("CylSkipOrderLvl3_14");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_15;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_15
        {
            get { return _CylSkipOrderLvl3_15; }
            set
            {
                _CylSkipOrderLvl3_15 = value;
                OnPropertyChanged("CylSkipOrderLvl3_15");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_16;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_16
        {
            get { return _CylSkipOrderLvl3_16; }
            set
            {
                _CylSkipOrderLvl3_16 = value;
                OnPropertyChanged("CylSkipOrderLvl3_16");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_17;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_17
        {
            get { return _CylSkipOrderLvl3_17; }
            set
            {
                _CylSkipOrderLvl3_17 = value;
                OnPropertyChanged("CylSkipOrderLvl3_17");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_18;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_18
        {
            get { return _CylSkipOrderLvl3_18; }
            set
            {
                _CylSkipOrderLvl3_18 = value;
                OnPropertyChanged("CylSkipOrderLvl3_18");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl3_19;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl3_19
        {
            get { return _CylSkipOrderLvl3_19; }
            set
            {
                _CylSkipOrderLvl3_19 = value;
                OnPropertyChanged("CylSkipOrderLvl3_19");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_0;
        /// <summary>
        /// Level 4, the last skip-order level; its entry 19 is bound just before the firing order.
        /// </summary>
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_0
        {
            get { return _CylSkipOrderLvl4_0; }
            set
            {
                _CylSkipOrderLvl4_0 = value;
                OnPropertyChanged("CylSkipOrderLvl4_0");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_1;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_1
        {
            get { return _CylSkipOrderLvl4_1; }
            set
            {
                _CylSkipOrderLvl4_1 = value;
                OnPropertyChanged("CylSkipOrderLvl4_1");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_2;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_2
        {
            get { return _CylSkipOrderLvl4_2; }
            set
            {
                _CylSkipOrderLvl4_2 = value;
                OnPropertyChanged("CylSkipOrderLvl4_2");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_3;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_3
        {
            get { return _CylSkipOrderLvl4_3; }
            set
            {
                _CylSkipOrderLvl4_3 = value;
                OnPropertyChanged("CylSkipOrderLvl4_3");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_4;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_4
        {
            get { return _CylSkipOrderLvl4_4; }
            set
            {
                _CylSkipOrderLvl4_4 = value;
                OnPropertyChanged("CylSkipOrderLvl4_4");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_5;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_5
        {
            get { return _CylSkipOrderLvl4_5; }
            set
            {
                _CylSkipOrderLvl4_5 = value;
                OnPropertyChanged("CylSkipOrderLvl4_5");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_6;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_6
        {
            get { return _CylSkipOrderLvl4_6; }
            set
            {
                _CylSkipOrderLvl4_6 = value;
                OnPropertyChanged("CylSkipOrderLvl4_6");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_7;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_7
        {
            get { return _CylSkipOrderLvl4_7; }
            set
            {
                _CylSkipOrderLvl4_7 = value;
                OnPropertyChanged("CylSkipOrderLvl4_7");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_8;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_8
        {
            get { return _CylSkipOrderLvl4_8; }
            set
            {
                _CylSkipOrderLvl4_8 = value;
                OnPropertyChanged("CylSkipOrderLvl4_8");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_9;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_9
        {
            get { return _CylSkipOrderLvl4_9; }
            set
            {
                _CylSkipOrderLvl4_9 = value;
                OnPropertyChanged("CylSkipOrderLvl4_9");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_10;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_10
        {
            get { return _CylSkipOrderLvl4_10; }
            set
            {
                _CylSkipOrderLvl4_10 = value;
                OnPropertyChanged("CylSkipOrderLvl4_10");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_11;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_11
        {
            get { return _CylSkipOrderLvl4_11; }
            set
            {
                _CylSkipOrderLvl4_11 = value;
                OnPropertyChanged("CylSkipOrderLvl4_11");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_12;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_12
        {
            get { return _CylSkipOrderLvl4_12; }
            set
            {
                _CylSkipOrderLvl4_12 = value;
                OnPropertyChanged("CylSkipOrderLvl4_12");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_13;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_13
        {
            get { return _CylSkipOrderLvl4_13; }
            set
            {
                _CylSkipOrderLvl4_13 = value;
                OnPropertyChanged("CylSkipOrderLvl4_13");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_14;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_14
        {
            get { return _CylSkipOrderLvl4_14; }
            set
            {
                _CylSkipOrderLvl4_14 = value;
                OnPropertyChanged("CylSkipOrderLvl4_14");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_15;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_15
        {
            get { return _CylSkipOrderLvl4_15; }
            set
            {
                _CylSkipOrderLvl4_15 = value;
                OnPropertyChanged("CylSkipOrderLvl4_15");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_16;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_16
        {
            get { return _CylSkipOrderLvl4_16; }
            set
            {
                _CylSkipOrderLvl4_16 = value;
                OnPropertyChanged("CylSkipOrderLvl4_16");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_17;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_17
        {
            get { return _CylSkipOrderLvl4_17; }
            set
            {
                _CylSkipOrderLvl4_17 = value;
                OnPropertyChanged("CylSkipOrderLvl4_17");
            }
        }
        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_18;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_18
        {
            get { return _CylSkipOrderLvl4_18; }
            set
            {
                _CylSkipOrderLvl4_18 = value;
                OnPropertyChanged("CylSkipOrderLvl4_18");
            }
        }

        /// <summary>
        /// Set minimum active time on doser control signal
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylSkipOrderLvl4_19;
        public LorvoRix.Common.Symbol<int> CylSkipOrderLvl4_19
        {
            get { return _CylSkipOrderLvl4_19; }
            set
            {
                _CylSkipOrderLvl4_19 = value;
                OnPropertyChanged("CylSkipOrderLvl4_19");
            }
        }

        /// <summary>
        /// CylFireOrder0, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder0;
        /// <summary>
        /// CylFireOrder0 to CylFireOrder19 are twenty entries, the same count as the Bias symbols
        /// and as each skip-order level, and equal to the largest count offered in NoOfCylList.
        /// </summary>
        public LorvoRix.Common.Symbol<int> CylFireOrder0
        {
            get { return _CylFireOrder0; }
            set
            {
                _CylFireOrder0 = value;
                OnPropertyChanged("CylFireOrder0");
            }
        }
        /// <summary>
        /// CylFireOrder1, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder1;
        public LorvoRix.Common.Symbol<int> CylFireOrder1
        {
            get { return _CylFireOrder1; }
            set
            {
                _CylFireOrder1 = value;
                OnPropertyChanged("CylFireOrder1");
            }
        }

        /// <summary>
        /// CylFireOrder2, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder2;
        public LorvoRix.Common.Symbol<int> CylFireOrder2
        {
            get { return _CylFireOrder2; }
            set
            {
                _CylFireOrder2 = value;
                OnPropertyChanged("CylFireOrder2");
            }
        }
        /// <summary>
        /// CylFireOrder3, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder3;
        public LorvoRix.Common.Symbol<int> CylFireOrder3
        {
            get { return _CylFireOrder3; }
            set
            {
                _CylFireOrder3 = value;
                OnPropertyChanged("CylFireOrder3");
            }
        }

        /// <summary>
        /// CylFireOrder4, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder4;
        public LorvoRix.Common.Symbol<int> CylFireOrder4
        {
            get { return _CylFireOrder4; }
            set
            {
                _CylFireOrder4 = value;
                OnPropertyChanged("CylFireOrder4");
            }
        }
        /// <summary>
        /// CylFireOrder5, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder5;
        public LorvoRix.Common.Symbol<int> CylFireOrder5
        {
            get { return _CylFireOrder5; }
            set
            {
                _CylFireOrder5 = value;
                OnPropertyChanged("CylFireOrder5");
            }
        }

        /// <summary>
        /// CylFireOrder6, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder6;
        public LorvoRix.Common.Symbol<int> CylFireOrder6
        {
            get { return _CylFireOrder6; }
            set
            {
                _CylFireOrder6 = value;
                OnPropertyChanged("CylFireOrder6");
            }
        }
        /// <summary>
        /// CylFireOrder7, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder7;
        public LorvoRix.Common.Symbol<int> CylFireOrder7
        {
            get { return _CylFireOrder7; }
            set
            {
                _CylFireOrder7 = value;
                OnPropertyChanged("CylFireOrder7");
            }
        }

        /// <summary>
        /// CylFireOrder8, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder8;
        public LorvoRix.Common.Symbol<int> CylFireOrder8
        {
            get { return _CylFireOrder8; }
            set
            {
                _CylFireOrder8 = value;
                OnPropertyChanged("CylFireOrder8");
            }
        }
        /// <summary>
        /// CylFireOrder9, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder9;
        public LorvoRix.Common.Symbol<int> CylFireOrder9
        {
            get { return _CylFireOrder9; }
            set
            {
                _CylFireOrder9 = value;
                OnPropertyChanged("CylFireOrder9");
            }
        }

        /// <summary>
        /// CylFireOrder10, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder10;
        public LorvoRix.Common.Symbol<int> CylFireOrder10
        {
            get { return _CylFireOrder10; }
            set
            {
                _CylFireOrder10 = value;
                OnPropertyChanged("CylFireOrder10");
            }
        }
        /// <summary>
        /// CylFireOrder11, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder11;
        public LorvoRix.Common.Symbol<int> CylFireOrder11
        {
            get { return _CylFireOrder11; }
            set
            {
                _CylFireOrder11 = value;
                OnPropertyChanged("CylFireOrder11");
            }
        }

        /// <summary>
        /// CylFireOrder12, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder12;
        public LorvoRix.Common.Symbol<int> CylFireOrder12
        {
            get { return _CylFireOrder12; }
            set
            {
                _CylFireOrder12 = value;
                OnPropertyChanged("CylFireOrder12");
            }
        }
        /// <summary>
        /// CylFireOrder13, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder13;
        public LorvoRix.Common.Symbol<int> CylFireOrder13
        {
            get { return _CylFireOrder13; }
            set
            {
                _CylFireOrder13 = value;
                OnPropertyChanged("CylFireOrder13");
            }
        }

        /// <summary>
        /// CylFireOrder14, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder14;
        public LorvoRix.Common.Symbol<int> CylFireOrder14
        {
            get { return _CylFireOrder14; }
            set
            {
                _CylFireOrder14 = value;
                OnPropertyChanged("CylFireOrder14");
            }
        }
        /// <summary>
        /// CylFireOrder15, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder15;
        public LorvoRix.Common.Symbol<int> CylFireOrder15
        {
            get { return _CylFireOrder15; }
            set
            {
                _CylFireOrder15 = value;
                OnPropertyChanged("CylFireOrder15");
            }
        }

        /// <summary>
        /// CylFireOrder16, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder16;
        public LorvoRix.Common.Symbol<int> CylFireOrder16
        {
            get { return _CylFireOrder16; }
            set
            {
                _CylFireOrder16 = value;
                OnPropertyChanged("CylFireOrder16");
            }
        }
        /// <summary>
        /// CylFireOrder17, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder17;
        public LorvoRix.Common.Symbol<int> CylFireOrder17
        {
            get { return _CylFireOrder17; }
            set
            {
                _CylFireOrder17 = value;
                OnPropertyChanged("CylFireOrder17");
            }
        }

        /// <summary>
        /// CylFireOrder18, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder18;
        public LorvoRix.Common.Symbol<int> CylFireOrder18
        {
            get { return _CylFireOrder18; }
            set
            {
                _CylFireOrder18 = value;
                OnPropertyChanged("CylFireOrder18");
            }
        }
        /// <summary>
        /// CylFireOrder19, Cylinderfiringorder
        /// </summary>
        private LorvoRix.Common.Symbol<int> _CylFireOrder19;
        public LorvoRix.Common.Symbol<int> CylFireOrder19
        {
            get { return _CylFireOrder19; }
            set
            {
                _CylFireOrder19 = value;
                OnPropertyChanged("CylFireOrder19");
            }
        }

        /// <summary>
        /// NoOfCylSelected replaces the collection rather than editing it, so this setter's
        /// PropertyChanged is what makes the view show the new list.
        /// </summary>
        public ObservableCollection<FiringPattern> FirPatterns
        {
            get { return _FirPatterns; }
            set
            {
                _FirPatterns = value;
                OnPropertyChanged("FirPatterns");
            }
        }

        #endregion


        private bool _Conversion;
        /// <summary>
        /// One of the two flags encoded into HyperBalanceConfig. A change reaches the device only
        /// after LostControlFocus marks an edit and the next dynamicUpdate writes the items.
        /// </summary>
        public bool Conversion
        {
            get { return _Conversion; }
            set
            {
                _Conversion = value;
                OnPropertyChanged("Conversion");
            }
        }

        private bool _HB1;
        /// <summary>
        /// The other flag of the HyperBalanceConfig pair. GetHyperBalanceConf overwrites it
        /// whenever the symbol is decoded, so a change not yet written can be replaced by the
        /// device's value.
        /// </summary>
        public bool HB1
        {
            get { return _HB1; }
            set
            {
                _HB1 = value;
                OnPropertyChanged("HB1");
            }
        }

        #endregion
        #endregion

        #region private methods


        /// <summary>
        /// Syncs the view model with the device; what it does depends on the flags. A pending edit
        /// first encodes HB1 and Conversion into HyperBalanceConfig, even with no device selected.
        /// With uploading on, a device selected and an A2L file reported, it checks the connection,
        /// writes every calibration item when an edit is pending, reads them all back unless a
        /// control has focus, and decodes HyperBalanceConfig again. The pending flag is cleared at
        /// both returns.
        /// </summary>
        public void dynamicUpdate()
        {
            // Encoding comes before the gate below, so HyperBalanceConfig.Value changes locally
            // even when nothing can be written.
            if (_ControlHasLostFocus)
            {
                SetHyperBalanceConf();
               
            }


            // All three conditions must hold; for example, after Offline _isUpload is false and
            // only the local encode above runs.
            if (_isUpload && SelectedDevice != null && _a2lFileLoaded)
            {
                //check for connection
                if (!_communicationService.GetChannel(SelectedDevice).CheckConnection())
                {
                    // A lost connection turns uploading off and drops the pending edit, so values
                    // changed meanwhile are not written once the connection returns. A connect or
                    // uploaded-items event has to set _isUpload again.
                    _isUpload = false;
                    _ControlHasLostFocus = false;
                    return;
                }

                //read configuration item from device
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is SdmConfigurationItem).Select(i => i as SdmConfigurationItem).SingleOrDefault();


                //write to device
                if (_ControlHasLostFocus)
                    foreach (Item item in SelectedDevice.GetCalibrationItems())
                    {
                        // Writes come before reads, so the reads that follow return the values
                        // just sent instead of replacing them with the device's older state.
                        _communicationService.GetChannel(SelectedDevice).WriteItem(item);
                    }

                //read from device
                if (!_ControlHasFocus)
                    foreach (Item item in SelectedDevice.GetCalibrationItems())
                    {
                        // Skipped while a control has focus, so the device's copy does not replace
                        // a value being edited. After LostControlFocus the flag is false and the
                        // read runs.
                        _communicationService.GetChannel(SelectedDevice).ReadItem(item);
                    }

                // Decoding after the reads lets HB1 and Conversion show what the device now holds;
                // values outside 0 to 3 leave them unchanged.
                GetHyperBalanceConf();

            }
            //update the values
            _ControlHasLostFocus = false;
        }

        /// <summary>
        /// Called when an editing control loses focus. It copies the five fuel-duration and five
        /// engine-load step/data pairs into their collections, then marks focus as gone and an edit
        /// as pending, so the next dynamicUpdate writes and then reads back.
        /// </summary>
        public void LostControlFocus()
        {
            // Checking FuelDurStep also covers EngLoadData, since SetConfigItemsValues creates
            // both collections in the same call. Before any configuration is bound both are null,
            // and only the flags below change.
            if (FuelDurStep != null)
            {
                // Assigning by index raises a Replace change on the collection, so bound views see
                // the new pair. For example, FuelDurStep2.Value 40 with FuelDurData2.Value 1.5
                // gives the pair (40, 1.5) at index 2.
                FuelDurStep[0] = new KeyValuePair<int, float>(FuelDurStep0.Value, FuelDurData0.Value);
                FuelDurStep[1] = new KeyValuePair<int, float>(FuelDurStep1.Value, FuelDurData1.Value);
                FuelDurStep[2] = new KeyValuePair<int, float>(FuelDurStep2.Value, FuelDurData2.Value);
                FuelDurStep[3] = new KeyValuePair<int, float>(FuelDurStep3.Value, FuelDurData3.Value);
                FuelDurStep[4] = new KeyValuePair<int, float>(FuelDurStep4.Value, FuelDurData4.Value);

                // Same refresh for the engine-load table, with EngLoadStepN as Key and
                // EngLoadDataN as Value.
                EngLoadData[0] = new KeyValuePair<int, float>(EngLoadStep0.Value, EngLoadData0.Value);
                EngLoadData[1] = new KeyValuePair<int, float>(EngLoadStep1.Value, EngLoadData1.Value);
                EngLoadData[2] = new KeyValuePair<int, float>(EngLoadStep2.Value, EngLoadData2.Value);
                EngLoadData[3] = new KeyValuePair<int, float>(EngLoadStep3.Value, EngLoadData3.Value);
                EngLoadData[4] = new KeyValuePair<int, float>(EngLoadStep4.Value, EngLoadData4.Value);
            }


            // Both flags change together so that the next dynamicUpdate both writes and reads.
            _ControlHasFocus = false;
            _ControlHasLostFocus = true;
        }

        /// <summary>
        /// From here until LostControlFocus, dynamicUpdate still writes pending edits but no longer
        /// reads items back.
        /// </summary>
        public void GotControlFocus()
        {
            _ControlHasFocus = true;
        }

        /// <summary>
        /// Encodes the two flags into HyperBalanceConfig: HB1 picks 2 or 3, its absence picks 0 or
        /// 1, and Conversion takes the lower value of each pair. For example, HB1 true with
        /// Conversion false gives 3, and HB1 false with Conversion true gives 0. Nothing is written
        /// while the symbol is null.
        /// </summary>
        private void SetHyperBalanceConf()
        {
            if (HyperBalanceConfig != null)
                if (HB1)
                    if (Conversion)
                        HyperBalanceConfig.Value = 2;
                    else
                        HyperBalanceConfig.Value = 3;
                else if (Conversion)
                    HyperBalanceConfig.Value = 0;
                else
                    HyperBalanceConfig.Value = 1;
        }

        /// <summary>
        /// Inverse of SetHyperBalanceConf, so all four flag combinations round-trip: encoding HB1
        /// true and Conversion true stores 2, and decoding 2 restores the same pair. Each
        /// assignment raises PropertyChanged even when the flag is unchanged.
        /// </summary>
        private void GetHyperBalanceConf()
        {
            if (HyperBalanceConfig != null)
                switch (HyperBalanceConfig.Value)
                {
                    case 0:
                        HB1 = false;
                        Conversion = true;
                        break;
                    case 1:
                        HB1 = false;
                        Conversion = false;
                        break;
                    case 2:
                        HB1 = true;
                        Conversion = true;
                        break;
                    case 3:
                        HB1 = true;
                        Conversion = false;
                        break;
                    // Values outside 0 to 3 leave both flags as they were; the next
                    // SetHyperBalanceConf then replaces such a value with one from 0 to 3.
                    default:
                        break;

                }
        }

        /// <summary>
        /// Publishes the exception unchanged on the shared aggregator; this class does not
        /// subscribe to the event itself.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }

        /// <summary>
        /// Same forwarding, for general communication exceptions.
        /// </summary>
        public void sendCommunicationEvent(CommunicationException ex)
        {
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
        }

        /// <summary>
        /// gets the value for a symbol
        /// </summary>
        /// <param name="Symbol"></param>
        /// <returns></returns>
        private string GetValFromSymbol(string Symbol)
        {
            // Asks the channel for the target-side name of the symbol and then reads that name,
            // passing false through. Both lookups use the current SelectedDevice, read once
            // through the property and once through its field.
            string SymbolTargetName = _communicationService.GetChannel(SelectedDevice).GetSymbolTargetName(Symbol);

            return _communicationService.GetChannel(_selectedDevice).Read(SymbolTargetName, false);
        }

        /// <summary>
        /// Binds every Symbol property to the matching symbol of the given configuration item, in
        /// an order where some steps rely on earlier ones. FunctionMode comes before
        /// FunctionModeIndex, HyperBalanceConfig before GetHyperBalanceConf, and each set of five
        /// step and five data symbols before the collection built from their values. A null item
        /// throws at the first line.
        /// </summary>
        private void SetConfigItemsValues(SdmConfigurationItem configurationItem)
        {
            this.EndOfAdmEnable = configurationItem.EndOfAdmEnable;
            // Must come before the index assignment below, whose setter writes through
            // FunctionMode.
            this.FunctionMode = configurationItem.FunctionMode;
            //FunctionModeList is initialy filled on class creation, set the function mode index to the value read from target (0 Norm, 1 Dual ...)
            this.FunctionModeIndex = configurationItem.FunctionMode.Value;
            // EngineType through MapFuelDur are plain one-to-one copies with no order dependency.
            this.EngineType = configurationItem.EngineType;
            this.CogsOnCrank = configurationItem.CogsOnCrank;
            this.ResetPos = configurationItem.ResetPos;
            this.CrankInjDur = configurationItem.CrankInjDur;
            this.MaxDur = configurationItem.MaxDur;
            this.EspdSpMax = configurationItem.EspdSpMax;
            this.EspdSpMin = configurationItem.EspdSpMin;
            this.EspdSpVia420 = configurationItem.EspdSpVia420;
            this.InjDurMax = configurationItem.InjDurMax;
            this.InjDurMin = configurationItem.InjDurMin;
            this.Disable420 = configurationItem.Disable420;
            this.MapFuelDur = configurationItem.MapFuelDur;
            this.BoostCtrlCmd = configurationItem.BoostCtrlCmd;
            // BoostDuration through PullInTime are the six channel-A symbols that SetCalibration's
            // presets overwrite.
            this.BoostDuration = configurationItem.BoostDuration;
            this.PullInCurrent = configurationItem.PullInCurrent;
            this.HoldCurrent = configurationItem.HoldCurrent;
            this.HystCurrent = configurationItem.HystCurrent;
            this.ScTreshold = configurationItem.ScTreshold;
            this.PullInTime = configurationItem.PullInTime;
            this.MinDurOlDiag = configurationItem.MinDurOlDiag;
            // The channel-B group: the symbols SetCalibrationB writes, plus the B injection limits
            // and MapFuelDurB.
            this.BoostDurationB = configurationItem.BoostDurationB;
            this.PullInCurrentB = configurationItem.PullInCurrentB;
            this.HoldCurrentB = configurationItem.HoldCurrentB;
            this.HystCurrentB = configurationItem.HystCurrentB;
            this.ScTresholdB = configurationItem.ScTresholdB;
            this.PullInTimeB = configurationItem.PullInTimeB;
            this.InjDurMaxB = configurationItem.InjDurMaxB;
            this.InjDurMinB = configurationItem.InjDurMinB;
            this.MapFuelDurB = configurationItem.MapFuelDurB;
            // From StartRpm to AstkInjDurCmd the copies are independent of one another.
            this.StartRpm = configurationItem.StartRpm;
            this.StopRpm = configurationItem.StopRpm;
            this.DeltaTeeth = configurationItem.DeltaTeeth;
            this.EngStandStillForRst = configurationItem.EngStandStillForRst;
            this.RunEntrySpeed = configurationItem.RunEntrySpeed;
            this.OverrunEntrySpeed = configurationItem.OverrunEntrySpeed;
            this.StopEntrySpeed = configurationItem.StopEntrySpeed;
            this.OverrunExitSpeed = configurationItem.OverrunExitSpeed;
            this.InitEntrySpeed = configurationItem.InitEntrySpeed;
            this.EsgDisable = configurationItem.EsgDisable;
            this.FuelActMax = configurationItem.FuelActMax;
            this.FuelActMin = configurationItem.FuelActMin;
            this.FuelSlewDecRate = configurationItem.FuelSlewDecRate;
            this.FuelSlewIncRate = configurationItem.FuelSlewIncRate;
            this.PidKd = configurationItem.PidKd;
            this.PidKi = configurationItem.PidKi;
            this.PidKp = configurationItem.PidKp;
            this.SpMax = configurationItem.SpMax;
            this.SpMin = configurationItem.SpMin;
            this.SpSlewDecRate = configurationItem.SpSlewDecRate;
            this.SpSlewIncRate = configurationItem.SpSlewIncRate;
            this.Droop = configurationItem.Droop;
            this.DroopEnable = configurationItem.DroopEnable;
            this.PidKdDroop = configurationItem.PidKdDroop;
            this.PidKiDroop = configurationItem.PidKiDroop;
            this.PidKpDroop = configurationItem.PidKpDroop;
            this.MapEngLoad = configurationItem.MapEngLoad;
            this.EngLoadMin = configurationItem.EngLoadMin;
            this.EngLoadMax = configurationItem.EngLoadMax;
            this.AstkActivationTime = configurationItem.AstkActivationTime;
            this.AstkPullInCurrent = configurationItem.AstkPullInCurrent;
            this.AstkHoldCurrent = configurationItem.AstkHoldCurrent;
            this.AstkHystCurrent = configurationItem.AstkHystCurrent;
            this.AstkMaxCurrent = configurationItem.AstkMaxCurrent;
            this.AstkInjDurCmd = configurationItem.AstkInjDurCmd;

            // Bound before decoding, so HB1 and Conversion come from this device's symbol rather
            // than from the one bound before.
            this.HyperBalanceConfig = configurationItem.HyperBalanceConfig;
            GetHyperBalanceConf();

            // The Modbus, test-mode and shutdown symbols are plain copies.
            this.ModbCh1Baud = configurationItem.ModbCh1Baud;
            this.ModbCh1Parity = configurationItem.ModbCh1Parity;
            this.ModbCh1NodeId = configurationItem.ModbCh1NodeId;
            this.ModbCh2Baud = configurationItem.ModbCh2Baud;
            this.ModbCh2Parity = configurationItem.ModbCh2Parity;
            this.ModbCh2NodeId = configurationItem.ModbCh2NodeId;
            this.TstMEnable = configurationItem.TstMEnable;
            this.TstMSolActFreq = configurationItem.TstMSolActFreq;
            this.TstMInjDur = configurationItem.TstMInjDur;
            this.ShtdnOn420 = configurationItem.ShtdnOn420;
            this.ShtdnOnInjFault = configurationItem.ShtdnOnInjFault;
            this.ConfShutOnOpen = configurationItem.ConfShutOnOpen;
            // The ten fuel-duration symbols are bound before the collection below, because its
            // pairs read their current .Value.
            this.FuelDurStep0 = configurationItem.FuelDurStep0;
            this.FuelDurStep1 = configurationItem.FuelDurStep1;
            this.FuelDurStep2 = configurationItem.FuelDurStep2;
            this.FuelDurStep3 = configurationItem.FuelDurStep3;
            this.FuelDurStep4 = configurationItem.FuelDurStep4;
            this.FuelDurData0 = configurationItem.FuelDurData0;
            this.FuelDurData1 = configurationItem.FuelDurData1;
            this.FuelDurData2 = configurationItem.FuelDurData2;
            this.FuelDurData3 = configurationItem.FuelDurData3;
            this.FuelDurData4 = configurationItem.FuelDurData4;

            // A new collection on each call, not a cleared one, so the view receives
            // PropertyChanged for FuelDurStep and the previous device's pairs are dropped. The
            // pairs go in index order 0 to 4, which LostControlFocus relies on.
            this.FuelDurStep = new ObservableCollection<KeyValuePair<int, float>>();
            this.FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep0.Value, FuelDurData0.Value));
            this.FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep1.Value, FuelDurData1.Value));
            this.FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep2.Value, FuelDurData2.Value));
            this.FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep3.Value, FuelDurData3.Value));
            this.FuelDurStep.Add(new KeyValuePair<int, float>(FuelDurStep4.Value, FuelDurData4.Value));

            // The engine-load symbols are bound before their collection for the same reason.
            this.EngLoadStep0 = configurationItem.EngLoadStep0;
            this.EngLoadStep1 = configurationItem.EngLoadStep1;
            this.EngLoadStep2 = configurationItem.EngLoadStep2;
            this.EngLoadStep3 = configurationItem.EngLoadStep3;
            this.EngLoadStep4 = configurationItem.EngLoadStep4;
            this.EngLoadData0 = configurationItem.EngLoadData0;
            this.EngLoadData1 = configurationItem.EngLoadData1;
            this.EngLoadData2 = configurationItem.EngLoadData2;
            this.EngLoadData3 = configurationItem.EngLoadData3;
            this.EngLoadData4 = configurationItem.EngLoadData4;

            // Built the same way as FuelDurStep: a new collection on each call, filled in index
            // order.
            this.EngLoadData = new ObservableCollection<KeyValuePair<int, float>>();
            this.EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep0.Value, EngLoadData0.Value));
            this.EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep1.Value, EngLoadData1.Value));
            this.EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep2.Value, EngLoadData2.Value));
            this.EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep3.Value, EngLoadData3.Value));
            this.EngLoadData.Add(new KeyValuePair<int, float>(EngLoadStep4.Value, EngLoadData4.Value));

            // The remaining copies (bias, limit, skip-order and firing-order symbols) have no
            // order dependency.
            this.Bias0 = configurationItem.Bias0;
            this.Bias1 = configurationItem.Bias1;
            this.Bias2 = configurationItem.Bias2;
            this.Bias3 = configurationItem.Bias3;
            this.Bias4 = configurationItem.Bias4;
            this.Bias5 = configurationItem.Bias5;
            this.Bias6 = configurationItem.Bias6;
            this.Bias7 = configurationItem.Bias7;
            this.Bias8 = configurationItem.Bias8;
            this.Bias9 = configurationItem.Bias9;
            this.Bias10 = configurationItem.Bias10;
            this.Bias11 = configurationItem.Bias11;
            this.Bias12 = configurationItem.Bias12;
            this.Bias13 = configurationItem.Bias13;
            this.Bias14 = configurationItem.Bias14;
            this.Bias15 = configurationItem.Bias15;
            this.Bias16 = configurationItem.Bias16;
            this.Bias17 = configurationItem.Bias17;
            this.Bias18 = configurationItem.Bias18;
            this.Bias19 = configurationItem.Bias19;
            this.ActiveLimitLvl1 = configurationItem.ActiveLimitLvl1;
            this.ActiveLimitLvl2 = configurationItem.ActiveLimitLvl2;
            this.ActiveLimitLvl3 = configurationItem.ActiveLimitLvl3;
            this.ActiveLimitLvl4 = configurationItem.ActiveLimitLvl4;
            this.PassiveLimitLvl1 = configurationItem.PassiveLimitLvl1;
            this.PassiveLimitLvl2 = configurationItem.PassiveLimitLvl2;
            this.PassiveLimitLvl3 = configurationItem.PassiveLimitLvl3;
            this.PassiveLimitLvl4 = configurationItem.PassiveLimitLvl4;
            this.SkipSylShiftCycleLvl1 = configurationItem.SkipSylShiftCycleLvl1;
            this.SkipSylShiftCycleLvl2 = configurationItem.SkipSylShiftCycleLvl2;
            this.SkipSylShiftCycleLvl3 = configurationItem.SkipSylShiftCycleLvl3;
            this.SkipSylShiftCycleLvl4 = configurationItem.SkipSylShiftCycleLvl4;
            // Level 1 skip-order entries 0 to 19; levels 2 to 4 follow in the same pattern.
            this.CylSkipOrderLvl1_0 = configurationItem.CylSkipOrderLvl1_0;
            this.CylSkipOrderLvl1_1 = configurationItem.CylSkipOrderLvl1_1;
            this.CylSkipOrderLvl1_2 = configurationItem.CylSkipOrderLvl1_2;
            this.CylSkipOrderLvl1_3 = configurationItem.CylSkipOrderLvl1_3;
            this.CylSkipOrderLvl1_4 = configurationItem.CylSkipOrderLvl1_4;
            this.CylSkipOrderLvl1_5 = configurationItem.CylSkipOrderLvl1_5;
            this.CylSkipOrderLvl1_6 = configurationItem.CylSkipOrderLvl1_6;
            this.CylSkipOrderLvl1_7 = configurationItem.CylSkipOrderLvl1_7;
            this.CylSkipOrderLvl1_8 = configurationItem.CylSkipOrderLvl1_8;
            this.CylSkipOrderLvl1_9 = configurationItem.CylSkipOrderLvl1_9;
            this.CylSkipOrderLvl1_10 = configurationItem.CylSkipOrderLvl1_10;
            this.CylSkipOrderLvl1_11 = configurationItem.CylSkipOrderLvl1_11;
            this.CylSkipOrderLvl1_12 = configurationItem.CylSkipOrderLvl1_12;
            this.CylSkipOrderLvl1_13 = configurationItem.CylSkipOrderLvl1_13;
            this.CylSkipOrderLvl1_14 = configurationItem.CylSkipOrderLvl1_14;
            this.CylSkipOrderLvl1_15 = configurationItem.CylSkipOrderLvl1_15;
            this.CylSkipOrderLvl1_16 = configurationItem.CylSkipOrderLvl1_16;
            this.CylSkipOrderLvl1_17 = configurationItem.CylSkipOrderLvl1_17;
            this.CylSkipOrderLvl1_18 = configurationItem.CylSkipOrderLvl1_18;
            this.CylSkipOrderLvl1_19 = configurationItem.CylSkipOrderLvl1_19;
            this.CylSkipOrderLvl2_0 = configurationItem.CylSkipOrderLvl2_0;
            this.CylSkipOrderLvl2_1 = configurationItem.CylSkipOrderLvl2_1;
            this.CylSkipOrderLvl2_2 = configurationItem.CylSkipOrderLvl2_2;
            this.CylSkipOrderLvl2_3 = configurationItem.CylSkipOrderLvl2_3;
            this.CylSkipOrderLvl2_4 = configurationItem.CylSkipOrderLvl2_4;
            this.CylSkipOrderLvl2_5 = configurationItem.CylSkipOrderLvl2_5;
            this.CylSkipOrderLvl2_6 = configurationItem.CylSkipOrderLvl2_6;
            this.CylSkipOrderLvl2_7 = configurationItem.CylSkipOrderLvl2_7;
            this.CylSkipOrderLvl2_8 = configurationItem.CylSkipOrderLvl2_8;
            this.CylSkipOrderLvl2_9 = configurationItem.CylSkipOrderLvl2_9;
            this.CylSkipOrderLvl2_10 = configurationItem.CylSkipOrderLvl2_10;
            this.CylSkipOrderLvl2_11 = configurationItem.CylSkipOrderLvl2_11;
            this.CylSkipOrderLvl2_12 = configurationItem.CylSkipOrderLvl2_12;
            this.CylSkipOrderLvl2_13 = configurationItem.CylSkipOrderLvl2_13;
            this.CylSkipOrderLvl2_14 = configurationItem.CylSkipOrderLvl2_14;
            this.CylSkipOrderLvl2_15 = configurationItem.CylSkipOrderLvl2_15;
            this.CylSkipOrderLvl2_16 = configurationItem.CylSkipOrderLvl2_16;
            this.CylSkipOrderLvl2_17 = configurationItem.CylSkipOrderLvl2_17;
            this.CylSkipOrderLvl2_18 = configurationItem.CylSkipOrderLvl2_18;
            this.CylSkipOrderLvl2_19 = configurationItem.CylSkipOrderLvl2_19;
            this.CylSkipOrderLvl3_0 = configurationItem.CylSkipOrderLvl3_0;
            this.CylSkipOrderLvl3_1 = configurationItem.CylSkipOrderLvl3_1;
            this.CylSkipOrderLvl3_2 = configurationItem.CylSkipOrderLvl3_2;
            this.CylSkipOrderLvl3_3 = configurationItem.CylSkipOrderLvl3_3;
            this.CylSkipOrderLvl3_4 = configurationItem.CylSkipOrderLvl3_4;
            this.CylSkipOrderLvl3_5 = configurationItem.CylSkipOrderLvl3_5;
            this.CylSkipOrderLvl3_6 = configurationItem.CylSkipOrderLvl3_6;
            this.CylSkipOrderLvl3_7 = configurationItem.CylSkipOrderLvl3_7;
            this.CylSkipOrderLvl3_8 = configurationItem.CylSkipOrderLvl3_8;
            this.CylSkipOrderLvl3_9 = configurationItem.CylSkipOrderLvl3_9;
            this.CylSkipOrderLvl3_10 = configurationItem.CylSkipOrderLvl3_10;
            this.CylSkipOrderLvl3_11 = configurationItem.CylSkipOrderLvl3_11;
            this.CylSkipOrderLvl3_12 = configurationItem.CylSkipOrderLvl3_12;
            this.CylSkipOrderLvl3_13 = configurationItem.CylSkipOrderLvl3_13;
            this.CylSkipOrderLvl3_14 = configurationItem.CylSkipOrderLvl3_14;
            this.CylSkipOrderLvl3_15 = configurationItem.CylSkipOrderLvl3_15;
            this.CylSkipOrderLvl3_16 = configurationItem.CylSkipOrderLvl3_16;
            this.CylSkipOrderLvl3_17 = configurationItem.CylSkipOrderLvl3_17;
            this.CylSkipOrderLvl3_18 = configurationItem.CylSkipOrderLvl3_18;
            this.CylSkipOrderLvl3_19 = configurationItem.CylSkipOrderLvl3_19;
            this.CylSkipOrderLvl4_0 = configurationItem.CylSkipOrderLvl4_0;
            this.CylSkipOrderLvl4_1 = configurationItem.CylSkipOrderLvl4_1;
            this.CylSkipOrderLvl4_2 = configurationItem.CylSkipOrderLvl4_2;
            this.CylSkipOrderLvl4_3 = configurationItem.CylSkipOrderLvl4_3;
            this.CylSkipOrderLvl4_4 = configurationItem.CylSkipOrderLvl4_4;
            this.CylSkipOrderLvl4_5 = configurationItem.CylSkipOrderLvl4_5;
            this.CylSkipOrderLvl4_6 = configurationItem.CylSkipOrderLvl4_6;
            this.CylSkipOrderLvl4_7 = configurationItem.CylSkipOrderLvl4_7;
            this.CylSkipOrderLvl4_8 = configurationItem.CylSkipOrderLvl4_8;
            this.CylSkipOrderLvl4_9 = configurationItem.CylSkipOrderLvl4_9;
            this.CylSkipOrderLvl4_10 = configurationItem.CylSkipOrderLvl4_10;
            this.CylSkipOrderLvl4_11 = configurationItem.CylSkipOrderLvl4_11;
            this.CylSkipOrderLvl4_12 = configurationItem.CylSkipOrderLvl4_12;
            this.CylSkipOrderLvl4_13 = configurationItem.CylSkipOrderLvl4_13;
            this.CylSkipOrderLvl4_14 = configurationItem.CylSkipOrderLvl4_14;
            this.CylSkipOrderLvl4_15 = configurationItem.CylSkipOrderLvl4_15;
            this.CylSkipOrderLvl4_16 = configurationItem.CylSkipOrderLvl4_16;
            this.CylSkipOrderLvl4_17 = configurationItem.CylSkipOrderLvl4_17;
            this.CylSkipOrderLvl4_18 = configurationItem.CylSkipOrderLvl4_18;
            this.CylSkipOrderLvl4_19 = configurationItem.CylSkipOrderLvl4_19;
            // The twenty firing-order entries are bound last.
            this.CylFireOrder0 = configurationItem.CylFireOrder0;
            this.CylFireOrder1 = configurationItem.CylFireOrder1;
            this.CylFireOrder2 = configurationItem.CylFireOrder2;
            this.CylFireOrder3 = configurationItem.CylFireOrder3;
            this.CylFireOrder4 = configurationItem.CylFireOrder4;
            this.CylFireOrder5 = configurationItem.CylFireOrder5;
            this.CylFireOrder6 = configurationItem.CylFireOrder6;
            this.CylFireOrder7 = configurationItem.CylFireOrder7;
            this.CylFireOrder8 = configurationItem.CylFireOrder8;
            this.CylFireOrder9 = configurationItem.CylFireOrder9;
            this.CylFireOrder10 = configurationItem.CylFireOrder10;
            this.CylFireOrder11 = configurationItem.CylFireOrder11;
            this.CylFireOrder12 = configurationItem.CylFireOrder12;
            this.CylFireOrder13 = configurationItem.CylFireOrder13;
            this.CylFireOrder14 = configurationItem.CylFireOrder14;
            this.CylFireOrder15 = configurationItem.CylFireOrder15;
            this.CylFireOrder16 = configurationItem.CylFireOrder16;
            this.CylFireOrder17 = configurationItem.CylFireOrder17;
            this.CylFireOrder18 = configurationItem.CylFireOrder18;
            this.CylFireOrder19 = configurationItem.CylFireOrder19;
        }
        
        #endregion






        #region notification Properties

        /// <summary>
        /// Note
        /// </summary>
        private string _NoteVisible;
        /// <summary>
        /// Holds a Visibility name as text: the constructor and each filter change set "Collapsed",
        /// and only the 9-cylinder filter sets "Visible".
        /// </summary>
        public string NoteVisible
        {
            get { return _NoteVisible; }
            set
            {
                _NoteVisible = value;
                OnPropertyChanged("NoteVisible");
            }
        }

        #endregion
    }
}
