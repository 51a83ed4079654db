using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The device operation view model, the data context of the device operation view.
    /// </summary>
    public interface IDeviceOperationViewModel : IViewModel
    {
    }
}
