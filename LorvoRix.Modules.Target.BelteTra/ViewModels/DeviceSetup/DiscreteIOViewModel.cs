/*
 * Holds the discrete input and output settings of a selected BelteTra device for a setup screen.
 * It keeps radio-button flags, labels and images in step with the device's Symbol values in both
 * directions. Prism events drive it: selecting a device, or finishing an upload or download,
 * copies the symbols from the device's DiscreteIOItem, while input-changed, disable and
 * control-type events move function assignments between the five inputs. Until the first load the
 * _isDefaultValuesSet flag is false, so radio setters change only view state; after that each
 * radio setter writes its switch, polarity, mode or logic value into the shared symbols. Every
 * change to a function flag publishes an "active on any input" event for other screens.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Events;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    /// <summary>
    /// Each of the five inputs has a parallel set of members that differ only in the input number,
    /// and the setters of one input touch only that input's symbols, radio flags, label and image.
    /// The members split into device symbols, radio flags that mirror them, display strings, and
    /// per-input function flags with their aggregate events.
    /// </summary>
    public class DiscreteIOViewModel : ViewModelBase, IDiscreteIOViewModel
    {
        #region FIELDS

        /// <summary>
        /// Read only by the DigOutMode setter when the mode is 1, where 1 selects the on-at-faults
        /// radio and 0 the off-at-faults radio. It is written by the two fault radio setters.
        /// </summary>
        private Symbol<byte> _digOutPosLogic;
        private Symbol<byte> _digOutMode;
        /// <summary>
        /// Per-input polarity symbols, expected to be 0 or 1. Assigning one of these properties
        /// only stores it and notifies. Its Value is written by the level and contact radio setters
        /// after a load.
        /// </summary>
        private Symbol<byte> _digIn1Polarity;
        private Symbol<byte> _digIn2Polarity;
        private Symbol<byte> _digIn3Polarity;
        private Symbol<byte> _digIn4Polarity;
        private Symbol<byte> _digIn5Polarity;
        /// <summary>
        /// Assigning a whole switch symbol through its property after a load is what maps device
        /// values onto the radios. Writes to its Value from the radio setters go to the symbol
        /// object directly and do not run that mapping again, so the two directions do not loop.
        /// </summary>
        private Symbol<byte> _digIn1Switch;
        private Symbol<byte> _digIn2Switch;
        private Symbol<byte> _digIn3Switch;
        private Symbol<byte> _digIn4Switch;
        private Symbol<byte> _digIn5Switch;

        /// <summary>
        /// These two float symbols are the only values that EditValue clamps to their own MinValue
        /// and MaxValue.
        /// </summary>
        private Symbol<float> _onSpeed;
        private Symbol<float> _offSpeed;
        /// <summary>
        /// The symbols from here through _maxStartTime are loaded from the configuration item and
        /// exposed for binding. No member of this class reads or writes their Value.
        /// </summary>
        private Symbol<byte> _powerUpReset;
        private Symbol<byte> _watchdogReset;
        private Symbol<byte> _analogInpHigh;
        private Symbol<byte> _analogInpLow;
        private Symbol<byte> _supplyVoltageHigh;
        private Symbol<byte> _supplyVoltageLow;
        private Symbol<byte> _ecuTempHigh;
        private Symbol<byte> _ecuTempLow;
        private Symbol<byte> _posSensError;
        private Symbol<byte> _posError;
        private Symbol<byte> _alarm;
        private Symbol<byte> _shutdown;
        private Symbol<byte> _speedSensorFailed;
        private Symbol<byte> _overspeed;
        private Symbol<byte> _govSpeedHigh;
        private Symbol<byte> _govSpeedLow;
        private Symbol<byte> _maxStartTime;

        /// <summary>
        /// Used both to subscribe in the constructor and to publish the aggregate events from every
        /// function setter. It must therefore be assigned before any function setter runs.
        /// </summary>
        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;

        /// <summary>
        /// Null until a BelteTra device is selected, and set back to null when a node of another
        /// device type is selected. Both reload handlers check it before reading configuration
        /// items.
        /// </summary>
        private BelteTraDevice _selectedDevice;

        private bool _a2lFileLoaded;

        /// <summary>
        /// The high and low flags of one input act as one radio group. Checking either one unchecks
        /// its partner, and after a load the checked one follows the switch symbol.
        /// </summary>
        private bool _isInp1SwitchHighChecked;
        private bool _isInp2SwitchHighChecked;
        private bool _isInp3SwitchHighChecked;
        private bool _isInp4SwitchHighChecked;
        private bool _isInp5SwitchHighChecked;

        private bool _isInp1SwitchLowChecked;
        private bool _isInp2SwitchLowChecked;
        private bool _isInp3SwitchLowChecked;
        private bool _isInp4SwitchLowChecked;
        private bool _isInp5SwitchLowChecked;

        /// <summary>
        /// The active-close and active-open flags form a second radio group per input. They mirror
        /// whether switch and polarity differ, and they choose the path image.
        /// </summary>
        private bool _isInp1ActiveCloseChecked;
        private bool _isInp2ActiveCloseChecked;
        private bool _isInp3ActiveCloseChecked;
        private bool _isInp4ActiveCloseChecked;
        private bool _isInp5ActiveCloseChecked;

        private bool _isInp1ActiveOpenChecked;
        private bool _isInp2ActiveOpenChecked;
        private bool _isInp3ActiveOpenChecked;
        private bool _isInp4ActiveOpenChecked;
        private bool _isInp5ActiveOpenChecked;

        /// <summary>
        /// These four output-mode flags map to DigOutMode and DigOutPosLogic. Unlike the input
        /// pairs, their setters do not uncheck one another.
        /// </summary>
        private bool _isNoneChecked;
        private bool _isOnFaultsTrueChecked;
        private bool _isOffFaultsTrueChecked;
        private bool _isSpeedSwitchChecked;

        /// <summary>
        /// Label text per input. The level setters set it to _highValue or _lowValue.
        /// </summary>
        private string _isInp1HighOrLowValue;
        private string _isInp2HighOrLowValue;
        private string _isInp3HighOrLowValue;
        private string _isInp4HighOrLowValue;
        private string _isInp5HighOrLowValue;

        /// <summary>
        /// Image path per input. The contact setters set it to _closeImg or _openImg.
        /// </summary>
        private string _isInp1OpenOrCloseImg;
        private string _isInp2OpenOrCloseImg;
        private string _isInp3OpenOrCloseImg;
        private string _isInp4OpenOrCloseImg;
        private string _isInp5OpenOrCloseImg;

        /// <summary>
        /// Display strings for the level labels only. Nothing in this class compares them with
        /// symbol values.
        /// </summary>
        private string _highValue = "24V";
        private string _lowValue = "0V";

        /// <summary>
        /// Pack URIs of the two path images. The contact setters copy one of them into the
        /// per-input image property.
        /// </summary>
        private string _closeImg = "/LorvoRix.Common;component/Resources/Images/InputPathClosed.png";
        private string _openImg = "/LorvoRix.Common;component/Resources/Images/InputPathOpen.png";

        /// <summary>
        /// Seven function flags plus a NotUsed flag per input, giving 35 function flags in all. The
        /// helper methods at the end assign one function across all five inputs in a single call.
        /// </summary>
        private bool _notUsed1;
        private bool _runEnable1;
        private bool _idleRated1;
        private bool _rated1_2_1;
        private bool _raiseInp1;
        private bool _lowerInp1;
        private bool _isochDroop1;
        private bool _altDyn1;

        private bool _notUsed2;
        private bool _runEnable2;
        private bool _idleRated2;
        private bool _rated1_2_2;
        private bool _raiseInp2;
        private bool _lowerInp2;
        private bool _isochDroop2;
        private bool _altDyn2;

        private bool _notUsed3;
        private bool _runEnable3;
        private bool _idleRated3;
        private bool _rated1_2_3;
        private bool _raiseInp3;
        private bool _lowerInp3;
        private bool _isochDroop3;
        private bool _altDyn3;

        private bool _notUsed4;
        private bool _runEnable4;
        private bool _idleRated4;
        private bool _rated1_2_4;
        private bool _raiseInp4;
        private bool _lowerInp4;
        private bool _isochDroop4;
        private bool _altDyn4;

        private bool _notUsed5;
        private bool _runEnable5;
        private bool _idleRated5;
        private bool _rated1_2_5;
        private bool _raiseInp5;
        private bool _lowerInp5;
        private bool _isochDroop5;
        private bool _altDyn5;

        /// <summary>
        /// Set to true by the first SetConfigItemsValues and never cleared in this class. While it
        /// is false the symbol fields are still null, so every setter that dereferences a symbol
        /// checks this flag first.
        /// </summary>
        private bool _isDefaultValuesSet;

        /// <summary>
        /// Within this class it is set only by ControlTypeSelected.
        /// </summary>
        private bool _isAnalogPositionControlChosen;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// The default constructor that sets the user control for discrete in/out.
        /// </summary>
        public DiscreteIOViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            // The aggregator is stored before subscribing, and before the function setters run
            // further down, because those setters publish through it.
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            // Device selection and both transfer directions all end in SetConfigItemsValues. The
            // download event reuses the upload handler.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<LorvoRix.Common.A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            // The two input events edit function assignments. The control-type event can also
            // clear every function except run-enable.
            _eventAggregator.GetEvent<InputChangedEvent>().Subscribe(handleInputChanged);
            _eventAggregator.GetEvent<InputChangedDisableEvent>().Subscribe(handleDisableInputChanged);
            _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Subscribe(ControlTypeSelected);

            // These are the defaults before any device is loaded: all inputs at 24V and
            // active-close, and no output mode. The flag is still false, so no symbol is touched.
            IsInp1SwitchHighChecked = true;
            // Each high setter also unchecks its low partner. The partner's setter briefly writes
            // the 0V label, and the high setter then puts 24V back.
            IsInp2SwitchHighChecked = true;
            IsInp3SwitchHighChecked = true;
            IsInp4SwitchHighChecked = true;
            IsInp5SwitchHighChecked = true;
            // Checking close calls the open setter with false, which sets the open image before
            // the close setter restores the closed image.
            IsInp1ActiveCloseChecked = true;
            IsInp2ActiveCloseChecked = true;
            IsInp3ActiveCloseChecked = true;
            IsInp4ActiveCloseChecked = true;
            IsInp5ActiveCloseChecked = true;
            // Checking none leaves the other three output flags at their default of false.
            IsNoneChecked = true;

            // The backing fields are assigned directly, so no change notification is raised for
            // these initial labels and images.
            _isInp1HighOrLowValue = _highValue;
            _isInp2HighOrLowValue = _highValue;
            _isInp3HighOrLowValue = _highValue;
            _isInp4HighOrLowValue = _highValue;
            _isInp5HighOrLowValue = _highValue;
            _isInp1OpenOrCloseImg = _closeImg;
            _isInp2OpenOrCloseImg = _closeImg;
            _isInp3OpenOrCloseImg = _closeImg;
            _isInp4OpenOrCloseImg = _closeImg;
            _isInp5OpenOrCloseImg = _closeImg;

            // By default input 1 is run-enable and inputs 2 to 5 are unused. The RunEnable call
            // publishes the run-enable event once per input.
            NotUsed(false, true, true, true, true);
            // Example: RunEnable(true, false, false, false, false) sets RunEnable1 first, so all
            // five of its publishes carry true. IdleRated and the four calls after it each publish
            // false five times.
            RunEnable(true, false, false, false, false);
            IdleRated(false, false, false, false, false);
            Rated1_2(false, false, false, false, false);
            RaiseInp(false, false, false, false, false);
            LowerInp(false, false, false, false, false);
            IsochDroop(false, false, false, false, false);
            AltDyn(false, false, false, false, false);
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// this is where we validate the state of the radio buttons
        /// </summary>
        public Symbol<byte> DigOutMode
        {
            // With the flag set, every assignment runs the mapping again, even for an unchanged
            // symbol. The radio setter it calls then writes the same mode back through
            // DigOutMode.Value.
            get { return _digOutMode; }
            set
            {
                // The field is stored before the switch because the radio setters called below
                // write through DigOutMode, which must already return the new symbol.
                _digOutMode = value;
                // Device values are mapped to radios only after a load. Mode 0 is none, mode 2 is
                // the speed switch, and mode 1 splits by DigOutPosLogic: 1 means on at faults and
                // 0 means off at faults.
                if (_isDefaultValuesSet)
                {
                    switch (value.Value.ToString())
                    {
                        case "0":
                            IsNoneChecked = true;
                            break;
                        case "1":
                            // Mode 1 with a logic value other than 0 or 1 checks neither fault
                            // radio, so the output flags keep their earlier values.
                            if (DigOutPosLogic.Value == 1)
                            {
                                IsOnFaultsTrueChecked = true;
                            }
                            else if (DigOutPosLogic.Value == 0)
                            {
                                IsOffFaultsTrueChecked = true;
                            }
                            break;
                        case "2":
                            IsSpeedSwitchChecked = true;
                            break;
                        default:
                            // Any mode value above 2 throws here, before the change is announced.
                            throw new NotImplementedException("DigOutMode Exception");
                    }
                }
                OnPropertyChanged("DigOutMode");
            }
        }

        /// <summary>
        /// Stored without any radio mapping. SetConfigItemsValues assigns it before DigOutMode for
        /// that reason.
        /// </summary>
        public Symbol<byte> DigOutPosLogic
        {
            get { return _digOutPosLogic; }
            set { _digOutPosLogic = value; OnPropertyChanged("DigOutPosLogic"); }
        }

        /// <summary>
        /// Assigning a polarity symbol changes no radios by itself. The radios are derived when the
        /// matching switch symbol is assigned after it.
        /// </summary>
        public Symbol<byte> DigIn1Polarity
        {
            get { return _digIn1Polarity; }
            set
            {
                _digIn1Polarity = value; OnPropertyChanged("DigIn1Polarity");
            }
        }

        public Symbol<byte> DigIn2Polarity
        {
            get { return _digIn2Polarity; }
            set
            {
                _digIn2Polarity = value; OnPropertyChanged("DigIn2Polarity");
            }
        }

        public Symbol<byte> DigIn3Polarity
        {
            get { return _digIn3Polarity; }
            set
            {
                _digIn3Polarity = value; OnPropertyChanged("DigIn3Polarity");
            }
        }

        public Symbol<byte> DigIn4Polarity
        {
            get { return _digIn4Polarity; }
            set
            {
                _digIn4Polarity = value; OnPropertyChanged("DigIn4Polarity");
            }
        }

        public Symbol<byte> DigIn5Polarity
        {
            get { return _digIn5Polarity; }
            set
            {
                _digIn5Polarity = value; OnPropertyChanged("DigIn5Polarity");
            }
        }

        public Symbol<byte> DigIn1Switch
        {
            get { return _digIn1Switch; }
            set
            {
                // The field is stored first because the radio setters called below write through
                // DigIn1Switch.Value and must reach the new symbol.
                _digIn1Switch = value;
                // Before any load this flag is false, so the radio buttons keep their
                // constructor defaults. On each load the level and contact radios are derived
                // from the pair (switch, polarity): switch 1 with polarity 0 gives 24V and
                // active-close, switch 1 with polarity 1 gives 24V and active-open, switch 0 with
                // polarity 1 gives 0V and active-close, and switch 0 with polarity 0 gives 0V and
                // active-open. Active-close therefore means switch and polarity differ.
                if (_isDefaultValuesSet)
                {
                    if (value.Value == 1)
                    {
                        // Trace for switch 1 and polarity 1 while close is still checked: the high
                        // setter reads that close radio and writes polarity 0. The open setter
                        // then reads switch 1 and writes polarity 1 back. The symbols end as
                        // loaded, which is why the contact radio must follow the level radio in
                        // this branch.
                        if (DigIn1Polarity.Value == 1)
                        {
                            IsInp1SwitchHighChecked = true;
                            IsInp1ActiveOpenChecked = true;
                        }
                        if (DigIn1Polarity.Value == 0)
                        {
                            IsInp1SwitchHighChecked = true;
                            IsInp1ActiveCloseChecked = true;
                        }
                    }
                    else if (value.Value == 0)
                    {
                        // For switch 0 the contact radio is set before the level radio, so the low
                        // setter already sees the new contact choice. Example: switch 0 and
                        // polarity 0 checks open, which writes polarity 0, then low, which with
                        // open checked writes switch 0 and polarity 0.
                        if (DigIn1Polarity.Value == 1)
                        {
                            IsInp1ActiveCloseChecked = true;
                            IsInp1SwitchLowChecked = true;
                        }
                        if (DigIn1Polarity.Value == 0)
                        {
                            IsInp1ActiveOpenChecked = true;
                            IsInp1SwitchLowChecked = true;
                        }
                    }
                }
                // Notification is raised on every assignment, even before a load. When the switch
                // is neither 0 nor 1, no radio changes.
                OnPropertyChanged("DigIn1Switch");
            }
            
        }
        /// <summary>
        /// Input 2 uses the same table as input 1 and reads DigIn2Polarity, which
        /// SetConfigItemsValues assigns earlier so the checks below see the loaded value.
        /// </summary>
        public Symbol<byte> DigIn2Switch
        {
            get { return _digIn2Switch; }
            set
            {
                _digIn2Switch = value;
                if (_isDefaultValuesSet)
                {
                    if (value.Value == 1)
                    {
                        if (DigIn2Polarity.Value == 1)
                        {
                            // Example: switch 1 with polarity 1 gives a label of 24V and the open
                            // contact image for input 2.
                            IsInp2SwitchHighChecked = true;
                            IsInp2ActiveOpenChecked = true;
                        }
                        if (DigIn2Polarity.Value == 0)
                        {
                            IsInp2SwitchHighChecked = true;
                            IsInp2ActiveCloseChecked = true;
                        }
                    }
                    else if (value.Value == 0)
                    {
                        if (DigIn2Polarity.Value == 1)
                        {
                            IsInp2ActiveCloseChecked = true;
                            IsInp2SwitchLowChecked = true;
                        }
                        if (DigIn2Polarity.Value == 0)
                        {
                            IsInp2ActiveOpenChecked = true;
                            IsInp2SwitchLowChecked = true;
                        }
                    }
                }
                OnPropertyChanged("DigIn2Switch");
            }
            
        }
        /// <summary>
        /// Input 3 uses the same table. Switch 1 with polarity 0 checks 24V and active-close, and
        /// the write-back leaves both symbols as loaded.
        /// </summary>
        public Symbol<byte> DigIn3Switch
        {
            get { return _digIn3Switch; }
            set
            {
                _digIn3Switch = value;
                if (_isDefaultValuesSet)
                {
                    if (value.Value == 1)
                    {
                        if (DigIn3Polarity.Value == 1)
                        {
                            IsInp3SwitchHighChecked = true;
                            IsInp3ActiveOpenChecked = true;
                        }
                        if (DigIn3Polarity.Value == 0)
                        {
                            IsInp3SwitchHighChecked = true;
                            IsInp3ActiveCloseChecked = true;
                        }
                    }
                    else if (value.Value == 0)
                    {
                        if (DigIn3Polarity.Value == 1)
                        {
                            IsInp3ActiveCloseChecked = true;
                            IsInp3SwitchLowChecked = true;
                        }
                        if (DigIn3Polarity.Value == 0) 
                        {
                            IsInp3ActiveOpenChecked = true;
                            IsInp3SwitchLowChecked = true;
                        }
                    }
                }
                OnPropertyChanged("DigIn3Switch");
            }
            
        }
        /// <summary>
        /// Input 4 uses the same table. With switch 0 and polarity 1 the close radio is checked
        /// first and writes polarity 1, then the low radio writes switch 0 and polarity 1.
        /// </summary>
        public Symbol<byte> DigIn4Switch
        {
            get { return _digIn4Switch; }
            set
            {
                _digIn4Switch = value;
                if (_isDefaultValuesSet)
                {
                    if (value.Value == 1)
                    {
                        if (DigIn4Polarity.Value == 1)
                        {
                            IsInp4SwitchHighChecked = true;
                            IsInp4ActiveOpenChecked = true;
                        }
                        if (DigIn4Polarity.Value == 0)
                        {
                            IsInp4SwitchHighChecked = true;
                            IsInp4ActiveCloseChecked = true;
                        }
                    }
                    else if (value.Value == 0)
                    {
                        if (DigIn4Polarity.Value == 1)
                        {
                            IsInp4ActiveCloseChecked = true;
                            IsInp4SwitchLowChecked = true;
                        }
                        if (DigIn4Polarity.Value == 0)
                        {
                            IsInp4ActiveOpenChecked = true;
                            IsInp4SwitchLowChecked = true;
                        }
                    }
                }
                OnPropertyChanged("DigIn4Switch");
            }
            
        }
        /// <summary>
        /// Input 5 uses the same table. A switch of 2 or more matches neither branch, so the radios
        /// keep what they showed before.
        /// </summary>
        public Symbol<byte> DigIn5Switch
        {
            get { return _digIn5Switch; }
            set
            {
                _digIn5Switch = value;
                if (_isDefaultValuesSet)
                {
                    if (value.Value == 1)
                    {
                        if (DigIn5Polarity.Value == 1)
                        {
                            IsInp5SwitchHighChecked = true;
                            IsInp5ActiveOpenChecked = true;
                        }
                        if (DigIn5Polarity.Value == 0) 
                        {
                            IsInp5SwitchHighChecked = true;
                            IsInp5ActiveCloseChecked = true;
                        }
                    }
                    else if (value.Value == 0)
                    {
                        if (DigIn5Polarity.Value == 1) 
                        {
                            IsInp5ActiveCloseChecked = true;
                            IsInp5SwitchLowChecked = true;
                        }
                        if (DigIn5Polarity.Value == 0) 
                        {
                            IsInp5ActiveOpenChecked = true;
                            IsInp5SwitchLowChecked = true;
                        }
                    }
                }
                OnPropertyChanged("DigIn5Switch");
            }
            
        }

        /// <summary>
        /// A plain symbol property. Limits for this value are applied only when EditValue is
        /// called.
        /// </summary>
        public Symbol<float> OnSpeed
        {
            get { return _onSpeed; }
            set { _onSpeed = value; OnPropertyChanged("OnSpeed"); }
        }

        public Symbol<float> OffSpeed
        {
            get { return _offSpeed; }
            set { _offSpeed = value; OnPropertyChanged("OffSpeed"); }
        }

        /// <summary>
        /// These fault and reset properties pass their symbols through for binding. Assigning one
        /// only stores it and raises notification.
        /// </summary>
        public Symbol<byte> PowerUpReset
        {
            get { return _powerUpReset; }
            set { _powerUpReset = value; OnPropertyChanged("PowerUpReset"); }
        }

        public Symbol<byte> WatchdogReset
        {
            get { return _watchdogReset; }
            set { _watchdogReset = value; OnPropertyChanged("WatchdogReset"); }
        }

        public Symbol<byte> AnalogInpHigh
        {
            get { return _analogInpHigh; }
            set { _analogInpHigh = value; OnPropertyChanged("AnalogInpHigh"); }
        }

        public Symbol<byte> AnalogInpLow
        {
            get { return _analogInpLow; }
            set { _analogInpLow = value; OnPropertyChanged("AnalogInpLow"); }
        }

        public Symbol<byte> SupplyVoltageHigh
        {
            get { return _supplyVoltageHigh; }
            set { _supplyVoltageHigh = value; OnPropertyChanged("SupplyVoltageHigh"); }
        }

        public Symbol<byte> SupplyVoltageLow
        {
            get { return _supplyVoltageLow; }
            set { _supplyVoltageLow = value; OnPropertyChanged("SupplyVoltageLow"); }
        }

        public Symbol<byte> EcuTempHigh
        {
            get { return _ecuTempHigh; }
            set { _ecuTempHigh = value; OnPropertyChanged("EcuTempHigh"); }
        }

        public Symbol<byte> EcuTempLow
        {
            get { return _ecuTempLow; }
            set { _ecuTempLow = value; OnPropertyChanged("EcuTempLow"); }
        }

        public Symbol<byte> PosSensError
        {
            get { return _posSensError; }
            set { _posSensError = value; OnPropertyChanged("PosSensError"); }
        }

        public Symbol<byte> PosError
        {
            get { return _posError; }
            set { _posError = value; OnPropertyChanged("PosError"); }
        }

        public Symbol<byte> Alarm
        {
            get { return _alarm; }
            set { _alarm = value; OnPropertyChanged("Alarm"); }
        }

        public Symbol<byte> Shutdown
        {
            get { return _shutdown; }
            set { _shutdown = value; OnPropertyChanged("Shutdown"); }
        }

        public Symbol<byte> SpeedSensorFailed
        {
            get { return _speedSensorFailed; }
            set { _speedSensorFailed = value; OnPropertyChanged("SpeedSensorFailed"); }
        }

        public Symbol<byte> Overspeed
        {
            get { return _overspeed; }
            set { _overspeed = value; OnPropertyChanged("Overspeed"); }
        }

        public Symbol<byte> GovSpeedHigh
        {
            get { return _govSpeedHigh; }
            set { _govSpeedHigh = value; OnPropertyChanged("GovSpeedHigh"); }
        }

        public Symbol<byte> GovSpeedLow
        {
            get { return _govSpeedLow; }
            set { _govSpeedLow = value; OnPropertyChanged("GovSpeedLow"); }
        }

        public Symbol<byte> MaxStartTime
        {
            get { return _maxStartTime; }
            set { _maxStartTime = value; OnPropertyChanged("MaxStartTime"); }
        }

        /// <summary>
        /// The level setters write the label properties on every check and uncheck, so the final
        /// text follows the setter that ran last.
        /// </summary>
        public string IsInp1HighOrLowValue
        {
            get { return _isInp1HighOrLowValue; }
            set { _isInp1HighOrLowValue = value; OnPropertyChanged("IsInp1HighOrLowValue"); }
        }

        public string IsInp2HighOrLowValue
        {
            get { return _isInp2HighOrLowValue; }
            set { _isInp2HighOrLowValue = value; OnPropertyChanged("IsInp2HighOrLowValue"); }
        }

        public string IsInp3HighOrLowValue
        {
            get { return _isInp3HighOrLowValue; }
            set { _isInp3HighOrLowValue = value; OnPropertyChanged("IsInp3HighOrLowValue"); }
        }

        public string IsInp4HighOrLowValue
        {
            get { return _isInp4HighOrLowValue; }
            set { _isInp4HighOrLowValue = value; OnPropertyChanged("IsInp4HighOrLowValue"); }
        }

        public string IsInp5HighOrLowValue
        {
            get { return _isInp5HighOrLowValue; }
            set { _isInp5HighOrLowValue = value; OnPropertyChanged("IsInp5HighOrLowValue"); }
        }

        /// <summary>
        /// The contact setters write the image properties in the same way, so the setter that ran
        /// last decides the final image.
        /// </summary>
        public string IsInp1OpenOrCloseImg
        {
            get { return _isInp1OpenOrCloseImg; }
            set { _isInp1OpenOrCloseImg = value; OnPropertyChanged("IsInp1OpenOrCloseImg"); }
        }

        public string IsInp2OpenOrCloseImg
        {
            get { return _isInp2OpenOrCloseImg; }
            set { _isInp2OpenOrCloseImg = value; OnPropertyChanged("IsInp2OpenOrCloseImg"); }
        }

        public string IsInp3OpenOrCloseImg
        {
            get { return _isInp3OpenOrCloseImg; }
            set { _isInp3OpenOrCloseImg = value; OnPropertyChanged("IsInp3OpenOrCloseImg"); }
        }

        public string IsInp4OpenOrCloseImg
        {
            get { return _isInp4OpenOrCloseImg; }
            set { _isInp4OpenOrCloseImg = value; OnPropertyChanged("IsInp4OpenOrCloseImg"); }
        }

        public string IsInp5OpenOrCloseImg
        {
            get { return _isInp5OpenOrCloseImg; }
            set { _isInp5OpenOrCloseImg = value; OnPropertyChanged("IsInp5OpenOrCloseImg"); }
        }

        /// <summary>
        /// The NotUsed flags publish no event. The IsAnyInp methods recompute them after function
        /// changes.
        /// </summary>
        public bool NotUsed1
        {
            get { return _notUsed1; }
            set
            {
                _notUsed1 = value;
                OnPropertyChanged("NotUsed1");
            }
        }

        public bool RunEnable1
        {
            get { return _runEnable1; }
            set
            {
                _runEnable1 = value;
                // Every set publishes whether any input now carries run-enable, even when the
                // value did not change. A group helper that sets five inputs publishes five times,
                // and the last publish reflects the final state.
                _eventAggregator.GetEvent<IsRunEnableActiveEvent>().Publish(IsRunEnableActive());
                OnPropertyChanged("RunEnable1");
            }
        }

        /// <summary>
        /// IdleRated1 and the other function setters follow the RunEnable1 pattern: store the flag,
        /// publish the aggregate for that function across all five inputs, then notify. The
        /// aggregate reads the getters, so it already includes the value just stored.
        /// </summary>
        public bool IdleRated1
        {
            get { return _idleRated1; }
            set
            {
                _idleRated1 = value;
                _eventAggregator.GetEvent<IsIdleRatedActiveEvent>().Publish(IsIdleRatedActive());
                OnPropertyChanged("IdleRated1");
            }

        }

        /// <summary>
        /// Publishes the OR of all five Rated1_2 flags, not the value of this input alone.
        /// </summary>
        public bool Rated1_2_1
        {
            get { return _rated1_2_1; }
            set
            {
                _rated1_2_1 = value;
                _eventAggregator.GetEvent<IsRated1_2ActiveEvent>().Publish(IsRated1_2Active());
                OnPropertyChanged("Rated1_2_1");
            }

        }

        public bool RaiseInp1
        {
            get { return _raiseInp1; }
            set
            {
                _raiseInp1 = value;
                _eventAggregator.GetEvent<IsRaiseInpActiveEvent>().Publish(IsRaiseInpActive());
                OnPropertyChanged("RaiseInp1");
            }

        }

        public bool LowerInp1
        {
            get { return _lowerInp1; }
            set
            {
                _lowerInp1 = value;
                _eventAggregator.GetEvent<IsLowerInpActiveEvent>().Publish(IsLowerInpActive());
                OnPropertyChanged("LowerInp1");
            }

        }

        public bool IsochDroop1
        {
            get { return _isochDroop1; }
            set
            {
                _isochDroop1 = value;
                _eventAggregator.GetEvent<IsIsochDroopActiveEvent>().Publish(IsIsochDroopActive());
                OnPropertyChanged("IsochDroop1");
            }

        }

        public bool AltDyn1
        {
            get { return _altDyn1; }
            set
            {
                _altDyn1 = value;
                _eventAggregator.GetEvent<IsAltDynActiveEvent>().Publish(IsAltDynActive());
                OnPropertyChanged("AltDyn1");
            }

        }

        /// <summary>
        /// The input 2 setters repeat the input 1 setters. Each one publishes the same aggregate
        /// event as its input 1 counterpart, so subscribers cannot tell which input changed.
        /// </summary>
        public bool NotUsed2
        {
            get { return _notUsed2; }
            set
            {
                _notUsed2 = value;
                OnPropertyChanged("NotUsed2");
            }
        }

        public bool RunEnable2
        {
            get { return _runEnable2; }
            set
            {
                _runEnable2 = value;
                _eventAggregator.GetEvent<IsRunEnableActiveEvent>().Publish(IsRunEnableActive());
                OnPropertyChanged("RunEnable2");
            }
        }

        public bool IdleRated2
        {
            get { return _idleRated2; }
            set
            {
                _idleRated2 = value;
                _eventAggregator.GetEvent<IsIdleRatedActiveEvent>().Publish(IsIdleRatedActive());
                OnPropertyChanged("IdleRated2");
            }

        }

        public bool Rated1_2_2
        {
            get { return _rated1_2_2; }
            set
            {
                _rated1_2_2 = value;
                _eventAggregator.GetEvent<IsRated1_2ActiveEvent>().Publish(IsRated1_2Active());
                OnPropertyChanged("Rated1_2_2");
            }

        }

        public bool RaiseInp2
        {
            get { return _raiseInp2; }
            set
            {
                _raiseInp2 = value;
                _eventAggregator.GetEvent<IsRaiseInpActiveEvent>().Publish(IsRaiseInpActive());
                OnPropertyChanged("RaiseInp2");
            }

        }

        public bool LowerInp2
        {
            get { return _lowerInp2; }
            set
            {
                _lowerInp2 = value;
                _eventAggregator.GetEvent<IsLowerInpActiveEvent>().Publish(IsLowerInpActive());
                OnPropertyChanged("LowerInp2");
            }

        }

        public bool IsochDroop2
        {
            get { return _isochDroop2; }
            set
            {
                _isochDroop2 = value;
                _eventAggregator.GetEvent<IsIsochDroopActiveEvent>().Publish(IsIsochDroopActive());
                OnPropertyChanged("IsochDroop2");
            }

        }

        public bool AltDyn2
        {
            get { return _altDyn2; }
            set
            {
                _altDyn2 = value;
                _eventAggregator.GetEvent<IsAltDynActiveEvent>().Publish(IsAltDynActive());
                OnPropertyChanged("AltDyn2");
            }

        }

        /// <summary>
        /// Input 3 follows the same pattern. Setting RaiseInp3 to false while RaiseInp1 is true
        /// still publishes true, because the payload only says whether any input has the function.
        /// </summary>
        public bool NotUsed3
        {
            get { return _notUsed3; }
            set
            {
                _notUsed3 = value;
                OnPropertyChanged("NotUsed3");
            }
        }

        public bool RunEnable3
        {
            get { return _runEnable3; }
            set
            {
                _runEnable3 = value;
                _eventAggregator.GetEvent<IsRunEnableActiveEvent>().Publish(IsRunEnableActive());
                OnPropertyChanged("RunEnable3");
            }
        }

        public bool IdleRated3
        {
            get { return _idleRated3; }
            set
            {
                _idleRated3 = value;
                _eventAggregator.GetEvent<IsIdleRatedActiveEvent>().Publish(IsIdleRatedActive());
                OnPropertyChanged("IdleRated3");
            }

        }

        public bool Rated1_2_3
        {
            get { return _rated1_2_3; }
            set
            {
                _rated1_2_3 = value;
                _eventAggregator.GetEvent<IsRated1_2ActiveEvent>().Publish(IsRated1_2Active());
                OnPropertyChanged("Rated1_2_3");
            }

        }

        public bool RaiseInp3
        {
            get { return _raiseInp3; }
            set
            {
                _raiseInp3 = value;
                _eventAggregator.GetEvent<IsRaiseInpActiveEvent>().Publish(IsRaiseInpActive());
                OnPropertyChanged("RaiseInp3");
            }

        }

        public bool LowerInp3
        {
            get { return _lowerInp3; }
            set
            {
                _lowerInp3 = value;
                _eventAggregator.GetEvent<IsLowerInpActiveEvent>().Publish(IsLowerInpActive());
                OnPropertyChanged("LowerInp3");
            }

        }

        public bool IsochDroop3
        {
            get { return _isochDroop3; }
            set
            {
                _isochDroop3 = value;
                _eventAggregator.GetEvent<IsIsochDroopActiveEvent>().Publish(IsIsochDroopActive());
                OnPropertyChanged("IsochDroop3");
            }

        }

        public bool AltDyn3
        {
            get { return _altDyn3; }
            set
            {
                _altDyn3 = value;
                _eventAggregator.GetEvent<IsAltDynActiveEvent>().Publish(IsAltDynActive());
                OnPropertyChanged("AltDyn3");
            }

        }

        /// <summary>
        /// Input 4 follows the same pattern. Setting a function flag here to its current value
        /// still publishes and notifies.
        /// </summary>
        public bool NotUsed4
        {
            get { return _notUsed4; }
            set
            {
                _notUsed4 = value;
                OnPropertyChanged("NotUsed4");
            }
        }

        public bool RunEnable4
        {
            get { return _runEnable4; }
            set
            {
                _runEnable4 = value;
                _eventAggregator.GetEvent<IsRunEnableActiveEvent>().Publish(IsRunEnableActive());
                OnPropertyChanged("RunEnable4");
            }
        }

        public bool IdleRated4
        {
            get { return _idleRated4; }
            set
            {
                _idleRated4 = value;
                _eventAggregator.GetEvent<IsIdleRatedActiveEvent>().Publish(IsIdleRatedActive());
                OnPropertyChanged("IdleRated4");
            }

        }

        public bool Rated1_2_4
        {
            get { return _rated1_2_4; }
            set
            {
                _rated1_2_4 = value;
                _eventAggregator.GetEvent<IsRated1_2ActiveEvent>().Publish(IsRated1_2Active());
                OnPropertyChanged("Rated1_2_4");
            }

        }

        public bool RaiseInp4
        {
            get { return _raiseInp4; }
            set
            {
                _raiseInp4 = value;
                _eventAggregator.GetEvent<IsRaiseInpActiveEvent>().Publish(IsRaiseInpActive());
                OnPropertyChanged("RaiseInp4");
            }

        }

        public bool LowerInp4
        {
            get { return _lowerInp4; }
            set
            {
                _lowerInp4 = value;
                _eventAggregator.GetEvent<IsLowerInpActiveEvent>().Publish(IsLowerInpActive());
                OnPropertyChanged("LowerInp4");
            }

        }

        public bool IsochDroop4
        {
            get { return _isochDroop4; }
            set
            {
                _isochDroop4 = value;
                _eventAggregator.GetEvent<IsIsochDroopActiveEvent>().Publish(IsIsochDroopActive());
                OnPropertyChanged("IsochDroop4");
            }

        }

        public bool AltDyn4
        {
            get { return _altDyn4; }
            set
            {
                _altDyn4 = value;
                _eventAggregator.GetEvent<IsAltDynActiveEvent>().Publish(IsAltDynActive());
                OnPropertyChanged("AltDyn4");
            }

        }

        /// <summary>
        /// Input 5 follows the same pattern. NotUsed5 is not counted in any aggregate event.
        /// </summary>
        public bool NotUsed5
        {
            get { return _notUsed5; }
            set
            {
                _notUsed5 = value;
                OnPropertyChanged("NotUsed5");
            }
        }

        public bool RunEnable5
        {
            get { return _runEnable5; }
            set
            {
                _runEnable5 = value;
                _eventAggregator.GetEvent<IsRunEnableActiveEvent>().Publish(IsRunEnableActive());
                OnPropertyChanged("RunEnable5");
            }
        }

        public bool IdleRated5
        {
            get { return _idleRated5; }
            set
            {
                _idleRated5 = value;
                _eventAggregator.GetEvent<IsIdleRatedActiveEvent>().Publish(IsIdleRatedActive());
                OnPropertyChanged("IdleRated5");
            }

        }

        public bool Rated1_2_5
        {
            get { return _rated1_2_5; }
            set
            {
                _rated1_2_5 = value;
                _eventAggregator.GetEvent<IsRated1_2ActiveEvent>().Publish(IsRated1_2Active());
                OnPropertyChanged("Rated1_2_5");
            }

        }

        public bool RaiseInp5
        {
            get { return _raiseInp5; }
            set
            {
                _raiseInp5 = value;
                _eventAggregator.GetEvent<IsRaiseInpActiveEvent>().Publish(IsRaiseInpActive());
                OnPropertyChanged("RaiseInp5");
            }

        }

        public bool LowerInp5
        {
            get { return _lowerInp5; }
            set
            {
                _lowerInp5 = value;
                _eventAggregator.GetEvent<IsLowerInpActiveEvent>().Publish(IsLowerInpActive());
                OnPropertyChanged("LowerInp5");
            }

        }

        public bool IsochDroop5
        {
            get { return _isochDroop5; }
            set
            {
                _isochDroop5 = value;
                _eventAggregator.GetEvent<IsIsochDroopActiveEvent>().Publish(IsIsochDroopActive());
                OnPropertyChanged("IsochDroop5");
            }

        }

        public bool AltDyn5
        {
            get { return _altDyn5; }
            set
            {
                _altDyn5 = value;
                _eventAggregator.GetEvent<IsAltDynActiveEvent>().Publish(IsAltDynActive());
                OnPropertyChanged("AltDyn5");
            }

        }

        /// <summary>
        /// This returns true if any of the five inputs has run-enable. The same pattern is used for
        /// the other functions below.
        /// </summary>
        private bool IsRunEnableActive()
        {
            // Called from inside each setter after the field is stored, so the result already
            // reflects the new value. The OR short-circuits at the first flag that is set, and all
            // five false gives false.
            if (RunEnable1 || RunEnable2 || RunEnable3 || RunEnable4 || RunEnable5)
            {
                return true;
            }
            return false;
        }

        private bool IsIdleRatedActive()
        {
            if (IdleRated1 || IdleRated2 || IdleRated3 || IdleRated4 || IdleRated5)
            {
                return true;
            }
            return false;
        }

        private bool IsRated1_2Active()
        {
            if (Rated1_2_1 || Rated1_2_2 || Rated1_2_3 || Rated1_2_4 || Rated1_2_5)
            {
                return true;
            }
            return false;
        }

        private bool IsRaiseInpActive()
        {
            if (RaiseInp1 || RaiseInp2 || RaiseInp3 || RaiseInp4 || RaiseInp5)
            {
                return true;
            }
            return false;
        }

        private bool IsLowerInpActive()
        {
            if (LowerInp1 || LowerInp2 || LowerInp3 || LowerInp4 || LowerInp5)
            {
                return true;
            }
            return false;
        }

        private bool IsIsochDroopActive()
        {
            if (IsochDroop1 || IsochDroop2 || IsochDroop3 || IsochDroop4 || IsochDroop5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The seven aggregate helpers differ only in the flags they read. None of them reads the
        /// NotUsed flags.
        /// </summary>
        private bool IsAltDynActive()
        {
            if (AltDyn1 || AltDyn2 || AltDyn3 || AltDyn4 || AltDyn5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When this is true the analog positioner is selected, and only run-enable stays assigned
        /// after selection.
        /// </summary>
        public bool IsAnalogPositionControlChosen
        {
            get { return _isAnalogPositionControlChosen; }
            set { _isAnalogPositionControlChosen = value; OnPropertyChanged("IsAnalogPositionControlChosen"); }
        }

        public bool IsInp1SwitchHighChecked
        {
            //we basically gonna save the state
            get { return _isInp1SwitchHighChecked; }
            set
            {
                // Checking "high" writes switch 1. The polarity is then chosen so the
                // active-close/open choice holds: with close checked, polarity is 0; with open
                // checked, polarity is 1.
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        // The contact radio is read here, before any contact change, so the
                        // polarity written follows whichever contact radio is checked at this
                        // moment.
                        if (IsInp1ActiveCloseChecked)
                        {
                            DigIn1Switch.Value = 1;
                            DigIn1Polarity.Value = 0;

                        }
                        else
                        {
                            //keep the state
                            DigIn1Switch.Value = 1;
                            DigIn1Polarity.Value = 1;

                        }
                    }
                    // This unchecks the partner radio. Its setter sets the label to the low value,
                    // which the next line overwrites, so the label always ends on the value of the
                    // radio just checked.
                    IsInp1SwitchLowChecked = false;
                }
                // The label is set even when value is false. When the pair flips, the setter that
                // is assigning true runs last and decides the final text.
                IsInp1HighOrLowValue = _highValue;
                // The field is stored last, after the partner radio and the label have changed, so
                // this flag's notification comes after theirs.
                _isInp1SwitchHighChecked = value; OnPropertyChanged("IsInp1SwitchHighChecked");
            }
        }

        /// <summary>
        /// Example for input 2 with active-open checked: checking 24V writes switch 1 and polarity
        /// 1, unchecks 0V, and leaves the label at 24V.
        /// </summary>
        public bool IsInp2SwitchHighChecked
        {
            //we basically gonna save the state
            get { return _isInp2SwitchHighChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp2ActiveCloseChecked)
                        {
                            DigIn2Switch.Value = 1;
                            DigIn2Polarity.Value = 0;
                        }
                        else
                        {
                            //keep the state
                            DigIn2Switch.Value = 1;
                            DigIn2Polarity.Value = 1;
                        }
                    }
                    // The partner receives false, so its setter writes no symbols and does not
                    // call back into this one. Only a true value unchecks the partner, which keeps
                    // the two setters from recursing.
                    IsInp2SwitchLowChecked = false;
                }
                IsInp2HighOrLowValue = _highValue;
                _isInp2SwitchHighChecked = value; OnPropertyChanged("IsInp2SwitchHighChecked");
            }
        }

        public bool IsInp3SwitchHighChecked
        {
            //we basically gonna save the state
            get { return _isInp3SwitchHighChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp3ActiveCloseChecked)
                        {
                            DigIn3Switch.Value = 1;
                            DigIn3Polarity.Value = 0;

                        }
                        else
                        {
                            //keep the state
                            DigIn3Switch.Value = 1;
                            DigIn3Polarity.Value = 1;
                        }
                    }
                    IsInp3SwitchLowChecked = false;
                }
                IsInp3HighOrLowValue = _highValue;
                _isInp3SwitchHighChecked = value; OnPropertyChanged("IsInp3SwitchHighChecked");
            }
        }

        public bool IsInp4SwitchHighChecked
        {
            //we basically gonna save the state
            get { return _isInp4SwitchHighChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp4ActiveCloseChecked)
                        {
                            DigIn4Switch.Value = 1;
                            DigIn4Polarity.Value = 0;

                        }
                        else
                        {
                            //keep the state
                            DigIn4Switch.Value = 1;
                            DigIn4Polarity.Value = 1;
                        }
                    }
                    IsInp4SwitchLowChecked = false;
                }
                IsInp4HighOrLowValue = _highValue;
                _isInp4SwitchHighChecked = value; OnPropertyChanged("IsInp4SwitchHighChecked");
            }
        }

        public bool IsInp5SwitchHighChecked
        {
            //we basically gonna save the state
            get { return _isInp5SwitchHighChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp5ActiveCloseChecked)
                        {
                            DigIn5Switch.Value = 1;
                            DigIn5Polarity.Value = 0;
                            
                        }
                        else
                        {
                            //keep the state
                            DigIn5Switch.Value = 1;
                            DigIn5Polarity.Value = 1;
                            
                        }
                    }
                    IsInp5SwitchLowChecked = false;
                }
                IsInp5HighOrLowValue = _highValue;
                _isInp5SwitchHighChecked = value; OnPropertyChanged("IsInp5SwitchHighChecked");
            }
        }

        public bool IsInp1SwitchLowChecked
        {
            //we basically gonna save the state
            get { return _isInp1SwitchLowChecked; }
            set
            {
                // Checking "low" writes switch 0. With close checked, polarity becomes 1; with
                // open checked, polarity becomes 0. This keeps the rule that close means switch
                // and polarity differ.
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp1ActiveCloseChecked)
                        {
                            DigIn1Switch.Value = 0;
                            DigIn1Polarity.Value = 1;

                        }
                        else
                        {
                            //keep the state
                            DigIn1Switch.Value = 0;
                            DigIn1Polarity.Value = 0;

                        }
                    }
                    IsInp1SwitchHighChecked = false;
                }
                // This runs after the partner uncheck, which has just written the 24V label, so 0V
                // is the final text.
                IsInp1HighOrLowValue = _lowValue;
                _isInp1SwitchLowChecked = value; OnPropertyChanged("IsInp1SwitchLowChecked");
            }
        }

        /// <summary>
        /// Example: with active-close checked, choosing 0V on input 2 writes switch 0 and polarity
        /// 1. Loading those values maps back to 0V and active-close.
        /// </summary>
        public bool IsInp2SwitchLowChecked
        {
            //we basically gonna save the state
            get { return _isInp2SwitchLowChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp2ActiveCloseChecked)
                        {
                            DigIn2Switch.Value = 0;
                            DigIn2Polarity.Value = 1;
                        }
                        else
                        {
                            //keep the state
                            DigIn2Switch.Value = 0;
                            DigIn2Polarity.Value = 0;
                        }
                    }
                    IsInp2SwitchHighChecked = false;
                }
                IsInp2HighOrLowValue = _lowValue;
                _isInp2SwitchLowChecked = value; OnPropertyChanged("IsInp2SwitchLowChecked");
            }
        }

        public bool IsInp3SwitchLowChecked
        {
            //we basically gonna save the state
            get { return _isInp3SwitchLowChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp3ActiveCloseChecked)
                        {
                            DigIn3Switch.Value = 0;
                            DigIn3Polarity.Value = 1;

                        }
                        else
                        {
                            //keep the state
                            DigIn3Switch.Value = 0;
                            DigIn3Polarity.Value = 0;
                        }
                    }
                    IsInp3SwitchHighChecked = false;
                }
                IsInp3HighOrLowValue = _lowValue;
                _isInp3SwitchLowChecked = value; OnPropertyChanged("IsInp3SwitchLowChecked");
            }
        }

        public bool IsInp4SwitchLowChecked
        {
            //we basically gonna save the state
            get { return _isInp4SwitchLowChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp4ActiveCloseChecked)
                        {
                            DigIn4Switch.Value = 0;
                            DigIn4Polarity.Value = 1;

                        }
                        else
                        {
                            //keep the state
                            DigIn4Switch.Value = 0;
                            DigIn4Polarity.Value = 0;
                        }
                    }
                    IsInp4SwitchHighChecked = false;
                }
                IsInp4HighOrLowValue = _lowValue;
                _isInp4SwitchLowChecked = value; OnPropertyChanged("IsInp4SwitchLowChecked");
            }
        }

        public bool IsInp5SwitchLowChecked
        {
            //we basically gonna save the state
            get { return _isInp5SwitchLowChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (IsInp5ActiveCloseChecked)
                        {
                            DigIn5Switch.Value = 0;
                            DigIn5Polarity.Value = 1;

                        }
                        else
                        {
                            //keep the state
                            DigIn5Switch.Value = 0;
                            DigIn5Polarity.Value = 0;
                        }
                    }
                    IsInp5SwitchHighChecked = false;
                }
                IsInp5HighOrLowValue = _lowValue;
                _isInp5SwitchLowChecked = value; OnPropertyChanged("IsInp5SwitchLowChecked");
            }
        }

        public bool IsInp1ActiveCloseChecked
        {
            //we basically gonna save the state
            get { return _isInp1ActiveCloseChecked; }
            set
            {
                // Checking active-close only changes the polarity, to the opposite of the current
                // switch value: switch 1 gives polarity 0, switch 0 gives polarity 1. Switch
                // values other than 0 or 1 leave the polarity unchanged.
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        // Only polarity is written here. The switch symbol, and with it the 24V or
                        // 0V choice, stays as it is.
                        if (DigIn1Switch.Value == 1)
                        {
                            DigIn1Polarity.Value = 0;
                        }
                        else if (DigIn1Switch.Value == 0)
                        {
                            DigIn1Polarity.Value = 1;
                        }

                    }
                    IsInp1ActiveOpenChecked = false;
                }
                // The image is set even on uncheck. The radio that is being checked runs last and
                // decides the final image.
                IsInp1OpenOrCloseImg = _closeImg;
                _isInp1ActiveCloseChecked = value; OnPropertyChanged("IsInp1ActiveCloseChecked");
            }
        }

        public bool IsInp2ActiveCloseChecked
        {
            //we basically gonna save the state
            get { return _isInp2ActiveCloseChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn2Switch.Value == 1)
                        {
                            DigIn2Polarity.Value = 0;
                        }
                        else if (DigIn2Switch.Value == 0)
                        {
                            DigIn2Polarity.Value = 1;
                        }
                    }
                    IsInp2ActiveOpenChecked = false;
                }
                IsInp2OpenOrCloseImg = _closeImg;
                _isInp2ActiveCloseChecked = value; OnPropertyChanged("IsInp2ActiveCloseChecked");
            }
        }

        public bool IsInp3ActiveCloseChecked
        {
            //we basically gonna save the state
            get { return _isInp3ActiveCloseChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn3Switch.Value == 1)
                        {
                            DigIn3Polarity.Value = 0;
                        }
                        else if (DigIn3Switch.Value == 0)
                        {
                            DigIn3Polarity.Value = 1;
                        }
                    }
                    IsInp3ActiveOpenChecked = false;
                }
                IsInp3OpenOrCloseImg = _closeImg;
                _isInp3ActiveCloseChecked = value; OnPropertyChanged("IsInp3ActiveCloseChecked");
            }
        }

        public bool IsInp4ActiveCloseChecked
        {
            //we basically gonna save the state
            get { return _isInp4ActiveCloseChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn4Switch.Value == 1)
                        {
                            DigIn4Polarity.Value = 0;
                        }
                        else if (DigIn4Switch.Value == 0)
                        {
                            DigIn4Polarity.Value = 1;
                        }
                    }
                    IsInp4ActiveOpenChecked = false;
                }
                IsInp4OpenOrCloseImg = _closeImg;
                _isInp4ActiveCloseChecked = value; OnPropertyChanged("IsInp4ActiveCloseChecked");
            }
        }

        public bool IsInp5ActiveCloseChecked
        {
            //we basically gonna save the state
            get { return _isInp5ActiveCloseChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn5Switch.Value == 1)
                        {
                            DigIn5Polarity.Value = 0;
                        }
                        else if (DigIn5Switch.Value == 0)
                        {
                            DigIn5Polarity.Value = 1;
                        }
                    }
                    IsInp5ActiveOpenChecked = false;
                }
                IsInp5OpenOrCloseImg = _closeImg;
                _isInp5ActiveCloseChecked = value; OnPropertyChanged("IsInp5ActiveCloseChecked");
            }
        }

        public bool IsInp1ActiveOpenChecked
        {
            //we basically gonna save the state
            get { return _isInp1ActiveOpenChecked; }
            set
            {
                // Checking active-open sets the polarity equal to the current switch value, so
                // switch 1 gives polarity 1 and switch 0 gives polarity 0.
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn1Switch.Value == 1)
                        {
                            DigIn1Polarity.Value = 1;
                        }
                        else if (DigIn1Switch.Value == 0)
                        {
                            DigIn1Polarity.Value = 0;
                        }
                    }
                    // Passing false to the close setter changes only its image and flag and writes
                    // no symbol, so the polarity written above stands.
                    IsInp1ActiveCloseChecked = false;
                }
                IsInp1OpenOrCloseImg = _openImg;
                _isInp1ActiveOpenChecked = value; OnPropertyChanged("IsInp1ActiveOpenChecked");
            }
        }

        public bool IsInp2ActiveOpenChecked
        {
            //we basically gonna save the state
            get { return _isInp2ActiveOpenChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn2Switch.Value == 1)
                        {
                            DigIn2Polarity.Value = 1;
                        }
                        else if (DigIn2Switch.Value == 0)
                        {
                            DigIn2Polarity.Value = 0;
                        }
                    }
                    IsInp2ActiveCloseChecked = false;
                }
                IsInp2OpenOrCloseImg = _openImg;
                _isInp2ActiveOpenChecked = value; OnPropertyChanged("IsInp2ActiveOpenChecked");
            }
        }

        public bool IsInp3ActiveOpenChecked
        {
            //we basically gonna save the state
            get { return _isInp3ActiveOpenChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn3Switch.Value == 1)
                        {
                            DigIn3Polarity.Value = 1;
                        }
                        else if (DigIn3Switch.Value == 0)
                        {
                            DigIn3Polarity.Value = 0;
                        }
                    }
                    IsInp3ActiveCloseChecked = false;
                }
                IsInp3OpenOrCloseImg = _openImg;
                _isInp3ActiveOpenChecked = value; OnPropertyChanged("IsInp3ActiveOpenChecked");
            }
        }

        public bool IsInp4ActiveOpenChecked
        {
            //we basically gonna save the state
            get { return _isInp4ActiveOpenChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn4Switch.Value == 1)
                        {
                            DigIn4Polarity.Value = 1;
                        }
                        else if (DigIn4Switch.Value == 0)
                        {
                            DigIn4Polarity.Value = 0;
                        }
                    }
                    IsInp4ActiveCloseChecked = false;
                }
                IsInp4OpenOrCloseImg = _openImg;
                _isInp4ActiveOpenChecked = value; OnPropertyChanged("IsInp4ActiveOpenChecked");
            }
        }

        public bool IsInp5ActiveOpenChecked
        {
            //we basically gonna save the state
            get { return _isInp5ActiveOpenChecked; }
            set
            {
                if (value)
                {
                    if (_isDefaultValuesSet)
                    {
                        if (DigIn5Switch.Value == 1)
                        {
                            DigIn5Polarity.Value = 1;
                        }
                        else if (DigIn5Switch.Value == 0)
                        {
                            DigIn5Polarity.Value = 0;
                        }
                    }
                    IsInp5ActiveCloseChecked = false;
                }
                IsInp5OpenOrCloseImg = _openImg;
                _isInp5ActiveOpenChecked = value; OnPropertyChanged("IsInp5ActiveOpenChecked");
            }
        }

        public bool IsNoneChecked
        {
            //we basically gonna save the state
            get { return _isNoneChecked; }
            set
            {
                // Output mode radios write to the device only after a load. Unchecking writes
                // nothing, because the radio being checked sets the mode itself.
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        // Writes through the Value of the current DigOutMode symbol, so the
                        // DigOutMode property setter and its radio mapping do not run again.
                        DigOutMode.Value = 0;
                    }
                }
                _isNoneChecked = value; OnPropertyChanged("IsNoneChecked");
            }
        }

        public bool IsOnFaultsTrueChecked
        {
            //we basically gonna save the state
            get { return _isOnFaultsTrueChecked; }
            set
            {
                // On-faults-true is stored as mode 1 with positive logic 1. Off-faults-true uses
                // mode 1 with logic 0.
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        // The mode is written before the logic value, and both go straight into
                        // the shared symbols without a range check.
                        DigOutMode.Value = 1;
                        DigOutPosLogic.Value = 1;
                    }
                }
                _isOnFaultsTrueChecked = value; OnPropertyChanged("IsOnFaultsTrueChecked");
            }
        }

        public bool IsOffFaultsTrueChecked
        {
            //we basically gonna save the state
            get { return _isOffFaultsTrueChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        DigOutMode.Value = 1;
                        DigOutPosLogic.Value = 0;
                    }
                }
                _isOffFaultsTrueChecked = value; OnPropertyChanged("IsOffFaultsTrueChecked");
            }
        }

        public bool IsSpeedSwitchChecked
        {
            //we basically gonna save the state
            get { return _isSpeedSwitchChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        // Speed-switch mode writes only the mode. DigOutPosLogic keeps its earlier
                        // value.
                        DigOutMode.Value = 2;
                    }
                }
                _isSpeedSwitchChecked = value; OnPropertyChanged("IsSpeedSwitchChecked");
            }
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void ControlTypeSelected(ControlTypes controlType)
        {
            // Choosing the analog positioner clears every function except run-enable, then
            // recomputes which inputs are unused. Choosing the remote positioner changes only the
            // flag, and leaves the assignments as they are.
            if (controlType == ControlTypes.RemotePositioner)
            {
                // Choosing the remote positioner does not restore functions cleared by an earlier
                // analog selection. Any other control type changes nothing.
                IsAnalogPositionControlChosen = false;
            }
            else if (controlType == ControlTypes.AnalogPositioner)
            {
                IsAnalogPositionControlChosen = true;

                // Each of these calls publishes false five times for its function, so subscribers
                // learn that none of these six functions is in use.
                IdleRated(false, false, false, false, false);
                Rated1_2(false, false, false, false, false);
                RaiseInp(false, false, false, false, false);
                LowerInp(false, false, false, false, false);
                IsochDroop(false, false, false, false, false);
                AltDyn(false, false, false, false, false);

                // The recompute runs after the clearing, so an input whose only function was
                // cleared becomes not used, while the run-enable input stays in use.
                IsAnyInp1True();
                IsAnyInp2True();
                IsAnyInp3True();
                IsAnyInp4True();
                IsAnyInp5True();
            }
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // Only a true value is stored, so a later false never resets the flag.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// we look for a specific node and we save its value
        /// </summary>
        /// <param name="selectedDevice"></param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // A non-BelteTra device leaves SelectedDevice null, and nothing is loaded.
            SelectedDevice = selectedDevice as BelteTraDevice;
            
            //in this place we know that its properly selected
            if (SelectedDevice != null)
            {
                // Every selection of a BelteTra node reloads all symbols and derives the radios
                // again, even when the same device is selected twice.
                SetConfigItemsValues();
            }
           
        }

        /// <summary>
        /// we look for a specific item and we save its state
        /// </summary>
        private void SetConfigItemsValues()
        {
            //we look for a specific item
            var discreteIOItem =
                SelectedDevice.ConfigurationItems.Where(i => i is DiscreteIOItem)
                    .Select(i => i as DiscreteIOItem).SingleOrDefault();

            //and we save all the different values of this user control

            // The radio-button setters only write back to the device symbols once this flag is
            // set. It is set before the assignments below, so each symbol setter checks the radio
            // buttons that match the loaded device.
            _isDefaultValuesSet = true;
            // SingleOrDefault throws InvalidOperationException if the device holds more than one
            // DiscreteIOItem. DigOutPosLogic goes before DigOutMode because the mode 1 case of
            // that setter reads DigOutPosLogic.Value. In the other order the first load would read
            // a null symbol and later loads would read the previous device's logic.
            DigOutPosLogic = discreteIOItem.DigOutPosLogic;
            DigOutMode = discreteIOItem.DigOutMode;
            // The polarities are assigned before the switch levels because each DigInNSwitch
            // setter reads DigInNPolarity to decide which radio buttons to check.
            DigIn1Polarity = discreteIOItem.DigIn1Polarity;
            DigIn2Polarity = discreteIOItem.DigIn2Polarity;
            DigIn3Polarity = discreteIOItem.DigIn3Polarity;
            DigIn4Polarity = discreteIOItem.DigIn4Polarity;
            DigIn5Polarity = discreteIOItem.DigIn5Polarity;
            // Symbol is a class, since its Value is assigned through property getters, so this
            // view model shares the item's symbol objects. The radio write-back for values 0 and 1
            // restores exactly the loaded values, so a load leaves the item's switch and polarity
            // unchanged.
            DigIn1Switch = discreteIOItem.DigIn1Switch;
            DigIn2Switch = discreteIOItem.DigIn2Switch;
            DigIn3Switch = discreteIOItem.DigIn3Switch;
            DigIn4Switch = discreteIOItem.DigIn4Switch;
            DigIn5Switch = discreteIOItem.DigIn5Switch;
            // The remaining symbols have no setter logic, so their order does not matter.
            OnSpeed = discreteIOItem.OnSpeed;
            OffSpeed = discreteIOItem.OffSpeed;
            PowerUpReset = discreteIOItem.PowerUpReset;
            WatchdogReset = discreteIOItem.WatchdogReset;
            AnalogInpHigh = discreteIOItem.AnalogInpHigh;
            AnalogInpLow = discreteIOItem.AnalogInpLow;
            SupplyVoltageHigh = discreteIOItem.SupplyVoltageHigh;
            SupplyVoltageLow = discreteIOItem.SupplyVoltageLow;
            EcuTempHigh = discreteIOItem.EcuTempHigh;
            EcuTempLow = discreteIOItem.EcuTempLow;
            PosSensError = discreteIOItem.PosSensError;
            PosError = discreteIOItem.PosError;
            Alarm = discreteIOItem.Alarm;
            Shutdown = discreteIOItem.Shutdown;
            SpeedSensorFailed = discreteIOItem.SpeedSensorFailed;
            Overspeed = discreteIOItem.Overspeed;
            GovSpeedHigh = discreteIOItem.GovSpeedHigh;
            GovSpeedLow = discreteIOItem.GovSpeedLow;
            MaxStartTime = discreteIOItem.MaxStartTimeFlt;

            // Each function group is assigned its own current values again. This makes every
            // setter publish its "is active" event, so other screens learn which functions are in
            // use for the newly loaded device.
            RunEnable(RunEnable1, RunEnable2, RunEnable3, RunEnable4, RunEnable5);
            // Example of the republish: with only IdleRated3 set, all five publishes are true,
            // because IdleRated3 is still set while inputs 1 and 2 are assigned their own false
            // values.
            IdleRated(IdleRated1, IdleRated2, IdleRated3, IdleRated4, IdleRated5);
            Rated1_2(Rated1_2_1, Rated1_2_2, Rated1_2_3, Rated1_2_4, Rated1_2_5);
            RaiseInp(RaiseInp1, RaiseInp2, RaiseInp3, RaiseInp4, RaiseInp5);
            LowerInp(LowerInp1, LowerInp2, LowerInp3, LowerInp4, LowerInp5);
            IsochDroop(IsochDroop1, IsochDroop2, IsochDroop3, IsochDroop4, IsochDroop5);
            AltDyn(AltDyn1, AltDyn2, AltDyn3, AltDyn4, AltDyn5);



        }

        /// <summary>
        /// we look for a specific node and we save its value
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Upload and download both reload from SelectedDevice, not from conDevice, so the type
            // check only filters the event.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                // The flag is already true here, so this reload re-derives the radios from the
                // symbols now held by the item and publishes the function events again.
                SetConfigItemsValues();
            }
        }

        public BelteTraDevice SelectedDevice
        {
            get { return _selectedDevice; }
            // Notification is raised even when the value is null after a node of another device
            // type is selected.
            set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); }
        }

        /// <summary>
        /// we keep the on and off speed values within their limits
        /// </summary>
        internal void EditValue()
        {
            // This clamps OnSpeed and OffSpeed into their own MinValue to MaxValue range, once a
            // device has been loaded. For example, with a range of 0 to 3000 an entry of 3500
            // becomes 3000. The two speeds are not compared with each other.
            if (_isDefaultValuesSet)
            {
                //we validate this value
                if (OnSpeed.Value < OnSpeed.MinValue)
                {
                    // Writing through Value keeps the same symbol object, so the item holds the
                    // clamped number afterwards. Before any load OnSpeed is null, and the outer
                    // flag check skips this whole block. Example: with MinValue 100, an entry of
                    // 40 becomes 100.
                    OnSpeed.Value = OnSpeed.MinValue;
                }
                if (OnSpeed.Value > OnSpeed.MaxValue)
                {
                    OnSpeed.Value = OnSpeed.MaxValue;
                }

                if (OnSpeed.Value < OnSpeed.MinValue)
                {
                    OnSpeed.Value = OnSpeed.MinValue;
                }
                if (OnSpeed.Value > OnSpeed.MaxValue)
                {
                    OnSpeed.Value = OnSpeed.MaxValue;

                }

                //and we validate this value
                if (OffSpeed.Value < OffSpeed.MinValue)
                {
                    // Example: with OffSpeed limits of 0 to 2000, an entry of -5 becomes 0 and an
                    // entry of 1200 stays 1200.
                    OffSpeed.Value = OffSpeed.MinValue;
                }
                if (OffSpeed.Value > OffSpeed.MaxValue)
                {
                    OffSpeed.Value = OffSpeed.MaxValue;
                }

                if (OffSpeed.Value < OffSpeed.MinValue)
                {
                    OffSpeed.Value = OffSpeed.MinValue;
                }
                if (OffSpeed.Value > OffSpeed.MaxValue)
                {
                    OffSpeed.Value = OffSpeed.MaxValue;
                }
            }
            
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void IsAnyInp1True()
        {
            // An input is marked unused only when none of its seven function flags is set. NotUsed
            // has no setter side effects other than the notification.
            if (RunEnable1 || IdleRated1 || Rated1_2_1 || RaiseInp1 || LowerInp1 || IsochDroop1 || AltDyn1)
            {
                NotUsed1 = false;
            }
            else
            {
                // Example: after run-enable moves from input 1 to input 2 with no other functions
                // set, NotUsed1 becomes true and NotUsed2 becomes false.
                NotUsed1 = true;
            }
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void IsAnyInp2True()
        {
            // This is the same test for input 2. It depends only on the current flags, so calling
            // it again gives the same result.
            if (RunEnable2 || IdleRated2 || Rated1_2_2 || RaiseInp2 || LowerInp2 || IsochDroop2 || AltDyn2)
            {
                NotUsed2 = false;
            }
            else
            {
                NotUsed2 = true;
            }
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void IsAnyInp3True()
        {
            if (RunEnable3 || IdleRated3 || Rated1_2_3 || RaiseInp3 || LowerInp3 || IsochDroop3 || AltDyn3)
            {
                NotUsed3 = false;
            }
            else
            {
                NotUsed3 = true;
            }
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void IsAnyInp4True()
        {
            if (RunEnable4 || IdleRated4 || Rated1_2_4 || RaiseInp4 || LowerInp4 || IsochDroop4 || AltDyn4)
            {
                NotUsed4 = false;
            }
            else
            {
                NotUsed4 = true;
            }
        }

        /// <summary>
        /// this method changes the state
        /// </summary>
        private void IsAnyInp5True()
        {
            if (RunEnable5 || IdleRated5 || Rated1_2_5 || RaiseInp5 || LowerInp5 || IsochDroop5 || AltDyn5)
            {
                NotUsed5 = false;
            }
            else
            {
                NotUsed5 = true;
            }
        }

        /// <summary>
        /// this method sets the last input that was changed to false.
        /// </summary>
        private void handleDisableInputChanged(InputChanged disableInput)
        {
            // The given function is cleared on all five inputs. Run-enable has no case here, so it
            // is never cleared by this event.
            switch (disableInput.InpConfig)
            {
                // Example: a disable event for IdleRated clears IdleRated1 to IdleRated5 and
                // publishes false five times, whichever input held it. Any InpConfig value without
                // a case skips the switch but still reaches the recompute below.
                case InputConfiguration.IdleRated:
                    IdleRated(false, false, false, false, false);
                    break;
                case InputConfiguration.Rated1_2:
                    Rated1_2(false, false, false, false, false);
                    break;
                case InputConfiguration.RaiseInP:
                    RaiseInp(false, false, false, false, false);
                    break;
                case InputConfiguration.LowerInP:
                    LowerInp(false, false, false, false, false);
                    break;
                case InputConfiguration.IsochDroop:
                    IsochDroop(false, false, false, false, false);
                    break;
                case InputConfiguration.AltDyn:
                    AltDyn(false, false, false, false, false);
                    break;
            }
            // The recompute runs for every disable event, so an input that held only the cleared
            // function is marked not used.
            IsAnyInp1True();
            IsAnyInp2True();
            IsAnyInp3True();
            IsAnyInp4True();
            IsAnyInp5True();


        }

        /// <summary>
        /// this method sets the last input that was changed
        /// </summary>
        private void handleInputChanged(InputChanged inpChanged)
        {

            // Assigning a function to one input clears it on the other four, so each function sits
            // on at most one input. Unknown InputNumber values leave the group unchanged.
            switch (inpChanged.InpConfig)
            {
                // Through these handlers run-enable can only move from one input to another.
                case InputConfiguration.RunEnable:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            // The other functions of input 1 are untouched, so one input can carry
                            // several functions at once, for example run-enable and raise
                            // together.
                            RunEnable(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            RunEnable(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            RunEnable(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            RunEnable(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            RunEnable(false, false, false, false, true);
                            break;
                    }
                    break;
                // Example: idle/rated on input 4 sets IdleRated1 to IdleRated3 false, IdleRated4
                // true and IdleRated5 false, in that order. With no earlier assignment, the five
                // publishes are false, false, false, true, true.
                case InputConfiguration.IdleRated:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            IdleRated(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            IdleRated(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            IdleRated(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            IdleRated(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            IdleRated(false, false, false, false, true);
                            break;
                    }
                    break;
                case InputConfiguration.Rated1_2:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            Rated1_2(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            Rated1_2(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            Rated1_2(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            Rated1_2(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            Rated1_2(false, false, false, false, true);
                            break;
                    }
                    break;
                case InputConfiguration.RaiseInP:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            RaiseInp(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            RaiseInp(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            RaiseInp(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            RaiseInp(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            RaiseInp(false, false, false, false, true);
                            break;
                    }
                    break;
                case InputConfiguration.LowerInP:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            LowerInp(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            LowerInp(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            LowerInp(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            LowerInp(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            LowerInp(false, false, false, false, true);
                            break;
                    }
                    break;
                case InputConfiguration.IsochDroop:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            IsochDroop(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            IsochDroop(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            IsochDroop(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            IsochDroop(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            IsochDroop(false, false, false, false, true);
                            break;
                    }
                    break;
                case InputConfiguration.AltDyn:
                    switch (inpChanged.InputNumber)
                    {
                        case InputNumber.Inp1:
                            AltDyn(true, false, false, false, false);
                            break;
                        case InputNumber.Inp2:
                            AltDyn(false, true, false, false, false);
                            break;
                        case InputNumber.Inp3:
                            AltDyn(false, false, true, false, false);
                            break;
                        case InputNumber.Inp4:
                            AltDyn(false, false, false, true, false);
                            break;
                        case InputNumber.Inp5:
                            AltDyn(false, false, false, false, true);
                            break;
                    }
                    break;
            }
            // The not-used flag of each input is recomputed after any assignment change. An input
            // counts as used if any of its seven functions is set.
            IsAnyInp1True();
            IsAnyInp2True();
            IsAnyInp3True();
            IsAnyInp4True();
            IsAnyInp5True();
        }

        /// <summary>
        /// This assigns the five inputs in order, 1 to 5. Assigning a function this way publishes
        /// its event after each single assignment.
        /// </summary>
        private void NotUsed(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Plain assignment. Unlike the other helpers it publishes nothing, because the NotUsed
            // setters have no event.
            NotUsed1 = inp1;
            NotUsed2 = inp2;
            NotUsed3 = inp3;
            NotUsed4 = inp4;
            NotUsed5 = inp5;
        }

        private void RunEnable(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Order matters for the published sequence. Moving run-enable from input 5 to input 1
            // publishes true at every step: input 1 is set by the first assignment, and input 5 is
            // still set until the last.
            RunEnable1 = inp1;
            RunEnable2 = inp2;
            RunEnable3 = inp3;
            RunEnable4 = inp4;
            RunEnable5 = inp5;
        }

        private void IdleRated(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Clearing with all false publishes true until the last set flag is cleared. With only
            // IdleRated3 set before, the sequence is true, true, false, false, false.
            IdleRated1 = inp1;
            IdleRated2 = inp2;
            IdleRated3 = inp3;
            IdleRated4 = inp4;
            IdleRated5 = inp5;
        }

        private void Rated1_2(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Called with all false by the constructor, ControlTypeSelected and
            // handleDisableInputChanged, with a single true by handleInputChanged, and with its
            // own current flags by SetConfigItemsValues.
            Rated1_2_1 = inp1;
            Rated1_2_2 = inp2;
            Rated1_2_3 = inp3;
            Rated1_2_4 = inp4;
            Rated1_2_5 = inp5;
        }

        private void RaiseInp(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Each setter publishes IsRaiseInpActiveEvent, so this call always produces five
            // publishes, whatever the arguments.
            RaiseInp1 = inp1;
            RaiseInp2 = inp2;
            RaiseInp3 = inp3;
            RaiseInp4 = inp4;
            RaiseInp5 = inp5;
        }

        private void LowerInp(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Assigns the LowerInp flags in input order 1 to 5. The last publish of the call
            // reflects the final state of all five.
            LowerInp1 = inp1;
            LowerInp2 = inp2;
            LowerInp3 = inp3;
            LowerInp4 = inp4;
            LowerInp5 = inp5;
        }

        private void IsochDroop(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Does not recompute the NotUsed flags. The event handlers that change assignments run
            // the IsAnyInp methods afterwards.
            IsochDroop1 = inp1;
            IsochDroop2 = inp2;
            IsochDroop3 = inp3;
            IsochDroop4 = inp4;
            IsochDroop5 = inp5;
        }

        private void AltDyn(bool inp1, bool inp2, bool inp3, bool inp4, bool inp5)
        {
            // Like the other helpers, it leaves the other six functions of each input untouched.
            AltDyn1 = inp1;
            AltDyn2 = inp2;
            AltDyn3 = inp3;
            AltDyn4 = inp4;
            AltDyn5 = inp5;
        }

        #endregion
    }
}
