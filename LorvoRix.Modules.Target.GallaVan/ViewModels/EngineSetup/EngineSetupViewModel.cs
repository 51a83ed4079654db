/*
 * Engine setup view model with no members or constructor logic of its own; it only derives from
 * ViewModelBase and declares IEngineSetupViewModel and IViewModel.
 */
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.GallaVan.Interfaces.EngineSetup;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.EngineSetup
{
    public class EngineSetupViewModel : ViewModelBase, IEngineSetupViewModel, IViewModel
    {
        public EngineSetupViewModel()
        {
        }
    }
}
