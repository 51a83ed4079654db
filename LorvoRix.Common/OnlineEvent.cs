using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The program went online.
    /// </summary>
    public class OnlineEvent : CompositePresentationEvent<bool>
    {
    }
}
