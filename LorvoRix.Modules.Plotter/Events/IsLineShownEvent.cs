/*
 * Prism event whose payload pairs a string key with an integer.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class IsLineShownEvent : CompositePresentationEvent<Pair<string, int>>
    {
    }
}
