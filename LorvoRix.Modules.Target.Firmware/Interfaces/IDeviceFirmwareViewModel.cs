using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Target.Firmware.Interfaces
{
    /// <summary>
    /// The firmware download view model, the data context of its view.
    /// </summary>
    public interface IDeviceFirmwareViewModel : IViewModel
    {
    }
}
