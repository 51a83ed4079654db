using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// A channel connected to a device.
    /// </summary>
    public class DeviceConnectedEvent : CompositePresentationEvent<Device>
    {
    }
}
