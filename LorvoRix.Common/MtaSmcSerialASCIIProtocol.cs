using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// The MTA SMC serial ASCII protocol; TargetId addresses one device on the line.
    /// </summary>
    [DataContract]
    public class MtaSmcSerialASCIIProtocol : SerialASCIIProtocol
    {
        [DataMember]
        public int TargetId { get; set; }

        public override ProtocolType ProtocolType
        {
            get { return ProtocolType.MtaSmcSerialASCII; }
        }
    }
}
