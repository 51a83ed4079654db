using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Published when a function is put on a discrete input.
    /// </summary>
    public class InputChangedEvent : CompositePresentationEvent<InputChanged> { }
}
