using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// How a device is spoken to over a port. Protocols marked AutoConnect are connected
    /// together with the device's default protocol of the same kind.
    /// </summary>
    [DataContract]
    public abstract class Protocol
    {
        private bool _autoConnect = true;

        [DataMember]
        public bool AutoConnect
        {
            get { return _autoConnect; }
            set { _autoConnect = value; }
        }

        public abstract ProtocolType ProtocolType { get; }

        public override string ToString()
        {
            return ProtocolType.ToString();
        }
    }
}
