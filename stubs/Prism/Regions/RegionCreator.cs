// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Creates the regions declared by RegionManager.RegionName once their host reaches, up its
    /// logical or visual tree, an element carrying a region manager.
    /// </summary>
    internal static class RegionCreator
    {
        private static readonly List<WeakReference> pendingTargets = new List<WeakReference>();

        static RegionCreator()
        {
            RegionCollection.UpdatingRegions += (sender, e) => CreatePendingRegions();
        }

        internal static void AddPending(DependencyObject target)
        {
            pendingTargets.Add(new WeakReference(target));
            FrameworkElement element = target as FrameworkElement;
            if (element != null)
            {
                element.Loaded += (sender, e) => CreatePendingRegions();
            }
            CreatePendingRegions();
        }

        internal static void CreatePendingRegions()
        {
            foreach (WeakReference reference in pendingTargets.ToList())
            {
                DependencyObject target = (DependencyObject)reference.Target;
                if (!pendingTargets.Contains(reference))
                {
                    continue;
                }
                if (target == null)
                {
                    pendingTargets.Remove(reference);
                    continue;
                }
                IRegionManager regionManager = FindRegionManager(target);
                if (regionManager != null)
                {
                    pendingTargets.Remove(reference);
                    CreateRegion(target, regionManager);
                }
            }
        }

        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            while (element != null)
            {
                IRegionManager regionManager = RegionManager.GetRegionManager(element);
                if (regionManager != null)
                {
                    return regionManager;
                }
                DependencyObject parent = LogicalTreeHelper.GetParent(element);
                if (parent == null && element is Visual)
                {
                    parent = VisualTreeHelper.GetParent(element);
                }
                element = parent;
            }
            return null;
        }

        private static void CreateRegion(DependencyObject target, IRegionManager regionManager)
        {
            IRegionAdapter regionAdapter = ServiceLocator.Current.GetInstance<RegionAdapterMappings>().GetMapping(target.GetType());
            IRegion region = regionAdapter.Initialize(target, RegionManager.GetRegionName(target));
            region.Context = RegionManager.GetRegionContext(target);
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null)
                {
                    foreach (DependencyObject view in e.NewItems.OfType<DependencyObject>())
                    {
                        // The regions a view declares are created once it is added, shown or not.
                        RegionManager.SetRegionManager(view, regionManager);
                        RegionContext.GetObservableContext(view).Value = region.Context;
                    }
                }
            };
            regionManager.Regions.Add(region);
        }
    }
}
