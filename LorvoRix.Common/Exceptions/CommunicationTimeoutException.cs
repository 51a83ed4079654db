namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// The device did not answer in time.
    /// </summary>
    public class CommunicationTimeoutException : CommunicationException
    {
        public CommunicationTimeoutException(string message, params object[] args)
            : base(message, args)
        {
        }
    }
}
