using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Modbus over a serial line (UartPort).
    /// </summary>
    [DataContract]
    public class ModbusSerialProtocol : ModbusProtocol
    {
    }
}
