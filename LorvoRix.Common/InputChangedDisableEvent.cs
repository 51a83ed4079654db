using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Published when a function is taken off a discrete input.
    /// </summary>
    public class InputChangedDisableEvent : CompositePresentationEvent<InputChanged> { }
}
