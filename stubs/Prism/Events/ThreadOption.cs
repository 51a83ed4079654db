// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// The thread a subscriber is called on.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }
}
