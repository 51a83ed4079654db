/*
 * Shows and changes the selected BelteTra device's control mode, held in the PelreVanMode symbol,
 * through a two-entry selector whose order maps to mode values 0 and 1. Choosing an entry writes
 * the mode and publishes ControlTypeSelectedEvent. This class handles that event in
 * EnableConfigTabs to switch tabs, and AnalogIOViewModel uses it to set
 * IsAnalogPositionControlChosen. SetConfigItemsValues loads the symbols on device selection and
 * after uploads or downloads; after an upload or download, dynamicUpdate can poll StMAMode and
 * publish EngineStateEvent on a change. Authorization events set three access flags.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using System.Collections.Generic;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.BelteTra.Helpers;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    public class ConfigurationViewModel : ViewModelBase, IConfigurationViewModel
    {
        /// <summary>
        /// The selector's order makes index 0 this entry and index 1 the next, matching the
        /// PelreVanMode values written in SelectedConfig.
        /// </summary>
        private string config0 = "Speed Control";
        private string config1 = "Analog Position Control";

        private readonly IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        private BelteTraDevice _selectedDevice;

        private bool _isTabEnabled;
        private bool _isTabSetPointSelected;
        private bool _isTabAnalogSelected;
        private bool _dataSavedWithoutPersist;
        /// <summary>
        /// Becomes true after the first upload or download for a selected device and is never
        /// cleared; dynamicUpdate does nothing until then.
        /// </summary>
        private bool _isUpload;
        private int _selectedConfigIndex;

        

        private List<string> _availableConfigs;
        private List<string> _configList;
        private string _selectedConfig;
        /// <summary>
        /// Set at the end of the first SetConfigItemsValues and never cleared.
        /// </summary>
        private bool _isDefaultValuesSet;
        private Symbol<byte> _pelreVanMode;
        private Symbol<byte> _CalibrationDone;
        private Symbol<int> _stMAMode;

        private bool _expertUserAccess;
        private bool _serviceUserAccess;
        private bool _customerUserAccess;

        public ConfigurationViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);

            _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Subscribe(EnableConfigTabs);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<SentDataWithoutPersistEvent>().Subscribe(SentDataWithoutPersist);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);

            // The startup tab state equals the speed-control case in EnableConfigTabs.
            _isTabEnabled = true;
            _isTabAnalogSelected = false;
            _isTabSetPointSelected = true;

            // This one list instance is handed to AvailableConfigs on every device selection;
            // until the first selection AvailableConfigs stays null.
            _configList = new List<string> {config0, config1};

            // The command parameter is the chosen entry's text, which ConfigSelected passes on to
            // SelectedConfig.
            ConfigsSelectedCommand = new DelegateCommand<string>(ConfigSelected);
        }

       
        private void SentDataWithoutPersist(bool sentWithoutPersist)
        {
            DataSavedWithoutPersist = sentWithoutPersist;
        }

        public DelegateCommand<string> ConfigsSelectedCommand
        {
            get;
            private set;
        }

        public int SelectedConfigIndex
        {
            get { return _selectedConfigIndex; }
            set
            {
                _selectedConfigIndex = value;
                OnPropertyChanged("SelectedConfigIndex");
            }
        }

        public List<string> AvailableConfigs
        {
            get { return _availableConfigs; }
            set
            {
                _availableConfigs = value;
                OnPropertyChanged("AvailableConfigs");
            }
        }

        public Symbol<byte> CalibrationDone
        {
            get { return _CalibrationDone; }
            set
            {
                _CalibrationDone = value;
                OnPropertyChanged("CalibrationDone");
            }
        }

        public Symbol<byte> PelreVanMode
        {
            get { return _pelreVanMode; }
            set
            {
                _pelreVanMode = value;
                // After the first load, assigning a new symbol moves the selector to its value;
                // for example, a mode of 1 selects index 1, "Analog Position Control".
                if (_isDefaultValuesSet)
                {
                    SelectedConfigIndex = value.Value;
                }

                OnPropertyChanged("PelreVanMode");
            }
        }

        /// <summary>
        /// Private, and notifies "IsPelreVanModeActive" rather than its own name, because the only
        /// bound value that depends on it is that computed property.
        /// </summary>
        private Symbol<int> StMAMode
        {
            get { return _stMAMode; }
            set
            {
                _stMAMode = value;
                OnPropertyChanged("IsPelreVanModeActive");
            }
        }

        public bool IsPelreVanModeActive
        {
            get
            {
                // Offline, the mode counts as active without reading StMAMode, so StMAMode may
                // still be null then; online, StMAMode must already be loaded.
                if (!_communicationService.GetIsOnline())
                {
                    return true;
                }

                // Online, only the OPERATION engine state counts as active, and every other state
                // returns false.
                switch (StMAMode.Value)
                {
                    case ((int)EngineStates.OPERATION):
                    {
                        return true;
                    }
                    default:
                    {
                        return false;
                    }
                }
            }
        }

        public bool IsTabEnabled
        {
            get { return _isTabEnabled; }
            set
            {
                _isTabEnabled = value;
                OnPropertyChanged("IsTabEnabled");
            }
        }

        public bool IsTabAnalogSelected
        {
            get
            {
                return _isTabAnalogSelected;
            }
            set
            {
                _isTabAnalogSelected = value;
                OnPropertyChanged("IsTabAnalogSelected");
            }
        }

        public bool IsTabSetPointSelected
        {
            get
            {
                return _isTabSetPointSelected;
            }
            set
            {
                _isTabSetPointSelected = value;
                OnPropertyChanged("IsTabSetPointSelected");
            }
        }

        public bool DataSavedWithoutPersist
        {
            get { return _dataSavedWithoutPersist; }
            set
            {
                _dataSavedWithoutPersist = value;
                OnPropertyChanged("DataSavedWithoutPersist");
            }
        }

        /// <summary>
        /// Speed control enables the tabs and shows the set-point tab. Analog position control
        /// disables them and shows the analog tab. Other types leave the tabs unchanged.
        /// </summary>
        private void EnableConfigTabs(ControlTypes controlType)
        {
            if (controlType == ControlTypes.Speed)
            {
                IsTabEnabled = true;
                IsTabAnalogSelected = false;
                IsTabSetPointSelected = true;
            }else if(controlType == ControlTypes.AnalogPositionControl)
            {
                IsTabEnabled = false;
                IsTabAnalogSelected = true;
                IsTabSetPointSelected = false;              
            }
        }

        private void ConfigSelected(string configs)
        {
                // A null parameter is ignored and the previous selection stays.
                if (configs != null)
                {

                    SelectedConfig = configs;
                }
        }

        /// <summary>
        /// Stores the text first. A recognised entry then writes the mode into the current
        /// PelreVanMode symbol and broadcasts the control type. Any other text is only stored.
        /// </summary>
        public string SelectedConfig
        {
            get { return _selectedConfig; }
            set
            {
                _selectedConfig = value;
                // This needs PelreVanMode to be set already, so config text must not be assigned
                // before SetConfigItemsValues has run.
                if (_selectedConfig == config0)
                {
                    // This writes through the symbol's Value, not the PelreVanMode setter, so
                    // SelectedConfigIndex is not moved here. The published event also reaches this
                    // class's own EnableConfigTabs.
                    PelreVanMode.Value = 0;
                    _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Publish(ControlTypes.Speed);
                    // InputRecoveryEvent is published only for speed control.
                    _eventAggregator.GetEvent<InputRecoveryEvent>().Publish(true);
                }

                if (_selectedConfig == config1)
                {
                    PelreVanMode.Value = 1;
                    _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Publish(ControlTypes.AnalogPositionControl);
                }

                OnPropertyChanged("SelectedConfig");
            }
        }

        /// <summary>
        /// Items are loaded before the index is taken from PelreVanMode, which that load assigns.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as BelteTraDevice;

            if (SelectedDevice != null)
            {

                SetConfigItemsValues();
                AvailableConfigs = _configList;
                // The first load leaves the index to this line, because _isDefaultValuesSet was
                // still false while PelreVanMode was being assigned.
                SelectedConfigIndex = PelreVanMode.Value;
            }
        }

        private void SetConfigItemsValues()
        {
            // Yields null when the device has no BelteTraConfigurationItem, and the next line then
            // throws NullReferenceException; more than one such item throws
            // InvalidOperationException.
            var selectedItem = SelectedDevice.ConfigurationItems.Where(i => i is BelteTraConfigurationItem).Select(i => i as BelteTraConfigurationItem).SingleOrDefault();
            PelreVanMode = selectedItem.PelreVanMode;
            CalibrationDone = selectedItem.CalibrationDone;

            // Assigning SelectedConfig runs its setter, so every load writes the same mode back
            // and publishes the control type again. For example, a mode of 1 sets config1, writes
            // 1 again and publishes AnalogPositionControl, and EnableConfigTabs then disables the
            // tabs. Any other mode throws after PelreVanMode and CalibrationDone are already
            // replaced, so StMAMode stays as before and this call does not set
            // _isDefaultValuesSet.
            switch (PelreVanMode.Value)
            {
              
                case ((int)PelreVanModes.SPEED_CONTROL):
                    {
                        SelectedConfig = config0;
                        break;
                    }
                case ((int)PelreVanModes.ANALOG_POSITION_CONTROL):
                    {
                        SelectedConfig = config1;
                        break;
                    }
                default:
                {
                    throw  new NotImplementedException("PelreVanMode to SelectedConfig Exception");
                }
                
            }

            // The engine state comes from the device's BelteTraOperationItem, with the same
            // SingleOrDefault rules as above; assigning StMAMode notifies IsPelreVanModeActive.
            var statusItem = SelectedDevice.OperationItems.Where(i => i is BelteTraOperationItem).Select(i => i as BelteTraOperationItem).SingleOrDefault();
            StMAMode = statusItem.StMAMode;

            // This is set last, so PelreVanMode's setter leaves SelectedConfigIndex alone during
            // the first load; DeviceNodeSelected sets the index afterwards.
            _isDefaultValuesSet = true;
        }

        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                // Reloads from SelectedDevice, not conDevice. _isUpload is set only after the
                // reload returns, so a reload that throws does not turn polling on.
                SetConfigItemsValues();
                _isUpload = true;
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
        /// Polls the engine state only when a device is selected, an upload or download has
        /// happened and the channel reports online; otherwise it returns without reading.
        /// </summary>
        internal void dynamicUpdate()
        {
            if (_selectedDevice != null && _isUpload)
            {
                if (_communicationService.GetIsOnline())
                {
                    try
                    {
                        // The old value is kept first because Read updates the same StMAMode
                        // symbol in place, leaving nothing else to compare against.
                        var oldEngineStatus = StMAMode.Value;

                        _communicationService.GetChannel(SelectedDevice, false).Read(StMAMode);
                        // Self-assignment only to run the setter, which raises the
                        // IsPelreVanModeActive notification after the in-place read.
                        StMAMode = StMAMode;

                        // EngineStateEvent carries the new state and fires only on a change; an
                        // unchanged read still raises the IsPelreVanModeActive notification above.
                        if (StMAMode.Value != oldEngineStatus)
                        {
                            _eventAggregator.GetEvent<EngineStateEvent>().Publish(StMAMode.Value); 
                        }
                    }

                    catch (CommunicationException exception)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>()
                        .Publish(exception);
                        
                    }
                } 
            }
        }
        /// <summary>
        /// Each level sets its own flag and the ones below it, and clears the ones above it. None
        /// clears all flags. Unknown levels change nothing.
        /// </summary>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            switch (level)
            {
                case AuthorizationLevel.None:
                    {
                        ExpertUserAccess = false;
                        ServiceUserAccess = false;
                        CustomerUserAccess = false;
                        break;
                    }
                case AuthorizationLevel.Customer:
                    {
                        ExpertUserAccess = false;
                        ServiceUserAccess = false;
                        CustomerUserAccess = true;
                        break;
                    }
                case AuthorizationLevel.Service:
                    {
                        ExpertUserAccess = false;
                        ServiceUserAccess = true;
                        CustomerUserAccess = true;
                        break;
                    }
                case AuthorizationLevel.Expert:
                    {
                        ExpertUserAccess = true;
                        ServiceUserAccess = true;
                        CustomerUserAccess = true;
                        break;
                    }
                default:
                    break;
            }
        }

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
    }
}
