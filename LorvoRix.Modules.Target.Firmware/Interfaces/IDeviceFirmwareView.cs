using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Firmware.Interfaces
{
    /// <summary>
    /// The firmware download view, registered with the container and placed in the site content region.
    /// </summary>
    public interface IDeviceFirmwareView : IView
    {
    }
}
