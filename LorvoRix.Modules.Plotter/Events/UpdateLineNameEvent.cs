/*
 * Prism event pairing a string key with a PlotLine, the same payload as ActiveLineAxisEvent.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Modules.Plotter.PlotSymbols;

namespace LorvoRix.Modules.Plotter.Events
{
    public class UpdateLineNameEvent : CompositePresentationEvent<Pair<string, PlotLine>>
    {
    }
}
