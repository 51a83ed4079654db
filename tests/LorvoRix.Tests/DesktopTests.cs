using System;
using System.Collections.Generic;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Desktop.ViewModels;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.SiteManagement.Services;
using LorvoRix.Modules.SiteManagement.ViewModels;
using LorvoRix.Modules.UserAccess;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The desktop program's menu and start page, joined to the services as the program joins them.
    /// </summary>
    public class DesktopTests
    {
        // The Bootstrapper itself cannot be loaded here: its CreateShell override names WPF's
        // DependencyObject. The container gets what its steps register for these view models.
        private readonly UnityContainer _container = new UnityContainer();
        /// <summary>
        /// One aggregator and one region manager serve the container and every view model built
        /// here. What a test publishes therefore reaches the view models, and the regions they
        /// navigate are the ones asserted on.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();
        private readonly RegionManager _regionManager = new RegionManager();

        public DesktopTests()
        {
            _container.RegisterInstance<IEventAggregator>(_events);
            _container.RegisterInstance<IRegionManager>(_regionManager);
            // Registered under a name, so only a resolve that asks for "KnownTypes" gets this
            // list.
            _container.RegisterInstance("KnownTypes", KnownTypes.GetKnownTypes());
            // IAuthentication and ICommunicationService are resolved from the container below, so
            // both modules must be initialised before any test resolves them.
            new UserManagementModule(_container, _regionManager).Initialize();
            new CommunicationModule(_container).Initialize();
        }

        [Fact]
        public void MenuNavigatesToToolSetupAndShowsLoginOrLogoutByLevel()
        {
            Region content = new Region { Name = RegionNames.ContentRegion };
            Region siteContent = new Region { Name = RegionNames.SiteContentRegion };
            // Both regions have to be in the manager before the command runs. The views are added
            // under the names the tool-setup navigation activates, and the asserts look for them
            // among the active views.
            _regionManager.Regions.Add(content);
            _regionManager.Regions.Add(siteContent);
            object siteView = new object(), toolSetupView = new object();
            content.Add(siteView, "SiteView");
            siteContent.Add(toolSetupView, "ToolSetupView");
            MenuViewModel menu = new MenuViewModel(_container, _regionManager, _container.Resolve<IAuthentication>(), new ModuleManager(new UnityServiceLocatorAdapter(_container), new ModuleCatalog(), new TextLogger()),
                _events, _container.Resolve<ICommunicationService>(), new ConfigurationService(_events, _container));

            menu.NavigateToToolSetupCommand.Execute(null);
            // Publishing Expert is what shows the logout button, hides login and puts the level's
            // name into the tooltip.
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Expert);

            Assert.Contains(siteView, content.ActiveViews);
            Assert.Contains(toolSetupView, siteContent.ActiveViews);
            // The radio-button flags are indexed by the ViewState value.
            Assert.True(menu.RadBtnSelected[(int)ViewState.Tool]);
            Assert.True(menu.IsLogoutButtonVisible);
            Assert.False(menu.IsLoginButtonVisible);
            Assert.Equal("Logout from Expert mode.", menu.LogoutCommandTooltip);

            // Logging out swaps the two buttons back.
            menu.LogoutCommand.Execute(null);

            Assert.False(menu.IsLogoutButtonVisible);
            Assert.True(menu.IsLoginButtonVisible);
        }

        [Fact]
        public void StartPageWithoutActivationCodeOffersNoFamily()
        {
            // The activation check stays in force: without a code no device family can be chosen.
            ConfigurationService configurationService = new ConfigurationService(_events, _container);
            ICommunicationService communicationService = _container.Resolve<ICommunicationService>();
            List<string> messages = new List<string>();
            // Subscribed before the start page exists, as its constructor posts the message.
            // Keeping the subscriber reference alive stops the lambda from being held only weakly
            // and collected.
            _events.GetEvent<StatusbarMessageEvent>().Subscribe(m => messages.Add(m.Message), ThreadOption.PublisherThread, true, null);

            StartPageViewModel startPage = new StartPageViewModel(_container, _events, communicationService, _regionManager, configurationService);

            Assert.Contains("Activation Code Missing", messages);
            Assert.False(startPage.JalraNiaVisibility || startPage.PelreVan3PlusVisibility || startPage.EvtaVexVisibility || startPage.BelteTraVisibility
                || startPage.GallaVanVisibility || startPage.SdmVisibility || startPage.DranoTixSlaveVisibility || startPage.DranoTixStandAloneVisibility);
        }
    }
}
