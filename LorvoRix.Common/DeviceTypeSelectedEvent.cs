using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The type of the active device changed.
    /// </summary>
    public class DeviceTypeSelectedEvent : CompositePresentationEvent<ActiveDeviceType>
    {
    }
}
