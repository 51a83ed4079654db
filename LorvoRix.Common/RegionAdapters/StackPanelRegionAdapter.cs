using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;

namespace LorvoRix.Common.RegionAdapters
{
    /// <summary>
    /// Lets a StackPanel host a region: every view added to the region is active and stands in the
    /// panel, in the order the views were added.
    /// </summary>
    public class StackPanelRegionAdapter : RegionAdapterBase<StackPanel>
    {
        protected override void Adapt(IRegion region, StackPanel regionTarget)
        {
            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                // Only Add and Remove reach the panel. Replace, Move and Reset leave Children
                // unchanged.
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    // Each active view is cast to UIElement, so a view of any other type throws
                    // here.
                    foreach (UIElement view in e.NewItems)
                    {
                        regionTarget.Children.Add(view);
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (UIElement view in e.OldItems)
                    {
                        regionTarget.Children.Remove(view);
                    }
                }
            };
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (object view in e.NewItems)
                    {
                        // Activating each new view at once sends it through the ActiveViews
                        // handler above. The panel therefore keeps the order in which views were
                        // added.
                        region.Activate(view);
                    }
                }
            };
        }

        protected override IRegion CreateRegion()
        {
            return new Region();
        }
    }
}
