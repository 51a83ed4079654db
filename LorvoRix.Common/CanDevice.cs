using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A USB CAN interface type the CCP driver supports; ConfigId is the driver's number for it.
    /// </summary>
    [DataContract]
    public class CanDevice
    {
        public CanDevice(int configId, string name, int channels)
        {
            ConfigId = configId;
            Name = name;
            Channels = channels;
        }

        [DataMember]
        public int ConfigId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Channels { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
