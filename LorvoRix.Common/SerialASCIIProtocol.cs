using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A line-based ASCII protocol over a serial port.
    /// </summary>
    [DataContract]
    public abstract class SerialASCIIProtocol : Protocol
    {
        /// <summary>
        /// Milliseconds to wait for an answer.
        /// </summary>
        [DataMember]
        public int ReadTimeout { get; set; }

        [DataMember]
        public int WriteTimeout { get; set; }

        [DataMember]
        public ProtocolDriver ProtocolDriver { get; set; }

        /// <summary>
        /// Line end of a command as written in the settings, escapes included (e.g. "\\r").
        /// </summary>
        [DataMember]
        public string EndOfCommandLine { get; set; }
    }
}
