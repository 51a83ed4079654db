using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Interfaces.EngineSetup
{
    /// <summary>
    /// The view model behind the Sdm engine setup view.
    /// </summary>
    public interface IEngineSetupViewModel : IViewModel
    {
    }
}
