using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceSetup
{
    /// <summary>
    /// The GallaVan device setup view, registered with the container and placed in its region.
    /// </summary>
    public interface IConfigurationView : IView
    {
    }
}
