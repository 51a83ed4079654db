// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// A region in which at most one view is active: activating a view deactivates the others.
    /// </summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            base.Activate(view);
            foreach (object activeView in ActiveViews.ToList())
            {
                if (activeView != view)
                {
                    Deactivate(activeView);
                }
            }
        }
    }
}
