namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// The device answered with a protocol error.
    /// </summary>
    public class CommunicationProtocolErrorException : CommunicationException
    {
        public CommunicationProtocolErrorException(string message, params object[] args)
            : base(message, args)
        {
        }
    }
}
