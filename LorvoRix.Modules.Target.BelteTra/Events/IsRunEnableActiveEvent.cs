/*
 * Prism event-aggregator event carrying one bool value as payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.BelteTra.Events
{
    public class IsRunEnableActiveEvent : CompositePresentationEvent<bool> { }
}
