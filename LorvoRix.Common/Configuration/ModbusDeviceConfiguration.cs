using System.Runtime.Serialization;

namespace LorvoRix.Common.Configuration
{
    /// <summary>
    /// Configuration of a device reached by Modbus: its symbols are registers.
    /// </summary>
    [DataContract]
    public class ModbusDeviceConfiguration : DeviceConfiguration
    {
        /// <summary>
        /// The Modbus exception codes a slave answers with.
        /// </summary>
        protected override void setupErrorDictionary()
        {
            ErrorDictionary[1] = "Illegal function";
            ErrorDictionary[2] = "Illegal data address";
            ErrorDictionary[3] = "Illegal data value";
            ErrorDictionary[4] = "Slave device failure";
            ErrorDictionary[5] = "Acknowledge";
            ErrorDictionary[6] = "Slave device busy";
            ErrorDictionary[8] = "Memory parity error";
            ErrorDictionary[10] = "Gateway path unavailable";
            ErrorDictionary[11] = "Gateway target device failed to respond";
        }
    }
}
