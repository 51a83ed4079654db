using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Desktop;
using LorvoRix.Desktop.ViewModels;
using LorvoRix.Modules.Communication.SerialASCII;
using LorvoRix.Modules.SiteManagement.Services;
using LorvoRix.Modules.SiteManagement.ViewModels;
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Items;
using LorvoRix.Modules.UserAccess;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The desktop program: its start up to the steps that need WPF, the menu and the start page.
    /// </summary>
    public class DesktopTests
    {
        // Runs Bootstrapper.Run's steps up to the shell, which needs WPF.
        private class StartSteps : Bootstrapper
        {
            public StartSteps()
            {
                Logger = CreateLogger();
                ModuleCatalog = CreateModuleCatalog();
                ConfigureModuleCatalog();
                Container = CreateContainer();
                ConfigureContainer();
            }

            public ModuleCatalog Catalog
            {
                get { return ModuleCatalog; }
            }
        }

        private readonly StartSteps _start = new StartSteps();
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _events;

        public DesktopTests()
        {
            _container = _start.Container;
            _events = _container.Resolve<IEventAggregator>();
            // The modules that register the services and touch no view.
            IModuleManager moduleManager = _container.Resolve<IModuleManager>();
            foreach (string module in new[] { "UserManagementModule", "CommunicationModule", "MfcCanCcpModule", "SerialASCIIModule" })
            {
                moduleManager.LoadModule(module);
            }
        }

        [Fact]
        public void StartListsEveryModuleToInitializeAndRegistersTheServices()
        {
            List<ModuleInfo> modules = _start.Catalog.Modules.ToList();

            Assert.Equal(16, modules.Count);
            Assert.Equal("UserManagementModule", modules[0].ModuleName);
            Assert.All(modules, m => Assert.Equal(InitializationMode.WhenAvailable, m.InitializationMode));
            Assert.All(modules, m => Assert.Equal(m.ModuleName, Type.GetType(m.ModuleType, true).Name));
            Assert.Contains(typeof(Site), _container.Resolve<List<Type>>("KnownTypes"));
            Assert.IsType<AuthenticationService>(_container.Resolve<IAuthentication>());
            Assert.Same(_container.Resolve<ICommunicationService>(), _container.Resolve<ICommunicationService>());
            Assert.IsType<MtaSmcSerialASCIIChannel>(_container.Resolve<ISerialASCIIChannel>());
        }

        [Fact]
        public void MenuNavigatesToToolSetupAndShowsLoginOrLogoutByLevel()
        {
            IRegionManager regionManager = _container.Resolve<IRegionManager>();
            Region content = new Region { Name = RegionNames.ContentRegion };
            Region siteContent = new Region { Name = RegionNames.SiteContentRegion };
            regionManager.Regions.Add(content);
            regionManager.Regions.Add(siteContent);
            object siteView = new object(), toolSetupView = new object();
            content.Add(siteView, "SiteView");
            siteContent.Add(toolSetupView, "ToolSetupView");
            MenuViewModel menu = new MenuViewModel(_container, regionManager, _container.Resolve<IAuthentication>(), _container.Resolve<IModuleManager>(),
                _events, _container.Resolve<ICommunicationService>(), new ConfigurationService(_events, _container));

            menu.NavigateToToolSetupCommand.Execute(null);
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Expert);

            Assert.Contains(siteView, content.ActiveViews);
            Assert.Contains(toolSetupView, siteContent.ActiveViews);
            Assert.True(menu.RadBtnSelected[(int)ViewState.Tool]);
            Assert.True(menu.IsLogoutButtonVisible);
            Assert.False(menu.IsLoginButtonVisible);

            menu.LogoutCommand.Execute(null);

            Assert.False(menu.IsLogoutButtonVisible);
            Assert.True(menu.IsLoginButtonVisible);
        }

        [Fact]
        public void StartPageWithoutActivationCodeOffersNoFamilyAndAChoiceOpensItsDefaultConfiguration()
        {
            // The ConfigCreator writes where the program keeps its configurations: beside the modules.
            string output = Path.GetDirectoryName(typeof(SiteNavigationViewModel).Assembly.Location) + Path.DirectorySeparatorChar;
            new LorvoRix.Modules.Target.JalraNia.Configuration.ConfigCreator { Path = output }.Execute();
            // As the Bootstrapper and JalraNiaModule list them; the module's views need WPF.
            _container.Resolve<List<Type>>("KnownTypes").AddRange(new[] { typeof(JalraNiaEngine), typeof(JalraNiaDevice), typeof(JalraNiaOperationItem),
                typeof(JalraNiaConfigurationItem), typeof(AnalogIOItem), typeof(PositionItem), typeof(MechanicalStopItem) });
            ConfigurationService configurationService = new ConfigurationService(_events, _container);
            ICommunicationService communicationService = _container.Resolve<ICommunicationService>();
            IRegionManager regionManager = _container.Resolve<IRegionManager>();
            SiteNavigationViewModel siteNavigation = new SiteNavigationViewModel(regionManager, _events, communicationService, configurationService, _container);
            List<string> messages = new List<string>();
            Site site = null;
            _events.GetEvent<StatusbarMessageEvent>().Subscribe(m => messages.Add(m.Message), ThreadOption.PublisherThread, true, null);
            _events.GetEvent<SiteLoadedEvent>().Subscribe(s => site = s, ThreadOption.PublisherThread, true, null);

            StartPageViewModel startPage = new StartPageViewModel(_container, _events, communicationService, regionManager, configurationService);

            Assert.Contains("Activation Code Missing", messages);
            Assert.False(startPage.JalraNiaVisibility || startPage.PelreVan3PlusVisibility || startPage.EvtaVexVisibility || startPage.BelteTraVisibility
                || startPage.GallaVanVisibility || startPage.SdmVisibility || startPage.DranoTixSlaveVisibility || startPage.DranoTixStandAloneVisibility);

            startPage.ChooseJalraNiaCommand.Execute(null);

            Assert.Equal("JalraNia", site.Name);
            Assert.IsType<JalraNiaDevice>(site.SiteObjects[0].SiteObjects[0]);
            GC.KeepAlive(siteNavigation);
        }
    }
}
