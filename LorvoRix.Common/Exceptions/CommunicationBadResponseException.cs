namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// The device gave an answer that does not fit the command.
    /// </summary>
    public class CommunicationBadResponseException : CommunicationException
    {
        public CommunicationBadResponseException(string message, params object[] args)
            : base(message, args)
        {
        }
    }
}
