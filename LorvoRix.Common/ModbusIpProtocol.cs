using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Modbus over the network (NicPort) to a remote server.
    /// </summary>
    [DataContract]
    public class ModbusIpProtocol : ModbusProtocol
    {
        [DataMember]
        public string RemoteAddress { get; set; }

        [DataMember]
        public int RemotePort { get; set; }
    }
}
