using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// A test procedure has started; the payload is the region of its plot.
    /// </summary>
    public class TestStartedEvent : CompositePresentationEvent<string>
    {
    }
}
