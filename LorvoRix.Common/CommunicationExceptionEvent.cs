using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Exceptions;

namespace LorvoRix.Common
{
    /// <summary>
    /// A channel failed to talk to its device.
    /// </summary>
    public class CommunicationExceptionEvent : CompositePresentationEvent<CommunicationException>
    {
    }
}
