using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceSetup
{
    /// <summary>
    /// The view model behind the GallaVan device setup view.
    /// </summary>
    public interface IConfigurationViewModel : IViewModel
    {
    }
}
