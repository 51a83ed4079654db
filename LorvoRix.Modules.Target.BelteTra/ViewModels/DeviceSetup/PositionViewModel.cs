/*
 * Shows the position-control parameters of the selected BelteTra device as bindable Symbol
 * properties, and sets access flags from the current authorization level. All input arrives as
 * Prism event-aggregator events that the constructor subscribes to. A node selection stores the
 * device and fills the symbols from its PositionItem and AnalogIOItem, and later upload or
 * download events refill them from that same device. Critical-symbol get and set events save
 * Offset1's value into a private field and later write it back, so a set restores whatever the
 * last get captured. Every property setter raises OnPropertyChanged with its own name so bound
 * views refresh.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    public class PositionViewModel : ViewModelBase, IPositionViewModel
    {
        #region Class Members
        /// <summary>
        /// Used for every subscription made in the constructor and for publishing
        /// CriticalSymbolChangedEvent.
        /// </summary>
        IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        BelteTraConfigurationItem configurationItem;

        BelteTraDevice _selectedDevice;
        /// <summary>
        /// Works as a latch: A2LFileLoaded only ever writes true here, so once set it stays true
        /// for the life of this instance.
        /// </summary>
        bool _a2lFileLoaded = false;
        /// <summary>
        /// Holds Offset1.Value as captured by CriticalValueGet, and CriticalValueSet writes it
        /// back; it stays 0 until the first get.
        /// </summary>
        int _offsetAngleSavedValue;

        /// <summary>
        /// Backing fields for the three access properties; only AuthorizationChanged assigns them,
        /// through the properties so that views are notified.
        /// </summary>
        bool _expertUserAccess = false;
        bool _serviceUserAccess = false;
        bool _customerUserAccess = false;

        /// <summary>
        /// Filled by SetConfigItemsValues from the device's PositionItem; they stay null until a
        /// BelteTra device has been selected.
        /// </summary>
        Symbol<int> _inertiaSettings;
        Symbol<float> _frictionSetting;
        Symbol<float> _errorDelay;
        Symbol<int> _errorMax;

        Symbol<int> _offset1;
        Symbol<int> _operatingAngle;

        /// <summary>
        /// Unlike the other symbols, the soft-stop pair comes from the device's AnalogIOItem
        /// (PosMin and PosMax).
        /// </summary>
        Symbol<int> _SoftStopMin;
        Symbol<int> _SoftStopMax;

        Symbol<int> _PGain;
        Symbol<int> _IGain;
        Symbol<int> _DGain;

        Symbol<int> _SpeedLimit;
        Symbol<int> _TorqueLimit;
        Symbol<int> _OverCurrentTh;

        /// <summary>
        /// The view invokes this with the symbol that changed, and CriticalValueChanged republishes
        /// that symbol on the aggregator.
        /// </summary>
        public DelegateCommand<Symbol> CriticalValueChangedCommand { get; private set; }
        #endregion

        #region Constructor

        public PositionViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Uploads and downloads share one handler, because both only need the symbols reloaded
            // from the selected device.
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);

            // The get and set events form a pair: the get snapshots Offset1 and a later set
            // restores that snapshot.
            _eventAggregator.GetEvent<CriticalSymbolGetEvent>().Subscribe(CriticalValueGet);
            _eventAggregator.GetEvent<CriticalSymbolSetEvent>().Subscribe(CriticalValueSet);
            CriticalValueChangedCommand = new DelegateCommand<Symbol>(CriticalValueChanged);

            // Starts at the lowest level so that all three flags are false and change
            // notifications are raised before any authorization event arrives.
            AuthorizationChanged(AuthorizationLevel.None);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Levels are cumulative: Expert sets all three flags, Service sets two, Customer sets one.
        /// Each level clears the flags above it, and Logout clears all flags.
        /// </summary>
        void AuthorizationChanged(AuthorizationLevel level)
        {
            switch (level)
            {
                case AuthorizationLevel.None:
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
                // A level not listed above leaves all three flags as they were.
                default:
                    break;
            }
        }

        void CriticalValueChanged(Symbol symbol)
        {
            _eventAggregator.GetEvent<CriticalSymbolChangedEvent>().Publish(symbol);
        }

        /// <summary>
        /// The message is ignored; only the current Offset1 value is recorded.
        /// </summary>
        void CriticalValueGet(string message)
        {
            _offsetAngleSavedValue = Offset1.Value;
        }

        void CriticalValueSet(string message)
        {
            // Writes through the existing Offset1 symbol's Value instead of replacing the symbol,
            // so the Offset1 property itself raises no change notification here.
            Offset1.Value = _offsetAngleSavedValue;
        }


        void A2LFileLoaded(bool a2lFileLoaded)
        {
            // A false notification is ignored, so the flag is never cleared here.
            if (a2lFileLoaded == true)
                _a2lFileLoaded = a2lFileLoaded;
        }

        /// <summary>
        /// If the selected node is not an BelteTraDevice, SelectedDevice becomes null. The Symbol
        /// properties then keep the previous device's values, because no reload happens.
        /// </summary>
        void DeviceNodeSelected(Device selectedDevice)
        {
            // The as-cast gives null for any Device that is not a BelteTraDevice.
            this.SelectedDevice = selectedDevice as BelteTraDevice;

            if (SelectedDevice != null)
            {
                // SingleOrDefault throws if the device holds more than one
                // BelteTraConfigurationItem, and gives null if it holds none.
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is
                                                    BelteTraConfigurationItem).Select(i => i as
                                                                                     BelteTraConfigurationItem).SingleOrDefault();
                
                // Called only after the null check above, because SetConfigItemsValues reads
                // SelectedDevice without checking it.
                SetConfigItemsValues();
            }
        }
        void SetConfigItemsValues()
        {
            // Requires exactly one PositionItem: with none, posItem is null and the next line
            // throws; with two or more, SingleOrDefault throws.
            var posItem = SelectedDevice.ConfigurationItems.Where(i => i is
                                              PositionItem).Select(i => i as
                                                                               PositionItem).SingleOrDefault();
            // Each assignment goes through a property setter, so this method raises one
            // PropertyChanged per symbol, fourteen in all.
            InertiaSettings = posItem.InertiaSettings;
            FrictionSetting = posItem.FrictionSetting;
            ErrorDelay = posItem.ErrorDelay;
            ErrorMax = posItem.ErrorMax;
            Offset1 = posItem.Offset1;
            OperatingAngle = posItem.OperatingAngle;
            PGain = posItem.PGain;
            IGain = posItem.IGain;
            DGain = posItem.DGain;
            SpeedLimit = posItem.SpeedLimit;
            TorqueLimit = posItem.TorqueLimit;
            OverCurrentTh = posItem.OverCurrentTh;

            // The same single-item requirement applies to AnalogIOItem.
            var analogIOItem = SelectedDevice.ConfigurationItems.Where(i => i is
                                              AnalogIOItem).Select(i => i as
                                                                               AnalogIOItem).SingleOrDefault();
            SoftStopMin = analogIOItem.PosMin;
            SoftStopMax = analogIOItem.PosMax;
        }

        /// <summary>
        /// Reloads from SelectedDevice, not from conDevice. The transferred device is only
        /// type-checked. This assumes the transfer concerns the device already selected, and it
        /// does nothing while no device is selected.
        /// </summary>
        void DeviceItemsUploaded(Device conDevice)
        {
            // Both conditions must hold: a non-BelteTra transfer is ignored, and so is any
            // transfer while nothing is selected.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// None of the setters in this region compare against the old value, so assigning the same
        /// value still raises PropertyChanged.
        /// </summary>
        public bool ExpertUserAccess
        {
            get { return _expertUserAccess; }
            set
            {
                _expertUserAccess = value;
                OnPropertyChanged("ExpertUserAccess");
            }
        }
        public bool ServiceUserAccess
        {
            get { return _serviceUserAccess; }
            set
            {
                _serviceUserAccess = value;
                OnPropertyChanged("ServiceUserAccess");
            }
        }
        public bool CustomerUserAccess
        {
            get { return _customerUserAccess; }
            set
            {
                _customerUserAccess = value;
                OnPropertyChanged("CustomerUserAccess");
            }
        }
        /// <summary>
        /// Null whenever the last selected node was not a BelteTra device; DeviceItemsUploaded
        /// checks this before reloading.
        /// </summary>
        public BelteTraDevice SelectedDevice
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
        public Symbol<int> InertiaSettings
        {
            get
            {
                return _inertiaSettings;
            }
            set
            {
                _inertiaSettings = value;
                OnPropertyChanged("InertiaSettings");
            }
        }
        public Symbol<float> FrictionSetting
        {
            get
            {
                return _frictionSetting;
            }
            set
            {
                _frictionSetting = value;
                OnPropertyChanged("FrictionSetting");
            }
        }
        public Symbol<float> ErrorDelay
        {
            get
            {
                return _errorDelay;
            }
            set
            {
                _errorDelay = value;
                OnPropertyChanged("ErrorDelay");
            }
        }
        public Symbol<int> ErrorMax
        {
            get
            {
                return _errorMax;
            }
            set
            {
                _errorMax = value;
                OnPropertyChanged("ErrorMax");
            }
        }
        /// <summary>
        /// Besides binding, this symbol is the one saved and restored by the critical get and set
        /// events.
        /// </summary>
        public Symbol<int> Offset1
        {
            get
            {
                return _offset1;
            }
            set
            {
                _offset1 = value;
                OnPropertyChanged("Offset1");
            }
        }
        public Symbol<int> OperatingAngle
        {
            get
            {
                return _operatingAngle;
            }
            set
            {
                _operatingAngle = value;
                OnPropertyChanged("OperatingAngle");
            }
        }
        /// <summary>
        /// Replaced on each reload by AnalogIOItem.PosMin; SoftStopMax below takes PosMax in the
        /// same way.
        /// </summary>
        public Symbol<int> SoftStopMin
        {
            get
            {
                return _SoftStopMin;
            }
            set
            {
                _SoftStopMin = value;
                OnPropertyChanged("SoftStopMin");
            }
        }
        public Symbol<int> SoftStopMax
        {
            get
            {
                return _SoftStopMax;
            }
            set
            {
                _SoftStopMax = value;
                OnPropertyChanged("SoftStopMax");
            }
        }
        public Symbol<int> PGain
        {
            get
            {
                return _PGain;
            }
            set
            {
                _PGain = value;
                OnPropertyChanged("PGain");
            }
        }
        public Symbol<int> IGain
        {
            get
            {
                return _IGain;
            }
            set
            {
                _IGain = value;
                OnPropertyChanged("IGain");
            }
        }
        public Symbol<int> DGain
        {
            get
            {
                return _DGain;
            }
            set
            {
                _DGain = value;
                OnPropertyChanged("DGain");
            }
        }
        public Symbol<int> SpeedLimit
        {
            get
            {
                return _SpeedLimit;
            }
            set
            {
                _SpeedLimit = value;
                OnPropertyChanged("SpeedLimit");
            }
        }
        public Symbol<int> TorqueLimit
        {
            get
            {
                return _TorqueLimit;
            }
            set
            {
                _TorqueLimit = value;
                OnPropertyChanged("TorqueLimit");
            }
        }
        /// <summary>
        /// Last of the symbols assigned from PositionItem in SetConfigItemsValues.
        /// </summary>
        public Symbol<int> OverCurrentTh
        {
            get
            {
                return _OverCurrentTh;
            }
            set
            {
                _OverCurrentTh = value;
                OnPropertyChanged("OverCurrentTh");
            }
        }
        #endregion
    }
}
