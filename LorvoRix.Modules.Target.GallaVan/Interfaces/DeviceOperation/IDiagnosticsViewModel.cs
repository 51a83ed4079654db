using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the GallaVan diagnostics view.
    /// </summary>
    public interface IDiagnosticsViewModel : IViewModel
    {
    }
}
