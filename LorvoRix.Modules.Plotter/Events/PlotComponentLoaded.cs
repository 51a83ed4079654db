/*
 * Prism event whose payload is a single string, with no pair wrapper.
 */
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Plotter.Events
{
    public class PlotComponentLoaded : CompositePresentationEvent<string>
    {
    }
}
