/*
 * Prism event-aggregator event whose payload is one bool value.
 */
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.BelteTra.Events
{
    public class IsRaiseInpActiveEvent : CompositePresentationEvent<bool> { }
}
