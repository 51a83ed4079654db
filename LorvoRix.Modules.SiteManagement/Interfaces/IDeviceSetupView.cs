using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.SiteManagement.Interfaces
{
    /// <summary>
    /// The device setup host view, placed in the site content region.
    /// </summary>
    public interface IDeviceSetupView : IView
    {
    }
}
