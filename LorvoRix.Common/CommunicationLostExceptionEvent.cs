using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Exceptions;

namespace LorvoRix.Common
{
    /// <summary>
    /// A channel lost the connection to its device.
    /// </summary>
    public class CommunicationLostExceptionEvent : CompositePresentationEvent<CommunicationLostException>
    {
    }
}
