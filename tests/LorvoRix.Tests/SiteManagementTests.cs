using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CcpDriver;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.SiteManagement.Interfaces;
using LorvoRix.Modules.SiteManagement.Services;
using LorvoRix.Modules.SiteManagement.ViewModels;
using LorvoRix.Modules.Common.DranoTix.Interfaces.EngineSetup;
using LorvoRix.Modules.Target.JalraNia;
using LorvoRix.Modules.Target.JalraNia.Configuration;
using LorvoRix.Modules.Target.JalraNia.Entities;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;
using DranoTixStandAloneModule = LorvoRix.Modules.Target.DranoTixStandAlone.DranoTixStandAloneModule;
using DranoTixStandAloneEngineSetup = LorvoRix.Modules.Target.DranoTixStandAlone.Configuration.EngineSetup;
using JalraNiaSetupView = LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup.IConfigurationView;
using BelteTraSetup = LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Tests
{
    /// <summary>
    /// Site management as the modules join it: the ConfigurationService on the JalraNia default
    /// site that its ConfigCreator writes, the tool setup and the site navigation on the real
    /// CommunicationService against the CAN/CCP driver stand-in. The views need WPF; the regions
    /// are the Prism stand-in's, held by a plain region manager.
    /// </summary>
    [Collection("CcpDriver")]
    public class SiteManagementTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own container,
        /// aggregator and service.
        /// </summary>
        private readonly UnityContainer _container = new UnityContainer();
        private readonly EventAggregator _events = new EventAggregator();
        private readonly IConfigurationService _configuration;
        private readonly ICommunicationService _communication;
        /// <summary>
        /// Built by concatenation, so SerialDeviceHarness.OutputPath must end with a path separator
        /// for this to name the file the ConfigCreator writes.
        /// </summary>
        private readonly string _siteFile = SerialDeviceHarness.OutputPath + "Configuration\\JalraNia\\JalraNia.xml";
        /// <summary>
        /// Set by the SiteLoadedEvent subscription in the constructor; stays null until the service
        /// publishes a site.
        /// </summary>
        private Site _loadedSite;

        public SiteManagementTests()
        {
            CcpDriverStub.Reset();
            // Writes the default configuration files under OutputPath before the service is
            // registered, so _siteFile and the JalraNia target configuration exist for every test.
            new ConfigCreator { Path = SerialDeviceHarness.OutputPath }.Execute();
            _configuration = TargetSite.Register(_container, _events);
            // JalraNiaModule.Initialize runs these after adding its views (WPF).
            JalraNiaModule module = new JalraNiaModule(_container);
            // Private instance methods are called by reflection; if either is renamed, GetMethod
            // returns null and Invoke throws a NullReferenceException. Known types are added
            // before the views are mapped.
            typeof(JalraNiaModule).GetMethod("AddKnownTypes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
            typeof(JalraNiaModule).GetMethod("MapViews", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
            // Both communication modules register into the same container, and the service is
            // resolved from it only after both have been initialized.
            new CommunicationModule(_container).Initialize();
            new MfcCanCcpModule(_container).Initialize();
            _communication = _container.Resolve<ICommunicationService>();
            // keepSubscriberReferenceAlive is true so Prism keeps the lambda alive, and
            // PublisherThread sets _loadedSite synchronously inside Publish, before
            // LoadSiteFromFile returns.
            _events.GetEvent<SiteLoadedEvent>().Subscribe(s => _loadedSite = s, ThreadOption.PublisherThread, true, null);
        }

        /// <summary>Points the device's CAN/CCP node at an A2L file describing all its symbols.</summary>
        private static void GiveA2lFile(Device device)
        {
            // A fixed name in the temp folder, so each call overwrites the same file.
            string a2lFile = Path.Combine(Path.GetTempPath(), "SiteManagementTests.a2l");
            // Writes one CHARACTERISTIC line per target symbol name of a fresh CanCcp dictionary;
            // Distinct drops repeats, so two keys naming one symbol give a single line.
            File.WriteAllLines(a2lFile, new CanCcp().SymbolDictionary.Values.Select(s => "/begin CHARACTERISTIC " + s.TargetSymbolName).Distinct());
            ((CanCcpProtocol)device.DefaultProtocol).A2lFile = a2lFile;
        }

        [Fact]
        public void SiteIsLoadedSavedAndReadBackWithItsTargetConfiguration()
        {
            // The loaded site arrives through SiteLoadedEvent, and DeviceOf takes the first object
            // of its first object, whose parent must be the site's engine.
            _configuration.LoadSiteFromFile(_siteFile);
            Device device = TargetSite.DeviceOf(_loadedSite);
            Assert.IsType<JalraNiaDevice>(device);
            Assert.Same(_loadedSite.SiteObjects[0], device.Parent);

            // GetTempFileName creates an empty file, which SaveSiteToFile then fills with the
            // current site.
            string deviceFile = Path.GetTempFileName();
            _configuration.SaveSiteToFile(deviceFile);
            // Reading the saved file back as a device checks that its id and SkipReadDialog
            // survive. It also checks that its parent chain reaches the site: device, engine,
            // site.
            Device saved = ((ConfigurationService)_configuration).LoadDeviceFromFile(deviceFile);
            Assert.IsType<JalraNiaDevice>(saved);
            Assert.Equal(device.Id, saved.Id);
            Assert.True(saved.SkipReadDialog);
            Assert.Same(saved.Parent.Parent, saved.Site);

            TargetConfiguration target = _configuration.GetTargetConfiguration(ProtocolType.CanCcp, "JalraNia");
            CanCcp symbols = Assert.IsType<CanCcp>(target.DeviceConfigurations["JalraNia"]);
            string offsetName = symbols.SymbolDictionary["Offset1"].TargetSymbolName;
            // The edit goes into the target configuration file under OutputPath, which later code
            // in this and other tests reads.
            symbols.SymbolDictionary["Offset1"].TargetSymbolName = offsetName + "_Edited";
            ((ConfigurationService)_configuration).SaveTargetConfiguration(target, ProtocolType.CanCcp, "JalraNia");
            // readBack is a fresh read of the file taken while the edited name is on disk.
            TargetConfiguration readBack = _configuration.GetTargetConfiguration(ProtocolType.CanCcp, "JalraNia");
            // The original name is restored and saved before asserting, so a failed assertion
            // still leaves the file as the ConfigCreator wrote it.
            symbols.SymbolDictionary["Offset1"].TargetSymbolName = offsetName;
            ((ConfigurationService)_configuration).SaveTargetConfiguration(target, ProtocolType.CanCcp, "JalraNia");
            // The assertion runs after target was reset, so it passes only if readBack is a
            // separate object holding the edited name from disk.
            Assert.Equal(offsetName + "_Edited", readBack.DeviceConfigurations["JalraNia"].SymbolDictionary["Offset1"].TargetSymbolName);
        }

        [Fact]
        public void MissingFilesThrowAndLoadNothing()
        {
            // The missing site file must throw before any SiteLoadedEvent is published, so
            // _loadedSite stays null.
            Assert.Throws<FileNotFoundException>(() => _configuration.LoadSiteFromFile(SerialDeviceHarness.OutputPath + "Configuration\\JalraNia\\Missing.xml"));
            Assert.Null(_loadedSite);
            // An unknown target name has no folder under Configuration, so the lookup fails on the
            // directory rather than on the file.
            Assert.Throws<DirectoryNotFoundException>(() => _configuration.GetTargetConfiguration(ProtocolType.CanCcp, "NoSuchTarget"));
        }

        [Fact]
        public void ToolSettingsGiveThePortAndProtocolOnlyForCanCcpOverUsb()
        {
            // The default tool settings give a USB port at 115200 baud and a CAN/CCP protocol.
            Assert.Equal(Baudrate.Baudrate115200, Assert.IsType<UsbPort>(_configuration.GetPort()).Baudrate);
            Assert.IsType<CanCcpProtocol>(_configuration.GetProtocol());

            // GetToolSettings returns the live settings object, so changing its protocol type here
            // changes what GetProtocol returns next.
            _configuration.GetToolSettings().ProtocolType = ProtocolType.Modbus;
            Assert.Null(_configuration.GetProtocol());
        }

        [Fact]
        public void ToolSetupStoresCanSettingsOnTheDeviceAndConnectsDisconnectsAndRetries()
        {
            // The view model is built before the site loads, so the device whose port it changes
            // reaches it through the SiteLoadedEvent.
            ToolSetupViewModel toolSetup = new ToolSetupViewModel(_events, _communication, _configuration);
            Assert.Same(_configuration.GetToolSettings(), toolSetup.Settings);
            _configuration.LoadSiteFromFile(_siteFile);
            Device device = TargetSite.DeviceOf(_loadedSite);
            UsbPort port = (UsbPort)device.DefaultPort;
            // Without the A2L file, connecting publishes an error instead of opening a channel, as
            // ConnectWithoutA2lFilePublishesTheErrorInsteadOfThrowing shows.
            GiveA2lFile(device);

            // The command takes the enum member's name as a string, here "K250", and stores the
            // parsed value on the device's USB port.
            toolSetup.BaudrateSelectedCommand.Execute(Baudrate.K250.ToString());
            toolSetup.SelectedCanChannel = CommunicationDeviceChannel.Channel2;
            Assert.Equal(Baudrate.K250, port.Baudrate);
            Assert.Equal(CommunicationDeviceChannel.Channel2, port.Channel);

            // Connect opens exactly one channel, bound to the loaded device.
            toolSetup.ConnectCommand.Execute(null);
            ICommunicationChannel channel = Assert.Single(_communication.GetOpenChannels());
            Assert.Same(device, channel.GetConnectedDevice());

            toolSetup.DisconnectCommand.Execute(null);
            Assert.Empty(_communication.GetOpenChannels());

            // Retry after a disconnect opens one channel again to the same device, not a second
            // one beside an old one.
            toolSetup.RetryConnectionCommand.Execute(null);
            Assert.Same(device, Assert.Single(_communication.GetOpenChannels()).GetConnectedDevice());
        }

        [Fact]
        public void ChoosingCanCcpMakesTheCanNodeAndItsUsbPortTheDevicesDefaults()
        {
            ToolSetupViewModel toolSetup = new ToolSetupViewModel(_events, _communication, _configuration);
            Site site = new Site();
            // The site is built by hand and published directly, so the view model learns of the
            // device without the ConfigurationService.
            Engine engine = BelteTraSetup.EngineSetup.Create();
            Device device = BelteTraSetup.DeviceSetup.Create("BelteTra", engine);
            site.AddSiteObject(engine);
            engine.AddSiteObject(device);
            _events.GetEvent<SiteLoadedEvent>().Publish(site);
            // A BelteTra device starts on Modbus serial, so the switch asserted below comes from
            // CanCcpSelected alone.
            Assert.IsType<ModbusSerialProtocol>(device.DefaultProtocol);

            toolSetup.CanCcpSelected = true;

            Assert.IsType<CanCcpProtocol>(device.DefaultProtocol);
            Assert.IsType<UsbPort>(device.DefaultPort);
        }

        [Fact]
        public void ConnectWithoutA2lFilePublishesTheErrorInsteadOfThrowing()
        {
            ToolSetupViewModel toolSetup = new ToolSetupViewModel(_events, _communication, _configuration);
            List<CommunicationException> errors = new List<CommunicationException>();
            // PublisherThread fills the list synchronously while ConnectCommand runs, so it can be
            // checked right after Execute.
            _events.GetEvent<CommunicationExceptionEvent>().Subscribe(errors.Add, ThreadOption.PublisherThread, true, null);
            _configuration.LoadSiteFromFile(_siteFile);

            toolSetup.ConnectCommand.Execute(null);

            Assert.IsType<A2LFileExceptionException>(Assert.Single(errors));
            Assert.Empty(_communication.GetOpenChannels());
        }

        [Fact]
        public void LoadedSiteSelectsItsDeviceAndSwitchesTheDeviceViews()
        {
            TestRegionManager regions = new TestRegionManager();
            SetupHostView setupHost = new SetupHostView();
            OperationHostView operationHost = new OperationHostView();
            // TestRegionManager.Add activates each view in turn. SiteContentRegion is
            // single-active, so activating operationHost leaves setupHost inactive.
            regions.Add(RegionNames.SiteContentRegion, Tuple.Create<object, string>(setupHost, "DeviceSetupView"), Tuple.Create<object, string>(operationHost, "DeviceOperationView"));
            IRegion siteContent = regions.Regions[RegionNames.SiteContentRegion];
            // As the Bootstrapper leaves them after the modules are initialized.
            siteContent.Deactivate(setupHost);
            // Both hosts end up inactive, so any host active later was activated by the navigation
            // view model.
            siteContent.Deactivate(operationHost);
            JalraNiaConfigurationView configurationView = new JalraNiaConfigurationView();
            OtherTargetView otherView = new OtherTargetView();
            // The JalraNia configuration region is a plain Region, so both views start active.
            // Only the device's own configuration view should remain active after loading.
            regions.Add(RegionNames.DeviceSetupConfigurationJalraNiaRegion, Tuple.Create<object, string>(configurationView, null), Tuple.Create<object, string>(otherView, null));
            SiteNavigationViewModel navigation = new SiteNavigationViewModel(regions, _events, _communication, _configuration, _container);
            Device selected = null;
            _events.GetEvent<DeviceNodeSelectedEvent>().Subscribe(d => selected = d, ThreadOption.PublisherThread, true, null);

            // Setup state is published before the site loads, so the setup host, not the operation
            // host, is shown for the selected device.
            _events.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Setup);
            // Loaded as the menu's load command does: choosing a family's default configuration
            // on the start page stays behind its activation check.
            _configuration.LoadSiteFromFile(_siteFile);

            Assert.Equal("JalraNia", navigation.Site.Name);
            // SiteRoot holds the loaded site as its only element.
            Assert.Same(navigation.Site, Assert.Single(navigation.SiteRoot));
            Assert.Same(TargetSite.DeviceOf(navigation.Site), selected);
            IRegion setupRegion = regions.Regions[RegionNames.DeviceSetupConfigurationJalraNiaRegion];
            Assert.True(setupRegion.ActiveViews.Contains(configurationView));
            Assert.False(setupRegion.ActiveViews.Contains(otherView));
            Assert.True(siteContent.ActiveViews.Contains(setupHost));
            Assert.False(siteContent.ActiveViews.Contains(operationHost));

            // Switching to operation shows the operation host and opens the device's channel.
            GiveA2lFile(selected);
            _events.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Operation);
            Assert.True(siteContent.ActiveViews.Contains(operationHost));
            Assert.Same(selected, Assert.Single(_communication.GetOpenChannels()).GetConnectedDevice());
        }

        [Fact]
        public void SelectedEngineShowsItsPageWithItsMappedViewsAndClearingTheSelectionHidesThePages()
        {
            TestRegionManager regions = new TestRegionManager();
            OtherTargetView deviceSetup = new OtherTargetView(), engineSetup = new OtherTargetView();
            // Five named pages go into the single-active SiteContentRegion; after these adds only
            // the last one activated, EngineOperationView, is active.
            regions.Add(RegionNames.SiteContentRegion, Tuple.Create<object, string>(deviceSetup, "DeviceSetupView"), Tuple.Create<object, string>(new OtherTargetView(), "DeviceOperationView"),
                Tuple.Create<object, string>(new OtherTargetView(), "SiteSetupView"), Tuple.Create<object, string>(engineSetup, "EngineSetupView"), Tuple.Create<object, string>(new OtherTargetView(), "EngineOperationView"));
            TypeScreen typeView = new TypeScreen();
            OtherTargetView otherView = new OtherTargetView();
            regions.Add(RegionNames.EngineSetupRegion, Tuple.Create<object, string>(typeView, null), Tuple.Create<object, string>(otherView, null));
            DranoTixStandAloneModule module = new DranoTixStandAloneModule(_container);
            // Maps the DranoTix engine views by reflection, as in the constructor, so navigation
            // can find the type view for this engine.
            typeof(DranoTixStandAloneModule).GetMethod("MapViews", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
            SiteNavigationViewModel navigation = new SiteNavigationViewModel(regions, _events, _communication, _configuration, _container);
            // TypeViewModel, which takes the engine from this event, builds WPF collection views.
            Engine selected = null;
            _events.GetEvent<EngineNodeSelectedEvent>().Subscribe(e => selected = e, ThreadOption.PublisherThread, true, null);
            _events.GetEvent<ViewStateChangedEvent>().Publish(ViewState.Setup);
            Engine engine = DranoTixStandAloneEngineSetup.Create();

            // Navigating to an engine publishes EngineNodeSelectedEvent and activates the engine
            // setup page and the engine's mapped view in EngineSetupRegion.
            navigation.Navigate(engine);

            Assert.Same(engine, selected);
            IRegion engineRegion = regions.Regions[RegionNames.EngineSetupRegion];
            Assert.True(engineRegion.ActiveViews.Contains(typeView));
            Assert.False(engineRegion.ActiveViews.Contains(otherView));
            IRegion siteContent = regions.Regions[RegionNames.SiteContentRegion];
            Assert.Same(engineSetup, Assert.Single(siteContent.ActiveViews));

            // Navigating to null selects nothing, and no page is left active in SiteContentRegion.
            navigation.Navigate(null);
            Assert.Empty(siteContent.ActiveViews);
        }

        [Fact]
        public void ReloadOfTheConnectedDevicesSiteKeepsTheCurrentTree()
        {
            SiteNavigationViewModel navigation = new SiteNavigationViewModel(new TestRegionManager(), _events, _communication, _configuration, _container);
            _configuration.LoadSiteFromFile(_siteFile);
            Site first = _loadedSite;
            // Replaces the navigation tree with a new, empty configuration that is not the loaded
            // site.
            navigation.NavigateToNewConfigurationCommand.Execute(null);
            Site newSite = navigation.Site;
            Assert.NotSame(first, newSite);

            // A connected-device event for the first site's device, followed by a reload of that
            // site, must not replace the newer tree.
            _events.GetEvent<DeviceConnectedEvent>().Publish(TargetSite.DeviceOf(first));
            _events.GetEvent<SiteLoadedEvent>().Publish(first);

            Assert.Same(newSite, navigation.Site);
        }

        #region Views and region manager

        private class SetupHostView : IDeviceSetupView
        {
            public IViewModel ViewModel { get; set; }
        }

        private class OperationHostView : IDeviceOperationView
        {
            public IViewModel ViewModel { get; set; }
        }

        private class JalraNiaConfigurationView : JalraNiaSetupView
        {
            public IViewModel ViewModel { get; set; }
        }

        private class OtherTargetView : IView
        {
            public IViewModel ViewModel { get; set; }
        }

        private class TypeScreen : ITypeView
        {
            public IViewModel ViewModel { get; set; }
        }

        /// <summary>Holds regions as the Shell's would after their views were added and activated.</summary>
        private class TestRegionManager : IRegionManager, IRegionCollection
        {
            private readonly Dictionary<string, IRegion> _regions = new Dictionary<string, IRegion>();

            public TestRegionManager()
            {
                // Plain regions let several views be active at once.
                foreach (string name in new[] { RegionNames.ContentRegion, RegionNames.EngineSetupRegion,
                    RegionNames.DeviceSetupConfigurationJalraNiaRegion, RegionNames.DeviceOperationOverviewJalraNiaRegion })
                {
                    Add(new Region { Name = name });
                }
                // Hosted by a ContentControl: one page at a time.
                Add(new SingleActiveRegion { Name = RegionNames.SiteContentRegion });
                // The start page is added to ContentRegion under its name but is not activated.
                _regions[RegionNames.ContentRegion].Add(new object(), "StartPageView");
            }

            /// <summary>
            /// Each view is added under its name and then activated. In a single-active region the
            /// last view passed stays active. An unknown region name throws KeyNotFoundException.
            /// </summary>
            public void Add(string name, params Tuple<object, string>[] views)
            {
                IRegion region = _regions[name];
                foreach (Tuple<object, string> view in views)
                {
                    region.Add(view.Item1, view.Item2);
                    region.Activate(view.Item1);
                }
            }

            /// <summary>
            /// The manager is its own region collection, so Regions[name] and this[name] read the
            /// same dictionary.
            /// </summary>
            public IRegionCollection Regions { get { return this; } }
            public IRegion this[string regionName] { get { return _regions[regionName]; } }
            /// <summary>
            /// Dictionary.Add throws ArgumentException on a repeated region name. Each region gets
            /// this manager as its RegionManager.
            /// </summary>
            public void Add(IRegion region) { _regions.Add(region.Name, region); region.RegionManager = this; }
            public IEnumerator<IRegion> GetEnumerator() { return _regions.Values.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
            /// <summary>
            /// Navigation goes straight to the named region's own RequestNavigate.
            /// </summary>
            public void RequestNavigate(string regionName, Uri source) { _regions[regionName].RequestNavigate(source); }
            /// <summary>
            /// View registration by type is not supported here; views are added as instances
            /// through Add.
            /// </summary>
            public IRegionManager RegisterViewWithRegion(string regionName, Type viewType) { throw new NotSupportedException(); }
        }

        #endregion
    }
}
