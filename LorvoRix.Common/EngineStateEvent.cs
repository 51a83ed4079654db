using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The engine state read from the device changed.
    /// </summary>
    public class EngineStateEvent : CompositePresentationEvent<int>
    {
    }
}
