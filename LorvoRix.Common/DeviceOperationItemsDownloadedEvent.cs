using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// The operation items were written to the device.
    /// </summary>
    public class DeviceOperationItemsDownloadedEvent : CompositePresentationEvent<Device>
    {
    }
}
