using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Sdm.Interfaces.EngineSetup
{
    /// <summary>
    /// The Sdm engine setup view, mapped to SdmEngine.
    /// </summary>
    public interface IEngineSetupView : IView
    {
    }
}
