/*
 * View model for the device operation area that turns a selected device into string visibility
 * flags for its overview and per-target setup panels. A DeviceNodeSelectedEvent recomputes the
 * flags from the device's runtime type, its configuration items and the view mappers in the
 * container. A ViewStateChangedEvent records the current view state. Flags stay visible only while
 * that state is Device_OperationState; in any other state everything is collapsed. Each flag holds
 * the text of a Visibility value and raises a property change on every set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Unity;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.DranoTix.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.JalraNia.Entities;

namespace LorvoRix.Modules.SiteManagement.ViewModels
{
    public class DeviceOperationViewModel : ViewModelBase, IDeviceOperationViewModel, IViewModel
    {
        private IEventAggregator _eventAggregator;
        private IUnityContainer _container;
        private int _selectedTabIndex;
        /// <summary>
        /// Last state received from ViewStateChangedEvent; it holds the enum default until the
        /// first such event arrives.
        /// </summary>
        private ViewState _state;

        public DeviceOperationViewModel(IEventAggregator eventAggregator, IUnityContainer container)
        {
            _eventAggregator = eventAggregator;
            _container = container;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(CheckDeviceContent);
            _eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(ViewStateChanged);
        }

        /// <summary>
        /// Hides every panel; both event handlers call it so that no flag from a previous device or
        /// state is left visible.
        /// </summary>
        private void CollapseAll()
        {
            OverviewVisibility = DataLoggerVisibility = MaintenanceVisibility = Visibility.Collapsed.ToString();
            VSSVisibility = VSSAVisibility = SDMSetupVisibility = ACSetupVisibility = TVSetupVisibility = ECSetupVisibility = GallaVanSetupVisibility = JalraNiaSetupVisibility = Visibility.Collapsed.ToString();
        }

        private void ViewStateChanged(ViewState state)
        {
            _state = state;
            // Leaving operation state hides everything, but entering it shows nothing new, because
            // flags are only set again on the next device selection.
            if (_state != ViewState.Device_OperationState)
            {
                CollapseAll();
            }
        }

        private void CheckDeviceContent(Device device)
        {
            CollapseAll();

            // Mappers are matched on the exact runtime type, so a mapper keyed on a base class
            // does not match a derived device; SingleOrDefault throws if two mappers share the
            // same key.
            IEnumerable<TargetViewMapper> viewMappers = _container.ResolveAll<TargetViewMapper>();
            var viewMapper = viewMappers.Where(d => d.Key == device.GetType()).SingleOrDefault();
            List<Type> availableViews = null;
            if (viewMapper != null)
            {
                availableViews = viewMapper.MappedViews.ToList();
                // The overview appears when any mapped view type's full name contains
                // DeviceOperation; with no mapper for the device it stays collapsed.
                if (availableViews.Any(v => v.FullName.Contains("DeviceOperation")))
                {
                    OverviewVisibility = Visibility.Visible.ToString();
                }
            }

            // Each setup flag needs the matching device type and at least one configuration item;
            // a device with none can show only the overview.
            if (device is DranoTixDevice && device.ConfigurationItems.Count > 0)
            {
                VSSVisibility = Visibility.Visible.ToString();
            }
            // Excluding DranoTixDevice means a device that is also a DranoTixDevice shows only the
            // VSS panel, not both.
            if (device is DranoTixStandAloneDevice && device.ConfigurationItems.Count > 0 &&
                !(device is DranoTixDevice))
            {
                VSSAVisibility = Visibility.Visible.ToString();
            }
            if (device is SdmDevice && device.ConfigurationItems.Count > 0)
            {
                SDMSetupVisibility = Visibility.Visible.ToString();
            }

            if (device is GallaVanDevice && device.ConfigurationItems.Count > 0)
            {
                GallaVanSetupVisibility = Visibility.Visible.ToString();
            }

            if (device is BelteTraDevice && device.ConfigurationItems.Count > 0)
            {
                ACSetupVisibility = Visibility.Visible.ToString();
            }
            if (device is PelreVan3PlusDevice && device.ConfigurationItems.Count > 0)
            {
                TVSetupVisibility = Visibility.Visible.ToString();
            }
            if (device is EvtaVexDevice && device.ConfigurationItems.Count > 0)
            {
                ECSetupVisibility = Visibility.Visible.ToString();
            }
            if (device is JalraNiaDevice && device.ConfigurationItems.Count > 0)
            {
                JalraNiaSetupVisibility = Visibility.Visible.ToString();
            }
            // Flags are computed first and then hidden again outside operation state, so a
            // selection made while another view is active leaves all panels collapsed.
            if (_state != ViewState.Device_OperationState)
            {
                CollapseAll();
            } 
        }

       
        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        /// <summary>
        /// Every flag starts as the Collapsed text, so all panels are hidden before any device is
        /// selected.
        /// </summary>
        string _overviewVisibility = Visibility.Collapsed.ToString();
        public string OverviewVisibility
        {
            get
            {
                return _overviewVisibility;
            }
            set
            {
                _overviewVisibility = value;
                OnPropertyChanged("OverviewVisibility");
            }
        }

        string _dataLoggerVisibility = Visibility.Collapsed.ToString();
        public string DataLoggerVisibility
        {
            get
            {
                return _dataLoggerVisibility;
            }
            set
            {
                _dataLoggerVisibility = value;
                OnPropertyChanged("DataLoggerVisibility");
            }
        }

        string _maintenanceVisibility = Visibility.Collapsed.ToString();
        public string MaintenanceVisibility
        {
            get
            {
                return _maintenanceVisibility;
            }
            set
            {
                _maintenanceVisibility = value;
                OnPropertyChanged("MaintenanceVisibility");
            }
        }

        /// <summary>
        /// Set visible only for a DranoTixDevice that has configuration items.
        /// </summary>
        string _VSSVisibility = Visibility.Collapsed.ToString();
        public string VSSVisibility
        {
            get
            {
                return _VSSVisibility;
            }
            set
            {
                _VSSVisibility = value;
                OnPropertyChanged("VSSVisibility");
            }
        }

        /// <summary>
        /// The notification string must match the property name SDMSetupVisibility, not the backing
        /// field's spelling, or bindings will not refresh.
        /// </summary>
        string _SdmSetupVisibility = Visibility.Collapsed.ToString();
        public string SDMSetupVisibility
        {
            get
            {
                return _SdmSetupVisibility;
            }
            set
            {
                _SdmSetupVisibility = value;
                OnPropertyChanged("SDMSetupVisibility");
            }
        }

        string _GallaVanSetupVisibility = Visibility.Collapsed.ToString();
        public string GallaVanSetupVisibility
        {
            get
            {
                return _GallaVanSetupVisibility;
            }
            set
            {
                _GallaVanSetupVisibility = value;
                OnPropertyChanged("GallaVanSetupVisibility");
            }
        }

        string _ACSetupVisibility = Visibility.Collapsed.ToString();
        public string ACSetupVisibility
        {
            get
            {
                return _ACSetupVisibility;
            }
            set
            {
                _ACSetupVisibility = value;
                OnPropertyChanged("ACSetupVisibility");
            }
        }

        string _TVSetupVisibility = Visibility.Collapsed.ToString();
        public string TVSetupVisibility
        {
            get
            {
                return _TVSetupVisibility;
            }
            set
            {
                _TVSetupVisibility = value;
                OnPropertyChanged("TVSetupVisibility");
            }
        }

        string _ECSetupVisibility = Visibility.Collapsed.ToString();
        public string ECSetupVisibility
        {
            get
            {
                return _ECSetupVisibility;
            }
            set
            {
                _ECSetupVisibility = value;
                OnPropertyChanged("ECSetupVisibility");
            }
        }

        /// <summary>
        /// Set visible for a DranoTixStandAloneDevice with items, except when the device is also a
        /// DranoTixDevice.
        /// </summary>
        string _VSSAVisibility = Visibility.Collapsed.ToString();
        public string VSSAVisibility
        {
            get
            {
                return _VSSAVisibility;
            }
            set
            {
                _VSSAVisibility = value;
                OnPropertyChanged("VSSAVisibility");
            }
        }
        /// <summary>
        /// This is the last flag in both CollapseAll lists; a new flag must be added there too, or
        /// it would stay visible from an earlier device.
        /// </summary>
        string _JalraNiaSetupVisibility = Visibility.Collapsed.ToString();
        public string JalraNiaSetupVisibility
        {
            get
            {
                return _JalraNiaSetupVisibility;
            }
            set
            {
                _JalraNiaSetupVisibility = value;
                OnPropertyChanged("JalraNiaSetupVisibility");
            }
        }
     
    }
}
