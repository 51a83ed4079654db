using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The device operation host view, placed in the site content region.
    /// </summary>
    public interface IDeviceOperationView : IView
    {
    }
}
