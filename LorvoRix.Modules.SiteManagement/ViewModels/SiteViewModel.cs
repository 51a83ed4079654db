/*
 * Empty view model: it derives from ViewModelBase, implements ISiteViewModel, and its
 * parameterless constructor does nothing.
 */
using Microsoft.Practices.Prism.Regions;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.RegionAdapters;
using LorvoRix.Modules.SiteManagement.Interfaces;

namespace LorvoRix.Modules.SiteManagement.ViewModels
{
    public class SiteViewModel : ViewModelBase, ISiteViewModel
    {
        public SiteViewModel()
        {
        }
    }
}
