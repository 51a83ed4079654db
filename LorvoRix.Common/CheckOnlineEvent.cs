using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Asks the open channels to check whether their devices are online.
    /// </summary>
    public class CheckOnlineEvent : CompositePresentationEvent<bool>
    {
    }
}
