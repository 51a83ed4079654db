// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Holds the program's named regions.
    /// </summary>
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        /// <summary>
        /// Shows, in the named region, the view the Uri names (see IRegion.RequestNavigate).
        /// </summary>
        void RequestNavigate(string regionName, Uri source);

        /// <summary>
        /// Adds an instance of viewType, created through the service locator, to the named region
        /// now if it exists, else as soon as it is created.
        /// </summary>
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
    }
}
