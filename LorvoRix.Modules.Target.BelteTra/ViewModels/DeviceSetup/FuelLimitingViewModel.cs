using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    /// <summary>
    /// Holds no device data of its own until a BelteTraDevice is selected; until then every Symbol
    /// property and both chart collections are null, and only the radio flags have values.
    /// </summary>
    public class FuelLimitingViewModel : ViewModelBase, IFuelLimitingViewModel
    {
        /// <summary>
        /// Runs on each DeviceNodeSelectedEvent; for a BelteTraDevice it swaps every bound symbol
        /// for the one read from the new device, so later edits through .Value land on that
        /// device's objects.
        /// </summary>
        void DeviceNodeSelected(Device selectedDevice)
        {
            // A device that is not an BelteTraDevice becomes null here. SelectedDevice is then
            // cleared, but the old values stay on screen because no reload happens.
            SelectedDevice = selectedDevice as BelteTraDevice;

            if (SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        #region Private Fields

        /// <summary>
        /// Mode symbols hold small byte codes, run mode 1 to 4 and boost mode 1 to 2, each matched
        /// to one radio flag further down.
        /// </summary>
        private Symbol<byte> _runFuelLimitMode;
        private Symbol<byte> _boostFuelLimitMode;
        /// <summary>
        /// The four scalar limits are checked together by EditValues against each symbol's own
        /// MinValue and MaxValue.
        /// </summary>
        private Symbol<float> _maxFuelLimit;
        private Symbol<float> _steadyStateFuelLimit;
        private Symbol<float> _transientFuelLimit;
        private Symbol<ushort> _transientFuelLimitTime;
        /// <summary>
        /// Five engine-speed breakpoints, paired by index with _p1Limit to _p5Limit to form the
        /// points of SpeedLimitValues.
        /// </summary>
        private Symbol<float> _p1Speed;
        private Symbol<float> _p2Speed;
        private Symbol<float> _p3Speed;
        private Symbol<float> _p4Speed;
        private Symbol<float> _p5Speed;
        private Symbol<float> _p1Limit;
        private Symbol<float> _p2Limit;
        private Symbol<float> _p3Limit;
        private Symbol<float> _p4Limit;
        private Symbol<float> _p5Limit;
        /// <summary>
        /// Five boost breakpoints, paired by index with the matching BoostNLimit fields to form the
        /// points of BoostLimitValues.
        /// </summary>
        private Symbol<float> _boost1;
        private Symbol<float> _boost2;
        private Symbol<float> _boost3;
        private Symbol<float> _boost4;
        private Symbol<float> _boost5;
        private Symbol<float> _boost1Limit;
        private Symbol<float> _boost2Limit;
        private Symbol<float> _boost3Limit;
        private Symbol<float> _boost4Limit;
        private Symbol<float> _boost5Limit;
        /// <summary>
        /// Set to true only at the end of the symbol loading in SetConfigItemsValues and not
        /// cleared anywhere in this class; this is what lets the constructor set radio flags while
        /// every symbol is still null.
        /// </summary>
        private bool _isDefaultValuesSet;
        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        private BelteTraDevice _selectedDevice;
        private bool _a2lFileLoaded;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Subscribes before any device is chosen, then selects the default radio options; both
        /// flag assignments run with _isDefaultValuesSet false, so they only store the booleans and
        /// leave the null mode symbols alone.
        /// </summary>
        public FuelLimitingViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            // The download and upload events share one handler, which reloads from SelectedDevice
            // rather than from the device carried by the event.
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);  //download event same as upload !!!!!!!!!!!!!!!
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            IsNoneChecked = true;
            IsBoostFuelLimitOffChecked = true;
        }

        #endregion Public Constructors

        #region Public Properties

        public Symbol<byte> RunFuelLimitMode
        {
            get
            {
                return _runFuelLimitMode;
            }
            set
            {
                // While the first load is running, the radio flags must not push a mode back into
                // a symbol. Their setters write through RunFuelLimitMode, which here already holds
                // the symbol being assigned.
                _runFuelLimitMode = value;
                if (_isDefaultValuesSet)
                {
                    // The byte is matched as text, so a code of 3 becomes "3" and checks
                    // IsRuntimeFuelLimitingTransChecked; a code outside 1 to 4 throws after the
                    // field has already been replaced, and the change notification below is then
                    // skipped.
                    switch (value.Value.ToString())
                    {
                        case "1":
                            IsNoneChecked = true;
                            break;

                        case "2":
                            IsRuntimeFuelLimitingChecked = true;
                            break;

                        case "3":
                            IsRuntimeFuelLimitingTransChecked = true;
                            break;

                        case "4":
                            IsRuntimeFuelLimitingCurveChecked = true;
                            break;

                        default:
                            throw new NotImplementedException("StartFuelMode Exception");
                    }
                }

                OnPropertyChanged("RunFuelLimitMode");
            }
        }

        public Symbol<byte> BoostFuelLimitMode
        {
            get
            {
                return _boostFuelLimitMode;
            }
            set
            {
                _boostFuelLimitMode = value;
                // Unlike RunFuelLimitMode, this switch is not gated, so it also runs on the first
                // load, where the flag setters only store the boolean because the gate is still
                // false; a code of 2 checks IsBoostFuelLimitOnChecked, and any code but 1 or 2
                // throws with the field already replaced.
                switch (value.Value.ToString())
                {
                    case "1":
                        IsBoostFuelLimitOffChecked = true;
                        break;

                    case "2":
                        IsBoostFuelLimitOnChecked = true;
                        break;

                    default:
                        throw new NotImplementedException("StartFuelMode Exception");
                }


                OnPropertyChanged("BoostFuelLimitMode");
            }
        }

        public Symbol<float> MaxFuelLimit
        {
            get
            {
                return _maxFuelLimit;
            }
            set
            {
                _maxFuelLimit = value;
                OnPropertyChanged("MaxFuelLimit");

            }
        }

        public Symbol<float> SteadyStateFuelLimit
        {
            get
            {
                return _steadyStateFuelLimit;
            }
            set
            {
                _steadyStateFuelLimit = value;
                OnPropertyChanged("SteadyStateFuelLimit");

            }
        }

        public Symbol<float> TransientFuelLimit
        {
            get
            {
                return _transientFuelLimit;
            }
            set
            {
                _transientFuelLimit = value;
                OnPropertyChanged("TransientFuelLimit");

            }
        }

        public Symbol<ushort> TransientFuelLimitTime
        {
            get
            {
                return _transientFuelLimitTime;
            }
            set
            {
                _transientFuelLimitTime = value;
                OnPropertyChanged("TransientFuelLimitTime");

            }
        }
        /// <summary>
        /// Chart points for the speed curve, one (speed, limit) pair per breakpoint; null until the
        /// first load, which builds it with five entries that UpdateGraph overwrites in place.
        /// </summary>
        private ObservableCollection<KeyValuePair<float, float>> _speedLimitValues;
        public ObservableCollection<KeyValuePair<float, float>> SpeedLimitValues
        {
            get { return _speedLimitValues; }
            set
            {
                _speedLimitValues = value;
                OnPropertyChanged("SpeedLimitValues");
            }
        }

        /// <summary>
        /// Chart points for the boost curve, built and filled the same way as SpeedLimitValues,
        /// through UpdateBoostGraph.
        /// </summary>
        private ObservableCollection<KeyValuePair<float, float>> _boostLimitValues;
        public ObservableCollection<KeyValuePair<float, float>> BoostLimitValues
        {
            get { return _boostLimitValues; }
            set
            {
                _boostLimitValues = value;
                OnPropertyChanged("BoostLimitValues");
            }
        }

        /// <summary>
        /// The curve setters only swap the symbol reference; a change to a symbol's .Value does not
        /// reach the chart collections until UpdateGraph or UpdateBoostGraph runs.
        /// </summary>
        public Symbol<float> P1Speed
        {
            get
            {
                return _p1Speed;
            }
            set
            {
                _p1Speed = value;
                OnPropertyChanged("P1Speed");
            }
        }

        public Symbol<float> P2Speed
        {
            get
            {
                return _p2Speed;
            }
            set
            {
                _p2Speed = value;
                OnPropertyChanged("P2Speed");
            }
        }

        public Symbol<float> P3Speed
        {
            get
            {
                return _p3Speed;
            }
            set
            {
                _p3Speed = value;
                OnPropertyChanged("P3Speed");
            }
        }

        public Symbol<float> P4Speed
        {
            get
            {
                return _p4Speed;
            }
            set
            {
                _p4Speed = value;
                OnPropertyChanged("P4Speed");
            }
        }

        public Symbol<float> P5Speed
        {
            get
            {
                return _p5Speed;
            }
            set
            {
                _p5Speed = value;
                OnPropertyChanged("P5Speed");
            }
        }



        public Symbol<float> P1Limit
        {
            get
            {
                return _p1Limit;
            }
            set
            {
                _p1Limit = value;
                OnPropertyChanged("P1Limit");
            }
        }

        public Symbol<float> P2Limit
        {
            get
            {
                return _p2Limit;
            }
            set
            {
                _p2Limit = value;
                OnPropertyChanged("P2Limit");
            }
        }

        public Symbol<float> P3Limit
        {
            get
            {
                return _p3Limit;
            }
            set
            {
                _p3Limit = value;
                OnPropertyChanged("P3Limit");
            }
        }

        public Symbol<float> P4Limit
        {
            get
            {
                return _p4Limit;
            }
            set
            {
                _p4Limit = value;
                OnPropertyChanged("P4Limit");
            }
        }

        public Symbol<float> P5Limit
        {
            get
            {
                return _p5Limit;
            }
            set
            {
                _p5Limit = value;
                OnPropertyChanged("P5Limit");
            }
        }


        public Symbol<float> Boost1
        {
            get
            {
                return _boost1;
            }
            set
            {
                _boost1 = value;
                OnPropertyChanged("Boost1");
            }
        }

        public Symbol<float> Boost2
        {
            get
            {
                return _boost2;
            }
            set
            {
                _boost2 = value;
                OnPropertyChanged("Boost2");
            }
        }

        public Symbol<float> Boost3
        {
            get
            {
                return _boost3;
            }
            set
            {
                _boost3 = value;
                OnPropertyChanged("Boost3");
            }
        }

        public Symbol<float> Boost4
        {
            get
            {
                return _boost4;
            }
            set
            {
                _boost4 = value;
                OnPropertyChanged("Boost4");
            }
        }

        public Symbol<float> Boost5
        {
            get
            {
                return _boost5;
            }
            set
            {
                _boost5 = value;
                OnPropertyChanged("Boost5");
            }
        }



        public Symbol<float> Boost1Limit
        {
            get
            {
                return _boost1Limit;
            }
            set
            {
                _boost1Limit = value;
                OnPropertyChanged("Boost1Limit");
            }
        }

        public Symbol<float> Boost2Limit
        {
            get
            {
                return _boost2Limit;
            }
            set
            {
                _boost2Limit = value;
                OnPropertyChanged("Boost2Limit");
            }
        }

        public Symbol<float> Boost3Limit
        {
            get
            {
                return _boost3Limit;
            }
            set
            {
                _boost3Limit = value;
                OnPropertyChanged("Boost3Limit");
            }
        }

        public Symbol<float> Boost4Limit
        {
            get
            {
                return _boost4Limit;
            }
            set
            {
                _boost4Limit = value;
                OnPropertyChanged("Boost4Limit");
            }
        }

        public Symbol<float> Boost5Limit
        {
            get
            {
                return _boost5Limit;
            }
            set
            {
                _boost5Limit = value;
                OnPropertyChanged("Boost5Limit");
            }
        }



        #endregion Public Properties


        #region Private Fields
        private bool _isNoneChecked;
        private bool _isRuntimeFuelLimitingChecked;
        private bool _isRuntimeFuelLimitingTransChecked;
        private bool _isRuntimeFuelLimitingCurveChecked;
        private bool _isBoostFuelLimitOffChecked;
        private bool _isBoostFuelLimitOnChecked;
        #endregion Private Fields


        #region Public Properties
        /// <summary>
        /// Once loading is done, a flag set to true writes its mode code into RunFuelLimitMode,
        /// while a flag set to false writes nothing, so the mode symbol only follows the option
        /// that became checked; setting one flag does not clear the other three here.
        /// </summary>
        public bool IsNoneChecked
        {
            get { return _isNoneChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value) RunFuelLimitMode.Value = 1;
                }
                _isNoneChecked = value;
                OnPropertyChanged("IsNoneChecked");
            }
        }
        /// <summary>
        /// Same pattern as IsNoneChecked with run code 2; the two flags below use codes 3 and 4.
        /// </summary>
        public bool IsRuntimeFuelLimitingChecked
        {
            get { return _isRuntimeFuelLimitingChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value) RunFuelLimitMode.Value = 2;
                }
                _isRuntimeFuelLimitingChecked = value;
                OnPropertyChanged("IsRuntimeFuelLimitingChecked");

            }
        }
        public bool IsRuntimeFuelLimitingTransChecked
        {
            get { return _isRuntimeFuelLimitingTransChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value) RunFuelLimitMode.Value = 3;
                }
                _isRuntimeFuelLimitingTransChecked = value;
                OnPropertyChanged("IsRuntimeFuelLimitingTransChecked");

            }
        }
        public bool IsRuntimeFuelLimitingCurveChecked
        {
            get { return _isRuntimeFuelLimitingCurveChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value) RunFuelLimitMode.Value = 4;
                }
                _isRuntimeFuelLimitingCurveChecked = value;
                OnPropertyChanged("IsRuntimeFuelLimitingCurveChecked");

            }
        }
        /// <summary>
        /// Boost counterpart of the run flags: checking Off writes code 1 and checking On, below,
        /// writes code 2 into BoostFuelLimitMode.
        /// </summary>
        public bool IsBoostFuelLimitOffChecked
        {
            get { return _isBoostFuelLimitOffChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value) BoostFuelLimitMode.Value = 1;
                }
                _isBoostFuelLimitOffChecked = value;
                OnPropertyChanged("IsBoostFuelLimitOffChecked");

            }
        }
        public bool IsBoostFuelLimitOnChecked
        {
            get { return _isBoostFuelLimitOnChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value) BoostFuelLimitMode.Value = 2;
                }
                _isBoostFuelLimitOnChecked = value;
                OnPropertyChanged("IsBoostFuelLimitOnChecked");

            }
        }

        #endregion Public Properties

        /// <summary>
        /// Stores only a true report, so a later false leaves _a2lFileLoaded as it was.
        /// </summary>
        void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;

            }
        }



        /// <summary>
        /// Copies symbols from SelectedDevice in a fixed order: scalars, then modes, then the four
        /// curve lists, then the gate flag, then the chart collections.
        /// </summary>
        void SetConfigItemsValues()
        {

            // Expects exactly one FuelLimitingItem among the configuration items: with none,
            // fuelLimiting is null and the next line throws; with two or more, SingleOrDefault
            // throws InvalidOperationException.
            var fuelLimiting = SelectedDevice.ConfigurationItems.Where(i => i is FuelLimitingItem).Select(i => i as FuelLimitingItem).SingleOrDefault();
            MaxFuelLimit = fuelLimiting.MaxFuelLimit;
            SteadyStateFuelLimit = fuelLimiting.SteadyStateFuelLimit;
            TransientFuelLimit = fuelLimiting.TransientFuelLimit;
            TransientFuelLimitTime = fuelLimiting.TransientFuelLimitTime;

            // On a reload _isDefaultValuesSet is already true, so these setters also check the
            // matching radio flags; on the first load only the boost setter does, and the run
            // flags keep their previous values.
            RunFuelLimitMode = fuelLimiting.RunFuelLimitMode;
            BoostFuelLimitMode = fuelLimiting.BoostFuelLimitMode;

            // Each of the four lists must hold at least five entries; only indexes 0 to 4 are
            // read, and any further entries are ignored.
            P1Speed = SelectedDevice.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[0].FuelLimitEngSpeed;
            P2Speed = SelectedDevice.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[1].FuelLimitEngSpeed;
            P3Speed = SelectedDevice.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[2].FuelLimitEngSpeed;
            P4Speed = SelectedDevice.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[3].FuelLimitEngSpeed;
            P5Speed = SelectedDevice.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[4].FuelLimitEngSpeed;

            P1Limit = SelectedDevice.CurveFuelLimitList.CurveFuelLimitListItems[0].CurveFuelLimit;
            P2Limit = SelectedDevice.CurveFuelLimitList.CurveFuelLimitListItems[1].CurveFuelLimit;
            P3Limit = SelectedDevice.CurveFuelLimitList.CurveFuelLimitListItems[2].CurveFuelLimit;
            P4Limit = SelectedDevice.CurveFuelLimitList.CurveFuelLimitListItems[3].CurveFuelLimit;
            P5Limit = SelectedDevice.CurveFuelLimitList.CurveFuelLimitListItems[4].CurveFuelLimit;

            Boost1 = SelectedDevice.BoostAnalogInList.BoostAnalogInListItems[0].BoostAnalogIn;
            Boost2 = SelectedDevice.BoostAnalogInList.BoostAnalogInListItems[1].BoostAnalogIn;
            Boost3 = SelectedDevice.BoostAnalogInList.BoostAnalogInListItems[2].BoostAnalogIn;
            Boost4 = SelectedDevice.BoostAnalogInList.BoostAnalogInListItems[3].BoostAnalogIn;
            Boost5 = SelectedDevice.BoostAnalogInList.BoostAnalogInListItems[4].BoostAnalogIn;

            Boost1Limit = SelectedDevice.CurveBoostLimitList.CurveBoostLimitListItems[0].CurveBoostLimit;
            Boost2Limit = SelectedDevice.CurveBoostLimitList.CurveBoostLimitListItems[1].CurveBoostLimit;
            Boost3Limit = SelectedDevice.CurveBoostLimitList.CurveBoostLimitListItems[2].CurveBoostLimit;
            Boost4Limit = SelectedDevice.CurveBoostLimitList.CurveBoostLimitListItems[3].CurveBoostLimit;
            Boost5Limit = SelectedDevice.CurveBoostLimitList.CurveBoostLimitListItems[4].CurveBoostLimit;

            // Set before the graphs are built, because UpdateGraph and UpdateBoostGraph write
            // nothing while it is false.
            _isDefaultValuesSet = true;

            // New collections on each load, filled with five default (0, 0) pairs so that the
            // index writes in UpdateGraph have slots to replace; assigning the property raises its
            // change notification for the chart binding.
            SpeedLimitValues = new ObservableCollection<KeyValuePair<float, float>>();
            for (int i = 0; i < 5; i++)
            {
                SpeedLimitValues.Add(new KeyValuePair<float, float>());
            }
            BoostLimitValues = new ObservableCollection<KeyValuePair<float, float>>();
            for (int i = 0; i < 5; i++)
            {
                BoostLimitValues.Add(new KeyValuePair<float, float>());
            }
            UpdateGraph();
            UpdateBoostGraph();

        }

        /// <summary>
        /// Rebuilds the five speed points from the current symbol values; for example, P2Speed 1200
        /// and P2Limit 45 give SpeedLimitValues[1] = (1200, 45). Each index write replaces one
        /// item, so the collection raises a Replace change rather than a reset, and before the
        /// first load the gate keeps it off the null collection.
        /// </summary>
        public void UpdateGraph()
        {
            if (_isDefaultValuesSet)
            {
                SpeedLimitValues[0] = new KeyValuePair<float, float>(P1Speed.Value, P1Limit.Value);
                SpeedLimitValues[1] = new KeyValuePair<float, float>(P2Speed.Value, P2Limit.Value);
                SpeedLimitValues[2] = new KeyValuePair<float, float>(P3Speed.Value, P3Limit.Value);
                SpeedLimitValues[3] = new KeyValuePair<float, float>(P4Speed.Value, P4Limit.Value);
                SpeedLimitValues[4] = new KeyValuePair<float, float>(P5Speed.Value, P5Limit.Value);
            }

        }
        /// <summary>
        /// Same as UpdateGraph for the boost curve, pairing each BoostN value with its BoostNLimit.
        /// </summary>
        public void UpdateBoostGraph()
        {
            if (_isDefaultValuesSet)
            {
                BoostLimitValues[0] = new KeyValuePair<float, float>(Boost1.Value, Boost1Limit.Value);
                BoostLimitValues[1] = new KeyValuePair<float, float>(Boost2.Value, Boost2Limit.Value);
                BoostLimitValues[2] = new KeyValuePair<float, float>(Boost3.Value, Boost3Limit.Value);
                BoostLimitValues[3] = new KeyValuePair<float, float>(Boost4.Value, Boost4Limit.Value);
                BoostLimitValues[4] = new KeyValuePair<float, float>(Boost5.Value, Boost5Limit.Value);
            }

        }




        void DeviceItemsUploaded(Device conDevice)
        {
            // Both download and upload end here. Events for other device types are ignored, and
            // the view then keeps whatever the last BelteTra device loaded.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
                SetConfigItemsValues();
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

        /// <summary>
        /// Clamps the four scalar limits into each symbol's MinValue to MaxValue range; with Min 0,
        /// Max 100 and a typed 120 the result is 100. The upper test runs second, so for a symbol
        /// whose MinValue exceeded its MaxValue the result would be MaxValue.
        /// </summary>
        internal void EditValues()
        {
            if (_isDefaultValuesSet)
            {
                if (MaxFuelLimit.Value < MaxFuelLimit.MinValue)
                    MaxFuelLimit.Value = MaxFuelLimit.MinValue;
                if (MaxFuelLimit.Value > MaxFuelLimit.MaxValue)
                    MaxFuelLimit.Value = MaxFuelLimit.MaxValue;

                if (SteadyStateFuelLimit.Value < SteadyStateFuelLimit.MinValue)
                    SteadyStateFuelLimit.Value = SteadyStateFuelLimit.MinValue;
                if (SteadyStateFuelLimit.Value > SteadyStateFuelLimit.MaxValue)
                    SteadyStateFuelLimit.Value = SteadyStateFuelLimit.MaxValue;

                if (TransientFuelLimit.Value < TransientFuelLimit.MinValue)
                    TransientFuelLimit.Value = TransientFuelLimit.MinValue;
                if (TransientFuelLimit.Value > TransientFuelLimit.MaxValue)
                    TransientFuelLimit.Value = TransientFuelLimit.MaxValue;

                if (TransientFuelLimitTime.Value < TransientFuelLimitTime.MinValue)
                    TransientFuelLimitTime.Value = TransientFuelLimitTime.MinValue;
                if (TransientFuelLimitTime.Value > TransientFuelLimitTime.MaxValue)
                    TransientFuelLimitTime.Value = TransientFuelLimitTime.MaxValue;
            }

        }

        /// <summary>
        /// First speed point: held at or above its own MinValue and not above P2Speed, so with
        /// P2Speed 1000 a typed 1050 becomes 999.9; the neighbour test runs second and wins when
        /// both apply, and no MaxValue check applies to this point.
        /// </summary>
        public void EditP1SpeedValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P1Speed.Value < P1Speed.MinValue)
                    P1Speed.Value = P1Speed.MinValue;
                if (P1Speed.Value > P2Speed.Value)
                    P1Speed.Value = P2Speed.Value - 0.1f;
            }
        }

        /// <summary>
        /// Clamps the limit into MinValue to MaxValue, testing the maximum first; with bounds 0 and
        /// 100 a typed 150 gives 100 and a typed -5 gives 0.
        /// </summary>
        public void EditP1LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P1Limit.Value >= P1Limit.MaxValue)
                    P1Limit.Value = P1Limit.MaxValue;
                if (P1Limit.Value <= P1Limit.MinValue)
                    P1Limit.Value = P1Limit.MinValue;
            }
        }

        /// <summary>
        /// Keeps a middle point between its neighbours: above P3Speed it drops to P3Speed - 0.1,
        /// and at or below P1Speed it rises to P1Speed + 0.1. With P1 800 and P3 1500, a typed 1600
        /// gives 1499.9 and a typed 700 gives 800.1; the lower test runs last, and MinValue and
        /// MaxValue are not consulted.
        /// </summary>
        public void EditP2SpeedValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P2Speed.Value > P3Speed.Value)
                    P2Speed.Value = P3Speed.Value - 0.1f;
                if (P2Speed.Value <= P1Speed.Value)
                    P2Speed.Value = P1Speed.Value + 0.1f;
            }
        }
        /// <summary>
        /// P2Limit to P5Limit use the same clamp as P1Limit, and unlike the speeds, the limits have
        /// no ordering rule between points.
        /// </summary>
        public void EditP2LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P2Limit.Value >= P2Limit.MaxValue)
                    P2Limit.Value = P2Limit.MaxValue;
                if (P2Limit.Value <= P2Limit.MinValue)
                    P2Limit.Value = P2Limit.MinValue;
            }
        }

        /// <summary>
        /// Same two ordered tests as EditP2SpeedValue, with P2Speed and P4Speed as the neighbours.
        /// </summary>
        public void EditP3SpeedValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P3Speed.Value > P4Speed.Value)
                    P3Speed.Value = P4Speed.Value - 0.1f;
                if (P3Speed.Value <= P2Speed.Value)
                    P3Speed.Value = P2Speed.Value + 0.1f;
            }
        }

        public void EditP3LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P3Limit.Value >= P3Limit.MaxValue)
                    P3Limit.Value = P3Limit.MaxValue;
                if (P3Limit.Value <= P3Limit.MinValue)
                    P3Limit.Value = P3Limit.MinValue;
            }
        }


        /// <summary>
        /// Same two ordered tests, with P3Speed and P5Speed as the neighbours.
        /// </summary>
        public void EditP4SpeedValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P4Speed.Value > P5Speed.Value)
                    P4Speed.Value = P5Speed.Value - 0.1f;
                if (P4Speed.Value <= P3Speed.Value)
                    P4Speed.Value = P3Speed.Value + 0.1f;
            }
        }

        public void EditP4LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P4Limit.Value >= P4Limit.MaxValue)
                    P4Limit.Value = P4Limit.MaxValue;
                if (P4Limit.Value <= P4Limit.MinValue)
                    P4Limit.Value = P4Limit.MinValue;
            }
        }

        /// <summary>
        /// Last speed point: it is first raised to P4Speed + 0.1 when at or below it, then capped
        /// at its own MaxValue, so the cap wins; with P4 2000 and MaxValue 2500, a typed 1900 gives
        /// 2000.1 and a typed 2600 gives 2500.
        /// </summary>
        public void EditP5SpeedValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P5Speed.Value <= P4Speed.Value)
                    P5Speed.Value = P4Speed.Value + 0.1f;
                if (P5Speed.Value > P5Speed.MaxValue)
                    P5Speed.Value = P5Speed.MaxValue;
            }
        }

        /// <summary>
        /// Like every Edit method, this changes only the symbol; SpeedLimitValues shows the new
        /// value only after UpdateGraph runs.
        /// </summary>
        public void EditP5LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (P5Limit.Value >= P5Limit.MaxValue)
                    P5Limit.Value = P5Limit.MaxValue;
                if (P5Limit.Value <= P5Limit.MinValue)
                    P5Limit.Value = P5Limit.MinValue;
            }
        }

        /// <summary>
        /// Boost counterpart of EditP1SpeedValue: floored at Boost1.MinValue, then pulled to Boost2
        /// - 0.1 if above Boost2, so with Boost2 at 2.0 a typed 2.5 becomes 1.9.
        /// </summary>
        public void EditBoost1Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost1.Value < Boost1.MinValue)
                    Boost1.Value = Boost1.MinValue;
                if (Boost1.Value > Boost2.Value)
                    Boost1.Value = Boost2.Value - 0.1f;
            }
        }

        /// <summary>
        /// Boost limits use the same clamp as the speed-curve limits, with the maximum tested
        /// first; Boost2Limit to Boost5Limit below follow it unchanged.
        /// </summary>
        public void EditBoost1LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost1Limit.Value >= Boost1Limit.MaxValue)
                    Boost1Limit.Value = Boost1Limit.MaxValue;
                if (Boost1Limit.Value <= Boost1Limit.MinValue)
                    Boost1Limit.Value = Boost1Limit.MinValue;
            }
        }

        /// <summary>
        /// Kept between Boost1 and Boost3 by the same two ordered tests as EditP2SpeedValue, using
        /// the same 0.1 step, with the lower test last.
        /// </summary>
        public void EditBoost2Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost2.Value > Boost3.Value)
                    Boost2.Value = Boost3.Value - 0.1f;
                if (Boost2.Value <= Boost1.Value)
                    Boost2.Value = Boost1.Value + 0.1f;
            }
        }
        public void EditBoost2LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost2Limit.Value >= Boost2Limit.MaxValue)
                    Boost2Limit.Value = Boost2Limit.MaxValue;
                if (Boost2Limit.Value <= Boost2Limit.MinValue)
                    Boost2Limit.Value = Boost2Limit.MinValue;
            }
        }

        /// <summary>
        /// Same neighbour rule, between Boost2 and Boost4.
        /// </summary>
        public void EditBoost3Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost3.Value > Boost4.Value)
                    Boost3.Value = Boost4.Value - 0.1f;
                if (Boost3.Value <= Boost2.Value)
                    Boost3.Value = Boost2.Value + 0.1f;
            }
        }

        public void EditBoost3LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost3Limit.Value >= Boost3Limit.MaxValue)
                    Boost3Limit.Value = Boost3Limit.MaxValue;
                if (Boost3Limit.Value <= Boost3Limit.MinValue)
                    Boost3Limit.Value = Boost3Limit.MinValue;
            }
        }


        /// <summary>
        /// Same neighbour rule, between Boost3 and Boost5.
        /// </summary>
        public void EditBoost4Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost4.Value > Boost5.Value)
                    Boost4.Value = Boost5.Value - 0.1f;
                if (Boost4.Value <= Boost3.Value)
                    Boost4.Value = Boost3.Value + 0.1f;
            }
        }

        public void EditBoost4LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost4Limit.Value >= Boost4Limit.MaxValue)
                    Boost4Limit.Value = Boost4Limit.MaxValue;
                if (Boost4Limit.Value <= Boost4Limit.MinValue)
                    Boost4Limit.Value = Boost4Limit.MinValue;
            }
        }

        /// <summary>
        /// Same order as EditP5SpeedValue: raised above Boost4 first, then capped at
        /// Boost5.MaxValue, which therefore decides the result when both apply.
        /// </summary>
        public void EditBoost5Value()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost5.Value <= Boost4.Value)
                    Boost5.Value = Boost4.Value + 0.1f;
                if (Boost5.Value > Boost5.MaxValue)
                    Boost5.Value = Boost5.MaxValue;
            }
        }

        /// <summary>
        /// As with the other boost edits, BoostLimitValues keeps its old point until
        /// UpdateBoostGraph runs.
        /// </summary>
        public void EditBoost5LimitValue()
        {
            if (_isDefaultValuesSet)
            {
                if (Boost5Limit.Value >= Boost5Limit.MaxValue)
                    Boost5Limit.Value = Boost5Limit.MaxValue;
                if (Boost5Limit.Value <= Boost5Limit.MinValue)
                    Boost5Limit.Value = Boost5Limit.MinValue;
            }
        }


    }
}
