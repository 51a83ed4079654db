using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// A channel disconnected from its device.
    /// </summary>
    public class DeviceDisconnectedEvent : CompositePresentationEvent<Device>
    {
    }
}
