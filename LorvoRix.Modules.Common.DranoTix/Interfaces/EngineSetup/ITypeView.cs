using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.EngineSetup
{
    /// <summary>
    /// The engine type page of a DranoTix engine.
    /// </summary>
    public interface ITypeView : IView
    {
    }
}
