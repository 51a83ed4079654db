using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Modules.Plotter.PlotSymbols;

namespace LorvoRix.Modules.Plotter.Events
{
    /// <summary>
    /// Carries a region id and the line whose axis state changed.
    /// </summary>
    public class ActiveLineAxisEvent : CompositePresentationEvent<Pair<string, PlotLine>>
    {
        
    }
}
