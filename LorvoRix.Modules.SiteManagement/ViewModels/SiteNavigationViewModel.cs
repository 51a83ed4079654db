/*
 * Drives navigation of the site tree. It holds the loaded Site as the single root of SiteRoot.
 * When NavigateCommand receives a tree node, it publishes a node-selected event and activates the
 * matching page in the site content region for the current view state. Handlers subscribed in the
 * constructor keep its state up to date: the online/offline flags, the connected device, the
 * current ViewState and newly loaded sites. Configurations come from file dialogs or, on a
 * device-type menu event, from fixed XML files beside the executing assembly, and each load is
 * followed by closing all communication channels. Views for each target are switched by resolving
 * TargetViewMapper registrations from the container and activating only the views that implement a
 * mapped interface.
 */
using log4net;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using System.IO;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Interfaces;
using System.Collections.ObjectModel;
using LorvoRix.Modules.SiteManagement.Views;
using System.Collections.Generic;
using System;
using LorvoRix.Modules.Target.DranoTix.Entities;
using Microsoft.Win32;
using System.Reflection;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.JalraNia.Entities;

namespace LorvoRix.Modules.SiteManagement.ViewModels
{
    public class SiteNavigationViewModel : ViewModelBase, ISiteNavigationViewModel
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Set by DeviceTypeChanged before a built-in configuration is loaded. SiteLoaded clears
        /// it. If it is still set, ViewStateChanged skips re-navigating the selected node once and
        /// then clears it.
        /// </summary>
        private bool _activeDeviceChanged = false;
        private ICommunicationService _communicationService;
        private IConfigurationService _configurationService;
        private IUnityContainer _container;
        /// <summary>
        /// Tracks the device named by DeviceConnected and DeviceDisconnected events. SiteLoaded
        /// compares the loaded site's first device against it with == and ignores the load when
        /// they match.
        /// </summary>
        private Device _connectedDevice;
        /// <summary>
        /// The last device node passed to Navigate. ViewStateChanged requests a channel for it
        /// after re-navigating.
        /// </summary>
        private Device _device;
        /// <summary>
        /// The last non-null argument to Navigate. A null argument leaves it unchanged, so
        /// ViewStateChanged can still re-navigate to the previous node.
        /// </summary>
        private SiteObject _selectedNode = null;
        private IEventAggregator _eventAggregator;
        private bool _isOnline = false;
        private Site _site;
        private ObservableCollection<Site> _siteRoot;
        /// <summary>
        /// Holds the enum's default value until the first ViewStateChanged event. Navigate chooses
        /// which named page to activate from it.
        /// </summary>
        private ViewState _currentViewState;

        public DelegateCommand NavigateToNewConfigurationCommand { get; private set; }
        public DelegateCommand NavigateToLoadConfigurationCommand { get; private set; }
        public DelegateCommand NavigateToSaveConfigurationCommand { get; private set; }

