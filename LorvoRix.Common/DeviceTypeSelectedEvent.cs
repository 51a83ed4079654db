using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// The type of the active device changed.
    /// </summary>
    public class DeviceTypeSelectedEvent : CompositePresentationEvent<ActiveDeviceType>
    {
    }
}
