/*
 * Prism event carrying a string key paired with a boolean value.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class IsTrendViewAutoUpdating : CompositePresentationEvent<Pair<string, bool>>
    {
    }
}
