/*
 * Prism event pairing a region id with a list of PlotSymbols; the selector view model copies them
 * into its used values.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using System.Collections.Generic;
using LorvoRix.Modules.Plotter.PlotSymbols;

namespace LorvoRix.Modules.Plotter.Events
{
    public class LoadPrevUsedSelectedValues : CompositePresentationEvent<Pair<string, List<PlotSymbol>>>
    {
    }
}
