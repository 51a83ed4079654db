using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A serial port of the PC and its line settings.
    /// </summary>
    [DataContract]
    public class UartPort : Port
    {
        [DataMember]
        public string PortName { get; set; }

        /// <summary>
        /// Bits per second as text, e.g. "115200".
        /// </summary>
        [DataMember]
        public string UartBaudrate { get; set; }

        [DataMember]
        public DataBit DataBit { get; set; }

        [DataMember]
        public Parity Parity { get; set; }

        [DataMember]
        public StopBit StopBit { get; set; }

        [DataMember]
        public FlowControl FlowControl { get; set; }

        /// <summary>
        /// Byte that replaces a received byte with a parity error.
        /// </summary>
        [DataMember]
        public string ParityReplace { get; set; }

        public override string ToString()
        {
            return PortName;
        }
    }
}
