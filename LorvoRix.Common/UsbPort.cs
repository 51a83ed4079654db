using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A USB CAN interface: which interface (Device), which of its channels, at which baud rate.
    /// </summary>
    [DataContract]
    public class UsbPort : Port
    {
        public UsbPort(Baudrate baudrate)
        {
            Baudrate = baudrate;
            Device = new CanDevice(0, "Kvaser", 2);
            Channel = CommunicationDeviceChannel.Channel1;
        }

        [DataMember]
        public Baudrate Baudrate { get; set; }

        [DataMember]
        public CanDevice Device { get; set; }

        [DataMember]
        public CommunicationDeviceChannel Channel { get; set; }

        public override string ToString()
        {
            return "USB " + (Device != null ? Device.Name : string.Empty) + " " + Channel + " " + Baudrate;
        }
    }
}
