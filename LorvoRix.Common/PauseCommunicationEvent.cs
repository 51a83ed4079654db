using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Pauses (true) or resumes (false) the repeated reading.
    /// </summary>
    public class PauseCommunicationEvent : CompositePresentationEvent<bool>
    {
    }
}
