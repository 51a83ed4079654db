using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// A device node was selected in the site tree.
    /// </summary>
    public class DeviceNodeSelectedEvent : CompositePresentationEvent<Device>
    {
    }
}
