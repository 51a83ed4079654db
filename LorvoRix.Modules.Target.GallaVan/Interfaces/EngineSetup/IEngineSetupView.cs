using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.EngineSetup
{
    /// <summary>
    /// The engine setup view, mapped to SdmEngine.
    /// </summary>
    public interface IEngineSetupView : IView
    {
    }
}
