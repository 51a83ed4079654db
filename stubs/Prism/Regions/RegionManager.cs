// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections.Generic;
using System.Windows;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Holds the regions and navigates in them. Its attached properties declare regions in markup:
    /// RegionName on a host control, RegionManager on the shell (set by the bootstrapper) and
    /// RegionContext for the views of a region. A host's region is created, through the adapter
    /// mapped to the host's type, once the host is in the tree of an element carrying a region manager.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null, OnRegionManagerChanged));

        public static readonly DependencyProperty RegionContextProperty = DependencyProperty.RegisterAttached(
            "RegionContext", typeof(object), typeof(RegionManager), new PropertyMetadata(null));

        private readonly RegionCollection regions;
        private readonly Dictionary<string, List<Type>> registeredViews = new Dictionary<string, List<Type>>();

        public RegionManager()
        {
            regions = new RegionCollection(this);
        }

        public IRegionCollection Regions
        {
            get { return regions; }
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            Regions[regionName].RequestNavigate(source);
        }

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            List<Type> viewTypes;
            if (!registeredViews.TryGetValue(regionName, out viewTypes))
            {
                viewTypes = new List<Type>();
                registeredViews.Add(regionName, viewTypes);
            }
            viewTypes.Add(viewType);
            if (regions.ContainsRegionWithName(regionName))
            {
                regions[regionName].Add(ServiceLocator.Current.GetInstance(viewType));
            }
            return this;
        }

        /// <summary>
        /// Adds the views registered for the region's name to a region that has just been added.
        /// </summary>
        internal void AddRegisteredViews(IRegion region)
        {
            List<Type> viewTypes;
            if (registeredViews.TryGetValue(region.Name, out viewTypes))
            {
                foreach (Type viewType in viewTypes)
                {
                    region.Add(ServiceLocator.Current.GetInstance(viewType));
                }
            }
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        public static void SetRegionContext(DependencyObject target, object value)
        {
            target.SetValue(RegionContextProperty, value);
        }

        public static object GetRegionContext(DependencyObject target)
        {
            return target.GetValue(RegionContextProperty);
        }

        /// <summary>
        /// Creates the regions declared in markup whose hosts can now reach a region manager.
        /// </summary>
        public static void UpdateRegions()
        {
            RegionCreator.CreatePendingRegions();
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RegionCreator.AddPending(d);
        }

        private static void OnRegionManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RegionCreator.CreatePendingRegions();
        }
    }
}
