using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The A2L file of the connected device was loaded (true) or dropped (false).
    /// </summary>
    public class A2LFileLoadedEvent : CompositePresentationEvent<bool>
    {
    }
}
