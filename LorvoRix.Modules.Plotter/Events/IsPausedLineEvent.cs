/*
 * Prism event whose payload pairs a string key with a boolean flag.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class IsPausedLineEvent : CompositePresentationEvent<Pair<string, bool>>
    {
    }
}
