using Microsoft.Practices.Unity.Utility;
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The installation state of a target station was read (station name, state).
    /// </summary>
    public class ValidProperInstalledEvent : CompositePresentationEvent<Pair<string, ValidProperInstalled>>
    {
    }
}
