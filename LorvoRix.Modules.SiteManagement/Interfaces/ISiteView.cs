using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The site view, placed in the content region; it hosts the site navigation and site content regions.
    /// </summary>
    public interface ISiteView : IView
    {
    }
}
