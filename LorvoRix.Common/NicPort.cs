using System.Runtime.Serialization;
using LorvoRix.Common.Enumerations;

namespace LorvoRix.Common
{
    /// <summary>
    /// A network card of the PC; the remote address belongs to the protocol.
    /// </summary>
    [DataContract]
    public class NicPort : Port
    {
        [DataMember]
        public IpTransportProtocol TransportType { get; set; }

        public override string ToString()
        {
            return "NIC " + TransportType;
        }
    }
}
