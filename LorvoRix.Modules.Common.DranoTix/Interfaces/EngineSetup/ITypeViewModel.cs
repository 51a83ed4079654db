using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.EngineSetup
{
    /// <summary>
    /// View model behind the DranoTix engine type page.
    /// </summary>
    public interface ITypeViewModel : IViewModel
    {
    }
}
