/*
 * Prism event-aggregator event that carries one bool as its payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.BelteTra.Events
{
    public class IsIdleRatedActiveEvent : CompositePresentationEvent<bool> { }
}
