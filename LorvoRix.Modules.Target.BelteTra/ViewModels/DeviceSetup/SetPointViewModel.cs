/*
 * Loads the selected BelteTra device's SetPointItem into Symbol properties for editing. It also
 * turns the speed set point mode into one of four mode flags, and keeps the digital inputs chosen
 * for idle/rated and rated 1/2 switching in step with the device symbols. DeviceNodeSelected and
 * the upload and download events all load through SetConfigItemsValues, which sets
 * _isDefaultValuesSet only at the end. Until then most setters only store values and write nothing
 * back into the symbols. Choosing a mode or an input writes its number into SpeedSpMode,
 * IdleRatedInput or Rated1_2Input, and publishes through two payload objects that are reused for
 * every publish.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    /// <summary>
    /// Edits the set point configuration items of the selected BelteTra device and publishes
    /// InputChangedEvent or InputChangedDisableEvent so other screens know which digital input the
    /// idle/rated and rated 1/2 switching use.
    /// </summary>
    public class SetPointViewModel : ViewModelBase, ISetPointViewModel
    {
        #region Fields

        /// <summary>
        /// Symbol&lt;T&gt; is a class, since its Value is assigned through property getters, so
        /// these fields refer to the very symbols held in the device's SetPointItem. Writing to
        /// their Value changes the device's configuration items, not a copy.
        /// </summary>
        Symbol<ushort> _ratedSetpoint;// symbol
        Symbol<ushort> _rated1Setpoint;
        Symbol<ushort> _rated2Setpoint;
        Symbol<ushort> _idleSetpoint;
        Symbol<float> _accRampRate;
        Symbol<float> _decRampRate;
        Symbol<float> _rampToIdleRate;
        Symbol<byte> _idleRatedInput; //symbol
        Symbol<byte> _rated1_2Input;  //symbol
        Symbol<UInt16> _speedSpMode; //symbol
        Symbol<byte> _rampToIdle; //symbol

        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        BelteTraDevice _selectedDevice;
        bool _a2lFileLoaded;
        /// <summary>
        /// The ramp flag's initial true is overwritten with false by the constructor. From then on
        /// it only follows RampToIdle after a load.
        /// </summary>
        bool _isRatedChecked = true;
        bool _isRampToIdleChecked = true;
        bool _isIdleRatedChecked;
        bool _isStartupChecked;
        bool _isRuntimeChecked;
        List<string> _availableIdleRatedInputs;
        /// <summary>
        /// Selector indexes are the stored input number minus one: input numbers 1 to 5 map to
        /// indexes 0 to 4.
        /// </summary>
        int _selectedIdleRatedInputIndex;
        string _selectedIdleRatedInput;
        List<string> _idleRatedInputList;
        /// <summary>
        /// These five labels fill both input lists and are compared by value in the
        /// SelectedIdleRatedInput and SelectedRatedInput setters. A label's list position plus one
        /// is what the mode setters cast to InputNumber.
        /// </summary>
        string input1 = "Digital Input 1";
        string input2 = "Digital Input 2";
        string input3 = "Digital Input 3";
        string input4 = "Digital Input 4";
        string input5 = "Digital Input 5";
        List<string> _availableRatedInputs;
        int _selectedRatedInputIndex;
        string _selectedRatedInput;
        List<string> _ratedInputList;
        /// <summary>
        /// List positions of the last chosen inputs. Only the SelectedIdleRatedInput and
        /// SelectedRatedInput setters change them; loading a device does not. Until the user picks
        /// an input, the start value 1 is published as (InputNumber)2.
        /// </summary>
        int _lastChosenIdleRatedInputIndex = 1;
        int _lastChosenRatedInputIndex = 1;
        /// <summary>
        /// Becomes true at the end of the first SetConfigItemsValues and is not reset in this
        /// class, even when another device is selected.
        /// </summary>
        bool _isDefaultValuesSet;
        public DelegateCommand<string> InputIdleRatedSelectedCommand { get; private set; }
        public DelegateCommand<string> InputRatedSelectedCommand { get; private set; }
        /// <summary>
        /// One payload object serves all enable publishes and one serves all disable publishes.
        /// Each publish refills InpConfig and InputNumber just before Publish, so that order must
        /// be kept.
        /// </summary>
        InputChanged _inpChanged;
        InputChanged _inpDisabled;

        #endregion

        public SetPointViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            // Uploaded and downloaded items both reload through the same handler.
            _eventAggregator.GetEvent<Common.DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<Common.DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<Common.A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<Common.DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<InputRecoveryEvent>().Subscribe(InputRecovery);

            InputIdleRatedSelectedCommand = new DelegateCommand<string>(IdleRatedInputSelected);
            // Both lists hold the same five labels but are separate instances. DeviceNodeSelected
            // hands them out as AvailableIdleRatedInputs and AvailableRatedInputs.
            _idleRatedInputList = new List<string>() { input1, input2, input3, input4, input5 };
            InputRatedSelectedCommand = new DelegateCommand<string>(RatedInputSelected);
            _ratedInputList = new List<string>() { input1, input2, input3, input4, input5 };
            _inpChanged = new InputChanged();
            _inpDisabled = new InputChanged();
            // Runs before any device is loaded, while _isDefaultValuesSet is false. IsRatedChecked
            // leaves the still-null SpeedSpMode alone but publishes InputChangedDisableEvent for
            // both configurations with (InputNumber)2. IsRampToIdleChecked only changes the flag,
            // without touching the null RampToIdle.
            IsRatedChecked = true;
            IsRampToIdleChecked = false;
        }

        #region Properties

        public Symbol<ushort> SpeedSpMode
        {
            get { return _speedSpMode; }
            set
            {
                // Before the first full load the symbol is only stored; after it, the device value
                // also drives the mode flags.
                // The symbol is stored before the switch, so the flag setters write
                // SpeedSpMode.Value to the incoming symbol.
                _speedSpMode = value;
                if (_isDefaultValuesSet == true)
                {
                    // Modes 0 and 1 both select rated mode, and IsRatedChecked then writes 1 into
                    // the symbol, so a device value of 0 becomes 1 on reload. For modes 2 to 4 the
                    // flag setters write the same value back unchanged.
                    switch (value.Value.ToString())
                    {
                        case "0":
                        case "1":
                            IsRatedChecked = true;
                            break;
                        case "2":
                            IsIdleRatedChecked = true;
                            break;
                        case "3":
                            IsStartupChecked = true;
                            break;
                        case "4":
                            IsRuntimeChecked = true;
                            break;
                        default:
                            // Any mode above 4 throws after the symbol has been stored.
                            throw new NotImplementedException("SpeedSpMode Exception");
                    }
                }
                OnPropertyChanged("SpeedSpMode");
            }
        }

        public Symbol<ushort> RatedSetpoint
        {
            get { return _ratedSetpoint; }
            set
            {
                _ratedSetpoint = value;
                OnPropertyChanged("RatedSetpoint");
            }
        }

        public Symbol<ushort> Rated1Setpoint
        { 
            get { return _rated1Setpoint; }
            set
            {
                _rated1Setpoint = value;
                OnPropertyChanged("Rated1Setpoint");
            }
        }

        public Symbol<ushort> Rated2Setpoint
        {
            get { return _rated2Setpoint; }
            set
            {
                _rated2Setpoint =value;
                OnPropertyChanged("Rated2Setpoint");
            }
        }

        public Symbol<ushort> IdleSetpoint
        {
            get { return _idleSetpoint; }
            set
            {
                _idleSetpoint = value;
                OnPropertyChanged("IdleSetpoint");
            }
        }

        public Symbol<float> AccRampRate
        {
            get { return _accRampRate; }
            set
            {
                _accRampRate = value;
                OnPropertyChanged("AccRampRate");
            }
        }

        public Symbol<float> DecRampRate
        {
            get { return _decRampRate; }
            set
            {
                _decRampRate = value;
                OnPropertyChanged("DecRampRate");
            }
        }

        public Symbol<float> RampToIdleRate
        {
            get { return _rampToIdleRate; }
            set
            {
                _rampToIdleRate = value;
                OnPropertyChanged("RampToIdleRate");
            }
        }

        public Symbol<byte> RampToIdle
        {
            get { return _rampToIdle; }
            set
            {
                _rampToIdle = value;
                OnPropertyChanged("RampToIdle");
            }
        }

        public Symbol<byte> IdleRatedInput
        {
            get { return _idleRatedInput; }
            set
            {
                _idleRatedInput = value;
                if (_isDefaultValuesSet == true)
                {
                    // The byte is widened to int before subtracting, so a stored 0 gives index -1.
                    // During the first load this step is skipped, and DeviceNodeSelected sets the
                    // index afterwards.
                    SelectedIdleRatedInputIndex = value.Value - 1;
                }
                OnPropertyChanged("IdleRatedInput");
            }
        }

        public Symbol<byte> Rated1_2Input
        { 
            get { return _rated1_2Input; }
            set
            {
                _rated1_2Input = value;
                if (_isDefaultValuesSet == true)
                {
                    // Same mapping as IdleRatedInput: a stored 3 gives index 2, and the first load
                    // leaves the index to DeviceNodeSelected.
                    SelectedRatedInputIndex = value.Value - 1;
                }
                OnPropertyChanged("Rated1_2Input");
            }
        }

        void A2LFileLoaded(bool a2lFileLoaded)
        {
            // Only a true notification is recorded; false leaves the flag as it was.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        public List<string> AvailableIdleRatedInputs
        {
            get { return _availableIdleRatedInputs; }
            set
            {
                _availableIdleRatedInputs = value;
                OnPropertyChanged("AvailableIdleRatedInputs");
            }
        }

        /// <summary>
        /// Setting the index alone publishes nothing and does not change IdleRatedInput. Only the
        /// SelectedIdleRatedInput setter does both.
        /// </summary>
        public int SelectedIdleRatedInputIndex
        {
            get { return _selectedIdleRatedInputIndex; }
            set
            {
                _selectedIdleRatedInputIndex = value;
                OnPropertyChanged("SelectedIdleRatedInputIndex");
            }
        }

        public List<string> AvailableRatedInputs
        {
            get { return _availableRatedInputs; }
            set
            {
                _availableRatedInputs = value;
                OnPropertyChanged("AvailableRatedInputs");
            }
        }

        public int SelectedRatedInputIndex
        {
            get { return _selectedRatedInputIndex; }
            set
            {
                _selectedRatedInputIndex = value;
                OnPropertyChanged("SelectedRatedInputIndex");
            }
        }

        void InputRecovery(bool isRecovery)
        {
            // Republishes InputChangedEvent for the input of the mode now checked. Mode 2
            // republishes the idle/rated input, startup or runtime mode the rated 1/2 input, and
            // rated mode nothing. The number comes from the last chosen position: position 2 is
            // published as (InputNumber)3.
            if (isRecovery == true)
            {
                if (IsIdleRatedChecked == true)
                {
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = (InputNumber)(_lastChosenIdleRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                }
                if (IsStartupChecked == true || IsRuntimeChecked == true)
                {
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = (InputNumber)(_lastChosenRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                }
            }
        }


        public bool IsRatedChecked
        {
            get { return _isRatedChecked; }
            set
            {
                // Rated mode uses neither input, so both are published as disabled, idle/rated
                // first. The single payload is refilled between the two publishes. Setting false
                // only stores the flag.
                if (value == true)
                {
                    if (_isDefaultValuesSet == true)
                    {
                        SpeedSpMode.Value = (ushort)1;
                    }
                    _inpDisabled.InpConfig = InputConfiguration.InIdleRated;
                    _inpDisabled.InputNumber = (InputNumber)(_lastChosenIdleRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                    _inpDisabled.InpConfig = InputConfiguration.InSpeedMode;
                    _inpDisabled.InputNumber = (InputNumber)(_lastChosenRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                }
                _isRatedChecked = value;
                OnPropertyChanged("IsRatedChecked");
            }
        }

        public bool IsRampToIdleChecked
        {
            get { return _isRampToIdleChecked; }
            set
            {
                // After a load, true writes 1 into RampToIdle and false writes 0. Before a load
                // only the flag changes, since RampToIdle may still be null.
                if (_isDefaultValuesSet == true)
                {
                    if (value == true)
                    {
                        RampToIdle.Value = (byte)1;
                    }
                    else
                    {
                        RampToIdle.Value = (byte)0;
                    }
                }
                _isRampToIdleChecked = value;
                OnPropertyChanged("IsRampToIdleChecked");
            }
        }

        public bool IsIdleRatedChecked
        {
            get { return _isIdleRatedChecked; }
            set
            {
                // Writes 2 into SpeedSpMode without checking _isDefaultValuesSet, so SpeedSpMode
                // must already be loaded. It then enables the idle/rated input and disables the
                // speed mode input. Setting false only stores the flag, and the other mode flags
                // are not cleared here.
                if (value == true)
                {
                    SpeedSpMode.Value = (ushort)2;
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = (InputNumber) (_lastChosenIdleRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    _inpDisabled.InpConfig = InputConfiguration.InSpeedMode;
                    _inpDisabled.InputNumber = (InputNumber) (_lastChosenRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                }
                _isIdleRatedChecked = value;
                OnPropertyChanged("IsIdleRatedChecked");
            }
        }

        public bool IsStartupChecked
        {
            get { return _isStartupChecked; }
            set
            {
                // Startup mode (3) enables the rated 1/2 input and disables the idle/rated one. As
                // with mode 2, SpeedSpMode must already be loaded.
                if (value == true)
                {
                    SpeedSpMode.Value = (ushort)3;
                    _inpDisabled.InpConfig = InputConfiguration.InIdleRated;
                    _inpDisabled.InputNumber = (InputNumber)(_lastChosenIdleRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = (InputNumber)(_lastChosenRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                }
                _isStartupChecked = value;
                OnPropertyChanged("IsStartupChecked");
            }
        }

        public bool IsRuntimeChecked
        {
            get { return _isRuntimeChecked; }
            set
            {
                // Same publishes as startup mode, but writes 4 into SpeedSpMode.
                if (value == true)
                {
                    SpeedSpMode.Value = (ushort)4;
                    _inpDisabled.InpConfig = InputConfiguration.InIdleRated;
                    _inpDisabled.InputNumber = (InputNumber)(_lastChosenIdleRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = (InputNumber)(_lastChosenRatedInputIndex + 1);
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                }               
                _isRuntimeChecked = value;
                OnPropertyChanged("IsRuntimeChecked");
            }
        }

        void IdleRatedInputSelected(string inputs)
        {
            // A null command parameter is ignored. Any other string goes to the setter, which acts
            // only on the five known labels.
            if (inputs != null)
            {
                SelectedIdleRatedInput = inputs;
            }
        }

        void RatedInputSelected(string inputs)
        {
            if (inputs != null)
            {
                SelectedRatedInput = inputs;
            }
        }

        public string SelectedIdleRatedInput
        {
            get { return _selectedIdleRatedInput; }
            set
            {
                // The text is stored even when it matches no label. In that case the last chosen
                // position stays, and nothing is published or written.
                _selectedIdleRatedInput = value;
                if (_idleRatedInputList.Contains(value))
                {
                    _lastChosenIdleRatedInputIndex = _idleRatedInputList.IndexOf(value);
                }
                // A match publishes the idle/rated choice whatever mode is checked, then writes
                // the input number into the device symbol. For example, "Digital Input 3" sets
                // position 2, publishes Input_3 and stores (byte)Input_3 in IdleRatedInput, which
                // must already be loaded.
                if (_selectedIdleRatedInput == input1)
                {
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = InputNumber.Input_1;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    IdleRatedInput.Value = (byte)InputNumber.Input_1;
                }
                if (_selectedIdleRatedInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = InputNumber.Input_2;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    IdleRatedInput.Value = (byte)InputNumber.Input_2;
                }
                if (_selectedIdleRatedInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = InputNumber.Input_3;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    IdleRatedInput.Value = (byte)InputNumber.Input_3;
                }
                if (_selectedIdleRatedInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = InputNumber.Input_4;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    IdleRatedInput.Value = (byte)InputNumber.Input_4;
                }
                if (_selectedIdleRatedInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.InIdleRated;
                    _inpChanged.InputNumber = InputNumber.Input_5;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    IdleRatedInput.Value = (byte)InputNumber.Input_5;
                }
                OnPropertyChanged("SelectedIdleRatedInput");
            }
        }

        public string SelectedRatedInput
        {
            get { return _selectedRatedInput; }
            set
            {
                // Mirrors SelectedIdleRatedInput for the speed mode configuration and writes into
                // Rated1_2Input, which must already be loaded.
                _selectedRatedInput = value;
                if (_ratedInputList.Contains(value))
                {
                    _lastChosenRatedInputIndex = _ratedInputList.IndexOf(value);
                }
                if (_selectedRatedInput == input1)
                {
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = InputNumber.Input_1;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);  
                    Rated1_2Input.Value = (byte)InputNumber.Input_1;
                }
                if (_selectedRatedInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = InputNumber.Input_2;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    Rated1_2Input.Value = (byte)InputNumber.Input_2;
                }
                if (_selectedRatedInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = InputNumber.Input_3;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    Rated1_2Input.Value = (byte)InputNumber.Input_3;
                }
                if (_selectedRatedInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = InputNumber.Input_4;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    Rated1_2Input.Value = (byte)InputNumber.Input_4;
                }
                if (_selectedRatedInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.InSpeedMode;
                    _inpChanged.InputNumber = InputNumber.Input_5;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    Rated1_2Input.Value = (byte)InputNumber.Input_5;
                }
                OnPropertyChanged("SelectedRatedInput");
            }
        }
        #endregion Properties

        void DeviceNodeSelected(LorvoRix.Common.Entities.Device selectedDevice)
        {
            // Any device that is not an BelteTraDevice clears SelectedDevice and leaves the loaded
            // symbols and lists as they were.
            SelectedDevice = selectedDevice as BelteTraDevice;
            // The indexes are set here, after the lists and from the symbols just loaded, because
            // on the first load the IdleRatedInput and Rated1_2Input setters skip this step.
            if (SelectedDevice != null)
            {
                SetConfigItemsValues();
                AvailableIdleRatedInputs = _idleRatedInputList;
                AvailableRatedInputs = _ratedInputList;
                SelectedIdleRatedInputIndex = IdleRatedInput.Value - 1;
                SelectedRatedInputIndex = Rated1_2Input.Value - 1;
            }
        }

        void SetConfigItemsValues()
        {
            #region ConfigItems

            // Needs exactly one SetPointItem among the device's configuration items.
            // SingleOrDefault throws InvalidOperationException for several; with none, configItems
            // is null and the reads below throw NullReferenceException.
            SetPointItem configItems = SelectedDevice.ConfigurationItems.
                Where(i => i is SetPointItem).Select(i => i as SetPointItem).SingleOrDefault();

            // Assigned first; the mode flag setters run by the SpeedSpMode setter write the mode
            // into this newly loaded symbol.
            SpeedSpMode = configItems.SpeedSpMode;
            RatedSetpoint = configItems.RatedSetPoint;
            AccRampRate = configItems.AccRampRate;
            DecRampRate = configItems.DecRampRate;
            IdleSetpoint = configItems.IdleSetPoint;
            RampToIdle = configItems.RampToIdle;
            RampToIdleRate = configItems.RampToIdleRate;
            IdleRatedInput = configItems.IdleRatedInput;
            Rated1Setpoint = configItems.Rated1Setpoint;
            Rated2Setpoint = configItems.Rated2Setpoint;
            Rated1_2Input = configItems.Rated1_2Input;
            // Set only after every symbol is assigned, so on the first load no setter writes a
            // mode or input back into the new symbols.
            _isDefaultValuesSet = true;
            // Set through the field rather than IsRampToIdleChecked, so RampToIdle.Value is not
            // rewritten. A stored 2 checks the box and stays 2, whereas the setter would store 1.
            _isRampToIdleChecked = RampToIdle.Value != 0;
            OnPropertyChanged("IsRampToIdleChecked");
            #endregion

        }


        void DeviceItemsUploaded(LorvoRix.Common.Entities.Device conDevice)
        {
            // Reloads from SelectedDevice, not conDevice, so nothing is done while no BelteTra
            // device is selected through DeviceNodeSelected.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        public BelteTraDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        

        #region IDeviceSetup

        #endregion IDeviceSetup

        #region Observation methods

        internal void EditValues()
        {
            // Clamps each setpoint and ramp rate into its symbol's MinValue to MaxValue range,
            // lower bound first. For example, with MinValue 100 and MaxValue 1500, 1800 becomes
            // 1500 and 50 becomes 100; if MinValue exceeded MaxValue the result would be MaxValue.
            // RampToIdle, SpeedSpMode and the input symbols are not clamped, and nothing happens
            // before the first load.
            if (_isDefaultValuesSet == true)
            {
                if (RatedSetpoint.Value < RatedSetpoint.MinValue)
                {
                    RatedSetpoint.Value = RatedSetpoint.MinValue;
                }

                if (RatedSetpoint.Value > RatedSetpoint.MaxValue)
                {
                    RatedSetpoint.Value = RatedSetpoint.MaxValue;
                }

                if (Rated1Setpoint.Value < Rated1Setpoint.MinValue)
                {
                    Rated1Setpoint.Value = Rated1Setpoint.MinValue;
                }

                if (Rated1Setpoint.Value > Rated1Setpoint.MaxValue)
                {
                    Rated1Setpoint.Value = Rated1Setpoint.MaxValue;
                }

                if (Rated2Setpoint.Value < Rated2Setpoint.MinValue)
                {
                    Rated2Setpoint.Value = Rated2Setpoint.MinValue;
                }

                if (Rated2Setpoint.Value > Rated2Setpoint.MaxValue)
                {
                    Rated2Setpoint.Value = Rated2Setpoint.MaxValue;
                }

                if (IdleSetpoint.Value < IdleSetpoint.MinValue)
                {
                    IdleSetpoint.Value = IdleSetpoint.MinValue;
                }

                if (IdleSetpoint.Value > IdleSetpoint.MaxValue)
                {
                    IdleSetpoint.Value = IdleSetpoint.MaxValue;
                }

                if (AccRampRate.Value < AccRampRate.MinValue)
                {
                    AccRampRate.Value = AccRampRate.MinValue;
                }

                if (AccRampRate.Value > AccRampRate.MaxValue)
                {
                    AccRampRate.Value = AccRampRate.MaxValue;
                }

                if (DecRampRate.Value < DecRampRate.MinValue)
                {
                    DecRampRate.Value = DecRampRate.MinValue;
                }

                if (DecRampRate.Value > DecRampRate.MaxValue)
                {
                    DecRampRate.Value = DecRampRate.MaxValue;
                }

                if (RampToIdleRate.Value < RampToIdleRate.MinValue)
                {
                    RampToIdleRate.Value = RampToIdleRate.MinValue;
                }

                if (RampToIdleRate.Value > RampToIdleRate.MaxValue)
                {
                    RampToIdleRate.Value = RampToIdleRate.MaxValue;
                }
            }
        }

        #endregion Observation methods
    }
}
