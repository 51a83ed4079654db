using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The GallaVan diagnostics view of device operation, placed in its region.
    /// </summary>
    public interface IDiagnosticsView : IView
    {
    }
}
