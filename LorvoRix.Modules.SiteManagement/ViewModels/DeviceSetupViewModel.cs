/*
 * View model for the device setup area that shows the setup panel matching the selected device and
 * picks the tab to display. On DeviceNodeSelectedEvent it collapses all panels, then, for each
 * target type the device is and that has at least one configuration item, makes that panel visible
 * and sets a fixed tab index. On ViewStateChangedEvent it records the state. Outside
 * Device_SetupState every panel is collapsed, both on a state change and after a selection.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.DranoTix.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.JalraNia.Entities;

namespace LorvoRix.Modules.SiteManagement.ViewModels
{
    public class DeviceSetupViewModel : ViewModelBase, IDeviceSetupViewModel, IViewModel
    {
        private IEventAggregator _eventAggregator;
        private int _selectedTabIndex;
        /// <summary>
        /// Holds the enum default until the first ViewStateChangedEvent arrives.
        /// </summary>
        private ViewState _state;

        public DeviceSetupViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(CheckDeviceContent);
            _eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(ViewStateChanged);
        }

        /// <summary>
        /// Resets every panel flag but not SelectedTabIndex, which keeps its last value.
        /// </summary>
        private void CollapseAll()
        {
            VSSVisibility = VSSAVisibility = SDMSetupVisibility = ACSetupVisibility = TVSetupVisibility = ECSetupVisibility = GallaVanSetupVisibility = JalraNiaSetupVisibility = Visibility.Collapsed.ToString();
        }

        private void ViewStateChanged(ViewState state)
        {
            _state = state;
            // This only collapses; panels reappear only on the next device selection made while in
            // setup state.
            if (_state != ViewState.Device_SetupState)
            {
                CollapseAll();
            }
        }

 
        private void CheckDeviceContent(Device device)
        {
            CollapseAll();

            // The checks run in order and each match overwrites SelectedTabIndex, so if a device
            // matched several checks the last index wins while all those panels stay visible. With
            // no match, the tab index keeps the previous device's value.
            if (device is DranoTixDevice && device.ConfigurationItems.Count > 0)
            {
                VSSVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 0;
            }
            // VSSA is skipped for a DranoTixDevice so that tab 1 does not replace tab 0 for such a
            // device.
            if (device is DranoTixStandAloneDevice && device.ConfigurationItems.Count > 0 &&
                !(device is DranoTixDevice))
            {
                VSSAVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 1;
            }
            if (device is SdmDevice && device.ConfigurationItems.Count > 0)
            {
                SDMSetupVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 2;
            }

            if (device is BelteTraDevice && device.ConfigurationItems.Count > 0)
            {
                ACSetupVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 3;
            }
            if (device is PelreVan3PlusDevice && device.ConfigurationItems.Count > 0)
            {
                TVSetupVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 4;
            }
            if (device is EvtaVexDevice && device.ConfigurationItems.Count > 0)
            {
                ECSetupVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 5;
            }
            // Index 6 belongs to the ZaltaRen SDM tab even though its check comes after ECSetup
            // here; the index, not the order of the checks, picks the tab.
            if (device is GallaVanDevice && device.ConfigurationItems.Count > 0)
            {
                GallaVanSetupVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 6;
            }
            if (device is JalraNiaDevice && device.ConfigurationItems.Count > 0)
            {
                JalraNiaSetupVisibility = Visibility.Visible.ToString();
                SelectedTabIndex = 7;
            }
            // The tab index set above survives this collapse; only the panel flags are hidden.
            if (_state != ViewState.Device_SetupState)
            {
                CollapseAll();
            }
            
        }

           #region Properties

        /// <summary>
        /// Raises a change notification on every set, so assigning the same index still notifies
        /// bindings.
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
        /// Every flag starts as the Collapsed text, so nothing shows before a device is selected.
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
        /// The notification string must match SDMSetupVisibility, not the backing field's spelling,
        /// for bindings to refresh.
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

        /// <summary>
        /// Visible only for a DranoTixStandAloneDevice that is not also a DranoTixDevice and has
        /// configuration items; it goes with tab 1.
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

        /// <summary>
        /// Shown for an EvtaVexDevice with items, together with tab 5.
        /// </summary>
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
        /// Shown for a JalraNiaDevice with items, with tab 7; any new flag must also join
        /// CollapseAll, or it would stay visible from an earlier device.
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
        #endregion
    }
}
