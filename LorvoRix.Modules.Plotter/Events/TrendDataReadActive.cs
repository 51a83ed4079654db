/*
 * Prism event pairing a string key with a boolean flag.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;

namespace LorvoRix.Modules.Plotter.Events
{
    public class TrendDataReadActive : CompositePresentationEvent<Pair<string, bool>>
    {
    }
}
