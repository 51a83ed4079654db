/*
 * Adds the change comparer's view and view model to the Unity container when Prism initializes the
 * module, then places one view instance into the site content region.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.ChangeComparer.Interfaces;
using LorvoRix.Modules.ChangeComparer.ViewModels;
using LorvoRix.Modules.ChangeComparer.Views;

namespace LorvoRix.Modules.ChangeComparer
{
    /// <summary>
    /// OnDemand = true means Prism loads this module only when it is requested, not at application
    /// startup.
    /// </summary>
    [Module(ModuleName = "ChangeComparerModule", OnDemand = true)]
    public class ChangeComparerModule : IModule
    {
        // Instance variables
        IUnityContainer _container;


        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeComparerModule(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Initialization
        /// </summary>
        public void Initialize()
        {
            // Both registrations must come before the Resolve below, which builds ChangeView and,
            // through its constructor, a ChangeViewModel.
            _container.RegisterType<IChangeView, ChangeView>();
            _container.RegisterType<IChangeViewModel, ChangeViewModel>();

            RegionManager rm = _container.Resolve<RegionManager>();
            IRegion region = rm.Regions[RegionNames.SiteContentRegion];
            region.Add(_container.Resolve<IChangeView>(), "ChangeView");
        }
    }
}
