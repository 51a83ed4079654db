// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// The regions of one region manager, by name.
    /// </summary>
    public class RegionCollection : IRegionCollection
    {
        private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();
        private readonly RegionManager regionManager;

        public RegionCollection(RegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        /// <summary>
        /// Raised before a region is looked up, so regions declared in markup whose host has
        /// meanwhile joined a region manager's tree are created first.
        /// </summary>
        internal static event EventHandler UpdatingRegions;

        public IRegion this[string regionName]
        {
            get
            {
                IRegion region;
                if (!TryGetRegion(regionName, out region))
                {
                    throw new KeyNotFoundException(string.Format(CultureInfo.CurrentCulture, "The region manager holds no region {0}.", regionName));
                }
                return region;
            }
        }

        public void Add(IRegion region)
        {
            regions.Add(region.Name, region);
            region.RegionManager = regionManager;
            regionManager.AddRegisteredViews(region);
        }

        internal bool ContainsRegionWithName(string regionName)
        {
            IRegion region;
            return TryGetRegion(regionName, out region);
        }

        public IEnumerator<IRegion> GetEnumerator()
        {
            return regions.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private bool TryGetRegion(string regionName, out IRegion region)
        {
            EventHandler handler = UpdatingRegions;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            return regions.TryGetValue(regionName, out region);
        }
    }
}
