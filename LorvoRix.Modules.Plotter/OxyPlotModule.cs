/*
 * Prism module, loaded only on demand, that maps three view types to named regions once the module
 * catalog calls Initialize.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Modules.Plotter.Views;

namespace LorvoRix.Modules.Plotter
{
    [Module(ModuleName = "OxyPlotModule", OnDemand = true)]
    public class OxyPlotModule : IModule
    {
        private readonly IRegionManager regionManager;

        public OxyPlotModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        /// <summary>
        /// Registration only records each view type; the region manager creates the view when the
        /// named region is created, so each name must match a region declared elsewhere.
        /// </summary>
        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("MainRegion", typeof (PlotWindowView));
            regionManager.RegisterViewWithRegion("PlotRegion", typeof (OxyPlotterView));
            regionManager.RegisterViewWithRegion("PlotValuesRegion", typeof(PlotValuesSelecterView));
        }
    }
}
