using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A protocol over CAN: the identifiers a node receives and sends on.
    /// </summary>
    [DataContract]
    public abstract class CanProtocol : Protocol
    {
        [DataMember]
        public uint RxId { get; set; }

        [DataMember]
        public uint TxId { get; set; }

        /// <summary>
        /// Name of the node on the bus, e.g. "BB3 Position".
        /// </summary>
        [DataMember]
        public string StationName { get; set; }

        /// <summary>
        /// A2L file describing the node's symbols, relative to the program folder; empty when
        /// none is loaded.
        /// </summary>
        [DataMember]
        public string A2lFile { get; set; }
    }
}
