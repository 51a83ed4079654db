using System;

namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// The connection to the device was lost. The callers catch it apart from
    /// CommunicationException, so it does not derive from it.
    /// </summary>
    public class CommunicationLostException : Exception
    {
        public CommunicationLostException(string message, params object[] args)
            : base(message != null && args != null && args.Length > 0 ? String.Format(message, args) : message)
        {
        }
    }
}
