/*
 * Exposes the position control parameters of the selected JalraNia device to a view. When a device
 * node is selected, or when setup items are uploaded or downloaded for a JalraNia device, the
 * PositionItem in the device's configuration items supplies ten Symbol<int> values. These are
 * assigned to bindable properties that each raise a change notification. A command forwards edits
 * flagged as critical through a Prism event, and authorization events switch three access flags,
 * which start with no access.
 */
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Items;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup
{
    public class PositionViewModel : ViewModelBase, IPositionViewModel
    {
        #region Fields

        /// <summary>
        /// Used to subscribe in the constructor and to publish critical symbol changes.
        /// </summary>
        IEventAggregator _eventAggregator;

        public ICommunicationService _communicationService;

        JalraNiaConfigurationItem configurationItem;

        JalraNiaDevice _selectedDevice;
        int _offsetAngleSavedValue;
        /// <summary>
        /// Latched true by an A2L loaded event carrying true; a false event never clears it.
        /// </summary>
        bool _a2lFileLoaded;

        bool _expertUserAccess;
        bool _serviceUserAccess;
        bool _customerUserAccess;

        Symbol<int> _offset1;
        Symbol<int> _operatingAngle;
        Symbol<int> _PGain;
        Symbol<int> _IGain;
        Symbol<int> _DGain;
        Symbol<int> _SpeedLimit;
        Symbol<int> _TorqueLimit;
        Symbol<int> _OverCurrentTh;
        Symbol<int> _SoftStopMin;
        Symbol<int> _SoftStopMax;

        #endregion Fields

        #region Constructor

        public PositionViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Downloads use the same handler as uploads, so both refresh the properties from the
            // selected device.
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);

            // The command takes the edited Symbol as its parameter and republishes it.
            CriticalValueChangedCommand = new DelegateCommand<Symbol>(CriticalValueChanged);

            // Starts with every access flag false and raises change notifications for all three
            // before any authorization event arrives.
            AuthorizationChanged(AuthorizationLevel.None);
            
        }

        #endregion Constructor

        #region Authorization

        /// <summary>
        /// Each level sets its own and lower flags to true and clears higher ones, so a drop from
        /// Expert to User removes expert and service access.
        /// Unlisted levels change nothing.
        /// </summary>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            switch (level)
            {
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;

                case AuthorizationLevel.Service:
                    ExpertUserAccess = false;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;

                case AuthorizationLevel.User:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = true;
                    break;

                case AuthorizationLevel.None:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = false;
                    break;

                default:
                    break;
            }
        }

        #endregion Authorization

        #region Methods

        private void CriticalValueChanged(Symbol symbol)
        {
            // The symbol is passed on unchanged; subscribers of CriticalSymbolChangedEvent decide
            // what to do with it.
            _eventAggregator.GetEvent<CriticalSymbolChangedEvent>().Publish(symbol);
        }

        private void CriticalValueGet(string message)
        {
            _offsetAngleSavedValue = Offset1.Value;
        }

        private void CriticalValueSet(string message)
        {
            Offset1.Value = _offsetAngleSavedValue;
        }

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        private void DeviceNodeSelected(Device selectedDevice)
        {
            // A device of any other type makes SelectedDevice null and leaves the properties on
            // the previous symbols.
            SelectedDevice = selectedDevice as JalraNiaDevice;
            
            if (SelectedDevice != null)
            {
                // SingleOrDefault yields null when there is no match and throws when there is more
                // than one.
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is JalraNiaConfigurationItem).Select(i => i as JalraNiaConfigurationItem).SingleOrDefault();

                SetConfigItemsValues();
            }
        }

        private void SetConfigItemsValues()
        {
            // The device must hold exactly one PositionItem. With none, positionItem is null and
            // the assignments below fail; with two or more, SingleOrDefault throws.
            var positionItem = SelectedDevice.ConfigurationItems.Where(i => i is PositionItem).Select(i => i as PositionItem).SingleOrDefault();

            Offset1 = positionItem.Offset1;
            OperatingAngle = positionItem.OperatingAngle;
            PGain = positionItem.PGain;
            IGain = positionItem.IGain;
            DGain = positionItem.DGain;
            SpeedLimit = positionItem.SpeedLimit;
            TorqueLimit = positionItem.TorqueLimit;
            OverCurrentTh = positionItem.OverCurrentTh;
            // The view's soft stop limits are bound to the item's PosMin and PosMax symbols.
            SoftStopMin = positionItem.PosMin;
            SoftStopMax = positionItem.PosMax;
        }

        private void DeviceItemsUploaded(Device conDevice)
        {
            // Events for other device types, or events that arrive before any node is selected,
            // are ignored. The event's device is not compared with the selected one, and the
            // values always come from SelectedDevice.
            if (conDevice is JalraNiaDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        #endregion Methods

        #region Properties

        public bool ExpertUserAccess
        {
            get { return _expertUserAccess; }
            set
            {
                _expertUserAccess = value;
                // Every setter raises PropertyChanged on each assignment, even when the value is
                // the same, so a refresh always updates the bindings.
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

        public JalraNiaDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); }
        }

        public Symbol<int> Offset1
        {
            get { return _offset1; }
            set { _offset1 = value; OnPropertyChanged("Offset1"); }
        }

        public Symbol<int> OperatingAngle
        {
            get { return _operatingAngle; }
            set { _operatingAngle = value; OnPropertyChanged("OperatingAngle"); }
        }

        public Symbol<int> PGain
        {
            get { return _PGain; }
            set { _PGain = value; OnPropertyChanged("PGain"); }
        }

        public Symbol<int> IGain
        {
            get { return _IGain; }
            set { _IGain = value; OnPropertyChanged("IGain"); }
        }

        public Symbol<int> DGain
        {
            get { return _DGain; }
            set { _DGain = value; OnPropertyChanged("DGain"); }
        }

        public Symbol<int> SpeedLimit
        {
            get { return _SpeedLimit; }
            set { _SpeedLimit = value; OnPropertyChanged("SpeedLimit"); }
        }

        public Symbol<int> TorqueLimit
        {
            get { return _TorqueLimit; }
            set { _TorqueLimit = value; OnPropertyChanged("TorqueLimit"); }
        }

        public Symbol<int> OverCurrentTh
        {
            get { return _OverCurrentTh; }
            set { _OverCurrentTh = value; OnPropertyChanged("OverCurrentTh"); }
        }

        public Symbol<int> SoftStopMin
        {
            get { return _SoftStopMin; }
            set { _SoftStopMin = value; OnPropertyChanged("SoftStopMin"); }
        }

        public Symbol<int> SoftStopMax
        {
            get { return _SoftStopMax; }
            set { _SoftStopMax = value; OnPropertyChanged("SoftStopMax"); }
        }

        /// <summary>
        /// Set once in the constructor; the private setter keeps outside code from replacing it.
        /// </summary>
        public DelegateCommand<Symbol> CriticalValueChangedCommand { get; private set; }

        #endregion Properties
    }
}
