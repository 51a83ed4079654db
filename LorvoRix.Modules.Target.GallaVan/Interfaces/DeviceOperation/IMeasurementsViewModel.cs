using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the GallaVan measurements view.
    /// </summary>
    public interface IMeasurementsViewModel : IViewModel
    {
    }
}
