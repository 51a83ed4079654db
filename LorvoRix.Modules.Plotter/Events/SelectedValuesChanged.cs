/*
 * Prism event pairing a region id with a list of PlotSymbols; the selector publishes it on OK.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using System.Collections.Generic;
using LorvoRix.Modules.Plotter.PlotSymbols;

namespace LorvoRix.Modules.Plotter.Events
{
    public class SelectedValuesChanged : CompositePresentationEvent<Pair<string,List<PlotSymbol>>>
    {
    }
}
