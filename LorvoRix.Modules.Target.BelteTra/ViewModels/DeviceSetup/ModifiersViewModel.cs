/*
 * Holds the speed-modifier settings of a BelteTra device for binding. It loads the ModifiersItem
 * symbols from the selected device's configuration items and keeps their coded mode values in step
 * with groups of boolean radio flags. Control starts from Prism events: selecting a device node,
 * or a setup download or upload, reloads every symbol through SetConfigItemsValues, and an
 * input-recovery event announces again which digital inputs are in use. Mode setters turn a stored
 * code into a radio flag. Radio setters write that code back and publish InputChangedEvent or
 * InputChangedDisableEvent for the raise, lower and iso-droop inputs. The _isDefaultValuesSet
 * flag, set true only at the end of the first load, decides which of these setters write codes or
 * move list selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Unity;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;
using LorvoRix.Modules.WPFMessageBox;
using Microsoft.Practices.Prism.Commands;
namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    /// <summary>
    /// Symbol properties are replaced whole from a ModifiersItem, while the radio and input setters
    /// change only the .Value of the symbol currently held.
    /// </summary>
    public class ModifiersViewModel : ViewModelBase, IModifiersViewModel
    {
        /// <summary>
        /// These symbols are null until SetConfigItemsValues first assigns them. The radio setters
        /// that have no _isDefaultValuesSet guard (On, DigInp, RaiseLower, AnaRaLow) dereference
        /// them, so those setters need the symbols loaded before they are set true.
        /// </summary>
        private Symbol<byte> _droopMode;
        private Symbol<byte> _droopIsochInput;
        private Symbol<float> _droop;
        private Symbol<float> _noLoad;
        private Symbol<float> _fullLoad;
        private Symbol<float> _lowerRate;
        private Symbol<float> _raiseRate;
        private Symbol<float> _maxAnalogueRate;
        private Symbol<ushort> _speedSetPointBandLimit;
        private Symbol<ushort> _speedSetPointRangeLow;
        private Symbol<ushort> _speedSetPointRangeHigh;
        private Symbol<ushort> _biasMode;
        private Symbol<ushort> _speedBiasLimitMode;
        private Symbol<ushort> _remoteSpeedSetpointMax;
        private Symbol<ushort> _remoteSpeedSetpointMin;
        private Symbol<byte> _lowerInput;
        private Symbol<byte> _raiseInput;

        private IEventAggregator _eventAggregator;

        public ICommunicationService _communicationService;

        private BelteTraDevice _selectedDevice;
        private bool _a2lFileLoaded;

        /// <summary>
        /// The radio flags fall into three coded groups: speed bias limit (band, range), droop mode
        /// (off, on, digital input) and bias mode (none, raise/lower, analogue, analogue
        /// raise/lower). The load-share and remote set-point flags only store their value.
        /// </summary>
        private bool _isSpeedSetPointBandChecked;
        private bool _isSpeedSetPointRangeChecked;
        private bool _isLoadShareSyncOpChecked;
        private bool _isRemoteSpeedSetpointChecked;
        private bool _isOffChecked;
        private bool _isOnChecked;
        private bool _isDigInpChecked;
        private bool _isNoneChecked;
        private bool _isRaiseLowerChecked;
        private bool _isAnalogueChecked;
        private bool _isAnaRaLowChecked;

        /// <summary>
        /// Each input selector has a list offered to the view, a selected index, the last label
        /// chosen by command, and the fixed five-label list built in the constructor.
        /// </summary>
        private List<string> _availableIsoDroopInputs;
        private int _selectedIsoDroopInputIndex;
        private string _selectedIsoDroopInput;
        private List<string> _isoDroopInputList;

        private List<string> _availableRaiseInputs;
        private int _selectedRaiseInputIndex;
        private string _selectedRaiseInput;
        private List<string> _raiseInputList;

        private List<string> _availableLowerInputs;
        private int _selectedLowerInputIndex;
        private string _selectedLowerInput;
        private List<string> _lowerInputList;

        /// <summary>
        /// Set true at the end of the first SetConfigItemsValues and never cleared afterwards.
        /// While it is false, the guarded radio setters skip writing codes and the input symbol
        /// setters skip moving the list index.
        /// </summary>
        private bool _isDefaultValuesSet;
        /// <summary>
        /// _inpChanged is the payload reused for every InputChangedEvent publish, and _inpDisabled
        /// for every InputChangedDisableEvent publish. InpConfig and InputNumber are overwritten
        /// before each publish.
        /// </summary>
        private InputChanged _inpChanged;
        private InputChanged _inpDisabled;

        public DelegateCommand<string> IsoDroopInputSelectedCommand { get; private set; }
        public DelegateCommand<string> RaiseInputSelectedCommand { get; private set; }
        public DelegateCommand<string> LowerInputSelectedCommand { get; private set; }

        /// <summary>
        /// These labels are the items of all three selection lists and also the strings the
        /// Selected*Input setters match against, so list position n-1 stands for input code n.
        /// </summary>
        private string input1 = "Digital Input 1";
        private string input2 = "Digital Input 2";
        private string input3 = "Digital Input 3";
        private string input4 = "Digital Input 4";
        private string input5 = "Digital Input 5";
        /// <summary>
        /// Subscriptions are made before any device is known. The download and upload events share
        /// one handler, DeviceItemsUploaded.
        /// </summary>
        public ModifiersViewModel(IEventAggregator eventAggregator,
            ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<InputRecoveryEvent>().Subscribe(InputRecovery);
            IsoDroopInputSelectedCommand = new DelegateCommand<string>(IsoDroopInputSelected);
            // The three lists are separate objects holding the same labels. DeviceNodeSelected
            // hands these same instances to the Available* properties on every selection.
            _isoDroopInputList = new List<string>() { input1, input2, input3, input4,input5 };
            RaiseInputSelectedCommand = new DelegateCommand<string>(RaiseInputSelected);
            _raiseInputList = new List<string>() { input1, input2, input3, input4, input5 };
            LowerInputSelectedCommand = new DelegateCommand<string>(LowerInputSelected);
            _lowerInputList = new List<string>() { input1, input2, input3, input4, input5 };
            _inpChanged = new InputChanged();
            _inpDisabled = new InputChanged();
            // _isDefaultValuesSet is still false here, so the guarded Off, None and Band setters
            // only store their flags and write nothing into the still-null symbols.
            IsOffChecked = true;
            IsNoneChecked = true;
            IsSpeedSetPointBandChecked = true;
            IsRemoteSpeedSetpointChecked = true;
        }

        #region Properties

        public Symbol<byte> DroopMode
        {
            get { return _droopMode; }
            set
            {
                // _droopMode is replaced before the matching radio setter runs, so that setter
                // writes its code into the new symbol.
                var previousDroopMode = _droopMode;
                _droopMode = value;
                // The code is matched as text: 1, 2 and 3 select Off, On and digital input. The
                // matching radio setter writes the same code back; for Off this happens only once
                // defaults are set. Only the matching flag is set true here, and the other droop
                // flags are left as they were.
                switch (value.Value.ToString())
                {
                    case "1":
                        IsOffChecked = true;
                        break;
                    case "2":
                        IsOnChecked = true;
                        break;
                    case "3":
                        IsDigInpChecked = true;
                        break;
                    // Any other code, such as 0 or 4, restores the previous symbol and throws, so
                    // no property-changed notice is raised for the rejected value.
                    default:
                        _droopMode = previousDroopMode;
                        throw new System.NotImplementedException("DroopMode Exception");
                }
                OnPropertyChanged("DroopMode");
            }
        }
        /// <summary>
        /// After the first load, the list index follows the symbol: a code of 3 selects index 2,
        /// "Digital Input 3", and a code of 0 gives -1. Before that, DeviceNodeSelected sets the
        /// index itself.
        /// </summary>
        public Symbol<byte> DroopIsochInput
        {
            get { return _droopIsochInput; }
            set
            {
                _droopIsochInput = value;
                if (_isDefaultValuesSet)
                    {
                       SelectedIsoDroopInputIndex = value.Value - 1;
                    }
                OnPropertyChanged("DroopIsochInput");
            }
        }

        /// <summary>
        /// Droop and the symbols below it are plain pass-throughs. EditValues clamps them, together
        /// with the three speed set-point symbols.
        /// </summary>
        public Symbol<float> Droop
        {
            get { return _droop; }
            set
            {
                _droop = value;
                OnPropertyChanged("Droop");
            }
        }
        public Symbol<float> NoLoad
        {
            get { return _noLoad; }
            set
            {
                _noLoad = value;
                OnPropertyChanged("NoLoad");
            }
        }
        public Symbol<float> FullLoad
        {
            get { return _fullLoad; }
            set
            {
                _fullLoad = value;
                OnPropertyChanged("FullLoad");
            }
        }
        public Symbol<float> LowerRate
        {
            get { return _lowerRate; }
            set
            {
                _lowerRate = value;
                OnPropertyChanged("LowerRate");
            }
        }
        public Symbol<float> RaiseRate
        {
            get { return _raiseRate; }
            set
            {
                _raiseRate = value;
                OnPropertyChanged("RaiseRate");
            }
        }
        public Symbol<float> MaxAnalogueRate
        {
            get { return _maxAnalogueRate; }
            set
            {
                _maxAnalogueRate = value;
                OnPropertyChanged("MaxAnalogueRate");
            }
        }
        public Symbol<ushort> SpeedSetPointBandLimit
        {
            get { return _speedSetPointBandLimit; }
            set
            {
                _speedSetPointBandLimit = value;
                OnPropertyChanged("SpeedSetPointBandLimit");
            }
        }
        public Symbol<ushort> SpeedSetPointRangeLow
        {
            get { return _speedSetPointRangeLow; }
            set
            {
                _speedSetPointRangeLow = value;
                OnPropertyChanged("SpeedSetPointRangeLow");
            }
        }
        public Symbol<ushort> SpeedSetPointRangeHigh
        {
            get { return _speedSetPointRangeHigh; }
            set
            {
                _speedSetPointRangeHigh = value;
                OnPropertyChanged("SpeedSetPointRangeHigh");
            }
        }
        /// <summary>
        /// Same index rule as DroopIsochInput: after the first load, code 5 selects index 4.
        /// </summary>
        public Symbol<byte> LowerInput
        {
            get { return _lowerInput; }
            set
            {
                _lowerInput = value;
                if (_isDefaultValuesSet)
                    {
                      SelectedLowerInputIndex = value.Value - 1;
                    }
                OnPropertyChanged("LowerInput");
            }
        }
        /// <summary>
        /// Same index rule: code 1 selects index 0, "Digital Input 1".
        /// </summary>
        public Symbol<byte> RaiseInput
        {
            get { return _raiseInput; }
            set
            {
                _raiseInput = value;
                if (_isDefaultValuesSet)
                    {
                    SelectedRaiseInputIndex = value.Value - 1;
                    }
                OnPropertyChanged("RaiseInput");
            }
        }
        /// <summary>
        /// Codes 1 to 4 select None, raise/lower, analogue and analogue raise/lower. The two
        /// raise/lower setters publish both inputs and write the code back even before defaults are
        /// set, while None and Analogue write the code only after the first load.
        /// </summary>
        public Symbol<ushort> BiasMode
        {
            get { return _biasMode; }
            set
            {
                var previousBiasMode = _biasMode;
                // As with DroopMode, the new symbol is stored before the switch, so the chosen
                // radio setter writes its code into this symbol.
                _biasMode = value;
                switch (value.Value.ToString())
                {
                    case "1":
                        IsNoneChecked = true;
                        break;
                    case "2":
                        IsRaiseLowerChecked = true;
                        break;
                    case "3":
                        IsAnalogueChecked = true;
                        break;
                    case "4":
                        IsAnaRaLowChecked = true;
                        break;
                    default:
                        _biasMode = previousBiasMode;
                        throw new System.NotImplementedException("BiasMode Exception");
                }
                OnPropertyChanged("BiasMode");
            }
        }
        public Symbol<ushort> SpeedBiasLimitMode
        {
            get { return _speedBiasLimitMode; }
            set
            {

                // Codes 1 and 2 select the band or range flag. The switch runs before the field is
                // assigned, so an unknown code throws while the previous symbol is still in place.
                switch (value.Value.ToString())
                {
                    case "1":
                        IsSpeedSetPointBandChecked = true;
                        break;
                    case "2":
                        IsSpeedSetPointRangeChecked = true;
                        break;
                    default:
                        throw new System.NotImplementedException("BiasMode Exception");
                }
                _speedBiasLimitMode = value;
                OnPropertyChanged("SpeedBiasLimitMode");
            }
        }

        public Symbol<ushort> RemoteSpeedSetpointMax
        {
            get { return _remoteSpeedSetpointMax; }
            set
            {
                _remoteSpeedSetpointMax = value;
                OnPropertyChanged("RemoteSpeedSetpointMax");
            }
        }

        public Symbol<ushort> RemoteSpeedSetpointMin
        {
            get { return _remoteSpeedSetpointMin; }
            set
            {
                _remoteSpeedSetpointMin = value;
                OnPropertyChanged("RemoteSpeedSetpointMin");
            }
        }

        /// <summary>
        /// When called with true, announces again the digital inputs currently in use; false does
        /// nothing. Raise and lower are published together when either raise/lower bias mode is
        /// active, and the iso-droop input is published when droop uses a digital input. No disable
        /// events are sent here.
        /// </summary>
        private void InputRecovery(bool isRecovery)
        {
            if (isRecovery)
            {
                // Raise
                if (IsRaiseLowerChecked || IsAnaRaLowChecked)
                {
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    // The stored byte code is cast directly to InputNumber, whereas the
                    // Selected*Input setters pick Din1 to Din5 by matching the label.
                    _inpChanged.InputNumber = (InputNumber)RaiseInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    // Lower
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = (InputNumber)LowerInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                }
                // Iso Droop
                if (IsDigInpChecked)
                {
                    // Checked independently of the bias flags, so one recovery call can publish up
                    // to three events.
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = (InputNumber)DroopIsochInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                }
            }
          
        }

        

        #region Selected Input Lists

        /// <summary>
        /// The Available lists are null until the first BelteTra device is selected, and afterwards
        /// hold the shared five-label lists.
        /// </summary>
        public List<string> AvailableIsoDroopInputs
        {
            get { return _availableIsoDroopInputs; }
            set
            {
                _availableIsoDroopInputs = value;
                OnPropertyChanged("AvailableIsoDroopInputs");
            }
        }
        /// <summary>
        /// Set from the symbol code minus one. The command path writes DroopIsochInput.Value
        /// directly and does not go through the symbol setter, so it leaves this index unchanged.
        /// </summary>
        public int SelectedIsoDroopInputIndex
        {
            get { return _selectedIsoDroopInputIndex; }
            set
            {
                _selectedIsoDroopInputIndex = value;
                OnPropertyChanged("SelectedIsoDroopInputIndex");
            }
        }
        public List<string> AvailableLowerInputs
        {
            get { return _availableLowerInputs; }
            set
            {
                _availableLowerInputs = value;
                OnPropertyChanged("AvailableLowerInputs");
            }
        }
        public int SelectedLowerInputIndex
        {
            get { return _selectedLowerInputIndex; }
            set
            {
                _selectedLowerInputIndex = value;
                OnPropertyChanged("SelectedLowerInputIndex");
            }
        }
        public List<string> AvailableRaiseInputs
        {
            get { return _availableRaiseInputs; }
            set
            {
                _availableRaiseInputs = value;
                OnPropertyChanged("AvailableRaiseInputs");
            }
        }
        public int SelectedRaiseInputIndex
        {
            get { return _selectedRaiseInputIndex; }
            set
            {
                _selectedRaiseInputIndex = value;
                OnPropertyChanged("SelectedRaiseInputIndex");
            }
        }
        #endregion

        #region Radio Buttons

        /// <summary>
        /// Setting true after the first load writes code 1 into SpeedBiasLimitMode. Setting false,
        /// or any call before the first load, only stores the flag.
        /// </summary>
        public Boolean IsSpeedSetPointBandChecked
        {
            get { return _isSpeedSetPointBandChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        SpeedBiasLimitMode.Value = 1;
                    }
                }
                _isSpeedSetPointBandChecked = value;
                OnPropertyChanged("IsSpeedSetPointBandChecked");
            }
        }
        /// <summary>
        /// Setting true after the first load writes code 2. Setting false writes nothing, so the
        /// code changes only through whichever flag is set true.
        /// </summary>
        public Boolean IsSpeedSetPointRangeChecked
        {
            get { return _isSpeedSetPointRangeChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        SpeedBiasLimitMode.Value = 2;
                    }
                }
                _isSpeedSetPointRangeChecked = value;
                OnPropertyChanged("IsSpeedSetPointRangeChecked");
            }
        }
        /// <summary>
        /// Neither this flag nor IsRemoteSpeedSetpointChecked is tied to a symbol; both only store
        /// the value and notify.
        /// </summary>
        public Boolean IsLoadShareSyncOpChecked
        {
            get { return _isLoadShareSyncOpChecked; }
            set
            {
                _isLoadShareSyncOpChecked = value;
                OnPropertyChanged("IsLoadShareSyncOpChecked");
            }
        }
        public Boolean IsRemoteSpeedSetpointChecked
        {
            get { return _isRemoteSpeedSetpointChecked; }
            set
            {
                _isRemoteSpeedSetpointChecked = value;
                OnPropertyChanged("IsRemoteSpeedSetpointChecked");
            }
        }

        /// <summary>
        /// Guarded: writes droop code 1 only after the first load, which is what lets the
        /// constructor set this flag while the symbols are null.
        /// </summary>
        public Boolean IsOffChecked
        {
            get { return _isOffChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        DroopMode.Value = 1;
                    }
                }
                _isOffChecked = value;
                OnPropertyChanged("IsOffChecked");
            }
        }
        /// <summary>
        /// Unlike Off, this has no _isDefaultValuesSet guard, so setting it true writes code 2 at
        /// any time, including from DroopMode during the first load.
        /// </summary>
        public Boolean IsOnChecked
        {
            get { return _isOnChecked; }
            set
            {
               if (value)
                    {
                        DroopMode.Value = 2;
                    }
                
                _isOnChecked = value;
                OnPropertyChanged("IsOnChecked");
            }
        }
        /// <summary>
        /// Setting true writes code 3, then announces the iso-droop input as taken. Setting false
        /// announces the same input as released through InputChangedDisableEvent. Both use
        /// DroopIsochInput's current code.
        /// </summary>
        public Boolean IsDigInpChecked
        {
            get { return _isDigInpChecked; }
            set
            {
                if (value)
                {
                    DroopMode.Value = 3;
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = (InputNumber)DroopIsochInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                }

                if (!value)
                {
                    _inpDisabled.InpConfig = InputConfiguration.IsoDroop;
                    _inpDisabled.InputNumber = (InputNumber)DroopIsochInput.Value;
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                }
                _isDigInpChecked = value;
                OnPropertyChanged("IsDigInpChecked");
            }
        }

        /// <summary>
        /// Guarded: writes bias code 1 only after the first load, and publishes no input events.
        /// </summary>
        public Boolean IsNoneChecked
        {
            get { return _isNoneChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        BiasMode.Value = 1;
                    }
                }
                _isNoneChecked = value;
                OnPropertyChanged("IsNoneChecked");
            }
        }
        /// <summary>
        /// Setting true publishes raise and then lower as taken, then writes code 2, with no guard.
        /// Setting false publishes both as released and writes no code.
        /// </summary>
        public Boolean IsRaiseLowerChecked
        {
            get { return _isRaiseLowerChecked; }
            set
            {
                if (value)
                {
                    // Raise
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = (InputNumber)RaiseInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    // Lower
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = (InputNumber)LowerInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                        BiasMode.Value = 2;
                }

                if (!value)
                {
                    // Raise
                    _inpDisabled.InpConfig = InputConfiguration.Raise;
                    _inpDisabled.InputNumber = (InputNumber)RaiseInput.Value;
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                    // Lower
                    _inpDisabled.InpConfig = InputConfiguration.Lower;
                    _inpDisabled.InputNumber = (InputNumber)LowerInput.Value;
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                }
                _isRaiseLowerChecked = value;
                OnPropertyChanged("IsRaiseLowerChecked");
            }
        }
        /// <summary>
        /// Guarded: writes code 3 only after the first load and publishes no input events. Raise
        /// and lower are released only when the raise/lower flag itself is set false.
        /// </summary>
        public Boolean IsAnalogueChecked
        {
            get { return _isAnalogueChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                            BiasMode.Value = 3;
                    }
                }
                _isAnalogueChecked = value;
                OnPropertyChanged("IsAnalogueChecked");
            }
        }
        /// <summary>
        /// Same event pattern as IsRaiseLowerChecked, with bias code 4.
        /// </summary>
        public Boolean IsAnaRaLowChecked
        {
            get { return _isAnaRaLowChecked; }
            set
            {
                if (value)
                {
                    // Raise
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = (InputNumber)RaiseInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    // Lower
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = (InputNumber)LowerInput.Value;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                            BiasMode.Value = 4;
                }
                if (!value)
                {
                    // Raise
                    _inpDisabled.InpConfig = InputConfiguration.Raise;
                    _inpDisabled.InputNumber = (InputNumber)RaiseInput.Value;
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                    // Lower
                    _inpDisabled.InpConfig = InputConfiguration.Lower;
                    _inpDisabled.InputNumber = (InputNumber)LowerInput.Value;
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                }
                _isAnaRaLowChecked = value;
                OnPropertyChanged("IsAnaRaLowChecked");
            }
        }

        #endregion
        
        /// <summary>
        /// Only a true argument changes the flag, so a later false leaves an earlier true in place.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }
        /// <summary>
        /// Any device that is not an BelteTraDevice leaves SelectedDevice null, and everything else
        /// is left unchanged.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The list indices are set after SetConfigItemsValues because, on the first selection,
            // the input symbol setters skip them while _isDefaultValuesSet is still false. For
            // example, a RaiseInput code of 2 gives index 1.
            SelectedDevice = selectedDevice as BelteTraDevice;
            if (SelectedDevice != null)
            {
                SetConfigItemsValues();
                AvailableIsoDroopInputs = _isoDroopInputList;
                AvailableLowerInputs = _lowerInputList;
                AvailableRaiseInputs = _raiseInputList;
                SelectedIsoDroopInputIndex = DroopIsochInput.Value - 1;
                SelectedLowerInputIndex = LowerInput.Value - 1;
                SelectedRaiseInputIndex = RaiseInput.Value - 1;
            }
        }
        /// <summary>
        /// Picks the single ModifiersItem among the device's configuration items. SingleOrDefault
        /// throws if there are two or more; with none, item is null and the first member access
        /// throws. Each value goes through its property setter, so a mode setter that throws on an
        /// unknown code leaves the later properties unassigned and _isDefaultValuesSet unchanged.
        /// </summary>
        private void SetConfigItemsValues()
        {
            ModifiersItem item =
               (
               from i in SelectedDevice.ConfigurationItems
               where i is ModifiersItem
               select i as ModifiersItem
               ).SingleOrDefault();
            // DroopIsochInput is assigned before DroopMode, so the mode's radio setter sees the
            // new input symbol.
            DroopIsochInput = item.DroopIsochInput;
            DroopMode = item.DroopMode;
            Droop = item.Droop;
            NoLoad = item.NoLoad;
            FullLoad = item.FullLoad;
            LowerRate = item.LowerRate;
            RaiseRate = item.RaiseRate;
            MaxAnalogueRate = item.MaxAnalogueRate;
            SpeedSetPointBandLimit = item.SpeedSetPointBandLimit;
            SpeedSetPointRangeLow = item.SpeedSetPointRangeLow;
            SpeedSetPointRangeHigh = item.SpeedSetPointRangeHigh;
            RemoteSpeedSetpointMax = item.RemoteSpeedSetpointMax;
            RemoteSpeedSetpointMin = item.RemoteSpeedSetpointMin;
            // RaiseInput and LowerInput, which are what the raise/lower radio setters publish,
            // are assigned before BiasMode.
            RaiseInput = item.RaiseInput;
            LowerInput = item.LowerInput;
            BiasMode = item.BiasMode;
            // Assigned last, just before the flag is set, so on the first load its radio setter
            // only stores the band or range flag.
            SpeedBiasLimitMode = item.SpeedBiasLimitMode;
            // To flag the setting of values
            _isDefaultValuesSet = true;
        }
        /// <summary>
        /// Runs for both download and upload. It reloads from SelectedDevice, not from the event's
        /// device, which only has to be a BelteTraDevice, and does nothing until a BelteTra device
        /// has been selected. By then the flag is true, so the list indices follow the reloaded
        /// symbols.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice as BelteTraDevice != null && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }


        #region Commands
        /// <summary>
        /// A null argument is ignored. Otherwise the label goes to the matching Selected*Input
        /// setter, which publishes and updates the symbol.
        /// </summary>
        private void RaiseInputSelected(string inputs)
        {
            if (inputs != null)
            {
                SelectedRaiseInput = inputs;
            }
        }
        private void LowerInputSelected(string inputs)
        {
            if (inputs != null)
            {
                SelectedLowerInput = inputs;
            }
        }
        private void IsoDroopInputSelected(string inputs)
        {
            if (inputs != null)
            {
                SelectedIsoDroopInput = inputs;
            }
        }
        #endregion

        #region Selected input properties

        /// <summary>
        /// A label matching input n publishes InputChangedEvent as IsoDroop on Din n, then writes
        /// code n into DroopIsochInput; for example, "Digital Input 4" gives Din4 and code 4. An
        /// unmatched label is stored but publishes nothing. The event goes out whatever the droop
        /// mode is, and DroopIsochInput must already be loaded.
        /// </summary>
        public string SelectedIsoDroopInput
        {
            get { return _selectedIsoDroopInput; }
            set
            {
                _selectedIsoDroopInput = value;
                if (_selectedIsoDroopInput == input1)
                {
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = InputNumber.Din1;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    DroopIsochInput.Value = 1;
                }
                if (_selectedIsoDroopInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = InputNumber.Din2;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    DroopIsochInput.Value = 2;
                }
                if (_selectedIsoDroopInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = InputNumber.Din3;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    DroopIsochInput.Value = 3;
                }
                if (_selectedIsoDroopInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = InputNumber.Din4;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    DroopIsochInput.Value = 4;
                }
                if (_selectedIsoDroopInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.IsoDroop;
                    _inpChanged.InputNumber = InputNumber.Din5;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    DroopIsochInput.Value = 5;
                }
                OnPropertyChanged("SelectedIsoDroopInput");
            }
        }

        /// <summary>
        /// Same matching as SelectedIsoDroopInput, publishing as Raise and writing code n into
        /// RaiseInput; for example, "Digital Input 2" gives Din2 and code 2. The event is sent even
        /// when no raise/lower bias mode is active.
        /// </summary>
        public string SelectedRaiseInput
        {
            get { return _selectedRaiseInput; }
            set
            {
                _selectedRaiseInput = value;
                if (_selectedRaiseInput == input1)
                {
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = InputNumber.Din1;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    RaiseInput.Value = 1;
                }
                if (_selectedRaiseInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = InputNumber.Din2;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    RaiseInput.Value = 2;
                }
                if (_selectedRaiseInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = InputNumber.Din3;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    RaiseInput.Value = 3;
                }
                if (_selectedRaiseInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = InputNumber.Din4;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    RaiseInput.Value = 4;
                }
                if (_selectedRaiseInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.Raise;
                    _inpChanged.InputNumber = InputNumber.Din5;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    RaiseInput.Value = 5;
                }
                OnPropertyChanged("SelectedRaiseInput");
            }
        }

        /// <summary>
        /// Same matching again, publishing as Lower and writing code n into LowerInput. Because the
        /// symbol is written directly, SelectedLowerInputIndex is not moved by this path.
        /// </summary>
        public string SelectedLowerInput
        {
            get { return _selectedLowerInput; }
            set
            {
                _selectedLowerInput = value;
                if (_selectedLowerInput == input1)
                {
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = InputNumber.Din1;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    LowerInput.Value = 1;
                }
                if (_selectedLowerInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = InputNumber.Din2;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    LowerInput.Value = 2;
                }
                if (_selectedLowerInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = InputNumber.Din3;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    LowerInput.Value = 3;
                }
                if (_selectedLowerInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = InputNumber.Din4;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    LowerInput.Value = 4;
                }
                if (_selectedLowerInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.Lower;
                    _inpChanged.InputNumber = InputNumber.Din5;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    LowerInput.Value = 5;
                }
                OnPropertyChanged("SelectedLowerInput");
            }
        }
        #endregion
        /// <summary>
        /// Null whenever the selected node is not a BelteTraDevice. DeviceItemsUploaded checks it
        /// before reloading.
        /// </summary>
        public BelteTraDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        #region Methods

        /// <summary>
        /// Clamps each float symbol and the three speed set-point symbols into the range MinValue
        /// to MaxValue; does nothing before the first load. For example, with limits 0 and 10, a
        /// Droop of 12 becomes 10 and -1 becomes 0. The mode, input and remote set-point symbols
        /// are not touched.
        /// </summary>
        internal void EditValues()
        {
            if (_isDefaultValuesSet)
            {
                // The lower bound is applied before the upper one, so if MinValue were above
                // MaxValue the value would end at MaxValue.
                if(Droop.Value<Droop.MinValue)
                {
                    Droop.Value = Droop.MinValue;
                }
                if (Droop.Value > Droop.MaxValue)
                {
                    Droop.Value = Droop.MaxValue;
                }
                if (NoLoad.Value < NoLoad.MinValue)
                {
                    NoLoad.Value = NoLoad.MinValue;
                }
                if (NoLoad.Value > NoLoad.MaxValue)
                {
                    NoLoad.Value = NoLoad.MaxValue;
                }
                if (FullLoad.Value < FullLoad.MinValue)
                {
                    FullLoad.Value = FullLoad.MinValue;
                }
                if (FullLoad.Value > FullLoad.MaxValue)
                {
                    FullLoad.Value = FullLoad.MaxValue;
                }
                if (LowerRate.Value < LowerRate.MinValue)
                {
                    LowerRate.Value = LowerRate.MinValue;
                }
                if (LowerRate.Value > LowerRate.MaxValue)
                {
                    LowerRate.Value = LowerRate.MaxValue;
                }
                if (RaiseRate.Value < RaiseRate.MinValue)
                {
                    RaiseRate.Value = RaiseRate.MinValue;
                }
                if (RaiseRate.Value > RaiseRate.MaxValue)
                {
                    RaiseRate.Value = RaiseRate.MaxValue;
                }
                if (MaxAnalogueRate.Value < MaxAnalogueRate.MinValue)
                {
                    MaxAnalogueRate.Value = MaxAnalogueRate.MinValue;
                }
                if (MaxAnalogueRate.Value > MaxAnalogueRate.MaxValue)
                {
                    MaxAnalogueRate.Value = MaxAnalogueRate.MaxValue;
                }
                if (SpeedSetPointBandLimit.Value < SpeedSetPointBandLimit.MinValue)
                {
                    SpeedSetPointBandLimit.Value = SpeedSetPointBandLimit.MinValue;
                }
                if (SpeedSetPointBandLimit.Value > SpeedSetPointBandLimit.MaxValue)
                {
                    SpeedSetPointBandLimit.Value = SpeedSetPointBandLimit.MaxValue;
                }
                if (SpeedSetPointRangeLow.Value < SpeedSetPointRangeLow.MinValue)
                {
                    SpeedSetPointRangeLow.Value = SpeedSetPointRangeLow.MinValue;
                }
                if (SpeedSetPointRangeLow.Value > SpeedSetPointRangeLow.MaxValue)
                {
                    SpeedSetPointRangeLow.Value = SpeedSetPointRangeLow.MaxValue;
                }
                if (SpeedSetPointRangeHigh.Value < SpeedSetPointRangeHigh.MinValue)
                {
                    SpeedSetPointRangeHigh.Value = SpeedSetPointRangeHigh.MinValue;
                }
                if (SpeedSetPointRangeHigh.Value > SpeedSetPointRangeHigh.MaxValue)
                {
                    SpeedSetPointRangeHigh.Value = SpeedSetPointRangeHigh.MaxValue;
                }
            }
        }

        #endregion
        #endregion
    }
}
