using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The fault codes of the device were cleared.
    /// </summary>
    public class FaultCodeClearedEvent : CompositePresentationEvent<bool>
    {
    }
}
