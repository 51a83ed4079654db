using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The device setup view model, the data context of the device setup view.
    /// </summary>
    public interface IDeviceSetupViewModel : IViewModel
    {
    }
}
