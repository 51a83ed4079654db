/*
 * Prism module, loaded only on demand, that registers the info-point view and view model with the
 * Unity container in Initialize. It then resolves a view instance and adds it to the site content
 * region under the name InfoPointView.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.InfoPoint.Interfaces;
using LorvoRix.Modules.InfoPoint.Views;
using LorvoRix.Modules.InfoPoint.ViewModels;

namespace LorvoRix.Modules.InfoPoint
{
    [Module(ModuleName = "InfoPointModule", OnDemand = true)]    
    public class InfoPointModule : IModule
    {
        private IUnityContainer _container;

        public InfoPointModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // Both registrations come before the Resolve below, so the view can be built from
            // them.
            _container.RegisterType<IInfoPointView, InfoPointView>();
            _container.RegisterType<IInfoPointViewModel, InfoPointViewModel>();
            RegionManager regionManager = _container.Resolve<RegionManager>();
            IRegion siteContentRegion = regionManager.Regions[RegionNames.SiteContentRegion];
            siteContentRegion.Add(_container.Resolve<IInfoPointView>(), "InfoPointView");
        }
    }
}
