/*
 * Prism events that publish a parsed serial ASCII response, one for received data and one for
 * message responses.
 */
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    public class SerialASCIIChannelDataReceivedEvent : CompositePresentationEvent<MtaSmcSerialASCIIResponse> { }
    public class SerialASCIIChannelMessageResponseEvent : CompositePresentationEvent<MtaSmcSerialASCIIResponse> { }
}
