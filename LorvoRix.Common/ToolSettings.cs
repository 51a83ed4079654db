namespace LorvoRix.Common
{
    /// <summary>
    /// The connection chosen in the tool setup: protocol, port and their parameters.
    /// </summary>
    public class ToolSettings
    {
        public ProtocolType ProtocolType { get; set; }

        public PortType PortType { get; set; }

        public Baudrate UsbBaudrate { get; set; }

        public uint CanRxId { get; set; }

        public uint CanTxId { get; set; }

        public ushort CanStationAddress { get; set; }
    }
}
