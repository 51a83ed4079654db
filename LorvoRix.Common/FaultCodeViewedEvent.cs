using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The fault codes were viewed by the user.
    /// </summary>
    public class FaultCodeViewedEvent : CompositePresentationEvent<bool>
    {
    }
}
