using System;

namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// A channel failed to talk to its device. The message may hold {0}-style placeholders that
    /// the arguments (port, device id, protocol ...) fill in.
    /// </summary>
    public class CommunicationException : Exception
    {
        public CommunicationException(string message, params object[] args)
            : base(message != null && args != null && args.Length > 0 ? String.Format(message, args) : message)
        {
        }
    }
}
