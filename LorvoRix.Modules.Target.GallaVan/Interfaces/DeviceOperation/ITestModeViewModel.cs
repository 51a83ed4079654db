using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the GallaVan test mode view.
    /// </summary>
    public interface ITestModeViewModel : IViewModel
    {
    }
}
