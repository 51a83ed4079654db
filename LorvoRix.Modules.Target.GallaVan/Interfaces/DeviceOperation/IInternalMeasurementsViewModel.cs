using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The view model behind the GallaVan internal measurements view.
    /// </summary>
    public interface IInternalMeasurementsViewModel : IViewModel
    {
    }
}
