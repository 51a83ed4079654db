using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The program went offline.
    /// </summary>
    public class OfflineEvent : CompositePresentationEvent<bool>
    {
    }
}
