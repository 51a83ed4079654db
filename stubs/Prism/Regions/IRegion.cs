// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// A named place that holds views, some of them active (shown).
    /// </summary>
    public interface IRegion
    {
        string Name { get; set; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        /// <summary>
        /// The context handed to the region's views (RegionContext.GetObservableContext).
        /// </summary>
        object Context { get; set; }

        IRegionManager RegionManager { get; set; }

        void Add(object view);

        void Add(object view, string viewName);

        void Activate(object view);

        void Deactivate(object view);

        /// <summary>
        /// The view added under that name, or null.
        /// </summary>
        object GetView(string viewName);

        void RequestNavigate(Uri source);
    }
}
