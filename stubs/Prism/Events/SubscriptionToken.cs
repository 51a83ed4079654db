// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Identifies one subscription to an event.
    /// </summary>
    public class SubscriptionToken
    {
    }
}
