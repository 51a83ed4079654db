using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// The diagnostics page of a DranoTix device.
    /// </summary>
    public interface IDiagnosticsView : IView
    {
    }
}
