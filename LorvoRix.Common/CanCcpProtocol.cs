using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// CCP over CAN to one slave node, whose symbols are described by an A2L file.
    /// </summary>
    [DataContract]
    public class CanCcpProtocol : CanProtocol
    {
        /// <summary>
        /// With only the two CAN identifiers, the station address is 0 and the A2L file name is
        /// empty. Through the next constructor, the station name is null.
        /// </summary>
        public CanCcpProtocol(uint rxId, uint txId)
            : this(rxId, txId, 0, string.Empty)
        {
        }

        public CanCcpProtocol(uint rxId, uint txId, ushort stationAddress, string a2lFile)
            : this(rxId, txId, stationAddress, a2lFile, null)
        {
        }

        /// <summary>
        /// StationName stays null unless this constructor is called with one directly.
        /// </summary>
        public CanCcpProtocol(uint rxId, uint txId, ushort stationAddress, string a2lFile, string stationName)
        {
            RxId = rxId;
            TxId = txId;
            StationAddress = stationAddress;
            A2lFile = a2lFile;
            StationName = stationName;
        }

        [DataMember]
        public ushort StationAddress { get; set; }

        public override ProtocolType ProtocolType
        {
            get { return ProtocolType.CanCcp; }
        }
    }
}
