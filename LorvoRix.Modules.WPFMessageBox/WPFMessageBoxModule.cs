/*
 * Prism module loaded on demand rather than at startup. Initializing it registers the message box
 * view with the region named MainRegion, so the region manager creates it there.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace LorvoRix.Modules.WPFMessageBox
{
    using Views;
    [Module(ModuleName = "WPFMessageBoxModule", OnDemand = true)]
    public class WPFMessageBoxModule : IModule
    {
        private readonly IRegionManager regionManager;
        public WPFMessageBoxModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }
       
        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("MainRegion", typeof(WPFMessageBoxView));
        }
    }
}
