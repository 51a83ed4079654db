using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation
{
    /// <summary>
    /// The GallaVan internal measurements view of device operation, placed in its region.
    /// </summary>
    public interface IInternalMeasurementsView : IView
    {
    }
}
