/*
 * Prism event whose payload pairs two strings.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class RemovePlotLineEvent : CompositePresentationEvent<Pair<string, string>>
    {
    }
}
