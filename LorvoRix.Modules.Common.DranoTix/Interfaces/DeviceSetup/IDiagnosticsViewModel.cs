using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup
{
    /// <summary>
    /// View model behind the DranoTix diagnostics page.
    /// </summary>
    public interface IDiagnosticsViewModel : IViewModel
    {
    }
}
