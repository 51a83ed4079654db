using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The site view model, the data context of the site view.
    /// </summary>
    public interface ISiteViewModel : IViewModel
    {
    }
}