        /// <summary>
        /// Online and Offline always set both flags together, so exactly one of them is true.
        /// Assigning either property directly does not update the other.
        /// </summary>
        public bool IsOffline
        {
            get
            {
                return _isOffline;
            }
            set
            {
                _isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }


        /// <summary>
        /// Starts as true while _isOnline starts as false, so the view begins in the offline state.
        /// </summary>
        bool _isOffline = true;


        public bool IsOnline
        {
            get
            {
                return _isOnline;
            }
            set
            {
                _isOnline = value;
                OnPropertyChanged("IsOnline");
            }
        }

        public DelegateCommand<object> NavigateCommand { get; private set; }

        /// <summary>
        /// Replaces the whole contents of SiteRoot with this one site, so the tree always has a
        /// single root. A null value leaves SiteRoot holding one null entry. No change notification
        /// is raised for Site itself; the tree updates through the collection's own notifications.
        /// </summary>
        public Site Site
        {
            get { return _site; }
            set
            {
                _site = value;
                _siteRoot.Clear();
                _siteRoot.Add(_site);
            }
        }

        /// <summary>
        /// Replacing the collection raises a change notification. Later Site assignments clear and
        /// fill whichever collection is current at that point.
        /// </summary>
        public ObservableCollection<Site> SiteRoot
        {
            get
            {
                return _siteRoot;
            }
            set
            {
                _siteRoot = value;
                OnPropertyChanged("SiteRoot");
            }
        }


        #region Initialization

        /// <summary>
        /// Initializes a new instance of the SiteNavigationViewModel class.
        /// </summary>
        /// <param name="regionManager"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="communicationService"></param>
        /// <param name="configurationService"></param>
        /// <param name="container"></param>
        public SiteNavigationViewModel(IRegionManager regionManager,
                                       IEventAggregator eventAggregator,
                                       ICommunicationService communicationService,
                                       IConfigurationService configurationService,
                                       IUnityContainer container)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            // These handlers supply all the state this view model reacts to: loaded sites, the
            // online/offline flags, the connected device, view-state changes and device-type menu
            // choices.
            _eventAggregator.GetEvent<SiteLoadedEvent>().Subscribe(SiteLoaded);
            _eventAggregator.GetEvent<OnlineEvent>().Subscribe(Online);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DeviceConnected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DeviceDisconnected);
            _eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(ViewStateChanged);
            _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Subscribe(DeviceTypeChanged);
            _communicationService = communicationService;
            _configurationService = configurationService;
            _container = container;
            NavigateCommand = new DelegateCommand<object>(Navigate);
            NavigateToNewConfigurationCommand = new DelegateCommand(NavigateToNewConfiguration);
            NavigateToLoadConfigurationCommand = new DelegateCommand(NavigateToLoadConfiguration);
            NavigateToSaveConfigurationCommand = new DelegateCommand(NavigateToSaveConfiguration);
            // The Site setter clears and fills this collection, so it must exist before Site is
            // first assigned.
            _siteRoot = new ObservableCollection<Site>();
        }
        #endregion

        /// <summary>
        /// Bound to NavigateCommand and called with the selected tree node. For a Site, Engine or
        /// Device, it publishes the matching node-selected event and activates the page registered
        /// under a fixed name for the current view state. A null argument instead deactivates the
        /// five named pages.
        /// </summary>
        public void Navigate(object obj)
        {
            IRegion contentSiteRegion = _regionManager.Regions[RegionNames.SiteContentRegion];
            if (null != obj)
            {
                // Stored before the type checks so ViewStateChanged can re-navigate to it later.
                // Any non-null argument that is not a SiteObject throws InvalidCastException here,
                // before any view changes.
                _selectedNode = (SiteObject)obj;
                // HINT: The site node was selected.
                if (obj is Site)
                {
                    Site site = obj as Site;
                    _eventAggregator.GetEvent<SiteNodeSelectedEvent>().Publish(site);
                    IView contentSiteRegionItem = null;
                    // Only Setup has a site page. In any other state, selecting the site node
                    // publishes the event but leaves the current page in place.
                    switch (_currentViewState)
                    {
                        case ViewState.Setup:
                            contentSiteRegionItem = (IView)contentSiteRegion.GetView("SiteSetupView");
                            break;
                    }

                    // Prism's GetView returns null when no view was added under that name, so
                    // activation is skipped instead of failing.
                    if (null != contentSiteRegionItem)
                    {
                        contentSiteRegion.Activate(contentSiteRegionItem);
                    }
                }

                if (obj is Engine)
                {
                    Engine engine = obj as Engine;
                    // Target-specific sub-views are switched before the event is published and the
                    // page is activated, so the engine page opens showing only the controls mapped
                    // for this engine type.
                    ActivateEngineViews(engine);
                    _eventAggregator.GetEvent<EngineNodeSelectedEvent>().Publish(engine);
                    IView contentEngineRegionItem = null;
                    switch (_currentViewState)
                    {
                        case ViewState.Setup:
                            contentEngineRegionItem = (IView)contentSiteRegion.GetView("EngineSetupView");
                            break;
                        case ViewState.Operational:
                            contentEngineRegionItem = (IView)contentSiteRegion.GetView("EngineOperationView");
                            break;
                    }

                    if (null != contentEngineRegionItem)
                    {
                        contentSiteRegion.Activate(contentEngineRegionItem);
                    }
                }

                if (obj is Device)
                {
                    // HINT: The device node was selected.
                    _device = obj as Device;
                    // As with engines, device sub-views are switched before the selection event
                    // goes out.
                    ActivateDeviceViews(_device);


                    _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
                    IView contentRegionItem = null;
                    switch (_currentViewState)
                    {
                        case ViewState.Setup:
                            contentRegionItem = (Modules.SiteManagement.Interfaces.IDeviceSetupView)contentSiteRegion.GetView("DeviceSetupView");
                            break;
                        case ViewState.Operational:
                            contentRegionItem = (Modules.SiteManagement.Interfaces.IDeviceOperationView)contentSiteRegion.GetView("DeviceOperationView");
                            break;
                        // Reached when Navigate runs while the state is NOTINUSE, for example from
                        // SiteLoaded, because ViewStateChanged returns early for that state. The
                        // device pages are deactivated, the main content region is sent to
                        // StartPageView, and contentRegionItem stays null so nothing is activated.
                        case ViewState.NOTINUSE:
                            DeactivateView(contentSiteRegion);
                            contentRegionItem = null;
                            IRegionManager regionManager = contentSiteRegion.RegionManager;
                            regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("StartPageView", UriKind.Relative));
                            break;
                    }

                    if (null != contentRegionItem)
                    {
                        contentSiteRegion.Activate(contentRegionItem);
                        return;
                    }
                }
            }
            else
            {
                // With no node, every site, engine and device page is deactivated. The remembered
                // _selectedNode and _device are kept.
                IRegion siteRegion = _regionManager.Regions[RegionNames.SiteContentRegion];
                IView siteSetupView = (IView)siteRegion.GetView("SiteSetupView");
                siteRegion.Deactivate(siteSetupView);

                IView engineSetupView = (IView)siteRegion.GetView("EngineSetupView");
                siteRegion.Deactivate(engineSetupView);

                IView deviceSetupView = (IView)siteRegion.GetView("DeviceSetupView");
                siteRegion.Deactivate(deviceSetupView);

                IView engineOperationView = (IView)siteRegion.GetView("EngineOperationView");
                siteRegion.Deactivate(engineOperationView);

                IView deviceOperationView = (IView)siteRegion.GetView("DeviceOperationView");
                siteRegion.Deactivate(deviceOperationView);
            }
        }


        /// <summary>
        /// Deactivates only the two device pages, and skips any name that is not registered in the
        /// region.
        /// </summary>
        private void DeactivateView(IRegion region)
        {
            IView contentRegionItem = null;

            contentRegionItem = (IView)region.GetView("DeviceSetupView");
            if (null != contentRegionItem)
            {
                region.Deactivate(contentRegionItem);
            }

            contentRegionItem = (IView)region.GetView("DeviceOperationView");
            if (null != contentRegionItem)
            {
                region.Deactivate(contentRegionItem);
            }
        }
        /// <summary>
        /// The payload is ignored. IsOffline's change is raised before IsOnline's.
        /// </summary>
        public void Offline(bool obj)
        {
            IsOffline = true;
            IsOnline = false;

        }

        /// <summary>
        /// The mirror of Offline, except that IsOnline's change is raised first.
        /// </summary>
        public void Online(bool obj)
        {
            IsOnline = true;
            IsOffline = false;
        }

        #region Activate Device Views

        /// <summary>
        /// Finds the TargetViewMapper whose Key equals the device's exact runtime type. It then
        /// applies that mapper's view interfaces to a setup region and an operation region chosen
        /// by device class. For example, a GallaVanDevice uses DeviceSetupConfigGallaVanRegion and
        /// DeviceOperationOverviewGallaVanRegion. A device matching no class uses ContentRegion for
        /// both, so that region is processed twice.
        /// </summary>
        private void ActivateDeviceViews(Device device)
        {
            IEnumerable<TargetViewMapper> viewMappers = _container.ResolveAll<TargetViewMapper>();
            // The match compares exact Type objects, so a subclass does not share its base class's
            // mapper. SingleOrDefault returns null when there is no match and throws
            // InvalidOperationException when two mappers have the same Key.
            TargetViewMapper viewMapper = viewMappers.Where(d => d.Key == device.GetType()).SingleOrDefault();
            List<Type> targetViewInterfaceTypes = null;

            if (null != viewMapper)
            {
                // When this list stays null, ActivateTargetViews deactivates every view in the
                // region.
                targetViewInterfaceTypes = viewMapper.MappedViews.ToList();
            }


            IRegion deviceSetupRegion = _regionManager.Regions[RegionNames.ContentRegion];
            IRegion deviceOperationRegion = _regionManager.Regions[RegionNames.ContentRegion];

            // These are separate ifs, not else-ifs, so a device that passes several checks gets
            // the regions of the last one it passes.
            if (device is DranoTixDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationDranotixSlaveRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewDranotixRegion];
            }
            if (device is SdmDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationSdmRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewSdmRegion];
            }
            if (device is GallaVanDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigGallaVanRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewGallaVanRegion];
            }
            // The second test keeps any device that is also a DranoTixDevice on the regions chosen
            // above, instead of the stand-alone regions.
            if (device is DranoTixStandAloneDevice && !(device is DranoTixDevice))
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationDranotixStandAloneRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewDranotixStandAloneRegion];
            }
            if (device is BelteTraDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationBelteTraRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewBelteTraRegion];
            }
            if (device is PelreVan3PlusDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationPelreVan3PlusRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewPelreVan3PlusRegion];
            }
            if (device is EvtaVexDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationEvtaVexRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewEvtaVexRegion];
            }
            if (device is JalraNiaDevice)
            {
                deviceSetupRegion = _regionManager.Regions[RegionNames.DeviceSetupConfigurationJalraNiaRegion];
                deviceOperationRegion = _regionManager.Regions[RegionNames.DeviceOperationOverviewJalraNiaRegion];
            }

            // Both regions receive the same interface list. In each region, views implementing
            // none of the mapped interfaces are deactivated.
            ActivateTargetViews(deviceSetupRegion, device, targetViewInterfaceTypes);
            ActivateTargetViews(deviceOperationRegion, device, targetViewInterfaceTypes);
        }

        /// <summary>
        /// Activates the engine's mapped views in the engine page's region and deactivates the
        /// others, as ActivateDeviceViews does for a device.
        /// </summary>
        private void ActivateEngineViews(Engine engine)
        {
            IEnumerable<TargetViewMapper> viewMappers = _container.ResolveAll<TargetViewMapper>();
            TargetViewMapper viewMapper = viewMappers.Where(d => d.Key == engine.GetType()).SingleOrDefault();

            List<Type> targetViewInterfaceTypes = null;

            if (null != viewMapper)
            {
                targetViewInterfaceTypes = viewMapper.MappedViews.ToList();
            }

            // Engines have no operation-region pass; only the views in EngineSetupRegion are
            // switched.
            ActivateTargetViews(_regionManager.Regions[RegionNames.EngineSetupRegion], engine, targetViewInterfaceTypes);
        }

        /// <summary>
        /// Walks every view in the region. A view is activated when its runtime type implements at
        /// least one interface in the list, and deactivated otherwise. For example, with a list
        /// holding interface A, a view implementing A and B is activated, while one implementing
        /// only B is deactivated. An empty list deactivates everything, just as null does.
        /// </summary>
        private void ActivateTargetViews(IRegion region, SiteObject target, List<Type> targetViewInterfaceTypes)
        {
            foreach (object o in region.Views)
            {
                if (targetViewInterfaceTypes != null)
                {
                    // GetInterfaces lists all interfaces the type implements, including inherited
                    // ones. So a view implementing an interface that extends a mapped interface
                    // also matches.
                    if (o.GetType().GetInterfaces().Any(i => targetViewInterfaceTypes.Contains(i)))
                    {
                        // This is a device control required for this device target, so activate it
                        region.Activate(o);
                    }
                    else
                    {
                        // This is a target control that is not required for this device target
                        // so deactivate it
                        region.Deactivate(o);
                    }
                }
                else
                {
                    // No supported target views - deactivate them all
                    region.Deactivate(o);
                }
            }
        }
        #endregion


        /// <summary>
        /// Only the reference is kept; SiteLoaded compares against it.
        /// </summary>
        private void DeviceConnected(Device device)
        {
            _connectedDevice = device;
        }

        /// <summary>
        /// Clearing it means a later load of a site whose first node is not a Device is ignored,
        /// because the null cast result equals null.
        /// </summary>
        private void DeviceDisconnected(Device device)
        {
            _connectedDevice = null;
        }

        /// <summary>
        /// Treats the first child of the first child of the site as the device. ElementAt throws
        /// ArgumentOutOfRangeException if either level is empty, and a null site throws before any
        /// state changes.
        /// </summary>
        private void SiteLoaded(Site loadedSite)
        {
            Device connectDevice = loadedSite.SiteObjects.ElementAt(0).SiteObjects.ElementAt(0) as Device;
            // When the loaded device is the one already connected, the whole load is ignored and
            // the tree, Site and pages stay as they were. If the first grandchild is not a Device,
            // connectDevice is null. That equals _connectedDevice whenever no device is connected,
            // so such a load is ignored as well.
            if (connectDevice == _connectedDevice)
            {
                return;
            }

            // The tree root is replaced before the scan. The new site is therefore shown even if a
            // later step throws, for example when connectDevice is null.
            Site = loadedSite;

            // HINT: After loading a new configuration the active Device is reseted.
            _activeDeviceChanged = false;


            //Check if unsafe symbols are set
            List<Item> allItems = connectDevice.GetCalibrationItems();
            // Operation items are appended after calibration items. The nested loops stop at the
            // first symbol whose IsUnsafe is set, breaking out of both levels.
            allItems.AddRange(connectDevice.GetOperationItems());
            bool isUnsafe = false;
            foreach (Item item in allItems)
            {
                foreach (Symbol symbol in item)
                {
                    if (symbol.IsUnsafe)
                    {
                        isUnsafe = true;
                        break;
                    }
                }
                if (isUnsafe)
                {
                    break;
                }
            }

            if (isUnsafe)
            {
                
                // Only a status-bar warning is published; the loaded site is kept and navigation
                // continues either way.
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                    new StatusbarMessage("Unsafe symbol found, \r\nthe used configuration file is out of date \r\nand may create errors with some values.", "Unsafe symbol found", LorvoRix.Common.Enumerations.UrgencyLevel.Warning));
            }

            // HINT: Activate the default page after a new configuration was loaded.
            Navigate(loadedSite.SiteObjects.ElementAt(0).SiteObjects.ElementAt(0));
           
        }

        /// <summary>
        /// Replaces the tree with an empty Site. The configuration service, open channels, active
        /// pages and _selectedNode are left as they were.
        /// </summary>
        public void NavigateToNewConfiguration()
        {
            Site = new Site();
        }

        /// <summary>
        /// This method never sets Site; the tree changes only when a SiteLoadedEvent arrives.
        /// Channels are closed only after LoadSiteFromFile returns, so an exception from it leaves
        /// them open.
        /// </summary>
        public void NavigateToLoadConfiguration()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Open site configuration";
            bool? dialogResult = ofd.ShowDialog();
            // Only a true result loads a file; false and a null result (dialog dismissed) both
            // skip the load.
            if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
            {
                _configurationService.LoadSiteFromFile(ofd.FileName);
                _communicationService.CloseAllChannels();
            }
        }

        /// <summary>
        /// Built-in configs are resolved next to the executing assembly, not the working directory.
        /// For example, a dir of C:\App gives
        /// C:\App\Configuration\DranoTixSlave\DranoTixSlave.xml.
        /// </summary>
        public void OpenConfigurationDranoTix()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\DranoTixSlave\\DranoTixSlave.xml";
            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            // Closing channels comes after the load. An exception from LoadSiteFromFile propagates
            // to DeviceTypeChanged and leaves the channels open.
            _communicationService.CloseAllChannels();
        }

        /// <summary>
        /// Follows the same steps as OpenConfigurationDranoTix: the executing assembly's directory
        /// is the base, the parts are joined with one backslash, the site is loaded and all
        /// channels are closed. Only the relative file differs.
        /// </summary>
        public void OpenConfigurationSdm()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\Sdm\\Sdm.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }


        /// <summary>
        /// Loads Configuration\ZaltaRen-SDM\ZaltaRen-SDM.xml. DeviceTypeChanged calls this for
        /// ProductGallaVan.
        /// </summary>
        public void OpenConfigurationGallaVan()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\ZaltaRen-SDM\\ZaltaRen-SDM.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }

        /// <summary>
        /// Loads Configuration\PelreVan8R\PelreVan8R.xml. DeviceTypeChanged calls this for
        /// ProductBelteTra.
        /// </summary>
        public void OpenConfigurationBelteTra()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\PelreVan8R\\PelreVan8R.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }

        /// <summary>
        /// Same resolution steps as the other built-in loaders, using the DranoTixStandAlone
        /// folder.
        /// </summary>
        public void OpenConfigurationDranoTixStandAlone()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\DranoTixStandAlone\\DranoTixStandAlone.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }

        public void OpenConfigurationPelreVan3Plus()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\PelreVan3Plus\\PelreVan3Plus.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }

        public void OpenConfigurationEvtaVex()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\EvtaVex\\EvtaVex.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }

        public void OpenConfigurationJalraNia()
        {
            string currentDirectoryPath = System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            string configFilePath = "Configuration\\JalraNia\\JalraNia.xml";

            List<string> pathParts = new List<string> { currentDirectoryPath, configFilePath };
            configFilePath = String.Join("\\", pathParts);

            _configurationService.LoadSiteFromFile(configFilePath);
            _communicationService.CloseAllChannels();
        }

        /// <summary>
        /// Only the chosen file name is passed. Which site gets written is decided by the
        /// configuration service, not by this view model's Site.
        /// </summary>
        public void NavigateToSaveConfiguration()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Save site configuration";
            bool? dialogResult = sfd.ShowDialog();
            // Only a true dialog result saves; cancelling or dismissing the dialog writes nothing.
            if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
            {
                _configurationService.SaveSiteToFile(sfd.FileName);
            }
        }


        /// <summary>
        /// The flag is set before the switch, even for None and unrecognised values. The next
        /// ViewStateChanged that finds a selected node therefore skips re-navigation once. Each
        /// product value maps to exactly one fixed configuration file.
        /// </summary>
        private void DeviceTypeChanged(ActiveDeviceType activeDeviceType)
        {
            // HINT: The menu event was triggered.
            _activeDeviceChanged = true;

            switch (activeDeviceType)
            {
                // No configuration is loaded, but the flag set above still suppresses the next
                // re-navigation.
                case ActiveDeviceType.None:
                    break;
                case ActiveDeviceType.ProductSDM:
                    OpenConfigurationSdm();
                    break;
                case ActiveDeviceType.ProductGallaVan:
                    OpenConfigurationGallaVan();
                    break;
                case ActiveDeviceType.ProductDranoTix:
                    OpenConfigurationDranoTix();
                    break;
                case ActiveDeviceType.ProductBelteTra:
                    OpenConfigurationBelteTra();
                    break;
                case ActiveDeviceType.ProductDranoTixStandAlone:
                    OpenConfigurationDranoTixStandAlone();
                    break;
                case ActiveDeviceType.ProductPelreVan3Plus:
                    OpenConfigurationPelreVan3Plus();
                    break;
                case ActiveDeviceType.ProductEvtaVex:
                    OpenConfigurationEvtaVex();
                    break;
                case ActiveDeviceType.ProductJalraNia:
                    OpenConfigurationJalraNia();
                    break;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// Stores the new state first so that Navigate uses it. NOTINUSE sends the main content
        /// region to StartPageView and returns without touching _activeDeviceChanged. Otherwise,
        /// when a node is selected and no device-type change is pending, Setup or Operational
        /// re-navigates to that node and requests a channel.
        /// </summary>
        private void ViewStateChanged(ViewState viewState)
        {
            // HINT: Not in use option selected
            _currentViewState = viewState;

            if (_currentViewState == ViewState.NOTINUSE)
            {
                IRegion contentMainRegion = _regionManager.Regions[RegionNames.ContentRegion];
                IRegionManager regionManager = contentMainRegion.RegionManager;
                regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("StartPageView", UriKind.Relative));
                return;
            }

            if (null != _selectedNode)
            {
                if (!_activeDeviceChanged)
                {
                    if (_currentViewState == ViewState.Operational || _currentViewState == ViewState.Setup)
                    {
                        Navigate(_selectedNode);

                        try
                        {
                            // Requests a channel for the last selected device. If only site or
                            // engine nodes have been selected so far, _device is null and is
                            // passed as it is.
                            _communicationService.GetChannel(_device, false);
                        }
                        catch (CommunicationException ex)
                        {
                            // A CommunicationException becomes an event so the view-state switch
                            // still completes. Exceptions of other types propagate to the
                            // publisher.
                            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                        }
                    }
                }

                // Cleared whether or not re-navigation ran, so one device-type change suppresses
                // exactly one view-state change that has a selected node. With no selected node,
                // the flag stays set.
                _activeDeviceChanged = false;
            }
        }
    }
}
