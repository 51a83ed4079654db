/*
 * Prism event pairing a string key with an untyped object payload.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class ResetAllLinesEvent : CompositePresentationEvent<Pair<string, object>>
    {
    }
}
