/*
 * Prism event whose payload pairs a string key with a single LineValue.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Common.Entities;

namespace LorvoRix.Modules.Plotter.Events
{
    public class AddValueToPlotLineEvent : CompositePresentationEvent<Pair<string, LineValue>>
    {
    }
}
