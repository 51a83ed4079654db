using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.EngineSetup
{
    /// <summary>
    /// The view model behind the engine setup view.
    /// </summary>
    public interface IEngineSetupViewModel : IViewModel
    {
    }
}
