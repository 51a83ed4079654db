using Microsoft.Practices.Unity.Utility;
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The software information of a target station was read (station name, text).
    /// </summary>
    public class TargetSwInfoUpdatedEvent : CompositePresentationEvent<Pair<string, string>>
    {
    }
}
