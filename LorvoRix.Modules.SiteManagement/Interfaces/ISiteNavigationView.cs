using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The site tree view, placed in the site navigation region.
    /// </summary>
    public interface ISiteNavigationView : IView
    {
    }
}
