/*
 * Prism event whose payload pairs a string key with a PlotLine description.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Modules.Plotter.PlotSymbols;

namespace LorvoRix.Modules.Plotter.Events
{
    public class AddPlotLineEvent : CompositePresentationEvent<Pair<string,PlotLine>>
    {
    }
}
