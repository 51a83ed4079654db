namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// The A2L file of a device could not be loaded.
    /// </summary>
    public class A2LFileExceptionException : CommunicationException
    {
        public A2LFileExceptionException(string message, params object[] args)
            : base(message, args)
        {
        }
    }
}
