/*
 * Published by the selector view model with its region id and true whenever RegionId is set.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class PlotValueSelectedLoadedEvent : CompositePresentationEvent<Pair<string,bool>>
    {
    }
}
