/*
 * Prism event whose payload pairs a string key with an untyped object.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class RemoveAllPlotLinesEvent : CompositePresentationEvent<Pair<string,object>>
    {
    }
}
