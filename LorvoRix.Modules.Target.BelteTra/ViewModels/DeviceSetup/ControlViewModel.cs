/*
 * Backs the device-setup control page for a BelteTra device. It exposes the control symbols for
 * data binding, loads them from the selected device's ControlItem, and maps the run-enable input
 * and the start fuel mode between their numeric symbol values and list or radio selections.
 * Control comes in through Prism event-aggregator subscriptions. A device node selection or an
 * upload or download of setup items runs SetConfigItemsValues, and a control-type selection
 * collapses or expands panels. The shared _isDefaultValuesSet flag gates the setter side effects
 * and EditValues, so nothing is synced or clamped before the first load. Picking a run-enable
 * input through the command writes the symbol and publishes an InputChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;
using ControlTypes = LorvoRix.Common.ControlTypes;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    public class ControlViewModel : ViewModelBase, IControlViewModel
    {
        /// <summary>
        /// Bound with a string parameter naming the chosen input label; RunEnableInputSelected
        /// drops a null parameter and otherwise hands it to SelectedRunEnableInput.
        /// </summary>
        public DelegateCommand<String> InputRunEnableSelectedCommand { get; private set; }
        #region Private field declaration

        // Symbols
        private Symbol<byte> _runEnableInput;
        /// <summary>
        /// Once a load has started, this must hold 1 or 2, because any other value makes the
        /// StartFuelMode setter throw.
        /// </summary>
        private Symbol<byte> _startFuelMode;
        private Symbol<ushort> _startSpeed1Threshold;
        private Symbol<ushort> _startSpeed2Threshold;
        private Symbol<ushort> _startSpeedHyst;
        private Symbol<float> _startFuel1;
        private Symbol<float> _startFuel2;
        private Symbol<ushort> _maxStartTime;
        private Symbol<ushort> _actRampRate;
        private Symbol<ushort> _runSpeedThreshold;
        private Symbol<int> _pwrDownTime;
        private Symbol<int> _pwrDownHoldCurr;
        private Symbol<float> _stopSpeedThreshold;
        private Symbol<float> _stopStateDelay;
        private Symbol<ushort> _goverErrLowRange;
        private Symbol<ushort> _goverErrHighRange;
        private Symbol<ushort> _overspeedThreshold;
        private Symbol<ushort> _goverErrLowTime;
        private Symbol<ushort> _goverErrHighTime;
        private Symbol<byte> _deEnergizeOnStop;

        // END Symbols
        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;

        private BelteTraDevice _selectedDevice;
        
        /// <summary>
        /// A single InputChanged instance is reused for every publish, so its fields are
        /// overwritten on each run-enable selection, and a subscriber that keeps the reference sees
        /// the later values.
        /// </summary>
        private InputChanged _inpChanged;

        /// <summary>
        /// Only an A2LFileLoaded(true) event writes this flag, so once set it stays true even if a
        /// later event carries false.
        /// </summary>
        private bool _a2lFileLoaded;

        private bool _isStartFuel1Checked;
        private bool _isStartFuel2Checked;

        private List<String> _availableRunEnableInputs;
        private int _selectedRunEnableInputIndex;
        private String _selectedRunEnableInput;
        /// <summary>
        /// In list order these five labels map to list indexes 0 to 4 and to RunEnableInput values
        /// 1 to 5. SelectedRunEnableInput compares against these same strings, so renaming a label
        /// changes both the list and the matching.
        /// </summary>
        private String input1 = "Digital Input 1";
        private String input2 = "Digital Input 2";
        private String input3 = "Digital Input 3";
        private String input4 = "Digital Input 4";
        private String input5 = "Digital Input 5";
        private List<String> _runEnableInputList;

        /// <summary>
        /// Set true at the start of SetConfigItemsValues and never cleared. Setters test it so they
        /// never touch symbols that are still null before a device is loaded.
        /// </summary>
        private bool _isDefaultValuesSet;
        private bool _isAnalogPosCtrlChosen;
        private bool _isEngineStartSettingsExpanded;
        private bool _isEngineStoppingSettingsExpanded;
        private bool _isErrorDetectionExpanded;
        private bool _isShaftBehaviourExpanded;
        
        #endregion
        #region Constructor and Destructor

        /// <summary>
        /// Upload and download events both go to DeviceItemsUploaded, so either one reloads the
        /// symbols from the selected device.
        /// </summary>
        public ControlViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            // Subscribe to events
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Subscribe(ControlTypeSelected);
            InputRunEnableSelectedCommand = new DelegateCommand<string>(RunEnableInputSelected);

            _runEnableInputList = new List<string> { input1, input2, input3, input4, input5 };
            
            // Set default settings
            IsStartFuel1Checked = true;
            // These defaults run while _isDefaultValuesSet is false. The IsStartFuel1Checked
            // assignment above therefore only sets its flag and does not write to StartFuelMode,
            // which is still null here.
            IsEngineStartSettingsExpanded = true;
            IsEngineStoppingSettingsExpanded = true;
            IsErrorDetectionExpanded = true;
            IsShaftBehaviourExpanded = true;

            //instantiate the Selected input changed object
            _inpChanged = new InputChanged();
        }

        /// <summary>
        /// Analog position control collapses the start, stopping and error detection panels, and
        /// BelteTra expands them again. Other control types leave the panels as they are, and the
        /// shaft behaviour panel is never changed here.
        /// </summary>
        private void ControlTypeSelected(ControlTypes controlType)
        {
            // The two branches are independent ifs, so a control type matching neither also leaves
            // IsAnalogPosCtrlChosen unchanged.
            if (controlType == ControlTypes.AnalogInputPositionController)
            {
                IsAnalogPosCtrlChosen = true;
                IsEngineStartSettingsExpanded = false;
                IsEngineStoppingSettingsExpanded = false;
                IsErrorDetectionExpanded = false;
            }
            if (controlType == ControlTypes.BelteTra)
            {
                IsAnalogPosCtrlChosen = false;
                IsEngineStartSettingsExpanded = true;
                IsEngineStoppingSettingsExpanded = true;
                IsErrorDetectionExpanded = true;
            }
        }

        #endregion

        #region Public Properties

        public Symbol<byte> RunEnableInput
        {
            get { return _runEnableInput; }
            set
            {
                _runEnableInput = value;
                // _isDefaultValuesSet stays false until the first SetConfigItemsValues starts, so
                // before any device is loaded this sync is skipped.
                if (_isDefaultValuesSet)
                {
                    // A byte minus one gives an int: value 3 selects index 2, "Digital Input 3",
                    // and value 0 gives -1, which lies outside the five-entry list.
                    SelectedRunEnableInputIndex = value.Value - 1;
                }
                OnPropertyChanged("RunEnableInput");
            }
        }
        
        public Symbol<byte> StartFuelMode
        {
            get { return _startFuelMode; }
            set
            {
                _startFuelMode = value;
                if (_isDefaultValuesSet)
                {
                    // The switch is on the value's string form. _startFuelMode is replaced first,
                    // so for value 1 the IsStartFuel1Checked setter writes 1 back into this new
                    // symbol. The other check flag is not cleared here.
                    switch (value.Value.ToString())
                    {
                        case "1":
                            IsStartFuel1Checked = true;
                            break;
                        case "2":
                            IsStartFuel2Checked = true;
                            break;
                        default:
                            // Any value other than 1 or 2 throws here, which aborts
                            // SetConfigItemsValues before the symbols that follow StartFuelMode
                            // are assigned.
                            throw new NotImplementedException("StartFuelMode Exception");
                    }
                }
                OnPropertyChanged("StartFuelMode");
            }
        }

        public Symbol<ushort> StartSpeed1Threshold
        {
            get { return _startSpeed1Threshold; }
            set { _startSpeed1Threshold = value; OnPropertyChanged("StartSpeed1Threshold"); }
        }

        public Symbol<ushort> StartSpeed2Threshold
        {
            get { return _startSpeed2Threshold; }
            set { _startSpeed2Threshold = value; OnPropertyChanged("StartSpeed2Threshold"); }
        }

        public Symbol<ushort> StartSpeedHyst
        {
            get { return _startSpeedHyst; }
            set { _startSpeedHyst = value; OnPropertyChanged("StartSpeedHyst"); }
        }

        public Symbol<float> StartFuel1
        {
            get { return _startFuel1; }
            set { _startFuel1 = value; OnPropertyChanged("StartFuel1"); }
        }

        public Symbol<float> StartFuel2
        {
            get { return _startFuel2; }
            set { _startFuel2 = value; OnPropertyChanged("StartFuel2"); }
        }

        public Symbol<ushort> MaxStartTime
        {
            get { return _maxStartTime; }
            set { _maxStartTime = value; OnPropertyChanged("MaxStartTime"); }
        }

        public Symbol<ushort> RunSpeedThreshold
        {
            get { return _runSpeedThreshold; }
            set { _runSpeedThreshold = value; OnPropertyChanged("RunSpeedThreshold"); }
        }

        public Symbol<ushort> ActRampRate
        {
            get { return _actRampRate; }
            set { _actRampRate = value; OnPropertyChanged("ActRampRate"); }
        }

        public Symbol<int> PwrDownTime
        {
            get { return _pwrDownTime; }
            set { _pwrDownTime = value; OnPropertyChanged("PwrDownTime"); }
        }

        public Symbol<int> PwrDownHoldCurr
        {
            get { return _pwrDownHoldCurr; }
            set { _pwrDownHoldCurr = value; OnPropertyChanged("PwrDownHoldCurr"); }
        }

        public Symbol<float> StopSpeedThreshold
        {
            get { return _stopSpeedThreshold; }
            set { _stopSpeedThreshold = value; OnPropertyChanged("StopSpeedThreshold"); }
        }

        public Symbol<float> StopStateDelay
        {
            get { return _stopStateDelay; }
            set { _stopStateDelay = value; OnPropertyChanged("StopStateDelay"); }
        }

        public Symbol<ushort> GoverErrLowRange
        {
            get { return _goverErrLowRange; }
            set { _goverErrLowRange = value; OnPropertyChanged("GoverErrLowRange"); }
        }

        public Symbol<ushort> GoverErrHighRange
        {
            get { return _goverErrHighRange; }
            set { _goverErrHighRange = value; OnPropertyChanged("GoverErrHighRange"); }
        }

        public Symbol<ushort> OverspeedThreshold
        {
            get { return _overspeedThreshold; }
            set { _overspeedThreshold = value; OnPropertyChanged("OverspeedThreshold"); }
        }

        public Symbol<ushort> GoverErrLowTime
        {
            get { return _goverErrLowTime; }
            set { _goverErrLowTime = value; OnPropertyChanged("GoverErrLowTime"); }
        }

        public Symbol<ushort> GoverErrHighTime
        {
            get { return _goverErrHighTime; }
            set { _goverErrHighTime = value; OnPropertyChanged("GoverErrHighTime"); }
        }

        public Symbol<byte> DeEnergizeOnStop
        {
            get { return _deEnergizeOnStop; }
            set { _deEnergizeOnStop = value; OnPropertyChanged("DeEnergizeOnStop"); }
        }

        public bool IsErrorDetectionExpanded
        {
            get { return _isErrorDetectionExpanded; }
            set { _isErrorDetectionExpanded = value; OnPropertyChanged("IsErrorDetectionExpanded"); }
        }

        public bool IsShaftBehaviourExpanded
        {
            get { return _isShaftBehaviourExpanded; }
            set { _isShaftBehaviourExpanded = value; OnPropertyChanged("IsShaftBehaviourExpanded"); }
        }

        public bool IsEngineStartSettingsExpanded
        {
            get { return _isEngineStartSettingsExpanded; }
            set { _isEngineStartSettingsExpanded = value; OnPropertyChanged("IsEngineStartSettingsExpanded"); }
        }

        public bool IsEngineStoppingSettingsExpanded
        {
            get { return _isEngineStoppingSettingsExpanded; }
            set { _isEngineStoppingSettingsExpanded = value; OnPropertyChanged("IsEngineStoppingSettingsExpanded"); }
        }

        public bool IsAnalogPosCtrlChosen
        {
            get { return _isAnalogPosCtrlChosen; }
            set { _isAnalogPosCtrlChosen = value; OnPropertyChanged("IsAnalogPosCtrlChosen"); }
        }

        public List<string> AvailableRunEnableInputs
        {
            get { return _availableRunEnableInputs; }
            set
            {
                _availableRunEnableInputs = value;
                OnPropertyChanged("AvailableRunEnableInputs");
            }
        }

        /// <summary>
        /// The index is not written back to RunEnableInput; that symbol only changes through
        /// SelectedRunEnableInput or a reload.
        /// </summary>
        public int SelectedRunEnableInputIndex
        {
            get { return _selectedRunEnableInputIndex; }
            set
            {
                _selectedRunEnableInputIndex = value;
                OnPropertyChanged("SelectedRunEnableInputIndex");
            }
        }

        /// <summary>
        /// After a load, checking writes 1 straight into StartFuelMode.Value, bypassing the
        /// StartFuelMode setter. Unchecking writes nothing, so the mode follows whichever flag was
        /// last set true.
        /// </summary>
        public bool IsStartFuel1Checked
        {
            get { return _isStartFuel1Checked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        StartFuelMode.Value = 1;
                    }
                }
                _isStartFuel1Checked = value;
                OnPropertyChanged("IsStartFuel1Checked");
            }
        }
        /// <summary>
        /// Same as IsStartFuel1Checked, but writes mode 2.
        /// </summary>
        public bool IsStartFuel2Checked
        {
            get { return _isStartFuel2Checked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        StartFuelMode.Value = 2;
                    }
                }
                _isStartFuel2Checked = value;
                OnPropertyChanged("IsStartFuel2Checked");
            }

        }

        #endregion

        #region Event Handling

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// The as cast gives null for any other device type. That clears SelectedDevice and skips
        /// the load, so the previously loaded symbols stay in the properties.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as BelteTraDevice;
            if (SelectedDevice != null)
            {
                // The same list instance is assigned on every selection.
                AvailableRunEnableInputs = _runEnableInputList;
                // Set device symbols.
                SetConfigItemsValues();
                // The same index that RunEnableInput's setter gave during the load.
                SelectedRunEnableInputIndex = (RunEnableInput.Value - 1);
            }
        }

        /// <summary>
        /// set the symbols of the viewmodel from the device.
        /// </summary>
        private void SetConfigItemsValues()
        {
            // SingleOrDefault throws when the device holds more than one ControlItem. With none it
            // returns null, and the first property read below throws a NullReferenceException.
            var controlItem = (from i in SelectedDevice.ConfigurationItems where i is ControlItem select i as ControlItem).SingleOrDefault();
            // Set first, so on every load, the first included, the start fuel mode selects its
            // radio button.
            _isDefaultValuesSet = true;

            RunEnableInput = controlItem.RunEnableInput;
            StartFuelMode = controlItem.StartFuelMode;
            StartSpeed1Threshold = controlItem.StartSpeed1Threshold;
            StartSpeed2Threshold = controlItem.StartSpeed2Threshold;
            StartSpeedHyst = controlItem.StartSpeedHyst;
            StartFuel1 = controlItem.StartFuel1;
            StartFuel2 = controlItem.StartFuel2;
            MaxStartTime = controlItem.MaxStartTime;
            RunSpeedThreshold = controlItem.RunSpeedThreshold;
            ActRampRate = controlItem.ActRampRate;
            // These two are not taken from controlItem. Every load, including each upload or
            // download, replaces them with new symbols at value 0, with ranges 0 to 1000 and 0 to
            // 100, so any edits to them are lost.
            PwrDownTime = new Symbol<int> { Name = "PwrDownTime", Value = 0, MinValue = 0, MaxValue = 1000 }; ;
            PwrDownHoldCurr = new Symbol<int> { Name = "PwrDownHoldCurr", Value = 0, MinValue = 0, MaxValue = 100 }; 
            StopSpeedThreshold = controlItem.StopSpeedThreshold;
            StopStateDelay = controlItem.StopStateDelay;
            GoverErrLowRange = controlItem.GoverErrLowRange;
            GoverErrHighRange = controlItem.GoverErrHighRange;
            OverspeedThreshold = controlItem.OverspeedThreshold;
            GoverErrLowTime = controlItem.GoverErrLowTime;
            GoverErrHighTime = controlItem.GoverErrHighTime;
            DeEnergizeOnStop = controlItem.DeEnergizeOnStop;
        }

        /// <summary>
        /// Any BelteTraDevice event triggers a reload, without checking that conDevice is the
        /// selected device. The values are read from SelectedDevice, not from conDevice.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        private void RunEnableInputSelected(string inputs)
        {
            if (inputs != null)
            {
                SelectedRunEnableInput = inputs;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each label match publishes InputChangedEvent before writing the number into
        /// RunEnableInput.Value. That write bypasses the RunEnableInput setter, so
        /// SelectedRunEnableInputIndex is not updated here. Before a load, RunEnableInput is null,
        /// so a match throws after the publish has already gone out.
        /// </summary>
        public String SelectedRunEnableInput
        {
            get { return _selectedRunEnableInput;}
            set
            {
                _selectedRunEnableInput = value;
                if (_selectedRunEnableInput == input1)
                {
                    _inpChanged.InpConfig = InputConfiguration.RunEnable;
                    _inpChanged.InputNumber = InputNumber.Input1;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                    RunEnableInput.Value = 1;
                }
                if (_selectedRunEnableInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.RunEnable;
                    _inpChanged.InputNumber = InputNumber.Input2;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                    RunEnableInput.Value = 2;
                }
                // Example: "Digital Input 3" publishes RunEnable with Input3 and then sets
                // RunEnableInput.Value to 3.
                if (_selectedRunEnableInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.RunEnable;
                    _inpChanged.InputNumber = InputNumber.Input3;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                    RunEnableInput.Value = 3;
                }
                if (_selectedRunEnableInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.RunEnable;
                    _inpChanged.InputNumber = InputNumber.Input4;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                    RunEnableInput.Value = 4;
                }
                if (_selectedRunEnableInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.RunEnable;
                    _inpChanged.InputNumber = InputNumber.Input5;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);

                    RunEnableInput.Value = 5;
                }
                // A string matching no label publishes nothing and leaves the symbol unchanged,
                // but it is still stored and announced.
                OnPropertyChanged("SelectedRunEnableInput");
            }
        }

        public BelteTraDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); }
        }

        #endregion

        /// <summary>
        /// Clamps each numeric symbol into its MinValue to MaxValue range, and does nothing before
        /// a load. RunEnableInput, StartFuelMode and DeEnergizeOnStop are not checked. No setter in
        /// this class calls this method.
        /// </summary>
        internal void EditValues()
        {
            if (_isDefaultValuesSet)
            {
                #region Editing and validating user input values

                // The lower bound is tested first and the upper second. With range 0 to 1000, a
                // value of 1500 becomes 1000. With MinValue 10 and MaxValue 5, a value of 3 is
                // raised to 10 and then lowered to 5, so the upper bound wins.
                if (StartSpeed1Threshold.Value < StartSpeed1Threshold.MinValue)
                    StartSpeed1Threshold.Value = StartSpeed1Threshold.MinValue;

                if (StartSpeed1Threshold.Value > StartSpeed1Threshold.MaxValue)
                    StartSpeed1Threshold.Value = StartSpeed1Threshold.MaxValue;

                if (StartSpeed2Threshold.Value < StartSpeed2Threshold.MinValue)
                    StartSpeed2Threshold.Value = StartSpeed2Threshold.MinValue;

                if (StartSpeed2Threshold.Value > StartSpeed2Threshold.MaxValue)
                    StartSpeed2Threshold.Value = StartSpeed2Threshold.MaxValue;

                if (StartSpeedHyst.Value < StartSpeedHyst.MinValue)
                    StartSpeedHyst.Value = StartSpeedHyst.MinValue;

                if (StartSpeedHyst.Value > StartSpeedHyst.MaxValue)
                    StartSpeedHyst.Value = StartSpeedHyst.MaxValue;

                // Float symbols go through the same two tests; a NaN value fails both comparisons
                // and is left unchanged.
                if (StartFuel1.Value < StartFuel1.MinValue)
                    StartFuel1.Value = StartFuel1.MinValue;

                if (StartFuel1.Value > StartFuel1.MaxValue)
                    StartFuel1.Value = StartFuel1.MaxValue;

                if (StartFuel2.Value < StartFuel2.MinValue)
                    StartFuel2.Value = StartFuel2.MinValue;

                if (StartFuel2.Value > StartFuel2.MaxValue)
                    StartFuel2.Value = StartFuel2.MaxValue;

                if (MaxStartTime.Value < MaxStartTime.MinValue)
                    MaxStartTime.Value = MaxStartTime.MinValue;

                if (MaxStartTime.Value > MaxStartTime.MaxValue)
                    MaxStartTime.Value = MaxStartTime.MaxValue;

                if (RunSpeedThreshold.Value < RunSpeedThreshold.MinValue)
                    RunSpeedThreshold.Value = RunSpeedThreshold.MinValue;

                if (RunSpeedThreshold.Value > RunSpeedThreshold.MaxValue)
                    RunSpeedThreshold.Value = RunSpeedThreshold.MaxValue;

                if (ActRampRate.Value < ActRampRate.MinValue)
                    ActRampRate.Value = ActRampRate.MinValue;

                if (ActRampRate.Value > ActRampRate.MaxValue)
                    ActRampRate.Value = ActRampRate.MaxValue;

                // These two carry the ranges set in SetConfigItemsValues, so a hold current of 150
                // becomes 100.
                if (PwrDownTime.Value < PwrDownTime.MinValue)
                    PwrDownTime.Value = PwrDownTime.MinValue;

                if (PwrDownTime.Value > PwrDownTime.MaxValue)
                    PwrDownTime.Value = PwrDownTime.MaxValue;

                if (PwrDownHoldCurr.Value < PwrDownHoldCurr.MinValue)
                    PwrDownHoldCurr.Value = PwrDownHoldCurr.MinValue;

                if (PwrDownHoldCurr.Value > PwrDownHoldCurr.MaxValue)
                    PwrDownHoldCurr.Value = PwrDownHoldCurr.MaxValue;

                if (StopSpeedThreshold.Value < StopSpeedThreshold.MinValue)
                    StopSpeedThreshold.Value = StopSpeedThreshold.MinValue;

                if (StopSpeedThreshold.Value > StopSpeedThreshold.MaxValue)
                    StopSpeedThreshold.Value = StopSpeedThreshold.MaxValue;

                if (StopStateDelay.Value < StopStateDelay.MinValue)
                    StopStateDelay.Value = StopStateDelay.MinValue;

                if (StopStateDelay.Value > StopStateDelay.MaxValue)
                    StopStateDelay.Value = StopStateDelay.MaxValue;

                if (GoverErrLowRange.Value < GoverErrLowRange.MinValue)
                    GoverErrLowRange.Value = GoverErrLowRange.MinValue;

                if (GoverErrLowRange.Value > GoverErrLowRange.MaxValue)
                    GoverErrLowRange.Value = GoverErrLowRange.MaxValue;

                if (GoverErrHighRange.Value < GoverErrHighRange.MinValue)
                    GoverErrHighRange.Value = GoverErrHighRange.MinValue;

                if (GoverErrHighRange.Value > GoverErrHighRange.MaxValue)
                    GoverErrHighRange.Value = GoverErrHighRange.MaxValue;

                if (OverspeedThreshold.Value < OverspeedThreshold.MinValue)
                    OverspeedThreshold.Value = OverspeedThreshold.MinValue;

                if (OverspeedThreshold.Value > OverspeedThreshold.MaxValue)
                    OverspeedThreshold.Value = OverspeedThreshold.MaxValue;

                if (GoverErrLowTime.Value < GoverErrLowTime.MinValue)
                    GoverErrLowTime.Value = GoverErrLowTime.MinValue;

                if (GoverErrLowTime.Value > GoverErrLowTime.MaxValue)
                    GoverErrLowTime.Value = GoverErrLowTime.MaxValue;

                // These writes go to Symbol.Value, so none of this class's property setters or
                // OnPropertyChanged calls run during clamping.
                if (GoverErrHighTime.Value < GoverErrHighTime.MinValue)
                    GoverErrHighTime.Value = GoverErrHighTime.MinValue;

                if (GoverErrHighTime.Value > GoverErrHighTime.MaxValue)
                    GoverErrHighTime.Value = GoverErrHighTime.MaxValue;
                #endregion
            }


        }
    }
}
