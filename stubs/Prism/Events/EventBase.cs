// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Base of all events held by the event aggregator.
    /// </summary>
    public abstract class EventBase
    {
        /// <summary>
        /// Context that ThreadOption.UIThread subscribers are called on; null delivers them directly.
        /// </summary>
        public SynchronizationContext SynchronizationContext { get; set; }
    }
}
