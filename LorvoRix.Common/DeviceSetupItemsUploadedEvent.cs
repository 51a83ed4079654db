using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// The setup items were read from the device.
    /// </summary>
    public class DeviceSetupItemsUploadedEvent : CompositePresentationEvent<Device>
    {
    }
}
