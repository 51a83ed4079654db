using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Modbus master settings for one slave.
    /// </summary>
    [DataContract]
    public abstract class ModbusProtocol : Protocol
    {
        [DataMember]
        public ModbusMode Mode { get; set; }

        /// <summary>
        /// Milliseconds to wait for an answer.
        /// </summary>
        [DataMember]
        public int ReadTimeout { get; set; }

        [DataMember]
        public int Retries { get; set; }

        [DataMember]
        public int SlaveId { get; set; }

        public override ProtocolType ProtocolType
        {
            get { return ProtocolType.Modbus; }
        }
    }
}
