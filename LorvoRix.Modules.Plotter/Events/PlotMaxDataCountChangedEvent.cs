/*
 * Prism event with a string-and-integer payload, the same shape as MaxDataCountChangedEvent.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class PlotMaxDataCountChangedEvent : CompositePresentationEvent<Pair<string,int>>
    {
    }
}
