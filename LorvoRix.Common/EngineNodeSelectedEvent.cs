using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// An engine node was selected in the site tree.
    /// </summary>
    public class EngineNodeSelectedEvent : CompositePresentationEvent<Engine>
    {
    }
}
