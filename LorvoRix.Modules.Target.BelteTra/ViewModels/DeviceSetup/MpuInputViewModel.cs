/*
 * Exposes the speed-input (MPU) configuration of the selected device for editing, driven by Prism
 * events. Selecting a device node, or finishing a setup download or upload, copies the Symbol
 * objects from the device's single MpuItem and BelteTraOperationItem into these properties and
 * then marks the defaults as set. Before that first load, the 2-stroke and 4-stroke flags change
 * only their own state; after it, checking one writes code 1 or 0 into EngineCycleType. EditValues
 * clamps each numeric symbol into its Min/Max range, and engine or online state changes re-raise
 * IsNoOfTeethActive.
 */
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
    public class MpuInputViewModel : ViewModelBase, IMpuInputViewModel
    {
        #region Fields

        /// <summary>
        /// These fields hold the device item's own Symbol instances, not copies; Symbol must be a
        /// reference type for the Value writes below to compile, so edits made here change the
        /// device's items directly.
        /// </summary>
        private Symbol<byte> _engineCycleType;
        private Symbol<byte> _noOfCyls;
        private Symbol<ushort> _noOfGearTeethAvg;
        private Symbol<ushort> _noOfTeeth;
        private Symbol<int> _stMAMode;
        private Symbol<ushort> _crankNumMissing;
        private Symbol<ushort> _crankTolerance;
        private Symbol<float> _speedInputLowPassFilter;

        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Read only by IsNoOfTeethActive, to choose between the offline and online rules.
        /// </summary>
        public ICommunicationService _communicationService;
        private BelteTraDevice _selectedDevice;
        private bool _a2lFileLoaded;
        private bool _is2StrokeChecked;
        private bool _is4StrokeChecked;
        /// <summary>
        /// Becomes true at the end of the first SetConfigItemsValues and is never reset. It guards
        /// the stroke setters and EditValues, which dereference symbols that stay null until that
        /// load.
        /// </summary>
        private bool _isDefaultValuesSet;

        #endregion

        public MpuInputViewModel(IEventAggregator eventAggregator,ICommunicationService communicationService)
        {
            this._eventAggregator = eventAggregator;
            this._communicationService = communicationService;

            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            // Download and upload completions both go to the same reload handler.
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            eventAggregator.GetEvent<EngineStateEvent>().Subscribe(OnUpdateEngineState);
            eventAggregator.GetEvent<OnlineEvent>().Subscribe(OnUpdateOnlineState);
            eventAggregator.GetEvent<OfflineEvent>().Subscribe(OnUpdateOnlineState);
            // Runs while _isDefaultValuesSet is still false, so only the flag is set and the
            // still-null EngineCycleType is not touched.
            Is4StrokeChecked = true;
        }

        /// <summary>
        /// Assigning StMAMode to itself changes nothing, but its setter raises IsNoOfTeethActive so
        /// the view re-reads that getter under the new engine state.
        /// </summary>
        private void OnUpdateEngineState(int val)
        {
            StMAMode = StMAMode;
        }

        /// <summary>
        /// Same self-assignment as above; online and offline events share this handler, and the
        /// bool argument is ignored because the getter asks the communication service directly.
        /// </summary>
        private void OnUpdateOnlineState(bool obj)
        {
            StMAMode = StMAMode;
        }

        public Symbol<byte> EngineCycleType
        {
            get { return _engineCycleType; }
            set 
            {
                // A byte of 0 formats as "0" and selects 4-stroke, 1 selects 2-stroke. Any other
                // code throws before the field is assigned, so the previous symbol stays. A null
                // value throws at value.Value.
                switch (value.Value.ToString())
                {
                    case "0":
                        this._engineCycleType = value;
                         Is4StrokeChecked = true;
                        break;
                    case "1":
                        this._engineCycleType = value;
                        Is2StrokeChecked = true;
                        break;

                    default:
                        throw new System.NotImplementedException("StartFuelMode Exception");
                }
                // The field is replaced above before the radio flags are set. Once values are
                // loaded, those flag setters write the code into the new symbol.
                OnPropertyChanged("EngineCycleType"); 
            }
        }

        public Symbol<byte> NoOfCyls
        {
            get { return _noOfCyls; }
            set 
            { 
                this._noOfCyls = value; 
                OnPropertyChanged("NoOfCyls"); 
            }
        }

        public Symbol<ushort> NoOfGearTeethAvg
        {
            get { return _noOfGearTeethAvg; }
            set 
            { 
                this._noOfGearTeethAvg = value; 
                OnPropertyChanged("NoOfGearTeethAvg"); 
            }
        }

        public Symbol<ushort> NoOfTeeth
        {
            get { return _noOfTeeth; }
            set 
            { 
                this._noOfTeeth = value; 
                OnPropertyChanged("NoOfTeeth"); 
            }
        }

        public Symbol<ushort> CrankTolerance
        {
            get { return _crankTolerance; }
            set 
            { 
                this._crankTolerance = value; OnPropertyChanged("CrankTolerance"); 
            }
        }

        public Symbol<ushort> CrankNumMissing
        {
            get { return _crankNumMissing; }
            set 
            { 
                this._crankNumMissing = value; 
                OnPropertyChanged("CrankNumMissing"); 
            }
        }

        public Symbol<float> SpeedInputLowPassFilter
        {
            get { return _speedInputLowPassFilter; }
            set 
            { 
                this._speedInputLowPassFilter = value; 
                OnPropertyChanged("SpeedInputLowPassFilter"); 
            }
        }

        /// <summary>
        /// Private, and it notifies only IsNoOfTeethActive, the single property that depends on it.
        /// </summary>
        private Symbol<int> StMAMode
        {
            get { return _stMAMode; }
            set 
            { 
                this._stMAMode = value; 
                OnPropertyChanged("IsNoOfTeethActive"); 
            }
        }

        /// <summary>
        /// Offline this is true whatever the mode. Online it is true only when the mode value is 2;
        /// for example 0 or 1 gives false.
        /// </summary>
        public bool IsNoOfTeethActive
        {
            get
            {
                if (!_communicationService.GetIsOnline()) return true;
                switch (StMAMode.Value)
                {
                    case 2:
                        {
                            return true;
                        }
                }
                return false;
            }
        }

        #region Methods
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        public bool Is4StrokeChecked
        {

            get { return _is4StrokeChecked; }
            set
            {

                // Only the side being checked writes a code; setting false writes nothing. Before
                // the first load the symbol may be null, so no write is tried.
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        EngineCycleType.Value = 0;
                    }
                }
                _is4StrokeChecked = value;
                OnPropertyChanged("Is4StrokeChecked");
            }
        }

        public bool Is2StrokeChecked
        {
            get { return _is2StrokeChecked; }
            set
            {
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        EngineCycleType.Value = 1;
                    }
                }
                _is2StrokeChecked = value;
                OnPropertyChanged("Is2StrokeChecked");
            }
        }

        /// <summary>
        /// The cast gives null for any other device type. That clears SelectedDevice but leaves the
        /// previously loaded symbols in the properties.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as BelteTraDevice;
            if (SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        /// <summary>
        /// SingleOrDefault throws if there are two MpuItems. If there is none, mpuItem is null and
        /// the next line throws. EngineCycleType is assigned first: on the first load its flag
        /// setter skips the write, and on later loads it writes the same code back into the new
        /// symbol.
        /// </summary>
        private void SetConfigItemsValues()
        {
            var mpuItem = SelectedDevice.ConfigurationItems.Where(i => i is MpuItem).Select(i => i as MpuItem).SingleOrDefault();

            EngineCycleType = mpuItem.EngineCycleType;
            NoOfCyls = mpuItem.NoOfCyls;
            NoOfGearTeethAvg = mpuItem.NoOfGearTeethAvg;
            NoOfTeeth = mpuItem.NoOfTeeth;
            CrankNumMissing = mpuItem.CrankNumMissing;
            CrankTolerance = mpuItem.CrankTolerance;
            SpeedInputLowPassFilter = mpuItem.SpeedInputLowPassFilter;

            var operationItem = SelectedDevice.OperationItems.Where(i => i is BelteTraOperationItem).Select(i => i as BelteTraOperationItem).SingleOrDefault();

            StMAMode = operationItem.StMAMode;

            // Set only after every symbol is assigned, so the stroke-flag writes stay skipped
            // during this first load.
            _isDefaultValuesSet = true;
        }

        /// <summary>
        /// Reloads from SelectedDevice rather than from conDevice, so a transfer for any BelteTra
        /// device refreshes the selected one. Nothing happens until a device has been selected.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                this.SetConfigItemsValues();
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

        /// <summary>
        /// Clamps each numeric symbol into its range. For example, with a NoOfCyls range of 1 to
        /// 12, a value of 0 becomes 1 and 20 becomes 12. Does nothing before the first load.
        /// EngineCycleType is not clamped here.
        /// </summary>
        internal void EditValues()
        {
            if (_isDefaultValuesSet)
            {
                if (NoOfCyls.Value < NoOfCyls.MinValue)
                {
                    NoOfCyls.Value = NoOfCyls.MinValue;
                }
                if (NoOfCyls.Value > NoOfCyls.MaxValue)
                {
                    NoOfCyls.Value = NoOfCyls.MaxValue;
                }


                if (NoOfGearTeethAvg.Value < NoOfGearTeethAvg.MinValue)
                {
                    NoOfGearTeethAvg.Value = NoOfGearTeethAvg.MinValue;
                }
                if (NoOfGearTeethAvg.Value > NoOfGearTeethAvg.MaxValue)
                {
                    NoOfGearTeethAvg.Value = NoOfGearTeethAvg.MaxValue;
                }

                if (NoOfTeeth.Value < NoOfTeeth.MinValue)
                {
                    NoOfTeeth.Value = NoOfTeeth.MinValue;
                }
                if (NoOfTeeth.Value > NoOfTeeth.MaxValue)
                {
                    NoOfTeeth.Value = NoOfTeeth.MaxValue;
                }

                if (CrankNumMissing.Value < CrankNumMissing.MinValue)
                {
                    CrankNumMissing.Value = CrankNumMissing.MinValue;
                }
                if (CrankNumMissing.Value > CrankNumMissing.MaxValue)
                {
                    CrankNumMissing.Value = CrankNumMissing.MaxValue;
                }

                if (CrankTolerance.Value < CrankTolerance.MinValue)
                {
                    CrankTolerance.Value = CrankTolerance.MinValue;
                }
                if (CrankTolerance.Value > CrankTolerance.MaxValue)
                {
                    CrankTolerance.Value = CrankTolerance.MaxValue;
                }

                // Float comparison: a NaN value fails both tests and is left unchanged.
                if (SpeedInputLowPassFilter.Value < SpeedInputLowPassFilter.MinValue)
                {
                    SpeedInputLowPassFilter.Value = SpeedInputLowPassFilter.MinValue;
                }
                if (SpeedInputLowPassFilter.Value > SpeedInputLowPassFilter.MaxValue)
                {
                    SpeedInputLowPassFilter.Value = SpeedInputLowPassFilter.MaxValue;
                }

            }
        }
        #endregion
    }
}
