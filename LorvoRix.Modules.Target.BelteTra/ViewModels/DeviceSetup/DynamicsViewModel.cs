/*
 * Backs the dynamics part of device setup for a BelteTraDevice. It exposes the device's Symbol
 * values for two parameter sets, shows the mode and configuration bytes as radio-button flags, and
 * builds four five-point curve series for a graph. Device data arrives through Prism
 * event-aggregator events: selecting a BelteTraDevice node, or an upload or download event,
 * reloads every symbol through SetConfigItemsValues. The _isDefaultValuesSet flag is false until
 * the first load finishes, and it switches the same setters between two behaviours. Before it is
 * set they only keep UI state; after it, radio and combo choices write back into the device
 * symbols and publish InputChangedEvent or InputChangedDisableEvent. Symbol setters and radio
 * setters call each other in both directions, so the order of assignments during a load matters,
 * and the public Edit methods clamp or order entered values while UpdateGraph copies them into the
 * series.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    /// <summary>
    /// Each setter passes its own property name to OnPropertyChanged as a string literal, so
    /// renaming a property means changing that string as well.
    /// </summary>
    public class DynamicsViewModel : ViewModelBase, IDynamicsViewModel
    {
        #region private fields

        /// <summary>
        /// Delay symbols for the two switching directions, loaded from the DynamicsItem and clamped
        /// to their own limits in EditValues.
        /// </summary>
        private Symbol<float> _delaySw1To2;
        private Symbol<float> _delaySw2To1;
        /// <summary>
        /// Mode byte whose values 1, 2 and 3 are mirrored by IsSingleChecked, IsDualChecked and
        /// IsDualWithDelayChecked.
        /// </summary>
        private Symbol<byte> _dynamicsType;
        /// <summary>
        /// Alternate input byte; values 1 to 5 pair with the five names in _altDynInputList, at
        /// index value minus 1.
        /// </summary>
        private Symbol<byte> _altDynamicsInput;
        /// <summary>
        /// Configuration byte of set 1; values 1 to 4 pair with the four set 1 radio flags further
        /// down.
        /// </summary>
        private Symbol<byte> _dynamics1Config;
        /// <summary>
        /// Configuration byte of set 2; its four radio flags follow it only while the mode byte is
        /// 2 or 3.
        /// </summary>
        private Symbol<byte> _dynamics2Config;
        /// <summary>
        /// Gain window of set 1, the one ushort symbol of that set; EditValues clamps it the same
        /// way as the float scalars.
        /// </summary>
        private Symbol<ushort> _gainWindow;
        private Symbol<float> _integral;
        private Symbol<float> _derivative;
        private Symbol<float> _gainRatio;
        private Symbol<float> _ratedGain;
        private Symbol<float> _idleGain;
        private Symbol<float> _commonGain;
        /// <summary>
        /// Five positions of set 1. They are the X values shared by the rated and idle series, and
        /// EditGain1Value to EditGain5Value keep them ascending.
        /// </summary>
        private Symbol<float> _gain1;
        private Symbol<float> _gain2;
        private Symbol<float> _gain3;
        private Symbol<float> _gain4;
        private Symbol<float> _gain5;
        /// <summary>
        /// Rated gains at the five positions, the Y values of the set 1 rated series.
        /// </summary>
        private Symbol<float> _gain1Rated;
        private Symbol<float> _gain2Rated;
        private Symbol<float> _gain3Rated;
        private Symbol<float> _gain4Rated;
        private Symbol<float> _gain5Rated;
        /// <summary>
        /// Idle gains at the five positions, the Y values of the set 1 idle series.
        /// </summary>
        private Symbol<float> _gain1Idle;
        private Symbol<float> _gain2Idle;
        private Symbol<float> _gain3Idle;
        private Symbol<float> _gain4Idle;
        private Symbol<float> _gain5Idle;
        //---SPCM-V2
        private Symbol<ushort> _gainWindow2;
        /// <summary>
        /// The symbols from here to _gain5Idle2 form set 2 and mirror the set 1 fields one for one,
        /// with their own Edit methods and their own series.
        /// </summary>
        private Symbol<float> _integral2;
        private Symbol<float> _derivative2;
        private Symbol<float> _gainRatio2;
        private Symbol<float> _ratedGain2;
        private Symbol<float> _idleGain2;
        private Symbol<float> _commonGain2;
        private Symbol<float> _gain1_2;
        private Symbol<float> _gain2_2;
        private Symbol<float> _gain3_2;
        private Symbol<float> _gain4_2;
        private Symbol<float> _gain5_2;
        private Symbol<float> _gain1Rated2;
        private Symbol<float> _gain2Rated2;
        private Symbol<float> _gain3Rated2;
        private Symbol<float> _gain4Rated2;
        private Symbol<float> _gain5Rated2;
        private Symbol<float> _gain1Idle2;
        private Symbol<float> _gain2Idle2;
        private Symbol<float> _gain3Idle2;
        private Symbol<float> _gain4Idle2;
        private Symbol<float> _gain5Idle2;
        //------
        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;

        /// <summary>
        /// Assigned on every node selection. A node that is not a BelteTraDevice sets it to null,
        /// which also stops DeviceItemsUploaded from reloading.
        /// </summary>
        private BelteTraDevice _selectedDevice;
        private bool _a2lFileLoaded;

        private bool _isSingleChecked;
        private bool _isDualChecked;
        private bool _isDualWithDelayChecked;

        /// <summary>
        /// Null until the first device selection, then the same list instance as _altDynInputList.
        /// </summary>
        private List<string> _availableAltDynInputs;
        /// <summary>
        /// Zero-based combo index, set from the alternate input byte minus 1; for example, byte 5
        /// gives index 4.
        /// </summary>
        private int _selectedAltDynInputIndex;

        /// <summary>
        /// Last text passed in by AltDynInputSelectedCommand; it is compared with the five input
        /// names to pick the device value.
        /// </summary>
        private string _selectedAltDynInput;
        /// <summary>
        /// Built once in the constructor; its order fixes which name goes with which device byte.
        /// </summary>
        private List<string> _altDynInputList;

        //save the selected option for two different curve(orginal and SPCM-V2)
        private bool _isRatedChecked;
        /// <summary>
        /// The set 2 flags mirror the set 1 flags: four choices per configuration byte, plus one
        /// combined flag that is true for the two curve choices.
        /// </summary>
        private bool _isRated2Checked;

        private bool _isIdleRatedChecked;

        private bool _isRatedCurveChecked;
        private bool _isIdleRatedCurveChecked;

        /// <summary>
        /// Combined flag of set 1, true after choice 3 or 4 and false after choice 1 or 2.
        /// </summary>
        private bool _isRatedOrIdleRatedCurveChecked;

        private bool _isIdleRated2Checked;

        private bool _isRatedCurve2Checked;
        private bool _isIdleRatedCurve2Checked;

        private bool _isRatedOrIdleRatedCurve2Checked;
        /// <summary>
        /// Guard that switches the setters from UI-only behaviour to writing device symbols and
        /// publishing events. Only SetConfigItemsValues sets it, to true, and nothing here resets
        /// it.
        /// </summary>
        private bool _isDefaultValuesSet = false;
        /// <summary>
        /// One shared payload reused by every InputChangedEvent publish: from the dual modes, from
        /// recovery and from the alternate input choice.
        /// </summary>
        private InputChanged _inpChanged;
        /// <summary>
        /// Separate payload used only for InputChangedDisableEvent, so a disable publish does not
        /// overwrite the fields of the shared change payload.
        /// </summary>
        private InputChanged _inpDisabled;
        /// <summary>
        /// Written only by IsSingleChecked after loading, and only with true.
        /// </summary>
        private bool _isSingleSelected;

        //add input name
        private string input1 = "Digital Input 1";
        /// <summary>
        /// The five input names serve both as the combo items and as the keys matched in
        /// SelectedAltDynInput, so editing one text changes both the item shown and the match.
        /// </summary>
        private string input2 = "Digital Input 2";
        private string input3 = "Digital Input 3";
        private string input4 = "Digital Input 4";
        private string input5 = "Digital Input 5";

        //save the seleced Rated element(orginal and SPCM-V2)
        private bool _isRatedGainDyn1Selected = true;
        /// <summary>
        /// Both start true; IsRatedCurveChecked and IsRatedCurve2Checked set them to true again
        /// when a rated curve is chosen.
        /// </summary>
        private bool _isRatedGainDyn2Selected = true;

        /// <summary>
        /// Graph series of set 1 and set 2, each holding five (position, gain) pairs; they stay
        /// null until the first load creates them.
        /// </summary>
        private ObservableCollection<KeyValuePair<float, float>> _posRatedGainValues;
        private ObservableCollection<KeyValuePair<float, float>> _posIdleGainValues;

        private ObservableCollection<KeyValuePair<float, float>> _posRatedGainValues2;
        private ObservableCollection<KeyValuePair<float, float>> _posIdleGainValues2;
        #endregion

        #region public properites

        public DelegateCommand<string> AltDynInputSelectedCommand { get; private set; } 
        #endregion

        /// <summary>
        /// Both upload and download events subscribe to the same handler. The initial radio
        /// selections are made while _isDefaultValuesSet is false, so they publish nothing and
        /// write no device symbol.
        /// </summary>
        public DynamicsViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            // Node selection drives the first load, and the upload and download events drive
            // reloads of the same device.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<InputRecoveryEvent>().Subscribe(InputRecovery);
            // The command passes the chosen input's text; AltDynInputSelected drops null.
            AltDynInputSelectedCommand = new DelegateCommand<string>(AltDynInputSelected);
            // The order of this list defines the combo index: index i corresponds to device value
            // i + 1.
            _altDynInputList = new List<string>()
            {
               input1,
               input2,
               input3,
               input4,
               input5,
            };
            // Two payload objects are created here and reused for the life of the view model.
            _inpChanged = new InputChanged();
            _inpDisabled = new InputChanged();
            
            // With the guard still false, IsSingleChecked only stores its flag. The two rated
            // setters also clear the combined curve flags, so both curve areas start hidden.
            IsSingleChecked = true;
            IsRatedChecked = true;
            IsRated2Checked = true;
        }

        /// <summary>
        /// Rated series of set 1. SetConfigItemsValues replaces the whole collection on each load,
        /// and UpdateGraph overwrites its five entries by index.
        /// </summary>
        public ObservableCollection<KeyValuePair<float, float>> PosRatedGainValues
        {
            get { return _posRatedGainValues; }
            set
            {
                _posRatedGainValues = value;
                OnPropertyChanged("PosRatedGainValues");
            }
        }

        /// <summary>
        /// Idle series of set 1, built the same way and sharing its X values with the rated series.
        /// </summary>
        public ObservableCollection<KeyValuePair<float, float>> PosIdleGainValues
        {
            get { return _posIdleGainValues; }
            set
            {
                _posIdleGainValues = value;
                OnPropertyChanged("PosIdleGainValues");
            }
        }

        //When input active in dual mode, range input write at eeprom with and set to parameter  
        private void InputRecovery(bool isRecovery)
        {
            // Only a true notification publishes. The input number is the cast of the mode byte,
            // not of the alternate input byte, so in mode 2 the payload carries the cast of 2. It
            // reads DynamicsType, so a device must have been loaded first.
            if(isRecovery)
            {
                _inpChanged.InpConfig = InputConfiguration.RangeInput;
                _inpChanged.InputNumber = (InputNumber)DynamicsType.Value;
                _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
            }
        }

        #region Dynamics Setting Properites
        /// <summary>
        /// Plain symbol holder; limits are applied only when EditValues runs.
        /// </summary>
        public Symbol<float> DelaySw1To2
        {
            get { return _delaySw1To2; }
            set
            {
                _delaySw1To2 = value;
                OnPropertyChanged("DelaySw1To2");
            }
        }

        public Symbol<float> DelaySw2To1
        {
            get { return _delaySw2To1; }
            set
            {
                _delaySw2To1 = value;
                OnPropertyChanged("DelaySw2To1");
            }
        }

        /// <summary>
        /// Once loaded, a new value selects the matching radio button: 1 is single, 2 is dual and 3
        /// is dual with delay. Any other value throws. The radio setters write the same number back
        /// into DynamicsType.Value.
        /// </summary>
        public Symbol<byte> DynamicsType
        {
            get { return _dynamicsType; }
            set
            {
                // Stored before the switch because the chosen radio setter reads
                // DynamicsType.Value for its event and then writes the mode back into it; both
                // steps act on the symbol just assigned.
                _dynamicsType = value;
                if (_isDefaultValuesSet)
                {
                    // The byte is compared through its string form, so only the exact values 1, 2
                    // and 3 match.
                    switch (value.Value.ToString())
                    {
                        case "1":
                            // On a reload with mode 1, the disable event therefore carries the
                            // cast of 1, the loaded value, and 1 is written back unchanged.
                            IsSingleChecked = true;
                            break;
                        case "2":
                            // A loaded mode 2 publishes InputChangedEvent with the cast of 2 and
                            // writes 2 again; mode 3 does the same with 3.
                            IsDualChecked = true;
                            break;
                        case "3":
                            IsDualWithDelayChecked = true;
                            break;
                        default:
                            // During a reload this stops SetConfigItemsValues before the symbols
                            // after DynamicsType are assigned, while the guard flag stays as it
                            // was.
                            throw new System.NotImplementedException("DynamicsTypeMode Exception");
                    }
                }
                OnPropertyChanged("DynamicsType");
            }
        }

        public Symbol<byte> AltDynamicsInput
        {
            get { return _altDynamicsInput; }
            set
            {
                // A byte of 2 moves the combo index to 1, the second name. Because the subtraction
                // is done in int, a byte of 0 gives index -1.
                _altDynamicsInput = value;
                if (_isDefaultValuesSet)
                {
                    // Device values 1..5 map to combo indices 0..4 in _altDynInputList.
                    SelectedAltDynInputIndex = value.Value - 1;
                }
                OnPropertyChanged("AltDynamicsInput");
            }
        }

        /// <summary>
        /// Once loaded, the bytes 1 to 4 select rated, idle rated, rated curve and idle rated curve
        /// for set 1, and any other byte throws. The chosen radio setter writes the same byte back
        /// and updates the combined curve flag.
        /// </summary>
        public Symbol<byte> Dynamics1Config
        {
            get { return _dynamics1Config; }
            set
            {
                // Stored before the switch because the radio setters write through
                // Dynamics1Config.Value, which must be the new symbol.
                _dynamics1Config = value;
                if (_isDefaultValuesSet)
                {
                    switch (value.Value.ToString())
                    {
                        case "1":
                            IsRatedChecked = true;
                            break;
                        case "2":
                            IsIdleRatedChecked = true;
                            break;
                        case "3":
                            // Choice 3 also sets IsRatedGainDyn1Selected to true through
                            // IsRatedCurveChecked; choice 4 leaves it as it was.
                            IsRatedCurveChecked = true;
                            break;
                        case "4":
                            IsIdleRatedCurveChecked = true;
                            break;
                        default:
                            // During a reload this stops SetConfigItemsValues before the remaining
                            // symbols are reassigned, including Dynamics2Config and the five
                            // position gains.
                            throw new System.NotImplementedException("Dynamics1Config Exception");
                    }
                }

                OnPropertyChanged("Dynamics1Config");
            }
        }

        /// <summary>
        /// Radio buttons for set 2 are only synced in dual modes (2 or 3). In single mode the value
        /// is stored without touching them and without the range check.
        /// </summary>
        public Symbol<byte> Dynamics2Config
        {
            get { return _dynamics2Config; }
            set
            {
                _dynamics2Config = value;
                if (_isDefaultValuesSet)
                {
                    // The mode radio setters write only DynamicsType.Value. Switching from single
                    // to dual later therefore does not re-run this check on a stored set 2 byte.
                    if ((DynamicsType.Value == 2 || DynamicsType.Value == 3))
                    {
                        switch (value.Value.ToString())
                        {
                            case "1":
                                IsRated2Checked = true;
                                break;
                            case "2":
                                IsIdleRated2Checked = true;
                                break;
                            case "3":
                                IsRatedCurve2Checked = true;
                                break;
                            case "4":
                                IsIdleRatedCurve2Checked = true;
                                break;
                            default:
                                throw new System.NotImplementedException("Dynamics2Config Exception");
                        }
                    }
                }

                OnPropertyChanged("Dynamics2Config");
            }
        }

        /// <summary>
        /// Kept in range only by EditValues, which also clamps GainWindow2.
        /// </summary>
        public Symbol<ushort> GainWindow
        {
            get { return _gainWindow; }
            set
            {
                _gainWindow = value;
                OnPropertyChanged("GainWindow");
            }
        }

        public Symbol<float> Integral
        {
            get { return _integral; }
            set
            {
                _integral = value;
                OnPropertyChanged("Integral");
            }
        }

        public Symbol<float> Derivative
        {
            get { return _derivative; }
            set
            {
                _derivative = value;
                OnPropertyChanged("Derivative");
            }
        }

        public Symbol<float> GainRatio
        {
            get { return _gainRatio; }
            set
            {
                _gainRatio = value;
                OnPropertyChanged("GainRatio");
            }
        }

        /// <summary>
        /// Scalar rated gain, separate from the five rated curve points; EditValues clamps it.
        /// </summary>
        public Symbol<float> RatedGain
        {
            get { return _ratedGain; }
            set
            {
                _ratedGain = value;
                OnPropertyChanged("RatedGain");
            }
        }

        public Symbol<float> IdleGain
        {
            get { return _idleGain; }
            set
            {
                _idleGain = value;
                OnPropertyChanged("IdleGain");
            }
        }

        /// <summary>
        /// First point of the rated curve of set 1. EditRatedGainIdleValue clamps it, and
        /// UpdateGraph pairs it with Gain1.
        /// </summary>
        public Symbol<float> Gain1Rated
        {
            get { return _gain1Rated; }
            set
            {
                _gain1Rated = value;
                OnPropertyChanged("Gain1Rated");
            }
        }

        public Symbol<float> Gain2Rated
        {
            get { return _gain2Rated; }
            set
            {
                _gain2Rated = value;
                OnPropertyChanged("Gain2Rated");
            }
        }

        public Symbol<float> Gain3Rated
        {
            get { return _gain3Rated; }
            set
            {
                _gain3Rated = value;
                OnPropertyChanged("Gain3Rated");
            }
        }

        public Symbol<float> Gain4Rated
        {
            get { return _gain4Rated; }
            set
            {
                _gain4Rated = value;
                OnPropertyChanged("Gain4Rated");
            }
        }

        public Symbol<float> Gain5Rated
        {
            get { return _gain5Rated; }
            set
            {
                _gain5Rated = value;
                OnPropertyChanged("Gain5Rated");
            }
        }

        /// <summary>
        /// First position of set 1, the X value of the first point of both series; EditGain1Value
        /// limits it.
        /// </summary>
        public Symbol<float> Gain1
        {
            get { return _gain1; }
            set
            {
                _gain1 = value;
                OnPropertyChanged("Gain1");
            }
        }

        public Symbol<float> Gain2
        {
            get { return _gain2; }
            set
            {
                _gain2 = value;
                OnPropertyChanged("Gain2");
            }
        }

        public Symbol<float> Gain3
        {
            get { return _gain3; }
            set
            {
                _gain3 = value;
                OnPropertyChanged("Gain3");
            }
        }

        public Symbol<float> Gain4
        {
            get { return _gain4; }
            set
            {
                _gain4 = value;
                OnPropertyChanged("Gain4");
            }
        }

        public Symbol<float> Gain5
        {
            get { return _gain5; }
            set
            {
                _gain5 = value;
                OnPropertyChanged("Gain5");
            }
        }

        /// <summary>
        /// First idle curve point of set 1, paired with Gain1 in the idle series.
        /// </summary>
        public Symbol<float> Gain1Idle
        {
            get { return _gain1Idle; }
            set
            {
                _gain1Idle = value;
                OnPropertyChanged("Gain1Idle");
            }
        }

        public Symbol<float> Gain2Idle
        {
            get { return _gain2Idle; }
            set
            {
                _gain2Idle = value;
                OnPropertyChanged("Gain2Idle");
            }
        }

        public Symbol<float> Gain3Idle
        {
            get { return _gain3Idle; }
            set
            {
                _gain3Idle = value;
                OnPropertyChanged("Gain3Idle");
            }
        }

        public Symbol<float> Gain4Idle
        {
            get { return _gain4Idle; }
            set
            {
                _gain4Idle = value;
                OnPropertyChanged("Gain4Idle");
            }
        }

        public Symbol<float> Gain5Idle
        {
            get { return _gain5Idle; }
            set
            {
                _gain5Idle = value;
                OnPropertyChanged("Gain5Idle");
            }
        }

        /// <summary>
        /// Clamped to the same MinValue and MaxValue both in EditValues and in
        /// EditRatedGainIdleValue.
        /// </summary>
        public Symbol<float> CommonGain
        {
            get { return _commonGain; }
            set
            {
                _commonGain = value;
                OnPropertyChanged("CommonGain");
            }
        }

        // graph
        public ObservableCollection<KeyValuePair<float, float>> PosRatedGainValues2
        {
            get { return _posRatedGainValues2; }
            set
            {
                _posRatedGainValues2 = value;
                OnPropertyChanged("PosRatedGainValues2");
            }
        }

        public ObservableCollection<KeyValuePair<float, float>> PosIdleGainValues2
        {
            get { return _posIdleGainValues2; }
            set
            {
                _posIdleGainValues2 = value;
                OnPropertyChanged("PosIdleGainValues2");
            }
        }

        // Gobal Gain
        public Symbol<ushort> GainWindow2
        {
            get { return _gainWindow2; }
            set
            {
                _gainWindow2 = value;
                OnPropertyChanged("GainWindow2");
            }
        }

        public Symbol<float> Integral2
        {
            get { return _integral2; }
            set
            {
                _integral2 = value;
                OnPropertyChanged("Integral2");
            }
        }

        public Symbol<float> Derivative2
        {
            get { return _derivative2; }
            set
            {
                _derivative2 = value;
                OnPropertyChanged("Derivative2");
            }
        }

        public Symbol<float> GainRatio2
        {
            get { return _gainRatio2; }
            set
            {
                _gainRatio2 = value;
                OnPropertyChanged("GainRatio2");
            }
        }

        public Symbol<float> RatedGain2
        {
            get { return _ratedGain2; }
            set
            {
                _ratedGain2 = value;
                OnPropertyChanged("RatedGain2");
            }
        }

        public Symbol<float> IdleGain2
        {
            get { return _idleGain2; }
            set
            {
                _idleGain2 = value;
                OnPropertyChanged("IdleGain2");
            }
        }

        // Linear
        public Symbol<float> Gain1Rated2
        {
            get { return _gain1Rated2; }
            set
            {
                _gain1Rated2 = value;
                OnPropertyChanged("Gain1Rated2");
            }
        }

        public Symbol<float> Gain2Rated2
        {
            get { return _gain2Rated2; }
            set
            {
                _gain2Rated2 = value;
                OnPropertyChanged("Gain2Rated2");
            }
        }

        public Symbol<float> Gain3Rated2
        {
            get { return _gain3Rated2; }
            set
            {
                _gain3Rated2 = value;
                OnPropertyChanged("Gain3Rated2");
            }
        }

        public Symbol<float> Gain4Rated2
        {
            get { return _gain4Rated2; }
            set
            {
                _gain4Rated2 = value;
                OnPropertyChanged("Gain4Rated2");
            }
        }

        public Symbol<float> Gain5Rated2
        {
            get { return _gain5Rated2; }
            set
            {
                _gain5Rated2 = value;
                OnPropertyChanged("Gain5Rated2");
            }
        }

        /// <summary>
        /// First position of set 2, the X value shared by both set 2 series; EditGain1_2Value
        /// limits it.
        /// </summary>
        public Symbol<float> Gain1_2
        {
            get { return _gain1_2; }
            set
            {
                _gain1_2 = value;
                OnPropertyChanged("Gain1_2");
            }
        }

        public Symbol<float> Gain2_2
        {
            get { return _gain2_2; }
            set
            {
                _gain2_2 = value;
                OnPropertyChanged("Gain2_2");
            }
        }

        public Symbol<float> Gain3_2
        {
            get { return _gain3_2; }
            set
            {
                _gain3_2 = value;
                OnPropertyChanged("Gain3_2");
            }
        }

        public Symbol<float> Gain4_2
        {
            get { return _gain4_2; }
            set
            {
                _gain4_2 = value;
                OnPropertyChanged("Gain4_2");
            }
        }

        public Symbol<float> Gain5_2
        {
            get { return _gain5_2; }
            set
            {
                _gain5_2 = value;
                OnPropertyChanged("Gain5_2");
            }
        }

        /// <summary>
        /// First idle point of set 2, paired with Gain1_2 in PosIdleGainValues2.
        /// </summary>
        public Symbol<float> Gain1Idle2
        {
            get { return _gain1Idle2; }
            set
            {
                _gain1Idle2 = value;
                OnPropertyChanged("Gain1Idle2");
            }
        }

        public Symbol<float> Gain2Idle2
        {
            get { return _gain2Idle2; }
            set
            {
                _gain2Idle2 = value;
                OnPropertyChanged("Gain2Idle2");
            }
        }

        public Symbol<float> Gain3Idle2
        {
            get { return _gain3Idle2; }
            set
            {
                _gain3Idle2 = value;
                OnPropertyChanged("Gain3Idle2");
            }
        }

        public Symbol<float> Gain4Idle2
        {
            get { return _gain4Idle2; }
            set
            {
                _gain4Idle2 = value;
                OnPropertyChanged("Gain4Idle2");
            }
        }

        public Symbol<float> Gain5Idle2
        {
            get { return _gain5Idle2; }
            set
            {
                _gain5Idle2 = value;
                OnPropertyChanged("Gain5Idle2");
            }
        }

        /// <summary>
        /// Clamped both in EditValues and in EditRatedGainIdleValue2.
        /// </summary>
        public Symbol<float> CommonGain2
        {
            get { return _commonGain2; }
            set
            {
                _commonGain2 = value;
                OnPropertyChanged("CommonGain2");
            }
        }

        #endregion

        #region Dynamics Settings Commands

        /// <summary>
        /// Item source for the alternate input choice, assigned on each device selection with the
        /// list built in the constructor.
        /// </summary>
        public List<string> AvailableAltDynInputs
        {
            get { return _availableAltDynInputs; }
            set
            {
                _availableAltDynInputs = value;
                OnPropertyChanged("AvailableAltDynInputs");
            }
        }

        /// <summary>
        /// Setting the index writes nothing to the device; the byte changes only through
        /// SelectedAltDynInput.
        /// </summary>
        public int SelectedAltDynInputIndex
        {
            get { return _selectedAltDynInputIndex; }
            set
            {
                _selectedAltDynInputIndex = value;
                OnPropertyChanged("SelectedAltDynInputIndex");
            }
        }

        /// <summary>
        /// Becomes true when single mode is chosen after loading; no code here sets it back to
        /// false.
        /// </summary>
        public bool IsSingleSelected
        {
            get
            {
                return _isSingleSelected;
            }
            set
            {
                _isSingleSelected = value;
                OnPropertyChanged("IsSingleSelected");
            }
        }

        /// <summary>
        /// Once loaded, choosing single publishes InputChangedDisableEvent before
        /// DynamicsType.Value is overwritten. The InputNumber it carries is therefore the cast of
        /// the previous mode value.
        /// </summary>
        public bool IsSingleChecked
        {
            get { return _isSingleChecked; }
            set
            {
                // Before loading, only the flag below is stored and no event is published.
                if (_isDefaultValuesSet)
                {
                    if (value == true)
                    {
                        _inpDisabled.InpConfig = InputConfiguration.RangeInput;
                        // This must run before the write of 1 below. Otherwise the event would
                        // carry the new value instead of the old one.
                        _inpDisabled.InputNumber = (InputNumber)DynamicsType.Value;
                        _eventAggregator.GetEvent<InputChangedDisableEvent>().Publish(_inpDisabled);
                        IsSingleSelected = true;
                        // Written through the symbol's Value, not through the DynamicsType setter,
                        // so that setter's switch is not entered again.
                        DynamicsType.Value = 1;
                    }
                }
                // False is stored as well, but only true leads to a publish and a write.
                _isSingleChecked = value;
                OnPropertyChanged("IsSingleChecked");
            }
        }

        /// <summary>
        /// Dual and delayed dual publish InputChangedEvent with the mode value read before it is
        /// replaced by 2 or 3.
        /// </summary>
        public bool IsDualChecked
        {
            get { return _isDualChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value == true)
                    {
                        _inpChanged.InpConfig = InputConfiguration.RangeInput;
                        // Example: from dual with delay, choosing dual publishes the cast of 3 and
                        // then stores 2.
                        _inpChanged.InputNumber = (InputNumber)DynamicsType.Value;
                        _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                        // Goes through Value, so the DynamicsType setter and its switch are not
                        // re-entered.
                        DynamicsType.Value = 2;
                    }
                }
                _isDualChecked = value;
                OnPropertyChanged("IsDualChecked");
            }
        }

        /// <summary>
        /// Same steps as IsDualChecked, with 3 as the mode. Example: from single, this publishes
        /// InputChangedEvent with the cast of 1 and then stores 3.
        /// </summary>
        public bool IsDualWithDelayChecked
        {
            get { return _isDualWithDelayChecked; }
            set
            {
                if(_isDefaultValuesSet)
                {
                    if (value == true)
                    {
                        _inpChanged.InpConfig = InputConfiguration.RangeInput;
                        _inpChanged.InputNumber = (InputNumber)DynamicsType.Value;
                        _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                        DynamicsType.Value = 3;
                    }
                }
                _isDualWithDelayChecked = value;
                OnPropertyChanged("IsDualWithDelayChecked");
            }
        }

        /// <summary>
        /// Selecting a non-curve configuration hides the curve area. The device value is only
        /// written after loading, so the constructor default of true changes UI state only.
        /// </summary>
        public bool IsRatedChecked
        {
            get { return _isRatedChecked; }
            set
            {
                if (value == true)
                {
                    // Runs even before loading, which is how the constructor default hides the
                    // curve area; only the device write waits for the guard.
                    IsRatedOrIdleRatedCurveChecked = false;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics1Config.Value = 1;
                    }
                }
                _isRatedChecked = value;
                OnPropertyChanged("IsRatedChecked");
            }
        }

        public bool IsIdleRatedChecked
        {
            get { return _isIdleRatedChecked; }
            set
            {
                if (value == true)
                {
                    // Idle rated is also a choice without a curve, so the curve area is hidden.
                    IsRatedOrIdleRatedCurveChecked = false;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics1Config.Value = 2;
                    }
                }
                _isIdleRatedChecked = value;
                OnPropertyChanged("IsIdleRatedChecked");
            }
        }

        /// <summary>
        /// Choosing the rated curve also makes the rated series the selected one for set 1.
        /// </summary>
        public bool IsRatedCurveChecked
        {
            get { return _isRatedCurveChecked; }
            set
            {
                if (value == true)
                {
                    // Shows the curve area and marks the rated series as the selected one before
                    // the byte 3 is written.
                    IsRatedOrIdleRatedCurveChecked = true;
                    IsRatedGainDyn1Selected = true;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics1Config.Value = 3;
                    }
                }
                _isRatedCurveChecked = value;
                OnPropertyChanged("IsRatedCurveChecked");
            }
        }

        /// <summary>
        /// Like the rated curve it shows the curve area, but it leaves IsRatedGainDyn1Selected
        /// unchanged, so the series selected before stays selected.
        /// </summary>
        public bool IsIdleRatedCurveChecked
        {
            get { return _isIdleRatedCurveChecked; }
            set
            {
                if (value == true)
                {
                    IsRatedOrIdleRatedCurveChecked = true;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics1Config.Value = 4;
                    }
                }
                _isIdleRatedCurveChecked = value;
                OnPropertyChanged("IsIdleRatedCurveChecked");
            }
        }

        /// <summary>
        /// Written by the four set 1 configuration setters only when one of them is set to true;
        /// setting a flag to false leaves this one untouched.
        /// </summary>
        public bool IsRatedOrIdleRatedCurveChecked
        {
            get { return _isRatedOrIdleRatedCurveChecked; }
            set
            {
                _isRatedOrIdleRatedCurveChecked = value;
                OnPropertyChanged("IsRatedOrIdleRatedCurveChecked");
            }
        }

        //SPCM-V2
        public bool IsRated2Checked
        {
            get { return _isRated2Checked; }
            set
            {
                // Writes through Dynamics2Config.Value, bypassing the Dynamics2Config setter, so
                // once loaded this write happens in any mode.
                if (value == true)
                {
                    IsRatedOrIdleRatedCurve2Checked = false;
                    if(_isDefaultValuesSet)
                    {
                        Dynamics2Config.Value = 1;
                    }
                }
                _isRated2Checked = value;
                OnPropertyChanged("IsRated2Checked");
            }
        }

        public bool IsIdleRated2Checked
        {
            get { return _isIdleRated2Checked; }
            set
            {
                if (value == true)
                {
                    IsRatedOrIdleRatedCurve2Checked = false;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics2Config.Value = 2;
                    }
                }
                _isIdleRated2Checked = value;
                OnPropertyChanged("IsIdleRated2Checked");
            }
        }

        public bool IsRatedCurve2Checked
        {
            get { return _isRatedCurve2Checked; }
            set
            {
                // Mirrors IsRatedCurveChecked for set 2, including the selection of the rated
                // series.
                if (value == true)
                {
                    IsRatedOrIdleRatedCurve2Checked = true;
                    IsRatedGainDyn2Selected = true;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics2Config.Value = 3;
                    }
                }
                _isRatedCurve2Checked = value;
                OnPropertyChanged("IsRatedCurve2Checked");
            }
        }

        public bool IsIdleRatedCurve2Checked
        {
            get { return _isIdleRatedCurve2Checked; }
            set
            {
                if (value == true)
                {
                    // Leaves IsRatedGainDyn2Selected unchanged, as the set 1 idle curve does.
                    IsRatedOrIdleRatedCurve2Checked = true;
                    if (_isDefaultValuesSet)
                    {
                        Dynamics2Config.Value = 4;
                    }
                }
                _isIdleRatedCurve2Checked = value;
                OnPropertyChanged("IsIdleRatedCurve2Checked");
            }
        }

        /// <summary>
        /// Combined flag of set 2, true after set 2 choice 3 or 4 and false after choice 1 or 2.
        /// </summary>
        public bool IsRatedOrIdleRatedCurve2Checked
        {
            get { return _isRatedOrIdleRatedCurve2Checked; }
            set
            {
                _isRatedOrIdleRatedCurve2Checked = value;
                OnPropertyChanged("IsRatedOrIdleRatedCurve2Checked");
            }
        }

        /// <summary>
        /// Starts true; within this class only IsRatedCurveChecked writes it, with true.
        /// </summary>
        public bool IsRatedGainDyn1Selected
        {
            get
            {
                return _isRatedGainDyn1Selected;
            }
            set
            {
                _isRatedGainDyn1Selected = value;
                OnPropertyChanged("IsRatedGainDyn1Selected");
            }
        }

        /// <summary>
        /// Set 2 counterpart, written with true only by IsRatedCurve2Checked.
        /// </summary>
        public bool IsRatedGainDyn2Selected
        {
            get
            {
                return _isRatedGainDyn2Selected;
            }
            set
            {
                _isRatedGainDyn2Selected = value;
                OnPropertyChanged("IsRatedGainDyn2Selected");
            }
        }

        /// <summary>
        /// Only a true notification is recorded, so the flag never returns to false here.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Ignores nodes that are not BelteTraDevice. This leaves SelectedDevice null, and the
        /// values shown stay as they were.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as BelteTraDevice;
            if (SelectedDevice != null)
            {
                // Loads all symbols and sets the guard flag before the list and index below are
                // assigned.
                SetConfigItemsValues();
                // Each selection assigns the same list instance again, and the setter raises the
                // property change each time.
                AvailableAltDynInputs = _altDynInputList;
                // Sets the combo index after the list is assigned so that the index refers to the
                // new items.
                SelectedAltDynInputIndex = AltDynamicsInput.Value - 1;
            }
        }

        /// <summary>
        /// Loads every symbol from the selected device. The order matters because of the guard
        /// flag. On the first load _isDefaultValuesSet is false, so the setters only store values.
        /// On later loads it is already true, so the same assignments also set the radio buttons
        /// and the combo index.
        /// </summary>
        private void SetConfigItemsValues()
        {
            // SingleOrDefault expects at most one DynamicsItem in the configuration and throws if
            // there are several.
            DynamicsItem dynamicsItem = SelectedDevice.ConfigurationItems.Where(i => i is DynamicsItem).Select(i => i as DynamicsItem).SingleOrDefault();

            // Requires a DynamicsItem: when none exists, dynamicsItem is null and this first
            // access throws.
            DelaySw1To2 = dynamicsItem.DelaySw1To2;
            DelaySw2To1 = dynamicsItem.DelaySw2To1;
            // AltDynamicsInput is assigned before the mode so that on a reload its setter can move
            // the combo index (value - 1) first.
            AltDynamicsInput = dynamicsItem.AltDynamicsInput;
            // DynamicsType must be assigned before Dynamics2Config, because that setter reads
            // DynamicsType.Value to decide whether set 2 is shown at all.
            DynamicsType = dynamicsItem.DynamicsType;
            // Gain window and the other set 1 scalars have no radio mapping, so their setters only
            // store and notify.
            GainWindow = dynamicsItem.GainWindow;
            Integral = dynamicsItem.Integral;
            Derivative = dynamicsItem.Derivative;
            GainRatio = dynamicsItem.GainRatio;
            RatedGain = dynamicsItem.RatedGain;
            IdleGain = dynamicsItem.IdleGain;
            // On a reload this runs the Dynamics1Config switch. For example, a byte of 4 sets
            // IsIdleRatedCurveChecked, which shows the curve area and writes 4 back.
            Dynamics1Config = dynamicsItem.Dynamcis1Config;
            Dynamics2Config = dynamicsItem.Dynamcis2Config;
            // Each curve list must hold at least five items (indices 0 to 4). They are the five
            // position points of the set 1 curve.
            Gain1 = SelectedDevice.GainPosition1List.GainPosition1Items[0].GainPosition1;
            Gain2 = SelectedDevice.GainPosition1List.GainPosition1Items[1].GainPosition1;
            Gain3 = SelectedDevice.GainPosition1List.GainPosition1Items[2].GainPosition1;
            Gain4 = SelectedDevice.GainPosition1List.GainPosition1Items[3].GainPosition1;
            Gain5 = SelectedDevice.GainPosition1List.GainPosition1Items[4].GainPosition1;
            // Rated point i of set 1 is read from the same index i as position i, which is how the
            // pairs built by UpdateGraph line up.
            Gain1Rated = SelectedDevice.GainRated1List.GainRated1Items[0].GainRated1;
            Gain2Rated = SelectedDevice.GainRated1List.GainRated1Items[1].GainRated1;
            Gain3Rated = SelectedDevice.GainRated1List.GainRated1Items[2].GainRated1;
            Gain4Rated = SelectedDevice.GainRated1List.GainRated1Items[3].GainRated1;
            Gain5Rated = SelectedDevice.GainRated1List.GainRated1Items[4].GainRated1;
            Gain1Idle = SelectedDevice.GainIdle1List.GainIdle1Items[0].GainIdle1;
            Gain2Idle = SelectedDevice.GainIdle1List.GainIdle1Items[1].GainIdle1;
            Gain3Idle = SelectedDevice.GainIdle1List.GainIdle1Items[2].GainIdle1;
            Gain4Idle = SelectedDevice.GainIdle1List.GainIdle1Items[3].GainIdle1;
            Gain5Idle = SelectedDevice.GainIdle1List.GainIdle1Items[4].GainIdle1;
            CommonGain = dynamicsItem.CommonGain;
            //---SPCM-V2
            GainWindow2 = dynamicsItem.GainWindow2;
            // The set 2 scalars are loaded after Dynamics2Config and have no effect on its mode
            // check.
            Integral2 = dynamicsItem.Integral2;
            Derivative2 = dynamicsItem.Derivative2;
            GainRatio2 = dynamicsItem.GainRatio2;
            RatedGain2 = dynamicsItem.RatedGain2;
            IdleGain2 = dynamicsItem.IdleGain2;
            // The set 2 curve lists have the same five-entry requirement as set 1.
            Gain1_2 = SelectedDevice.GainPosition2List.GainPosition2Items[0].GainPosition2;
            Gain2_2 = SelectedDevice.GainPosition2List.GainPosition2Items[1].GainPosition2;
            Gain3_2 = SelectedDevice.GainPosition2List.GainPosition2Items[2].GainPosition2;
            Gain4_2 = SelectedDevice.GainPosition2List.GainPosition2Items[3].GainPosition2;
            Gain5_2 = SelectedDevice.GainPosition2List.GainPosition2Items[4].GainPosition2;
            Gain1Rated2 = SelectedDevice.GainRated2List.GainRated2Items[0].GainRated2;
            Gain2Rated2 = SelectedDevice.GainRated2List.GainRated2Items[1].GainRated2;
            Gain3Rated2 = SelectedDevice.GainRated2List.GainRated2Items[2].GainRated2;
            Gain4Rated2 = SelectedDevice.GainRated2List.GainRated2Items[3].GainRated2;
            Gain5Rated2 = SelectedDevice.GainRated2List.GainRated2Items[4].GainRated2;
            Gain1Idle2 = SelectedDevice.GainIdle2List.GainIdle2Items[0].GainIdle2;
            Gain2Idle2 = SelectedDevice.GainIdle2List.GainIdle2Items[1].GainIdle2;
            Gain3Idle2 = SelectedDevice.GainIdle2List.GainIdle2Items[2].GainIdle2;
            Gain4Idle2 = SelectedDevice.GainIdle2List.GainIdle2Items[3].GainIdle2;
            Gain5Idle2 = SelectedDevice.GainIdle2List.GainIdle2Items[4].GainIdle2;
            CommonGain2 = dynamicsItem.CommonGain2;

            // From here on, setters write back into the device symbols and publish input events.
            // Before this point they only keep UI state.
            _isDefaultValuesSet = true;


            //Graph
            PosRatedGainValues = new ObservableCollection<KeyValuePair<float, float>>();
            // Each load replaces all four collections with new instances of five default pairs,
            // (0, 0) for float, so a reload does not index a collection left over from a previous
            // device.
            for (int index = 0; index < 5; index++)
            {
                PosRatedGainValues.Add(new KeyValuePair<float, float>());
            }
            PosIdleGainValues = new ObservableCollection<KeyValuePair<float, float>>();
            for (int index = 0; index < 5; index++)
            {
                PosIdleGainValues.Add(new KeyValuePair<float, float>());
            }

            // The set 2 series are sized the same way; UpdateGraph writes indices 0 to 4 of all
            // four.
            PosRatedGainValues2 = new ObservableCollection<KeyValuePair<float, float>>();
            for (int index = 0; index < 5; index++)
            {
                PosRatedGainValues2.Add(new KeyValuePair<float, float>());
            }
            PosIdleGainValues2 = new ObservableCollection<KeyValuePair<float, float>>();
            for (int index = 0; index < 5; index++)
            {
                PosIdleGainValues2.Add(new KeyValuePair<float, float>());
            }
            
            // This is called after the flag is set and the collections exist, because UpdateGraph
            // does nothing while the flag is false.
            UpdateGraph();
            
        }

        /// <summary>
        /// Both upload and download events are routed here and trigger a full reload of values.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // conDevice is only type-checked. The reload reads from SelectedDevice, and nothing
            // happens until a device node has been selected.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        //update graph
        public void UpdateGraph()
        {
            // Before the first load the collections are null, so this guard keeps the indexers
            // from running. Each entry is replaced by index rather than added. Example: Gain2 = 20
            // and Gain2Idle = 1.5 make entry 1 of PosIdleGainValues (20, 1.5).
            if (_isDefaultValuesSet)
            {
                //Orginial
                PosRatedGainValues[0] = new KeyValuePair<float, float>(Gain1.Value, Gain1Rated.Value);
                PosRatedGainValues[1] = new KeyValuePair<float, float>(Gain2.Value, Gain2Rated.Value);
                PosRatedGainValues[2] = new KeyValuePair<float, float>(Gain3.Value, Gain3Rated.Value);
                PosRatedGainValues[3] = new KeyValuePair<float, float>(Gain4.Value, Gain4Rated.Value);
                PosRatedGainValues[4] = new KeyValuePair<float, float>(Gain5.Value, Gain5Rated.Value);

                // The idle series reuses the same positions as X values, so both set 1 curves
                // share their X points.
                PosIdleGainValues[0] = new KeyValuePair<float, float>(Gain1.Value, Gain1Idle.Value);
                PosIdleGainValues[1] = new KeyValuePair<float, float>(Gain2.Value, Gain2Idle.Value);
                PosIdleGainValues[2] = new KeyValuePair<float, float>(Gain3.Value, Gain3Idle.Value);
                PosIdleGainValues[3] = new KeyValuePair<float, float>(Gain4.Value, Gain4Idle.Value);
                PosIdleGainValues[4] = new KeyValuePair<float, float>(Gain5.Value, Gain5Idle.Value);

                //SPCM-V2
                PosRatedGainValues2[0] = new KeyValuePair<float, float>(Gain1_2.Value, Gain1Rated2.Value);
                PosRatedGainValues2[1] = new KeyValuePair<float, float>(Gain2_2.Value, Gain2Rated2.Value);
                PosRatedGainValues2[2] = new KeyValuePair<float, float>(Gain3_2.Value, Gain3Rated2.Value);
                PosRatedGainValues2[3] = new KeyValuePair<float, float>(Gain4_2.Value, Gain4Rated2.Value);
                PosRatedGainValues2[4] = new KeyValuePair<float, float>(Gain5_2.Value, Gain5Rated2.Value);

                // The set 2 idle series pairs Gain1_2 to Gain5_2 with the set 2 idle points.
                PosIdleGainValues2[0] = new KeyValuePair<float, float>(Gain1_2.Value, Gain1Idle2.Value);
                PosIdleGainValues2[1] = new KeyValuePair<float, float>(Gain2_2.Value, Gain2Idle2.Value);
                PosIdleGainValues2[2] = new KeyValuePair<float, float>(Gain3_2.Value, Gain3Idle2.Value);
                PosIdleGainValues2[3] = new KeyValuePair<float, float>(Gain4_2.Value, Gain4Idle2.Value);
                PosIdleGainValues2[4] = new KeyValuePair<float, float>(Gain5_2.Value, Gain5Idle2.Value);
            }
        }
        #endregion

        /// <summary>
        /// Set by DeviceNodeSelected and read by every load; SetConfigItemsValues assumes it is not
        /// null.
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

        //add altdyn input change event
        private void AltDynInputSelected(string inputs)
        {
            // A null selection keeps the previous text and the previous device value.
            if(inputs != null)
            {
                SelectedAltDynInput = inputs;
            }
        }

        //add altdyn input change event
        public string SelectedAltDynInput
        {
            get
            {
                return _selectedAltDynInput;
            }
            // The text is compared with the five input names. A match publishes a range-input
            // change for that input and writes its number (1..5) into AltDynamicsInput. Text that
            // matches none is stored without changing the device value.
            set
            {
                // There is no load guard here. After the publish, the matching branch writes
                // AltDynamicsInput.Value, so AltDynamicsInput must already be loaded.
                _selectedAltDynInput = value;
                
                // == compares the strings ordinally and case-sensitively. The five names differ,
                // so at most one of the five branches runs.
                if (_selectedAltDynInput == input1)
                {
                    // _inpChanged is one shared instance reused by every publish. Subscribers that
                    // keep the reference will see its fields change on the next publish.
                    _inpChanged.InpConfig = InputConfiguration.RangeInput;
                    _inpChanged.InputNumber = InputNumber.InputNumber01;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    // Written through Value, not through the AltDynamicsInput setter, so this
                    // write does not move SelectedAltDynInputIndex.
                    AltDynamicsInput.Value = 1;
                }
                if (_selectedAltDynInput == input2)
                {
                    _inpChanged.InpConfig = InputConfiguration.RangeInput;
                    _inpChanged.InputNumber = InputNumber.InputNumber02;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    AltDynamicsInput.Value = 2;
                }
                if (_selectedAltDynInput == input3)
                {
                    _inpChanged.InpConfig = InputConfiguration.RangeInput;
                    _inpChanged.InputNumber = InputNumber.InputNumber03;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    AltDynamicsInput.Value = 3;
                }
                if (_selectedAltDynInput == input4)
                {
                    _inpChanged.InpConfig = InputConfiguration.RangeInput;
                    _inpChanged.InputNumber = InputNumber.InputNumber04;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    AltDynamicsInput.Value = 4;
                }
                if (_selectedAltDynInput == input5)
                {
                    _inpChanged.InpConfig = InputConfiguration.RangeInput;
                    _inpChanged.InputNumber = InputNumber.InputNumber05;
                    _eventAggregator.GetEvent<InputChangedEvent>().Publish(_inpChanged);
                    AltDynamicsInput.Value = 5;
                }
                // Raised whether or not a name matched.
                OnPropertyChanged("SelectedAltDynInput");
            }
        }

        
        /// <summary>
        /// Clamps each scalar to its symbol's own MinValue..MaxValue range, for both sets. Example:
        /// a Min of 0, a Max of 100 and an entry of 120 give 100. It does nothing before the first
        /// load.
        /// </summary>
        public void EditValues()
        {
            // Each symbol gets two separate checks, lower bound first. A value below MinValue is
            // raised by the first check and left alone by the second, unless MinValue is above
            // MaxValue, in which case it ends at MaxValue.
            if (_isDefaultValuesSet)
            {
                if (DelaySw1To2.Value < DelaySw1To2.MinValue)
                {
                    DelaySw1To2.Value = DelaySw1To2.MinValue;
                }
                if (DelaySw1To2.Value > DelaySw1To2.MaxValue)
                {
                    DelaySw1To2.Value = DelaySw1To2.MaxValue;
                }

                if (DelaySw2To1.Value < DelaySw2To1.MinValue)
                {
                    DelaySw2To1.Value = DelaySw2To1.MinValue;
                }
                if (DelaySw2To1.Value > DelaySw2To1.MaxValue)
                {
                    DelaySw2To1.Value = DelaySw2To1.MaxValue;
                }

                // GainWindow is a ushort symbol. Example with MinValue 10 and MaxValue 500: an
                // entry of 5 becomes 10, and 600 becomes 500.
                if (GainWindow.Value < GainWindow.MinValue)
                {
                    GainWindow.Value = GainWindow.MinValue;
                }
                if (GainWindow.Value > GainWindow.MaxValue)
                {
                    GainWindow.Value = GainWindow.MaxValue;
                }
                // From here on, set 1 and set 2 are clamped pair by pair, each against its own
                // limits.
                if (GainWindow2.Value < GainWindow2.MinValue)
                {
                    GainWindow2.Value = GainWindow2.MinValue;
                }
                if (GainWindow2.Value > GainWindow2.MaxValue)
                {
                    GainWindow2.Value = GainWindow2.MaxValue;
                }

                if (Integral.Value < Integral.MinValue)
                {
                    Integral.Value = Integral.MinValue;
                }
                if (Integral.Value > Integral.MaxValue)
                {
                    Integral.Value = Integral.MaxValue;
                }
                if (Integral2.Value < Integral2.MinValue)
                {
                    Integral2.Value = Integral2.MinValue;
                }
                if (Integral2.Value > Integral2.MaxValue)
                {
                    Integral2.Value = Integral2.MaxValue;
                }

                if (Derivative.Value < Derivative.MinValue)
                {
                    Derivative.Value = Derivative.MinValue;
                }
                if (Derivative.Value > Derivative.MaxValue)
                {
                    Derivative.Value = Derivative.MaxValue;
                }
                if (Derivative2.Value < Derivative2.MinValue)
                {
                    Derivative2.Value = Derivative2.MinValue;
                }
                if (Derivative2.Value > Derivative2.MaxValue)
                {
                    Derivative2.Value = Derivative2.MaxValue;
                }

                if (GainRatio.Value < GainRatio.MinValue)
                {
                    GainRatio.Value = GainRatio.MinValue;
                }
                if (GainRatio.Value > GainRatio.MaxValue)
                {
                    GainRatio.Value = GainRatio.MaxValue;
                }
                if (GainRatio2.Value < GainRatio2.MinValue)
                {
                    GainRatio2.Value = GainRatio2.MinValue;
                }
                if (GainRatio2.Value > GainRatio2.MaxValue)
                {
                    GainRatio2.Value = GainRatio2.MaxValue;
                }

                if (RatedGain.Value < RatedGain.MinValue)
                {
                    RatedGain.Value = RatedGain.MinValue;
                }
                if (RatedGain.Value > RatedGain.MaxValue)
                {
                    RatedGain.Value = RatedGain.MaxValue;
                }
                if (RatedGain2.Value < RatedGain2.MinValue)
                {
                    RatedGain2.Value = RatedGain2.MinValue;
                }
                if (RatedGain2.Value > RatedGain2.MaxValue)
                {
                    RatedGain2.Value = RatedGain2.MaxValue;
                }

                if (IdleGain.Value < IdleGain.MinValue)
                {
                    IdleGain.Value = IdleGain.MinValue;
                }
                if (IdleGain.Value > IdleGain.MaxValue)
                {
                    IdleGain.Value = IdleGain.MaxValue;
                }
                if (IdleGain2.Value < IdleGain2.MinValue)
                {
                    IdleGain2.Value = IdleGain2.MinValue;
                }
                if (IdleGain2.Value > IdleGain2.MaxValue)
                {
                    IdleGain2.Value = IdleGain2.MaxValue;
                }

                // CommonGain and CommonGain2 are also clamped in EditRatedGainIdleValue and
                // EditRatedGainIdleValue2. The positions and curve points are left to those
                // methods and to the EditGain methods.
                if (CommonGain.Value < CommonGain.MinValue)
                {
                    CommonGain.Value = CommonGain.MinValue;
                }
                if (CommonGain.Value > CommonGain.MaxValue)
                {
                    CommonGain.Value = CommonGain.MaxValue;
                }
                if (CommonGain2.Value < CommonGain2.MinValue)
                {
                    CommonGain2.Value = CommonGain2.MinValue;
                }
                if (CommonGain2.Value > CommonGain2.MaxValue)
                {
                    CommonGain2.Value = CommonGain2.MaxValue;
                }
            }            
        }
        /// <summary>
        /// Keeps Gain1 at or above its minimum and not above Gain2. Equality passes this check.
        /// Only Gain5 is clamped to a maximum, so the chain Gain1..Gain5 gets its upper bound
        /// there.
        /// </summary>
        public void EditGain1Value()
        {
            if (_isDefaultValuesSet)
            {
                // Lower bound first; apart from Gain2, Gain1 has no upper limit of its own.
                if (Gain1.Value < Gain1.MinValue)
                {
                    Gain1.Value = Gain1.MinValue;
                }
                // Example: with Gain2 = 5 and Gain1 entered as 6, Gain1 becomes 4.9.
                if (Gain1.Value > Gain2.Value)
                {
                    // This step runs after the minimum clamp and can move Gain1 below it: MinValue
                    // 0, Gain2 = 0 and an entry of 1 give -0.1.
                    Gain1.Value = Gain2.Value - 0.1f;
                }
            }
        }

        /// <summary>
        /// Gain2 is pushed below Gain3 first and then above Gain1. The lower-bound step runs last,
        /// so it wins when Gain1 and Gain3 are less than 0.2 apart. Example: Gain1 = 3, Gain3 =
        /// 3.05 and Gain2 = 4 gives 2.95 first, then 3.1.
        /// </summary>
        public void EditGain2Value()
        {
            if (_isDefaultValuesSet)
            {
                // Example: Gain3 = 8 and an entry of 9 give 7.9; the check below then leaves that
                // value if Gain1 is lower.
                if (Gain2.Value > Gain3.Value)
                {
                    Gain2.Value = Gain3.Value - 0.1f;
                }
                // Uses <= so that Gain2 ends strictly above Gain1, at least 0.1 higher.
                if (Gain2.Value <= Gain1.Value)
                {
                    // Gain2 has no MinValue or MaxValue check; its bounds come only from Gain1 and
                    // Gain3.
                    Gain2.Value = Gain1.Value + 0.1f;
                }
            }
        }

        /// <summary>
        /// Same two steps as EditGain2Value, between Gain2 and Gain4. Example with Gain2 = 2 and
        /// Gain4 = 4: an entry of 5 becomes 3.9, an entry of 1 becomes 2.1, and 3 stays.
        /// </summary>
        public void EditGain3Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Gain3.Value > Gain4.Value)
                {
                    Gain3.Value = Gain4.Value - 0.1f;
                }
                if (Gain3.Value <= Gain2.Value)
                {
                    Gain3.Value = Gain2.Value + 0.1f;
                }
            }
        }

        /// <summary>
        /// Keeps Gain4 between Gain3 and Gain5 with the same 0.1 step. Example with Gain3 = 3 and
        /// Gain5 = 6: an entry of 7 becomes 5.9, and 3 itself becomes 3.1 because the lower check
        /// uses &lt;=.
        /// </summary>
        public void EditGain4Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Gain4.Value > Gain5.Value)
                {
                    Gain4.Value = Gain5.Value - 0.1f;
                }
                if (Gain4.Value <= Gain3.Value)
                {
                    Gain4.Value = Gain3.Value + 0.1f;
                }
            }
        }

        /// <summary>
        /// Gain5 is raised above Gain4 before the maximum clamp. When Gain4 is within 0.1 of the
        /// maximum, the clamp wins and Gain5 ends at the maximum.
        /// </summary>
        public void EditGain5Value()
        {
            if (_isDefaultValuesSet)
            {
                // Example with Gain4 = 8 and MaxValue 10: an entry of 7 becomes 8.1, and 12
                // becomes 10.
                if (Gain5.Value <= Gain4.Value)
                {
                    Gain5.Value = Gain4.Value + 0.1f;
                }
                if (Gain5.Value > Gain5.MaxValue)
                {
                    Gain5.Value = Gain5.MaxValue;
                }
            }
        }
        //SPCM-V2
        public void EditGain1_2Value()
        {
            // Set 2 mirror of EditGain1Value. Gain1_2 is raised to its own MinValue and then kept
            // at or below Gain2_2, with the same 0.1 step, which can take it below the minimum.
            if (_isDefaultValuesSet)
            {
                if (Gain1_2.Value < Gain1_2.MinValue)
                {
                    Gain1_2.Value = Gain1_2.MinValue;
                }
                if (Gain1_2.Value > Gain2_2.Value)
                {
                    Gain1_2.Value = Gain2_2.Value - 0.1f;
                }
            }
        }

        /// <summary>
        /// Mirror of EditGain2Value for set 2: pushed below Gain3_2 and then above Gain1_2, with
        /// the lower step winning.
        /// </summary>
        public void EditGain2_2Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Gain2_2.Value > Gain3_2.Value)
                {
                    Gain2_2.Value = Gain3_2.Value - 0.1f;
                }
                if (Gain2_2.Value <= Gain1_2.Value)
                {
                    Gain2_2.Value = Gain1_2.Value + 0.1f;
                }
            }
        }

        /// <summary>
        /// Mirror of EditGain3Value, keeping Gain3_2 between Gain2_2 and Gain4_2.
        /// </summary>
        public void EditGain3_2Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Gain3_2.Value > Gain4_2.Value)
                {
                    Gain3_2.Value = Gain4_2.Value - 0.1f;
                }
                if (Gain3_2.Value <= Gain2_2.Value)
                {
                    Gain3_2.Value = Gain2_2.Value + 0.1f;
                }
            }
        }

        /// <summary>
        /// Mirror of EditGain4Value, keeping Gain4_2 between Gain3_2 and Gain5_2.
        /// </summary>
        public void EditGain4_2Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Gain4_2.Value > Gain5_2.Value)
                {
                    Gain4_2.Value = Gain5_2.Value - 0.1f;
                }
                if (Gain4_2.Value <= Gain3_2.Value)
                {
                    Gain4_2.Value = Gain3_2.Value + 0.1f;
                }
            }
        }

        /// <summary>
        /// Mirror of EditGain5Value. Gain5_2 is the only set 2 position clamped to a MaxValue, and
        /// that clamp runs last.
        /// </summary>
        public void EditGain5_2Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Gain5_2.Value <= Gain4_2.Value)
                {
                    Gain5_2.Value = Gain4_2.Value + 0.1f;
                }
                if (Gain5_2.Value > Gain5_2.MaxValue)
                {
                    Gain5_2.Value = Gain5_2.MaxValue;
                }
            }
        }

        /// <summary>
        /// Clamps the common gain and each rated and idle curve point of set 1 to its own limits.
        /// Unlike the position gains, no ordering between points is enforced.
        /// </summary>
        internal void EditRatedGainIdleValue()
        {
            // None of the clamps here refresh the series; the graph shows the new values once
            // UpdateGraph runs.
            if (_isDefaultValuesSet)
            {
                if (CommonGain.Value < CommonGain.MinValue)
                {
                    CommonGain.Value = CommonGain.MinValue;
                }
                if (CommonGain.Value > CommonGain.MaxValue)
                {
                    CommonGain.Value = CommonGain.MaxValue;
                }

                // Example with MinValue 0 and MaxValue 50: an entry of -3 becomes 0, and 60
                // becomes 50; other points are not compared with it.
                if (Gain1Rated.Value < Gain1Rated.MinValue)
                {
                    Gain1Rated.Value = Gain1Rated.MinValue;
                }
                if (Gain1Rated.Value > Gain1Rated.MaxValue)
                {
                    Gain1Rated.Value = Gain1Rated.MaxValue;
                }

                if (Gain2Rated.Value < Gain2Rated.MinValue)
                {
                    Gain2Rated.Value = Gain2Rated.MinValue;
                }
                if (Gain2Rated.Value > Gain2Rated.MaxValue)
                {
                    Gain2Rated.Value = Gain2Rated.MaxValue;
                }

                if (Gain3Rated.Value < Gain3Rated.MinValue)
                {
                    Gain3Rated.Value = Gain3Rated.MinValue;
                }
                if (Gain3Rated.Value > Gain3Rated.MaxValue)
                {
                    Gain3Rated.Value = Gain3Rated.MaxValue;
                }

                if (Gain4Rated.Value < Gain4Rated.MinValue)
                {
                    Gain4Rated.Value = Gain4Rated.MinValue;
                }
                if (Gain4Rated.Value > Gain4Rated.MaxValue)
                {
                    Gain4Rated.Value = Gain4Rated.MaxValue;
                }

                if (Gain5Rated.Value < Gain5Rated.MinValue)
                {
                    Gain5Rated.Value = Gain5Rated.MinValue;
                }
                if (Gain5Rated.Value > Gain5Rated.MaxValue)
                {
                    Gain5Rated.Value = Gain5Rated.MaxValue;
                }

                // Idle points use their own limits, which are not tied to the rated point at the
                // same position.
                if (Gain1Idle.Value < Gain1Idle.MinValue)
                {
                    Gain1Idle.Value = Gain1Idle.MinValue;
                }
                if (Gain1Idle.Value > Gain1Idle.MaxValue)
                {
                    Gain1Idle.Value = Gain1Idle.MaxValue;
                }

                if (Gain2Idle.Value < Gain2Idle.MinValue)
                {
                    Gain2Idle.Value = Gain2Idle.MinValue;
                }
                if (Gain2Idle.Value > Gain2Idle.MaxValue)
                {
                    Gain2Idle.Value = Gain2Idle.MaxValue;
                }

                if (Gain3Idle.Value < Gain3Idle.MinValue)
                {
                    Gain3Idle.Value = Gain3Idle.MinValue;
                }
                if (Gain3Idle.Value > Gain3Idle.MaxValue)
                {
                    Gain3Idle.Value = Gain3Idle.MaxValue;
                }

                if (Gain4Idle.Value < Gain4Idle.MinValue)
                {
                    Gain4Idle.Value = Gain4Idle.MinValue;
                }
                if (Gain4Idle.Value > Gain4Idle.MaxValue)
                {
                    Gain4Idle.Value = Gain4Idle.MaxValue;
                }

                if (Gain5Idle.Value < Gain5Idle.MinValue)
                {
                    Gain5Idle.Value = Gain5Idle.MinValue;
                }
                if (Gain5Idle.Value > Gain5Idle.MaxValue)
                {
                    Gain5Idle.Value = Gain5Idle.MaxValue;
                }
            }
        }
        //SPCM-V2
        internal void EditRatedGainIdleValue2()
        {
            // Set 2 mirror of EditRatedGainIdleValue: CommonGain2 and the ten set 2 curve points,
            // each clamped against its own limits with no ordering between points.
            if (_isDefaultValuesSet)
            {
                if (CommonGain2.Value < CommonGain2.MinValue)
                {
                    CommonGain2.Value = CommonGain2.MinValue;
                }
                if (CommonGain2.Value > CommonGain2.MaxValue)
                {
                    CommonGain2.Value = CommonGain2.MaxValue;
                }

                if (Gain1Rated2.Value < Gain1Rated2.MinValue)
                {
                    Gain1Rated2.Value = Gain1Rated2.MinValue;
                }
                if (Gain1Rated2.Value > Gain1Rated2.MaxValue)
                {
                    Gain1Rated2.Value = Gain1Rated2.MaxValue;
                }

                if (Gain2Rated2.Value < Gain2Rated2.MinValue)
                {
                    Gain2Rated2.Value = Gain2Rated2.MinValue;
                }
                if (Gain2Rated2.Value > Gain2Rated2.MaxValue)
                {
                    Gain2Rated2.Value = Gain2Rated2.MaxValue;
                }

                if (Gain3Rated2.Value < Gain3Rated2.MinValue)
                {
                    Gain3Rated2.Value = Gain3Rated2.MinValue;
                }
                if (Gain3Rated2.Value > Gain3Rated2.MaxValue)
                {
                    Gain3Rated2.Value = Gain3Rated2.MaxValue;
                }

                if (Gain4Rated2.Value < Gain4Rated2.MinValue)
                {
                    Gain4Rated2.Value = Gain4Rated2.MinValue;
                }
                if (Gain4Rated2.Value > Gain4Rated2.MaxValue)
                {
                    Gain4Rated2.Value = Gain4Rated2.MaxValue;
                }

                if (Gain5Rated2.Value < Gain5Rated2.MinValue)
                {
                    Gain5Rated2.Value = Gain5Rated2.MinValue;
                }
                if (Gain5Rated2.Value > Gain5Rated2.MaxValue)
                {
                    Gain5Rated2.Value = Gain5Rated2.MaxValue;
                }

                if (Gain1Idle2.Value < Gain1Idle2.MinValue)
                {
                    Gain1Idle2.Value = Gain1Idle2.MinValue;
                }
                if (Gain1Idle2.Value > Gain1Idle2.MaxValue)
                {
                    Gain1Idle2.Value = Gain1Idle2.MaxValue;
                }

                if (Gain2Idle2.Value < Gain2Idle2.MinValue)
                {
                    Gain2Idle2.Value = Gain2Idle2.MinValue;
                }
                if (Gain2Idle2.Value > Gain2Idle2.MaxValue)
                {
                    Gain2Idle2.Value = Gain2Idle2.MaxValue;
                }

                if (Gain3Idle2.Value < Gain3Idle2.MinValue)
                {
                    Gain3Idle2.Value = Gain3Idle2.MinValue;
                }
                if (Gain3Idle2.Value > Gain3Idle2.MaxValue)
                {
                    Gain3Idle2.Value = Gain3Idle2.MaxValue;
                }

                if (Gain4Idle2.Value < Gain4Idle2.MinValue)
                {
                    Gain4Idle2.Value = Gain4Idle2.MinValue;
                }
                if (Gain4Idle2.Value > Gain4Idle2.MaxValue)
                {
                    Gain4Idle2.Value = Gain4Idle2.MaxValue;
                }

                if (Gain5Idle2.Value < Gain5Idle2.MinValue)
                {
                    Gain5Idle2.Value = Gain5Idle2.MinValue;
                }
                if (Gain5Idle2.Value > Gain5Idle2.MaxValue)
                {
                    Gain5Idle2.Value = Gain5Idle2.MaxValue;
                }
            }
        }
    }
}
