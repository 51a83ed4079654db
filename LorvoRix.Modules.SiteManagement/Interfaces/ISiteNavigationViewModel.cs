using LorvoRix.Common.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The site tree view model, the data context of the site navigation view; the view hands the
    /// selected node to its navigate command.
    /// </summary>
    public interface ISiteNavigationViewModel : IViewModel
    {
        DelegateCommand<object> NavigateCommand { get; }
    }
}
