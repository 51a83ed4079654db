using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// An item was not found on the device.
    /// </summary>
    public class ItemNotFoundEvent : CompositePresentationEvent<Item>
    {
    }
}
