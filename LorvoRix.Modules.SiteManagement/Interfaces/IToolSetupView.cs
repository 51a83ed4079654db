using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The tool setup view, placed in the site content region.
    /// </summary>
    public interface IToolSetupView : IView
    {
    }
}
