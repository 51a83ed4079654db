/*
 * Drives the Prism/Unity startup sequence for the desktop application and then relays
 * application-level events. UnityBootstrapper.Run calls the overrides in a fixed order: the module
 * catalog is filled, the container receives the menu, status bar and start page registrations plus
 * the known-types list, the StackPanel region adapter is mapped, the Shell window is created and
 * shown, and finally modules are initialized and the fixed views are placed in their regions. Only
 * in that last step is the event aggregator fetched, error events subscribed and
 * InitModulesDoneEvent published, so the public App methods depend on startup having completed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Desktop.Interfaces;
using LorvoRix.Desktop.View;
using LorvoRix.Desktop.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Prism.Logging;
using Unity;
using Unity.Lifetime;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Common.RegionAdapters;
using log4net;
using LanguageStrings = LorvoRix.Common.Resources.LanguageStrings;

namespace LorvoRix.Desktop
{
    public class Bootstrapper : UnityBootstrapper
    {

        /// <summary>
        /// Stays null until InitializeErrorHandler runs near the end of InitializeModules; every
        /// handler and App method below reads it.
        /// </summary>
        private IEventAggregator eventAggregator;
        protected override DependencyObject CreateShell()
        {
            // Resolving through the container lets Unity inject the Shell's constructor
            // dependencies.
            return Container.Resolve<Shell>();
        }

        protected override void InitializeShell()
        {
            base.InitializeShell();
            // The cast requires the Shell to be a Window; making it MainWindow ties application
            // shutdown behaviour to it.
            Application.Current.MainWindow = (Window)this.Shell;
            Application.Current.MainWindow.Show();
        }


        protected override void ConfigureContainer()
        {
            // The base call registers Prism's own services, which later resolves such as the
            // region adapter and RegionManager need.
            base.ConfigureContainer();
            InitMenu();

            List<Type> knownTypes = new List<Type>();
            // The types are copied into a fresh list and registered as a single
            // container-controlled instance under the name "KnownTypes", so consumers must resolve
            // it with that name.
            knownTypes.AddRange(KnownTypes.GetKnownTypes());
            Container.RegisterInstance<List<Type>>("KnownTypes", knownTypes, new ContainerControlledLifetimeManager());
        }

        protected override void ConfigureModuleCatalog()
        {
            // Every module below is added with its simple type name as ModuleName and
            // WhenAvailable mode, so InitializeModules loads it at startup without anyone
            // requesting it; module names must stay unique within the catalog.
            base.ConfigureModuleCatalog();

            Type userManagementModuleType = typeof(Modules.UserAccess.UserManagementModule);
            // AssemblyQualifiedName lets Prism load the type by name, while typeof keeps each
            // module assembly a compile-time reference.
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = userManagementModuleType.Name,
                ModuleType = userManagementModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });


            Type communicationModuleType = typeof(Modules.Communication.CommunicationModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = communicationModuleType.Name,
                ModuleType = communicationModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type communicationMFC_CAN_CCPModuleType = typeof(Modules.Communication.MfcCanCcp.MfcCanCcpModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = communicationMFC_CAN_CCPModuleType.Name,
                ModuleType = communicationMFC_CAN_CCPModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type communicationSerialASCIIModuleType = typeof(Modules.Communication.SerialASCII.SerialASCIIModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = communicationSerialASCIIModuleType.Name,
                ModuleType = communicationSerialASCIIModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type siteManagementModuleType = typeof(Modules.SiteManagement.SiteManagementModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = siteManagementModuleType.Name,
                ModuleType = siteManagementModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });


            Type infopointModuleType = typeof(Modules.InfoPoint.InfoPointModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = infopointModuleType.Name,
                ModuleType = infopointModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type changecomparerModuleType = typeof(Modules.ChangeComparer.ChangeComparerModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = changecomparerModuleType.Name,
                ModuleType = changecomparerModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type dranotixStandAloneModuleType = typeof(Modules.Target.DranoTixStandAlone.DranoTixStandAloneModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = dranotixStandAloneModuleType.Name,
                ModuleType = dranotixStandAloneModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type dranotixModuleType = typeof(Modules.Target.DranoTix.DranoTixModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = dranotixModuleType.Name,
                ModuleType = dranotixModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type sdmModuleType = typeof(Modules.Target.Sdm.SdmModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = sdmModuleType.Name,
                ModuleType = sdmModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type gallaVanModuleType = typeof(Modules.Target.GallaVan.GallaVanModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = gallaVanModuleType.Name,
                ModuleType = gallaVanModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type pelreVan3PlusModuleType = typeof(Modules.Target.PelreVan3Plus.PelreVan3PlusModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = pelreVan3PlusModuleType.Name,
                ModuleType = pelreVan3PlusModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type evtaVexModuleType = typeof(Modules.Target.EvtaVex.EvtaVexModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = evtaVexModuleType.Name,
                ModuleType = evtaVexModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type belteTraModuleType = typeof(Modules.Target.BelteTra.BelteTraModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = belteTraModuleType.Name,
                ModuleType = belteTraModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type jalraNiaModuleType = typeof(Modules.Target.JalraNia.JalraNiaModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = jalraNiaModuleType.Name,
                ModuleType = jalraNiaModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });

            Type firmwareViewsModuleType = typeof(Modules.Target.Firmware.FirmwareViewsModule);
            ModuleCatalog.AddModule(new ModuleInfo()
            {
                ModuleName = firmwareViewsModuleType.Name,
                ModuleType = firmwareViewsModuleType.AssemblyQualifiedName,
                InitializationMode = InitializationMode.WhenAvailable
            });
        }

        private void InitMenu()
        {
            // RegisterType without a lifetime manager gives transient registrations, so each
            // resolve of these interfaces builds a new view or view model.
            Container.RegisterType<IStatusbarView, StatusbarView>()
              .RegisterType<IStatusbarViewModel, StatusbarViewModel>()
              .RegisterType<IStartPageView, StartPageView>()
              .RegisterType<IStartPageViewModel, StartPageViewModel>()
              .RegisterType<IMenuView, MenuView>()
              .RegisterType<IMenuViewModel, MenuViewModel>();
        }

        protected override void InitializeModules()
        {
            // The base call initializes the catalog's modules first, so regions and views they
            // contribute exist before the lookups below.
            base.InitializeModules();
            var regionManager = Container.Resolve<RegionManager>();
           
            // Indexing Regions by name expects the region to be defined by the Shell or a loaded
            // module.
            var statusbarRegion = regionManager.Regions[RegionNames.StatusbarRegion];
            var statusbarView = Container.Resolve<StatusbarView>();
            statusbarRegion.Add(statusbarView);

            var contentRegion = regionManager.Regions[RegionNames.ContentRegion];
            var startPageView = Container.Resolve<StartPageView>();
            contentRegion.Add(startPageView);
            // Navigating to "StartPageView" activates the start page that was just added to the
            // content region.
            regionManager.RequestNavigate(RegionNames.ContentRegion, new Uri("StartPageView", UriKind.Relative));

            var menuRegion = regionManager.Regions[RegionNames.MenuRegion];
            var menuView = Container.Resolve<MenuView>();
            menuRegion.Add(menuView);

            // Get region of letters Device Read/ Write and Operate, then deactivate these Views
            var siteContentRegion = regionManager.Regions[RegionNames.SiteContentRegion];
            // The modules are expected to have added views named "DeviceSetupView" and
            // "DeviceOperationView" to the site content region; both start deactivated.
            var deviceReadWriteView = (IView)siteContentRegion.GetView("DeviceSetupView");
            siteContentRegion.Deactivate( deviceReadWriteView );
             deviceReadWriteView = (IView)siteContentRegion.GetView("DeviceOperationView");
             siteContentRegion.Deactivate(deviceReadWriteView);
                     

             // Must come before the Publish below, because InitializeErrorHandler is what assigns
             // eventAggregator.
             InitializeErrorHandler();

             // Resolving IAuthentication here makes the container construct or fetch it before
             // modules are told initialization is done; the result itself is not used.
             var auth = Container.Resolve<IAuthentication>();

             // The payload is null; subscribers only learn that startup has reached this point.
             eventAggregator.GetEvent<InitModulesDoneEvent>().Publish(null);

        }

        /// <summary>
        /// Turns error events raised anywhere in the application into status bar messages; each
        /// subscription routes to one of the handlers below.
        /// </summary>
        private void InitializeErrorHandler()
        {
            this.eventAggregator = Container.Resolve<IEventAggregator>();
            this.eventAggregator.GetEvent<Common.CommunicationExceptionEvent>().Subscribe(this.OnCommunicationExceptionEvent);
            // The A2L file event is routed to the communication exception handler, so it is
            // reported under the communication-error title.
            this.eventAggregator.GetEvent<Common.A2LFileExceptionExceptionEvent>().Subscribe(this.OnCommunicationExceptionEvent);
            this.eventAggregator.GetEvent<Common.CommunicationLostExceptionEvent>().Subscribe(this.OnCommunicationLostExceptionEvent);
            this.eventAggregator.GetEvent<SymbolNotFoundEvent>().Subscribe(this.OnSymbolNotFoundEvent);
            this.eventAggregator.GetEvent<ItemNotFoundEvent>().Subscribe(this.OnItemNotFoundEvent);
            
        }
        
        /// <summary>
        /// For a symbol named "X" this publishes "Symbols not found for X" with title "Read Items"
        /// at ERROR urgency.
        /// </summary>
        private void OnSymbolNotFoundEvent(Symbol symbol)
        {
            this.eventAggregator.GetEvent<Common.StatusbarMessageEvent>().Publish(new StatusbarMessage("Symbols not found for " + symbol.Name, "Read Items", Common.Enumerations.UrgencyLevel.ERROR));
        }

        /// <summary>
        /// Uses the same text and title as the symbol case, built from the item's name.
        /// </summary>
        private void OnItemNotFoundEvent(Item item)
        {
            this.eventAggregator.GetEvent<Common.StatusbarMessageEvent>().Publish(new StatusbarMessage("Symbols not found for " + item.Name, "Read Items", Common.Enumerations.UrgencyLevel.ERROR));
        }

        /// <summary>
        /// The exception message becomes the status text; only the title, taken from the language
        /// resources, tells it apart from a lost connection.
        /// </summary>
        private void OnCommunicationExceptionEvent(Common.Exceptions.CommunicationException ex)
        {
            this.eventAggregator.GetEvent<Common.StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, Common.Enumerations.UrgencyLevel.ERROR));
        }

        private void OnCommunicationLostExceptionEvent(Common.Exceptions.CommunicationLostException ex)
        {
            this.eventAggregator.GetEvent<Common.StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message, LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommLostErr, Common.Enumerations.UrgencyLevel.ERROR));
        }

        /// <summary>
        /// Lets a StackPanel in XAML host a Prism region; the adapter is resolved from the
        /// container, which is already configured when Run calls this method.
        /// </summary>
        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings mappings = base.ConfigureRegionAdapterMappings();
            mappings.RegisterMapping(typeof(StackPanel), Container.Resolve<StackPanelRegionAdapter>());
            return mappings;
        }

        /// <summary>
        /// Called from App on exit; publishes true on ProgramExitsEvent so subscribers can react
        /// before the process ends.
        /// </summary>
        public void AppExits()
        {
            this.eventAggregator.GetEvent<ProgramExitsEvent>().Publish(true);
        }

        /// <summary>
        /// Activation and deactivation share ProgramActiveEvent, carrying true here and false in
        /// AppDeactivated.
        /// </summary>
        public void AppActivated()
        {
            this.eventAggregator.GetEvent<ProgramActiveEvent>().Publish(true);
        }

        public void AppDeactivated()
        {
            this.eventAggregator.GetEvent<ProgramActiveEvent>().Publish(false);
        }
    }

}
