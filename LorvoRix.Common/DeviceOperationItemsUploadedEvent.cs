using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// The operation items were read from the device.
    /// </summary>
    public class DeviceOperationItemsUploadedEvent : CompositePresentationEvent<Device>
    {
    }
}
