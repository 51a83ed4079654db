namespace LorvoRix.Common
{
    /// <summary>
    /// The protocol a channel speaks. A protocol's name is also the folder of its symbol
    /// configuration (Configuration\&lt;device&gt;\&lt;protocol&gt;), the name of the target's
    /// device configuration class; CANCCP is the tool settings' choice of CAN CCP.
    /// </summary>
    public enum ProtocolType
    {
        CANCCP,
        CanCcp,
        Modbus,
        MtaSmcSerialASCII
    }
}
