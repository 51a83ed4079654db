using LorvoRix.Common;
using LorvoRix.Modules.Target.Sdm.Interfaces.EngineSetup;

namespace LorvoRix.Modules.Target.Sdm.ViewModels.EngineSetup
{
    /// <summary>
    /// The engine setup screen model registers through its interfaces and has no state or behaviour
    /// of its own.
    /// </summary>
    public class EngineSetupViewModel : ViewModelBase, IEngineSetupViewModel
    {
    }
}
