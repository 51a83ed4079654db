using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The system mode read from the device changed.
    /// </summary>
    public class SystemModeChangedEvent : CompositePresentationEvent<SystemModeState>
    {
    }
}
