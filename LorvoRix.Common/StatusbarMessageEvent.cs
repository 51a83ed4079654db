using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// A message for the status bar.
    /// </summary>
    public class StatusbarMessageEvent : CompositePresentationEvent<StatusbarMessage>
    {
    }
}
