/*
 * Prism module that registers this module's configuration service, views and view models with the
 * Unity container when it is initialized. It then places views into named regions of the region
 * manager. Initialize must register before adding views, because AddViews resolves the interfaces
 * that RegisterTypes maps.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using LorvoRix.Modules.SiteManagement.Views;
using LorvoRix.Modules.SiteManagement.Interfaces;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Services;
using LorvoRix.Modules.SiteManagement.ViewModels;
using LorvoRix.Common;

namespace LorvoRix.Modules.SiteManagement
{
    /// <summary>
    /// OnDemand means Prism loads this module only when it is asked for, not at startup.
    /// </summary>
    [Module(ModuleName = "SiteManagementModule", OnDemand = true)]
    public class SiteManagementModule : IModule
    {
    
        IUnityContainer _container;
    
        public SiteManagementModule(IUnityContainer container)
        {
          
            _container = container;
        }

        public void Initialize()
        {
            
            this.RegisterTypes();

           
            this.AddViews();
        }

        
        private void RegisterTypes()
        {
            // Singleton lifetime: every resolve of IConfigurationService gets the one instance, so
            // the loaded site and tool settings are shared by all view models that use it.
            _container.RegisterType<IConfigurationService,ConfigurationService>(new ContainerControlledLifetimeManager());
         
            // These mappings use Unity's default transient lifetime, so each resolve creates a new
            // view or view model.
            _container.RegisterType<ISiteView, SiteView>();
            _container.RegisterType<ISiteViewModel, SiteViewModel>();
            _container.RegisterType<ISiteNavigationView, SiteNavigationView>();
            _container.RegisterType<ISiteNavigationViewModel, SiteNavigationViewModel>();
            _container.RegisterType<IDeviceSetupView, DeviceSetupView>();
            _container.RegisterType<IDeviceSetupViewModel, DeviceSetupViewModel>();
            _container.RegisterType<IDeviceOperationView, DeviceOperationView>();
            _container.RegisterType<IDeviceOperationViewModel, DeviceOperationViewModel>();

            _container.RegisterType<IToolSetupView, ToolSetupView>();
            _container.RegisterType<IToolSetupViewModel, ToolSetupViewModel>();
        }

        /*ADDS VIEWS TO CORRESPONDING PRESENTATION REGIONS*/
        private void AddViews()
        {
            RegionManager regionManager = _container.Resolve<RegionManager>();

            IRegion contentRegion = regionManager.Regions[RegionNames.ContentRegion];
            // Each view is added under a string name that identifies it within its region.
            contentRegion.Add(_container.Resolve<ISiteView>(), "SiteView");

            IRegion siteNavigationRegion = regionManager.Regions[RegionNames.SiteNavigationRegion];
            siteNavigationRegion.Add(_container.Resolve<ISiteNavigationView>(), "SiteNavigationView");

            IRegion siteContentRegion = regionManager.Regions[RegionNames.SiteContentRegion];
            // Six views share the site content region; the three resolved by concrete class rely
            // on Unity building concrete types that have no registration.
            siteContentRegion.Add(_container.Resolve<IDeviceSetupView>(), "DeviceSetupView");
            siteContentRegion.Add(_container.Resolve<IDeviceOperationView>(), "DeviceOperationView");
            siteContentRegion.Add(_container.Resolve<IToolSetupView>(), "ToolSetupView");
            siteContentRegion.Add(_container.Resolve<SiteSetupView>(), "SiteSetupView");
            siteContentRegion.Add(_container.Resolve<EngineSetupView>(), "EngineSetupView");
            siteContentRegion.Add(_container.Resolve<EngineOperationView>(), "EngineOperationView");
        } 
    }
}
