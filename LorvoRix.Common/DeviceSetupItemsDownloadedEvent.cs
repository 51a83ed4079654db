using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// The setup items were written to the device.
    /// </summary>
    public class DeviceSetupItemsDownloadedEvent : CompositePresentationEvent<Device>
    {
    }
}
