/*
 * Prism event pairing a region id with a Device; the selector view model builds its available
 * values from it.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Common.Entities;

namespace LorvoRix.Modules.Plotter.Events
{
    public class LoadDeviceUsedInPlotEvent : CompositePresentationEvent<Pair<string, Device>>
    {
    }
}
