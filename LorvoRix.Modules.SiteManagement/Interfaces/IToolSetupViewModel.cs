using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The tool setup view model, the data context of the tool setup view.
    /// </summary>
    public interface IToolSetupViewModel : IViewModel
    {
    }
}
