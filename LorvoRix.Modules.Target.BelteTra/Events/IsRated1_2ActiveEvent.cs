/*
 * Prism event-aggregator event that publishes a single bool payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.BelteTra.Events
{
    public class IsRated1_2ActiveEvent : CompositePresentationEvent<bool> { }
}
