/*
 * Drives the main menu. Menu commands become Prism region navigation, login and logout calls,
 * loads and saves of configuration files, and reads, writes and persists of device items through
 * the communication service. Its state comes from event-aggregator messages: the chosen device
 * type, the selected and connected device, the current view and whether an A2L file is loaded. The
 * read, write and visibility logic all branch on that state. DevTypeSelected and Authorize decide
 * which buttons are shown, ViewStateChanged records the view that picks the item lists to read or
 * write, and DeviceConnected may start a read at once. Device reads and writes run on the calling
 * thread, while the plot window gets its own STA thread.
 */
namespace LorvoRix.Desktop.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LorvoRix.Common;
    using LorvoRix.Common.Entities;
    using LorvoRix.Common.Enumerations;
    using System.IO.Ports;
    using System.Windows.Controls;
    using System.Windows;
    using System.Reflection;
    using System.IO;
    using Unity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Win32;
    using LorvoRix.Modules.Communication;
    using System.Net.NetworkInformation;
    using NetworkInterface = System.Net.NetworkInformation.NetworkInterface;
    using OperationalStatus = System.Net.NetworkInformation.OperationalStatus;
    using System.Threading;
    using LorvoRix.Modules.WPFMessageBox.Views;
    using LorvoRix.Common.Exceptions;
    using LorvoRix.Modules.WPFMessageBox.Enums;
    using LorvoRix.Modules.Plotter.Views;
    using LorvoRix.Desktop.Interfaces;
    using LorvoRix.Common.Interfaces;
    using LorvoRix.Modules.Target.Sdm.Items;
    using LorvoRix.Modules.Target.Sdm.Entities;
    using LorvoRix.Modules.Target.GallaVan.Entities;
    using LorvoRix.Modules.Target.GallaVan.Items;
    using LorvoRix.Modules.Target.EvtaVex.Entities;
    using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
    using LorvoRix.Modules.Target.BelteTra.Entities;
    using LorvoRix.Modules.Target.JalraNia.Entities;
    using LorvoRix.Modules.Target.JalraNia.Items;
    using LorvoRix.Modules.Target.Firmware.Views;


    public partial class MenuViewModel : ViewModelBase, LorvoRix.Common.Interfaces.IViewModel, IMenuViewModel
    {

        #region fields

        /// <summary>
        /// Menu commands bound by the view. All nine are created in the constructor, and none has a
        /// can-execute method.
        /// </summary>
        public DelegateCommand NavigateToLoadConfigurationCommand { get; private set; }
        public DelegateCommand NavigateToSaveConfigurationCommand { get; private set; }
        public DelegateCommand NavigateToFirmwareDownloadCommand { get; private set; }
        public DelegateCommand NavigateToLoadA2LCommand { get; private set; }
        public DelegateCommand ReadItemsCommand { get; private set; }
        public DelegateCommand WriteItemsCommand { get; private set; }
        public DelegateCommand SaveItemsCommand { get; private set; }
        public DelegateCommand NavToCompChangesCommand { get; private set; }
        public DelegateCommand OpenPlotCommand { get; private set; }


        

        /// <summary>
        /// Starts true, matching the initial authorization level None. Authorize changes it
        /// together with the logout button whenever the level changes.
        /// </summary>
        private bool _isLoginButtonVisible = true;

        /// <summary>
        /// Stores the injected services, then wires the menu to the rest of the program through
        /// event-aggregator subscriptions. The radio-button list must be filled before
        /// SelectRadioButton(ViewState.Home) runs, because that call indexes into it.
        /// </summary>
        public MenuViewModel(IUnityContainer container, IRegionManager regionManager, IAuthentication loginService, IModuleManager moduleManager, IEventAggregator eventAggregator, ICommunicationService communicationService, IConfigurationService configurationService)
        {
            this._container = container;
            this._regionManager = regionManager;
            this._loginService = loginService;
            this._moduleManager = moduleManager;
            this._eventAggregator = eventAggregator;
            this._communicationService = communicationService;
            this._configurationService = configurationService;
            this._deviceChannels = new Dictionary<Device, ICommunicationChannel>();
           
            // With Prism's default publisher-thread option, these handlers run synchronously on
            // whatever thread publishes the event.
            this._eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Subscribe(this.DevTypeSelected);
            this._eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(this.A2LFileLoaded);
      
  
            SelectAuthorizationLevelCommand  = new DelegateCommand<object>(this.SelectAuthorizationLevel);
            LoginCommand                    = new DelegateCommand<object>(this.Login);
            LogoutCommand                   = new DelegateCommand(this.Logout);
            NavigateToHomeCommand           = new DelegateCommand(this.NavigateToHome);
            // Only these four navigation commands get a can-execute method, so they are the ones
            // Authorize refreshes with RaiseCanExecuteChanged.
            NavigateToToolSetupCommand      = new DelegateCommand(this.NavigateToToolSetup, this.CanNavigateToToolSetup);
            NavigateToInfoPointCommand      = new DelegateCommand(this.NavigateToInfoPoint, this.CanNavigateToInfoPoint);
            NavigateToSiteSetupCommand      = new DelegateCommand(this.NavigateToSiteSetup, this.CanNavigateToSiteSetup);
            NavigateToSiteOperationCommand  = new DelegateCommand(this.NavigateToSiteOperation, this.CanNavigateToSiteOperation);
            OpenPlotCommand                 = new DelegateCommand(this.OpenPlotWindow);
            NavigateToFirmwareDownloadCommand = new DelegateCommand(this.NavigateToFirmwareDownload);
            NavigateToLoadA2LCommand        = new DelegateCommand(this.NavigateToLoadA2L);
            ReadItemsCommand                = new DelegateCommand(this.ReadItems);
            WriteItemsCommand               = new DelegateCommand(this.WriteItems);
            SaveItemsCommand                = new DelegateCommand(this.SaveItems);
            NavToCompChangesCommand         = new DelegateCommand(this.NavToCompChanges);
            NavigateToLoadConfigurationCommand = new DelegateCommand(NavigateToLoadConfiguration);
            NavigateToSaveConfigurationCommand = new DelegateCommand(NavigateToSaveConfiguration);
           
            this._eventAggregator.GetEvent<ProgramExitsEvent>().Subscribe(this.ProgramExit);
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(this.ViewStateChanged);
            // DeviceConnected is the only handler forced onto the UI thread, since it may open a
            // message box and start a read. The other handlers run on the publisher's thread.
            this._eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(this.DeviceConnected, ThreadOption.UIThread);
            this._eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DeviceDisconnected);
            this._eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(this.Authorize);
            this._eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(this.DevNodeSelected);
            this._eventAggregator.GetEvent<NavigatePageShortcutEvent>().Subscribe(this.NavigatePageShortcut);

            // One flag per ViewState value, all false. The loop only counts the enum values.
            // SelectRadioButton indexes this list by the enum's integer value, so it relies on
            // ViewState values running from 0 to count minus 1.
            RadBtnSelected = new List<Boolean>();
            foreach(int e in Enum.GetValues(typeof(ViewState)))
            {
                ViewState n = (ViewState)e;
                RadBtnSelected.Add(false);
            }
            // Home is marked at start-up so one menu button is checked before any ViewStateChanged
            // arrives. The _viewState field itself keeps its default until the first
            // ViewStateChanged.
            SelectRadioButton(ViewState.Home);
        }
        /// <summary>
        /// Maps a shortcut to a navigation call. INFO_PAGE and SETUP_PAGE both open the info point
        /// view, and any other shortcut value is ignored.
        /// </summary>
        private void NavigatePageShortcut(PageShortcut shortcut)
        {
            switch(shortcut)
            {
                case PageShortcut.TOOL_PAGE:
                    NavigateToToolSetup();
                    break;
                case PageShortcut.INFO_PAGE:
                case PageShortcut.SETUP_PAGE:
                    NavigateToInfoPoint();
                    break;
            }
        }
        #region eventhandlers

        /// <summary>
        /// Remembers the node chosen in the device tree. This can differ from _connectedDevice: the
        /// plot window and the configuration reload use this one, while reads, writes and saves use
        /// the connected device.
        /// </summary>
        private void DevNodeSelected(Device dev)
        {
            _device = dev;
        }

        /// <summary>
        /// The connection fields are set before the SkipReadDialog check, so a connect with
        /// SkipReadDialog set still marks the view model as connected, just without a prompt or a
        /// read. Only the five listed device classes get the read prompt. Any other device is only
        /// recorded.
        /// </summary>
        public void DeviceConnected(Device device)
        {
            _connectedDevice = device;
            _isConnected = true;
            if (device.SkipReadDialog)
            {
                return;
            }
            
            if (device is BelteTraDevice || device is GallaVanDevice || device is EvtaVexDevice || device is PelreVan3PlusDevice || device is JalraNiaDevice)
            {
               
                // Cancel keeps the connection and reads nothing.
                WPFMessageBoxResult upload = WPFMessageBoxView.Show("Device is connected.\r\nDo you want to read the current data from the device?", "Device Connected!", WPFMessageBoxButtons.OkCancel);
                if (upload == WPFMessageBoxResult.Ok)
                {
                    // For these two classes, a read without an A2L file first requests the tool
                    // setup view. NavigateToLoadA2L only requests navigation, so ReadItems still
                    // runs straight away, before any file can be chosen. ReadItemsFunc then
                    // decides from _devType and _a2lFileLoaded whether to read or to warn.
                    if (device is GallaVanDevice || device is JalraNiaDevice)
                    {
                        if (!_a2lFileLoaded)
                        {
                            this.NavigateToLoadA2L();
                        }
                    }
			            this.ReadItems();
                }
            }
           
        }

        /// <summary>
        /// Clears the connection so Read, Write and Save take their not-connected paths. Publishing
        /// A2LFileLoadedEvent(false) also reaches this class's own A2LFileLoaded handler, so the
        /// A2L flag drops with the connection. The next connect of a GallaVan or JalraNia device is
        /// then sent to load the file again.
        /// </summary>
        private void DeviceDisconnected(Device obj)
        {
            _connectedDevice = null;
            _isConnected = false;
            this._eventAggregator.GetEvent<A2LFileLoadedEvent>().Publish(false);
        }
        /// <summary>
        /// The only assignment of _a2lFileLoaded. It follows whoever publishes the event, including
        /// DeviceDisconnected above.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            _a2lFileLoaded = a2lFileLoaded;
        }
        /// <summary>
        /// Records the device type and recomputes the menu-button visibilities. Every flag is first
        /// reset to a common baseline, so nothing carries over from a previously selected type, and
        /// the switch overrides only what differs. For example, after BelteTra hid Read and Write,
        /// choosing Smart_Service shows Read again and hides only Write.
        /// </summary>
        private void DevTypeSelected(ActiveDeviceType devType)
        {
            //Get path of executing dll
            String dllFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // _devType is the value that ReadItemsFunc, WriteItems, SaveItems, ViewStateChanged
            // and Authorize branch on.
            _devType = devType;
            // Set to true even when the chosen type is None.
            this.DeviceChosen = true;

            //Default setting
            this.IsChangeFileBtnVisible = false;
            this.IsFirmwareBtnVisible = false;
            this.IsWriteBtnVisible = true;
            this.IsOperationMenuVisible = true;
            this.IsA2LButtonVisible = true;
            this.IsPersistButtonVisible = true;
            this.IsSaveOnTargetButtonVisible = false;
            this.IsReadBtnVisible = true;
            this.IsOpenConfBtnVisible = true;
            this.IsSaveConfBtnVisible = true;

            // None and any type not listed keep the baseline set above.
            switch (devType)
            {
                // Smart_Service shows the change-file button and hides Write. Read stays visible.
                case ActiveDeviceType.LorvoRix_Smart_Service:
                    this.IsChangeFileBtnVisible = true;
                    this.IsWriteBtnVisible = false;
                    break;
                case ActiveDeviceType.None:
                    break;
                // ADC adds the firmware button to the baseline.
                case ActiveDeviceType.LorvoRix_ADC:
                    this.IsFirmwareBtnVisible = true;
                    this.IsChangeFileBtnVisible = false;
                    this.IsWriteBtnVisible = true;

                    break;
                case ActiveDeviceType.LorvoRix_ADC_Online:
                    this.IsFirmwareBtnVisible = true;
                    break;
                case ActiveDeviceType.LorvoRix_DCU:
                    // This depends on the level at the moment the type is chosen. Authorize
                    // recomputes it for DCU and JalraNia when the login changes.
                    this.IsFirmwareBtnVisible = this.Level == AuthorizationLevel.Expert;

                    // DCU swaps the persist button for the save-on-target button and hides the A2L
                    // button.
                    this.IsA2LButtonVisible = false;
                    this.IsPersistButtonVisible = false;
                    this.IsSaveOnTargetButtonVisible = true;

                    break;

                case ActiveDeviceType.LorvoRix_ZaltaRen:
                    this.IsFirmwareBtnVisible = true;
                    break;
			    // EvtaVex and BelteTra start with Read and Write hidden. ViewStateChanged shows
			    // them again only in the Setup view.
			    case ActiveDeviceType.LorvoRix_EvtaVex:
			    case ActiveDeviceType.LorvoRix_BelteTra:
                    this.IsA2LButtonVisible = false;
                    this.IsOperationMenuVisible = false;
                    this.IsPersistButtonVisible = false;
                    this.IsReadBtnVisible = false;
			        this.IsWriteBtnVisible = false;
			        break;

                // JalraNia also hides the operation menu, the persist button and both
                // configuration-file buttons.
                case ActiveDeviceType.LorvoRix_JalraNia:
                    this.IsFirmwareBtnVisible = this.Level == AuthorizationLevel.Expert;
                    this.IsOperationMenuVisible = false;
                    this.IsPersistButtonVisible = false;
                    this.IsOpenConfBtnVisible = false;
                    this.IsSaveConfBtnVisible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the firmware module before the navigation requests that show its view inside
        /// SiteView. It then publishes the Persist view state, which marks that menu group, and
        /// closes the login form. For a connected GallaVan device, a save prompt follows the
        /// navigation request, and OK opens the normal save-configuration dialog.
        /// </summary>
        public void NavigateToFirmwareDownload()
        {
            this._moduleManager.LoadModule("FirmwareViewsModule");
            this._regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("SiteView", UriKind.Relative));
            this._regionManager.RequestNavigate(RegionNames.SiteContentRegion, new Uri("DeviceFirmwareView", UriKind.Relative));
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Persist);
            this.IsLoginFormVisible = false;
            if (_connectedDevice is GallaVanDevice)
            {
                WPFMessageBoxResult result = WPFMessageBoxView.Show("Before downloading new SW, Do you want to Save the current configuration?", "Saving Configuration", WPFMessageBoxButtons.OkCancel);
                if (result == WPFMessageBoxResult.Ok)
                {
                    this.NavigateToSaveConfiguration();
                }
            }
        }
        /// <summary>
        /// Replaces the current site model with one read from an XML file chosen by the user.
        /// </summary>
        public void NavigateToLoadConfiguration()
        {
            // The critical symbol events bracket the whole load for BelteTra devices, one before
            // the dialog and one after it. Both fire even when the dialog is cancelled.
            if (_connectedDevice is BelteTraDevice || _device is BelteTraDevice)
            {
                this._eventAggregator.GetEvent<CriticalSymbolGetEvent>().Publish("Save AngleOffset value");
            }

            // Re-marks the radio button of the current view. Opening the dialog does not change
            // the view state.
            this.SelectRadioButton(this._viewState);
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.Menu_OpenSiteDlg_Title;
            dlg.DefaultExt = ".xml";
            dlg.Filter = LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.Menu_SiteDlg_FiletypeFilter;

            // ShowDialog returns false or null when the user cancels, so only true loads a file.
            bool? result = dlg.ShowDialog();
            // Communication is paused for the whole load and resumed after either branch below.
            if (result == true)
            {
                //invoke config getting
                    this._eventAggregator.GetEvent<PauseCommunicationEvent>().Publish(true);
                    // When online, all channels are closed before the new site replaces the
                    // current one, and rebuilt afterwards for _device, the node selected in the
                    // tree. SkipReadDialog is set first so that, if reopening raises
                    // DeviceConnected, that handler records the connection without asking to read.
                    if (this._communicationService.GetIsOnline())
                    {
                        _device.SkipReadDialog = true;
                        this._communicationService.CloseAllChannels();
                        this._configurationService.LoadSiteFromFile(dlg.FileName);
                        this._communicationService.GetChannels(_device, false);
                    }
                    else
                    {
                        // Offline, only the site model is replaced and no channel is touched.
                        this._configurationService.LoadSiteFromFile(dlg.FileName);
                    }
                    this._eventAggregator.GetEvent<PauseCommunicationEvent>().Publish(false);

            }
            if (_connectedDevice is BelteTraDevice || _device is BelteTraDevice)
            {
                this._eventAggregator.GetEvent<CriticalSymbolSetEvent>().Publish("Fetch AngleOffset value");
            }
        }
        public void NavigateToHome()
        {
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Home);
        }
        private void ProgramExit(bool isExiting)
        {
        }

        /// <summary>
        /// Writes the current site to the chosen XML file through the configuration service.
        /// Cancelling the dialog writes nothing and shows no message. NavigateToFirmwareDownload
        /// also calls this for GallaVan devices.
        /// </summary>
        public void NavigateToSaveConfiguration()
        {
            this.SelectRadioButton(this._viewState);
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.Menu_SaveSiteDlg_Title;
            dlg.DefaultExt = ".xml";
            dlg.Filter = LorvoRix.Common.Resources.LanguageStrings.LorvoRix_Resources.Menu_SiteDlg_FiletypeFilter;

            var result = dlg.ShowDialog();
            if (result == true)
            {
                //invoke config getting
                this._configurationService.SaveSiteToFile(dlg.FileName);
            }
        }
        /// <summary>
        /// Opens the plot in its own window on a new STA thread with its own WPF dispatcher, so the
        /// plot has a message loop apart from the main window's. This method does not wait for it.
        /// Right after starting the thread, it announces the plotted device and switches the main
        /// view to Operation.
        /// </summary>
        public void OpenPlotWindow()
        {

            Thread plotThread = new Thread(() =>
            {
                // Installs a dispatcher context for this thread, so plot code that posts through
                // SynchronizationContext.Current comes back to the plot thread rather than the
                // main UI thread.
                SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(System.Windows.Threading.Dispatcher.CurrentDispatcher));
                // Create a UI and set it up
                PlotWindowView p = new PlotWindowView();
                p.IsStandalone = true;
                p.ContainingRegionContext = "StandAloneWindow";
                // _device and _a2lFileLoaded are read when the thread body runs. Later changes of
                // the A2L flag are not passed on to this window by this method.
                p.ActualDevice = _device;
                p.SetA2lFileLoaded(_a2lFileLoaded);
                Window plotWindow = new Window { Title = "Plot", Content = p, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
                // When the window closes, a background-priority shutdown is queued on its
                // dispatcher. Without it, Dispatcher.Run below would keep the thread alive with no
                // window.
                plotWindow.Closed += (s, e) =>
                    plotWindow.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
                try
                {
                    // ShowDialog runs a modal loop until the window closes. Dispatcher.Run then
                    // processes the queued shutdown and returns, so the thread can end.
                    plotWindow.ShowDialog();
                    System.Windows.Threading.Dispatcher.Run();
                }
                catch (Exception)
                {
                    // The error box is shown on the plot thread, and the main window is not told
                    // of the failure.
                    WPFMessageBoxView.Show("Plot in bad state, restart of plot required for further use.", "Bad state", WPFMessageBoxButtons.Ok, WPFMessageBoxImage.Error);
                }
            }
            );
            // Both cultures of the plot thread are fixed to English, so number formatting in the
            // plot does not follow the system culture.
            plotThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            plotThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            // WPF windows need a single-threaded apartment. The state must be set before Start,
            // because SetApartmentState fails once the thread runs.
            plotThread.SetApartmentState(ApartmentState.STA);
            plotThread.Start();

            // Published from the calling thread right after Start, so subscribers may receive it
            // before the plot window exists.
            this._eventAggregator.GetEvent<DeviceUsedInPlotChangedEvent>().Publish(_device);
            this.NavigateToSiteOperation();
        }

             

        /// <summary>
        /// Every navigation method publishes ViewStateChangedEvent, and this handler stores the
        /// view that ReadItemsFunc and WriteItems test, then marks the matching menu button.
        /// </summary>
        private void ViewStateChanged(ViewState viewState)
        {
            this._viewState = viewState;

            this.SelectRadioButton(viewState);

            // For BelteTra and EvtaVex, Read and Write are visible only in the Setup view. Every
            // other type keeps whatever DevTypeSelected set.
            if ((this._devType == ActiveDeviceType.LorvoRix_BelteTra || this._devType == ActiveDeviceType.LorvoRix_EvtaVex) && viewState != ViewState.Setup)
            {
                this.IsReadBtnVisible = false;
                this.IsWriteBtnVisible = false;
            }
            else if (this._devType == ActiveDeviceType.LorvoRix_BelteTra || this._devType == ActiveDeviceType.LorvoRix_EvtaVex)
            {
                this.IsReadBtnVisible = true;
                this.IsWriteBtnVisible = true;
            }


        }

      
        /// <summary>
        /// The logged-in level, set by Authorize. The setter raises a change only for
        /// LogoutCommandTooltip, whose text is built from this level. Bindings to Level itself are
        /// not notified.
        /// </summary>
        public AuthorizationLevel Level
        {
            get { return this._authorizationLevel; }
            set
            {
                this._authorizationLevel = value;
                this.OnPropertyChanged("LogoutCommandTooltip");
            }
        }

        /// <summary>
        /// The level picked in the login menu before the password is entered, which Login passes to
        /// the login service. It can differ from Level until a login changes the authorization and
        /// Authorize runs.
        /// </summary>
        public AuthorizationLevel SelectedAuthorizationLevel
        {
            get { return this._selectedAuthorizationLevel; }
            set
            {
                this._selectedAuthorizationLevel = value;
                this.OnPropertyChanged("SelectedAuthorizationLevel");
            }
        }

        public bool IsDeviceSelected
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// Keeps exactly one entry of RadBtnSelected true: all entries are cleared, then the one at
        /// the enum's integer value is set. Changing the list in place raises no notification, so
        /// PropertyChanged for RadBtnSelected is raised by hand to refresh the bindings. A
        /// ViewState whose value is not below the list's count throws ArgumentOutOfRangeException.
        /// </summary>
        public void SelectRadioButton(ViewState btnID)
        {
            for (int i = 0; i < this.RadBtnSelected.Count; i++)
            {
                this.RadBtnSelected[i] = false;
            }
            this.RadBtnSelected[(int)btnID] = true;
            this.OnPropertyChanged("RadBtnSelected");
        }
        /// <summary>
        /// One flag per ViewState value, indexed by the value's integer.
        /// </summary>
        public List<Boolean> RadBtnSelected
        {
            get
            {
                return this._radBtnSelected;
            }
            set
            {
                this._radBtnSelected = value;
                this.OnPropertyChanged("RadBtnSelected");
            }
        }
        /// <summary>
        /// The visibility properties below share one pattern: the setter stores the value and
        /// raises PropertyChanged on every call, even when the value is unchanged. DevTypeSelected
        /// sets most of them when a device type is chosen.
        /// </summary>
        public bool IsOperationMenuVisible
        {
            get { return this._IsOperationMenuVisible; }
            set
            {
                this._IsOperationMenuVisible = value;
                this.OnPropertyChanged("IsOperationMenuVisible");
            }

        }
        /// <summary>
        /// Set by DevTypeSelected for each device type. For DCU and JalraNia it is set again by
        /// Authorize from the login level.
        /// </summary>
        public bool IsFirmwareBtnVisible
        {
            get { return this._IsFirmwareBtnVisible; }
            set
            {
                this._IsFirmwareBtnVisible = value;
                this.OnPropertyChanged("IsFirmwareBtnVisible");
            }
        }
        /// <summary>
        /// For BelteTra and EvtaVex this changes with every view change. Other types keep the value
        /// from DevTypeSelected.
        /// </summary>
        public bool IsReadBtnVisible
        {
            get { return this._IsReadBtnVisible; }
            set
            {
                this._IsReadBtnVisible = value;
                this.OnPropertyChanged("IsReadBtnVisible");
            }
        }
        public bool IsWriteBtnVisible
        {
            get { return this._IsWriteBtnVisible; }
            set
            {
                this._IsWriteBtnVisible = value;
                this.OnPropertyChanged("IsWriteBtnVisible");
            }
        }

        public bool IsA2LButtonVisible
        {
            get { return this._isA2LButtonVisible; }
            set
            {
                this._isA2LButtonVisible = value;
                this.OnPropertyChanged("IsA2LButtonVisible");
            }
        }

        public bool IsPersistButtonVisible
        {
            get { return this._isPersistButtonVisible; }
            set
            {
                this._isPersistButtonVisible = value;
                this.OnPropertyChanged("IsPersistButtonVisible");
            }
        }
        public bool IsOpenConfBtnVisible
        {
            get { return this._IsOpenConfBtnVisible; }
            set
            {
                this._IsOpenConfBtnVisible = value;
                this.OnPropertyChanged("IsOpenConfBtnVisible");
            }
        }
        public bool IsSaveConfBtnVisible
        {
            get { return this._IsSaveConfBtnVisible; }
            set
            {
                this._IsSaveConfBtnVisible = value;
                this.OnPropertyChanged("IsSaveConfBtnVisible");
            }
        }

        public bool IsSaveOnTargetButtonVisible
        {
            get { return this._isSaveOnTargetButtonVisible; }
            set
            {
                this._isSaveOnTargetButtonVisible = value;
                this.OnPropertyChanged("IsSaveOnTargetButtonVisible");
            }
        }
        public bool IsChangeFileBtnVisible
        {
            get { return this._IsChangeFileBtnVisible; }
            set
            {
                this._IsChangeFileBtnVisible = value;
                this.OnPropertyChanged("IsChangeFileBtnVisible");
            }
        }

        /// <summary>
        /// Authorize always sets this and IsLogoutButtonVisible to opposite values.
        /// </summary>
        public bool IsLoginButtonVisible
        {
            get { return this._isLoginButtonVisible; }
            set
            {
                this._isLoginButtonVisible = value;
                this.OnPropertyChanged("IsLoginButtonVisible");
            }
        }

        public bool IsLogoutButtonVisible
        {
            get { return this._isLogoutButtonVisible; }
            set
            {
                this._isLogoutButtonVisible = value;
                this.OnPropertyChanged("IsLogoutButtonVisible");
            }
        }

        /// <summary>
        /// SelectAuthorizationLevel opens the login form. Login, Authorize and every navigation
        /// method except NavigateToHome close it.
        /// </summary>
        public bool IsLoginFormVisible
        {
            get { return this._isLoginFormVisible; }
            set
            {
                this._isLoginFormVisible = value;
                this.OnPropertyChanged("IsLoginFormVisible");
            }
        }
        /// <summary>
        /// True after items were written to the device but not yet persisted. WriteItems sets it on
        /// the DCU and ADC paths. SaveItems clears it only after every channel has persisted
        /// without error. Most changes are also broadcast with SentDataWithoutPersistEvent.
        /// </summary>
        public bool SentWithoutPersist
        {
            get { return this._sentWithoutPersist; }
            set
            {
                this._sentWithoutPersist = value;
                this.OnPropertyChanged("SentWithoutPersist");
            }
        }

        /// <summary>
        /// These two take the menu item's CommandParameter: the chosen level for
        /// SelectAuthorizationLevel and the PasswordBox for Login.
        /// </summary>
        public DelegateCommand<object> SelectAuthorizationLevelCommand { get; private set; }
        public DelegateCommand<object> LoginCommand { get; private set; }
        public DelegateCommand LogoutCommand { get; private set; }
        public DelegateCommand NavigateToToolSetupCommand { get; private set; }
        public DelegateCommand NavigateToInfoPointCommand { get; private set; }
        public DelegateCommand NavigateToSiteSetupCommand { get; private set; }
        public DelegateCommand NavigateToSiteOperationCommand { get; private set; }

        public DelegateCommand NavigateToHomeCommand { get; private set; }


        /// <summary>
        /// Filled by SelectAuthorizationLevel with the level's name and sent as the user name to
        /// the login service. Login clears it whatever the outcome.
        /// </summary>
        public string UserName
        {
            get { return this._userName; }
            set
            {
                this._userName = value;
                this.OnPropertyChanged("UserName");
            }
        }

       
        /// <summary>
        /// Set to true by DevTypeSelected, including when the type is None.
        /// </summary>
        public bool DeviceChosen
        {
            get { return this._DeviceChosen; }
            set
            {
                this._DeviceChosen = value;
                this.OnPropertyChanged("DeviceChosen");
            }
        }
      
        /// <summary>
        /// First step of a login. It returns to Home, records the chosen level, uses the level's
        /// name as the user name, then opens the password form. Example: the Expert item leaves
        /// SelectedAuthorizationLevel at Expert and UserName as "Expert". The parameter is unboxed
        /// straight to AuthorizationLevel, so a value of another type throws. Any level other than
        /// the three named gets an empty user name.
        /// </summary>
        public void SelectAuthorizationLevel(object level)
        {
            this.NavigateToHome();
            this.SelectedAuthorizationLevel = (AuthorizationLevel)level;

            switch (this.SelectedAuthorizationLevel)
            {
                case AuthorizationLevel.Customer:
                    this.UserName = "Customer";
                    break;
                case AuthorizationLevel.Expert:
                    this.UserName = "Expert";
                    break;
                case AuthorizationLevel.Service:
                    this.UserName = "Service";
                    break;
                default:
                    this.UserName = "";
                    break;
            }
            this.IsLoginFormVisible = true;
        }

        /// <summary>
        /// Checks the typed password against the level picked in SelectAuthorizationLevel. The
        /// PasswordBox itself is passed in because its Password property cannot be data-bound in
        /// WPF, and it is cleared right after the check. Only a failure gets a status message; this
        /// method shows nothing on success. The form closes and the user name is cleared in both
        /// cases.
        /// </summary>
        public void Login(object parameter)
        {
       
                PasswordBox passwordBox = parameter as PasswordBox;
                bool isAuthenticated = this._loginService.Login(this.UserName, passwordBox.Password, this._selectedAuthorizationLevel);
                passwordBox.Password = string.Empty;

                if (!isAuthenticated)
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Incorrect username or password.", "Login Failed", UrgencyLevel.Hi));
                }
                this.IsLoginFormVisible = false;
                this.UserName = string.Empty;
            }
        
        /// <summary>
        /// Delegates to the login service. This method changes no menu state itself.
        /// </summary>
        public void Logout()
        {
            this._loginService.Logout();
        }

        public void DynamicUpdate()
        {

        }

        /// <summary>
        /// Command entry for Read, also called by DeviceConnected. It always starts with the A2L
        /// retry allowed.
        /// </summary>
        public void ReadItems()
        {
            ReadItemsFunc();
        }

          /// <summary>
          /// Read function. Called when read button pressed, or To handle problem with required A2L when 
          /// </summary>
          /// <param name="stopRetry"></param>
        public void ReadItemsFunc(bool stopRetry  = false)
        { 
            // Reads device values into the model. The item lists and channels are chosen by
            // _devType, the connection and A2L flags and, for some types, the current view. Every
            // path reads item by item and stops at the first null result. Success events and the
            // status message are published only when the last read returned an item, so if both
            // lists are empty, readItem stays null and the read ends with no event or message.
            // stopRetry matters only on the ADC path.
            this.SelectRadioButton(this._viewState);

            // DCU, BelteTra and EvtaVex read without an A2L check. JalraNia enters this branch
            // only with an A2L file loaded. Without one it falls through to the final else and
            // gets the "A2L file is not loaded" warning.
            if (_devType == ActiveDeviceType.LorvoRix_DCU || _devType == ActiveDeviceType.LorvoRix_BelteTra || _devType == ActiveDeviceType.LorvoRix_EvtaVex || (_devType == ActiveDeviceType.LorvoRix_JalraNia && _a2lFileLoaded))
            {
                // Without a connection this branch ends silently. Only types in the final else
                // below get a not-connected message.
                if (this._isConnected)
                {
                    
                    try
                    {
                        Item readItem = null;
                        // A null from ReadItem ends this loop, but the operation list below is
                        // still read, and only its last result decides whether events are
                        // published. Example: the third calibration read returns null while all
                        // operation reads succeed, so the uploaded events are still raised.
                        foreach (Item item in this._connectedDevice.GetCalibrationItems())
                        {
                            readItem = this._communicationService.GetChannel(this._connectedDevice).ReadItem(item);
                            if (readItem == null)
                            {
                                break;
                            }
                        }

                        if (this._connectedDevice != null)
                        {
                            foreach (Item item in this._connectedDevice.GetOperationItems())
                            {
                                readItem = this._communicationService.GetChannel(this._connectedDevice).ReadItem(item);
                                if (readItem == null)
                                {
                                    break;
                                }
                            }
                        }
                        
                        if (readItem != null)
                        {
                            // Both uploaded events fire together because both lists were read.
                            this._eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(this._connectedDevice);
                            this._eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Publish(this._connectedDevice);
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Parameters updated from device", "Read Items", UrgencyLevel.Normal));
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from any read ends both loops before anything is published,
                        // so no uploaded event is raised.
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + ex.Message, "Read Setup Items", UrgencyLevel.Hi));
                    }
                }
            }
            else if (_devType == ActiveDeviceType.LorvoRix_ADC)
            {
                try
                {
                    Item readItem = null;
                    // Calibration and operation items are read in one pass over a combined list.
                    List<Item> allItems = this._connectedDevice.GetCalibrationItems();
                    allItems.AddRange(this._connectedDevice.GetOperationItems());
                    foreach (Item item in allItems)
                    {
                        // Pauses 100 ms before every item. A device with 40 items takes at least 4
                        // s, and the calling thread is blocked throughout.
                        Thread.Sleep(100);
						//Select correct channel for items
				        if (item is GallaVanBB2CtrlSetupItem || item is GallaVanBB2CtrlOpItem)
                        {
                            // Items are routed by class to one of the device's channels: BB2
                            // control items to index 1, BB2 position items to index 2, everything
                            // else to index 0. GetChannels must therefore return at least three
                            // channels when position items exist.
                            readItem = this._communicationService.GetChannels(this._connectedDevice)[1].ReadItem(item);
                        }
                        else if (item is GallaVanBB2PosSetupItem || item is GallaVanBB2PosOpItem)
                        {
                            readItem = this._communicationService.GetChannels(this._connectedDevice)[2].ReadItem(item);
                        }
                        else                        {
                            readItem = this._communicationService.GetChannels(this._connectedDevice)[0].ReadItem(item);
                        }

                        // As in the other branches, the first null ends the loop and suppresses
                        // the success events.
                        if (readItem == null)
                        {
                            break;
                        }
                    }

                    if (readItem != null)
                    {
                        this._eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(this._connectedDevice);
                        this._eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Publish(this._connectedDevice);
                        
                      this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Parameters updated from device", "Read Items", UrgencyLevel.Normal));
                    }
                }
                catch(A2LFileExceptionException e)
                {
                    // Missing A2L data gets one automatic retry. The first failure opens the tool
                    // setup view and calls ReadItemsFunc again with stopRetry true, and a second
                    // A2LFileExceptionException is only reported. The retry runs at once, since
                    // NavigateToLoadA2L does not wait for a file, so the recursion goes one level
                    // deep at most.
                    if(stopRetry ){
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + e.Message, "Read Setup Items", UrgencyLevel.Hi));
                    }
                    else
                    {
                       this.NavigateToLoadA2L();
                        ReadItemsFunc(true);
                    }
                }
                catch (Exception ex)
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + ex.Message, "Read Setup Items", UrgencyLevel.Hi));
                }
            }
            else if (this._isConnected && this._a2lFileLoaded)
            {
                // Every other type needs both a connection and a loaded A2L file.
                switch (this._devType)
                {
                    // None reads nothing and reports nothing.
                    case ActiveDeviceType.None:
                        break;
                    // ADC_Online and ZaltaRen read only the list that matches the current view. In
                    // any view other than Setup or Operation nothing is read and no message is
                    // shown.
                    case ActiveDeviceType.LorvoRix_ADC_Online:
                    case ActiveDeviceType.LorvoRix_ZaltaRen:
                        // In Setup only the calibration items are read and only the setup event is
                        // raised. In Operation only the operation items are read and only the
                        // operation event is raised.
                        if (this._viewState.Equals(ViewState.Setup))
                        {
                            try
                            {
                                Item readItem = null;
                                foreach (Item item in this._connectedDevice.GetCalibrationItems())
                                {
                                    readItem = this._communicationService.GetChannel(this._connectedDevice).ReadItem(item);
                                    if (readItem == null)
                                    {
                                        break;
                                    }
                                }

                                if (readItem != null)
                                {
                                    this._eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(this._connectedDevice);
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Setup parameters updated from device", "Read Items", UrgencyLevel.Normal));
                                }
                            }
                            catch (Exception ex)
                            {
                                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + ex.Message, "Read Setup Items", UrgencyLevel.Hi));
                            }
                        }
                        else if (this._viewState.Equals(ViewState.Operation))
                        {
                            try
                            {
                                Item readItem = null;
                                foreach (Item item in this._connectedDevice.GetOperationItems())
                                {
                                    readItem = this._communicationService.GetChannel(this._connectedDevice).ReadItem(item);
                                    if (readItem == null)
                                    {
                                        break;
                                    }
                                }

                                if (readItem != null)
                                {
                                    this._eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Publish(this._connectedDevice);
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Operation parameters updated from device", "Read Items", UrgencyLevel.Normal));
                                }
                            }
                            catch (Exception ex)
                            {
                                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + ex.Message, "Read Operation Items", UrgencyLevel.Hi));
                            }
                        }
                        break;
                    // Reads both lists in one pass but publishes only
                    // DeviceSetupItemsUploadedEvent, unlike the first branch, which raises both
                    // uploaded events.
                    default:
                        try
                        {
                            Item readItem = null;
                            List<Item> allItems = new List<Item>();
                            allItems.AddRange(this._connectedDevice.GetCalibrationItems());
                            allItems.AddRange(this._connectedDevice.GetOperationItems());
                            foreach (Item item in allItems)
                            {
                                readItem = this._communicationService.GetChannel(this._connectedDevice).ReadItem(item);
                                if (readItem == null)
                                {
                                    break;
                                }
                            }

                            if (readItem != null)
                            {
                                this._eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(this._connectedDevice);
                                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Parameters updated from device", "Read Items", UrgencyLevel.Normal));
                            }
                        }
                        catch (Exception ex)
                        {
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + ex.Message, "Read Items", UrgencyLevel.Hi));
                        }
                        break;
                }
            }
            else
            {
                // Only types outside the first three branches get here. A missing A2L file is
                // reported ahead of a missing connection, so a type that is both unloaded and
                // disconnected gets the A2L warning.
                if (!this._a2lFileLoaded)
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("A2L file is not loaded. Read Items Aborted", "Read Items", UrgencyLevel.Warn));
                }
                else
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Not connected when trying to download to Device", "Read Items", UrgencyLevel.Warn));
                }
            }

            
        }
        /// <summary>
        /// Sends the model's item values to the device, with one path per device type. Each path
        /// shows a confirmation box where it has one, writes item by item with WriteItem, then
        /// raises a downloaded event and a status message. DCU and JalraNia act only in the Setup
        /// view, and BelteTra and EvtaVex only in Setup or Operation, so in other views these types
        /// do nothing. An exception stops a write partway, and the items written before it stay on
        /// the device.
        /// </summary>
        public void WriteItems()
        {
            this.SelectRadioButton(this._viewState);

            WPFMessageBoxButtons confirmation = WPFMessageBoxButtons.OkCancel;

   
            // Republishing the current level runs every AuthorizationChangedEvent subscriber
            // again. That includes this class's Authorize, which re-queries the navigation
            // commands and closes the login form before the write begins.
            this._eventAggregator.GetEvent<AuthorizationChangedEvent>().Publish(this._authorizationLevel);
            // DCU writes only in the Setup view, and only after the engine warning is confirmed.
            if (this._devType == ActiveDeviceType.LorvoRix_DCU)
            {
                if (this._viewState.Equals(ViewState.Setup))
                {
                    WPFMessageBoxResult result = WPFMessageBoxView.Show("Attention! Wrong settings can harm the Engine. Do you want to send changes?", "Confirmation", confirmation);
                    if (result == WPFMessageBoxResult.Ok)
                    {
                        try
                        {
                            foreach (Item item in this._connectedDevice.GetCalibrationItems())
                            {
                                this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                            }

                            // An extra write to set the force data.
                            this._communicationService.GetChannel(this._connectedDevice).Write(((_connectedDevice as BelteTraDevice).ForceDspData));
                            
                            

                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of setup parameters.", "Write Setup Items", UrgencyLevel.Normal));
                            // The written values are live but not yet persisted, so the flag is
                            // raised and broadcast before the save is offered. Choosing OK calls
                            // SaveItems, which clears the flag again on success.
                            this.SentWithoutPersist = true;
                            this._eventAggregator.GetEvent<SentDataWithoutPersistEvent>().Publish(true);
                            this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(this._connectedDevice);

                            WPFMessageBoxResult save = WPFMessageBoxView.Show(
                                        "Successful write of setup parameters." + "\r\n" + "Do you want to save the current data on the device?",
                                        "Successful write!",
                                WPFMessageBoxButtons.OkCancel);
                            if (save == WPFMessageBoxResult.Ok)
                            {
                                this.SaveItems();
                            }
                        }
                        catch (Exception ex)
                        {
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to write setup params to device. \r\n" + ex.Message, "Write Setup Items", UrgencyLevel.Hi));
                        }
                    }
                    else
                    {
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Write of parameters aborted", "Write Items", UrgencyLevel.Low));
                    }
                }
            }
            else if (this._devType == ActiveDeviceType.LorvoRix_JalraNia && _a2lFileLoaded)
            {
                // JalraNia writes only with an A2L file loaded and only in Setup. Without the file
                // it falls through to the final else and gets the A2L warning.
                if (this._viewState.Equals(ViewState.Setup))
                {
                    //Must read Status before device can accept new setup
                    if (_connectedDevice != null && _connectedDevice is JalraNiaDevice )
                    {
                        JalraNiaDevice device = _connectedDevice as JalraNiaDevice;
                        JalraNiaOperationItem stMaMode = null;
                        try
                        {
                            // SingleOrDefault gives null when no JalraNiaOperationItem exists and
                            // throws when there are several. A throw lands in the catch below and
                            // aborts the write.
                            stMaMode = device.OperationItems.Where(i => i is JalraNiaOperationItem).Select(i => i as JalraNiaOperationItem).SingleOrDefault();
                            if (stMaMode != null)
                            {
                                // The status item is read from the device just before its Value is
                                // checked below.
                                this._communicationService.GetChannel(this._connectedDevice).Read(stMaMode.StMaMode);
                            }
                        }
                        catch (Exception ex)
                        {
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to read device status. Write Items Aborted. \r\n" + ex.Message, "Write Setup Items", UrgencyLevel.Hi));
                            return;
                        }
                        // A missing status item also aborts, before any confirmation is shown.
                        if (stMaMode == null)
                        {
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Device status item not found. Write Items Aborted", "Write Setup Items", UrgencyLevel.Hi));
                            return;
                        }

                        // Any value other than 3 aborts with the 'Idle' message before the user is
                        // asked to confirm.
                        if(stMaMode.StMaMode.Value != 3)
                        {
                            WPFMessageBoxView.Show("Device must be in 'Idle' mode to accept new configuration.\nCanceling write of setup parameters to device.", "Confirmation", WPFMessageBoxButtons.Ok);
                            return;
                        }
                        WPFMessageBoxResult result = WPFMessageBoxView.Show("Attention! Wrong settings can harm the Engine. Do you want to send changes?", "Confirmation", confirmation);
                        if (result == WPFMessageBoxResult.Ok)
                        {
                            try
                            {
                                foreach (Item item in this._connectedDevice.GetCalibrationItems())
                                {
                                    this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                                }

                                // For JalraNia the written setup is persisted straight away
                                // without asking, so SentWithoutPersist is never set on this path.
                                this.SaveItems();
                                this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(this._connectedDevice);
                            }
                            catch (Exception ex)
                            {
                                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to write setup params to device. \r\n" + ex.Message, "Write Setup Items", UrgencyLevel.Hi));
                            }
                        }
                        else
                        {
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Write of parameters aborted", "Write Items", UrgencyLevel.Low));
                        }
                    }
                }
            }
            else if (_devType == ActiveDeviceType.LorvoRix_BelteTra || _devType == ActiveDeviceType.LorvoRix_EvtaVex)
            {
                // This path tests the connection through _connectedDevice rather than
                // _isConnected. The calibration items are validated against the login service's
                // current authorization before the confirmation box, and a failed validation is
                // reported only as an aborted write.
                if (this._viewState.Equals(ViewState.Setup))
                {
                    if (this._connectedDevice != null)
                    {
                        if (this._connectedDevice.ValidateCalibrationItems(_loginService.GetAuthorization()))
                        {
                            WPFMessageBoxResult result = WPFMessageBoxView.Show("Attention! Wrong settings can harm the Engine. Do you want to save changes?", "Confirmation", confirmation);
                            if (result == WPFMessageBoxResult.Ok)
                            {
                                try
                                {
                                    foreach (Item item in this._connectedDevice.GetCalibrationItems())
                                    {
                                        this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                                    }

                                    this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(this._connectedDevice);
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of setup parameters.", "Write Setup Items", UrgencyLevel.Normal));
                                   
                                }
                                catch (Exception ex)
                                {
                                    // A write failure in this branch gets both a status message
                                    // and an error box.
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to write setup params to device. \r\n" + ex.Message, "Write Setup Items", UrgencyLevel.Hi));
                                    WPFMessageBoxView.Show("Failed to write setup params to device.", "Error", WPFMessageBoxButtons.Ok);
                                }
                            }
                        }
                        else
                        {
                            this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Write of parameters aborted", "Write Items", UrgencyLevel.Low));
                        }
                    }
                    else
                    {
                        WPFMessageBoxView.Show("No connection with device", "Error", WPFMessageBoxButtons.Ok);
                    }
                }
                else if (this._viewState.Equals(ViewState.Operation))
                {
                    // Operation items are written without a confirmation box.
                    try
                    {
                        foreach (Item item in this._connectedDevice.GetOperationItems())
                        {
                            this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                        }

                        this._eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Publish(this._connectedDevice);
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of operation parameters.", "Write Operation Items", UrgencyLevel.Normal));
                    }
                    catch (Exception ex)
                    {
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload operation params from device. \r\n" + ex.Message, "Write Operation Items", UrgencyLevel.Hi));
                    }
                }
            }
            else if (_devType == ActiveDeviceType.LorvoRix_ADC)
            {
                // ADC writes every item after one confirmation, whatever the view, routing each to
                // channel 0, 1 or 2 by class as ReadItemsFunc does. SentWithoutPersist ends up
                // true on success, on failure and on cancel alike, while
                // SentDataWithoutPersistEvent is published only on success.
                WPFMessageBoxResult result = WPFMessageBoxView.Show("Attention! Wrong settings can harm the Engine. Do you want to save changes?", "Confirmation", confirmation);
                if (result == WPFMessageBoxResult.Ok)
                {
                    try
                    {
                        // Items go out in calibration-then-operation order from one combined list.
                        List<Item> allItems = this._connectedDevice.GetCalibrationItems();
                        allItems.AddRange(this._connectedDevice.GetOperationItems());
                        foreach (Item item in allItems)
                        {
                			//Select correct channel for items
					        if(item is GallaVanBB2CtrlSetupItem || item is GallaVanBB2CtrlOpItem){
                                this._communicationService.GetChannels(this._connectedDevice)[1].WriteItem(item);
                            }
                            else if(item is GallaVanBB2PosSetupItem || item is GallaVanBB2PosOpItem){
                                this._communicationService.GetChannels(this._connectedDevice)[2].WriteItem(item);
                            }
						    else{
                            this._communicationService.GetChannels(this._connectedDevice)[0].WriteItem(item);
						    }
                        }

                        this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(this._connectedDevice);
                        this._eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Publish(this._connectedDevice);
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of setup parameters.", "Write Setup Items", UrgencyLevel.Normal));
                        this.SentWithoutPersist = true;
                        this._eventAggregator.GetEvent<SentDataWithoutPersistEvent>().Publish(true);
                    }
                    catch (Exception ex)
                    {
                        this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to write setup params to device. \r\n" + ex.Message, "Write Setup Items", UrgencyLevel.Hi));
                        this.SentWithoutPersist = true;
                    }
                    
                }
                else
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Write of parameters aborted", "Write Items", UrgencyLevel.Low));
                    this.SentWithoutPersist = true;
                }
            }
            else if (this._isConnected && this._a2lFileLoaded)
            {
                // The confirmation comes before the type switch. So for None, and for ADC_Online
                // or ZaltaRen outside Setup and Operation, pressing OK writes nothing and shows no
                // message.
                WPFMessageBoxResult result = WPFMessageBoxView.Show("Attention! Wrong settings can harm the Engine. Do you want to save changes?", "Confirmation", confirmation);
                if (result == WPFMessageBoxResult.Ok)
                {
                    switch (this._devType)
                    {
                        case ActiveDeviceType.None:
                            break;
                        case ActiveDeviceType.LorvoRix_ADC_Online:
                        case ActiveDeviceType.LorvoRix_ZaltaRen:
                            // As with reading, ADC_Online and ZaltaRen write only the list for the
                            // current view.
                            if (this._viewState.Equals(ViewState.Setup))
                            {
                                try
                                {
                                    foreach (Item item in this._connectedDevice.GetCalibrationItems())
                                    {
                                        this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                                    }

                                    this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(this._connectedDevice);
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of setup parameters.", "Write Setup Items", UrgencyLevel.Normal));
                                }
                                catch (Exception ex)
                                {
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to write setup params to device. \r\n" + ex.Message, "Write Setup Items", UrgencyLevel.Hi));
                                }
                            }
                            else if (this._viewState.Equals(ViewState.Operation))
                            {
                                try
                                {
                                    foreach (Item item in this._connectedDevice.GetOperationItems())
                                    {
                                        this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                                    }

                                    this._eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Publish(this._connectedDevice);
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of operation parameters.", "Write Operation Items", UrgencyLevel.Normal));
                                }
                                catch (Exception ex)
                                {
                                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload operation params from device. \r\n" + ex.Message, "Write Operation Items", UrgencyLevel.Hi));
                                }
                            }
                            break;
                        // Every other type writes calibration then operation items in one list and
                        // raises both downloaded events.
                        default:
                            try
                            {
                                List<Item> allItems = new List<Item>();
                                allItems.AddRange(this._connectedDevice.GetCalibrationItems());
                                allItems.AddRange(this._connectedDevice.GetOperationItems());
                                foreach (Item item in allItems)
                                {
                                    this._communicationService.GetChannel(this._connectedDevice).WriteItem(item);
                                }

                                this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(this._connectedDevice);
                                this._eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Publish(this._connectedDevice);
                                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Successful write of parameters.", "Write Items", UrgencyLevel.Normal));
                            }
                            catch (Exception ex)
                            {
                                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to upload params from device. \r\n" + ex.Message, "Write Items", UrgencyLevel.Hi));
                            }
                            break;
                    }
                }
                else
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Write of parameters aborted", "Write Items", UrgencyLevel.Low));
                }
            }
            else
            {
                // Reached by any type other than DCU, BelteTra, EvtaVex and ADC, and by JalraNia
                // without an A2L file. As in ReadItemsFunc, a missing A2L file is reported ahead
                // of a missing connection.
                if (!this._a2lFileLoaded)
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("A2L file is not loaded. Write Items Aborted", "Write Items", UrgencyLevel.Warn));
                }
                else
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Not connected when trying to download to Device", "Write Items", UrgencyLevel.Warn));
                }
            }
        }

        /// <summary>
        /// Loads the change comparer module, shows ChangeView inside SiteView and marks the Persist
        /// menu group, in the same order NavigateToFirmwareDownload uses.
        /// </summary>
        private void NavToCompChanges()
        {

            this._moduleManager.LoadModule("ChangeComparerModule");
            this._regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("SiteView", UriKind.Relative));
            this._regionManager.RequestNavigate(RegionNames.SiteContentRegion, new Uri("ChangeView", UriKind.Relative));
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Persist);
            this.IsLoginFormVisible = false;
        }

        /// <summary>
        /// Asks every channel of the connected device to persist what was written, then clears
        /// SentWithoutPersist and broadcasts false. It is called by the Save command and by
        /// WriteItems for DCU and JalraNia. Only _isConnected is tested; the A2L flag plays no
        /// part.
        /// </summary>
        public void SaveItems()
        {
            this.SelectRadioButton(this._viewState);

            if (this._isConnected)
            {
                try
                {
                    foreach (ICommunicationChannel channel in this._communicationService.GetChannels(this._connectedDevice))
                    {
                        // For DCU, MfcCanCcpChannel channels are left out of the persist, while
                        // the device's other channels still persist.
                        if(_devType == ActiveDeviceType.LorvoRix_DCU && (channel is MfcCanCcpChannel)){
                            continue;
                         }
                        // An exception from Persist leaves the loop, skips the "saved" message and
                        // the flag reset, and is reported by the catch below.
                        channel.Persist();
                    }
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration is saved on the device.", "Saved", UrgencyLevel.Normal));
                    this.SentWithoutPersist = false;
                    this._eventAggregator.GetEvent<SentDataWithoutPersistEvent>().Publish(false);
                }
                catch (Exception ex)
                {
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Failed to save calibration on the device. \r\n" + ex.Message, "Save Items", UrgencyLevel.Hi));
                }
            }
            else
            {
                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Not connected when trying to Save to Device", "Save Items", UrgencyLevel.Warn));
            }
        }
      
        /// <summary>
        /// Handles AuthorizationChangedEvent, which WriteItems also republishes with the current
        /// level. It stores the level, makes the four navigation commands re-query CanExecute,
        /// swaps the login and logout buttons, closes the login form and refreshes the firmware
        /// button for the two level-dependent types. Example: level Service with DCU selected hides
        /// the firmware button and shows logout.
        /// </summary>
        private void Authorize(AuthorizationLevel level)
        {
            this.Level = level;

            // RaiseCanExecuteChanged makes bound controls call the can-execute methods again.
            // Without it they would keep the enabled state they had before the level changed.
            this.NavigateToSiteSetupCommand.RaiseCanExecuteChanged();
            this.NavigateToSiteOperationCommand.RaiseCanExecuteChanged();
            this.NavigateToInfoPointCommand.RaiseCanExecuteChanged();
            this.NavigateToToolSetupCommand.RaiseCanExecuteChanged();
            // None means logged out: login is shown and logout hidden. Any other level is the
            // reverse.
            if (level == AuthorizationLevel.None)
            {
                this.IsLogoutButtonVisible = false;
                this.IsLoginButtonVisible = true;
            }
            else
            {
                this.IsLogoutButtonVisible = true;
                this.IsLoginButtonVisible = false;
            }
            
            this.IsLoginFormVisible = false;
            // The firmware button for DCU and JalraNia follows the login level. Only Expert
            // shows it.
            if(this._devType == ActiveDeviceType.LorvoRix_DCU){
                this.IsFirmwareBtnVisible = this.Level == AuthorizationLevel.Expert;
            }
            if(_devType == ActiveDeviceType.LorvoRix_JalraNia)
            {
                IsFirmwareBtnVisible = this.Level == AuthorizationLevel.Expert;
            }
        }

        /// <summary>
        /// Shows ToolSetupView inside SiteView and publishes the Tool view state, which reaches
        /// ViewStateChanged and marks the Tool button. NavigateToLoadA2L and the TOOL_PAGE shortcut
        /// both land here.
        /// </summary>
        public void NavigateToToolSetup()
        {

            this._regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("SiteView", UriKind.Relative));
            this._regionManager.RequestNavigate(RegionNames.SiteContentRegion, new Uri("ToolSetupView", UriKind.Relative));
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Tool);
            this.IsLoginFormVisible = false;
        }

        /// <summary>
        /// The A2L file of a CAN connection is chosen in the tool setup view, so loading one starts
        /// there.
        /// </summary>
        public void NavigateToLoadA2L()
        {
            this.NavigateToToolSetup();
        }

        /// <summary>
        /// Returns true, so the command stays enabled at every level after RaiseCanExecuteChanged.
        /// The three other can-execute methods below do the same.
        /// </summary>
        public bool CanNavigateToToolSetup()
        {
            return true;
        }

        /// <summary>
        /// Loads InfoPointModule on each call before navigating, then shows InfoPointView inside
        /// SiteView and publishes the InfoPoint view state.
        /// </summary>
        public void NavigateToInfoPoint()
        {
            this._moduleManager.LoadModule("InfoPointModule");
        	this._regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("SiteView", UriKind.Relative));
            this._regionManager.RequestNavigate(RegionNames.SiteContentRegion, new Uri("InfoPointView", UriKind.Relative));
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.InfoPoint);
            this.IsLoginFormVisible = false;
        }

        public bool CanNavigateToInfoPoint()
        {
            return true;
        }

        /// <summary>
        /// Only the outer region is navigated, and the site content region keeps the view it holds.
        /// The published Setup state is what enables the Setup-only reads and writes.
        /// </summary>
        public void NavigateToSiteSetup()
        {
            this._regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("SiteView", UriKind.Relative));
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Setup);
            this.IsLoginFormVisible = false;
        }

        public bool CanNavigateToSiteSetup()
        {
            return true;
        }

        /// <summary>
        /// Same as NavigateToSiteSetup but publishes Operation, which makes ReadItemsFunc and
        /// WriteItems use the operation list for types that split by view. OpenPlotWindow ends with
        /// this call.
        /// </summary>
        public void NavigateToSiteOperation()
        {
            this._regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("SiteView", UriKind.Relative));
            this._eventAggregator.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Operation);
            this.IsLoginFormVisible = false;
        }

        public bool CanNavigateToSiteOperation()
        {
            return true;
        }

        /// <summary>
        /// Built from the enum name: level Expert gives "Logout from Expert mode.". Level's setter
        /// raises the change notification for this property.
        /// </summary>
        public string LogoutCommandTooltip
        {
            get
            {
                return "Logout from " + _authorizationLevel.ToString() + " mode.";
            }
        }
        #endregion eventhandlers
        private IUnityContainer _container;
        private IRegionManager _regionManager;
        private IAuthentication _loginService;
        private IModuleManager _moduleManager;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// The logged-in level behind Level. It starts at None.
        /// </summary>
        AuthorizationLevel _authorizationLevel = AuthorizationLevel.None;
        private ICommunicationService _communicationService;
        private IConfigurationService _configurationService;
        private bool _isLogoutButtonVisible = false;
        private bool _isA2LButtonVisible;
        private bool _isPersistButtonVisible = false;
        private bool _IsOpenConfBtnVisible = false;
        private bool _IsSaveConfBtnVisible = false;
        private bool _isSaveOnTargetButtonVisible = false;
        private bool _IsChangeFileBtnVisible = false;
        private bool _IsReadBtnVisible = false;
        private bool _IsWriteBtnVisible = false;
        private bool _IsOperationMenuVisible = false;
        private bool _IsFirmwareBtnVisible = false;
        private bool _isLoginFormVisible = false;
        private bool _sentWithoutPersist = false;
        private AuthorizationLevel _selectedAuthorizationLevel = AuthorizationLevel.None;
        private string _userName;
        /// <summary>
        /// Set only by DevTypeSelected. Until then it holds the enum's default value.
        /// </summary>
        private ActiveDeviceType _devType;
        /// <summary>
        /// The last view published through ViewStateChangedEvent. The read and write paths that
        /// depend on the view compare against it.
        /// </summary>
        private ViewState _viewState;
	    /// <summary>
	    /// Set by DeviceConnected and cleared by DeviceDisconnected. Reads, writes and saves all go
	    /// through it.
	    /// </summary>
	    private Device _connectedDevice;
        /// <summary>
        /// The node selected in the tree. It is not cleared on disconnect.
        /// </summary>
        private Device _device;
        /// <summary>
        /// Follows the connected and disconnected events. The BelteTra and EvtaVex write path tests
        /// _connectedDevice instead.
        /// </summary>
        private bool _isConnected;
        private bool _DeviceChosen = false;
        private Dictionary<Device, ICommunicationChannel> _deviceChannels;
        /// <summary>
        /// Follows A2LFileLoadedEvent and gates reads and writes for the A2L-based device types.
        /// </summary>
        private bool _a2lFileLoaded = false;
        /// <summary>
        /// Assigned in the constructor and afterwards changed only in place by SelectRadioButton.
        /// </summary>
        private List<Boolean> _radBtnSelected;

        #endregion fields
    }
}
