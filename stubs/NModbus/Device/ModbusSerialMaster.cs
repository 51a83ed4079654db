// Stand-in for NModbus (not served): a master over an open serial port, RTU or ASCII framed.
using System.IO.Ports;
using Modbus.IO;

namespace Modbus.Device
{
    public class ModbusSerialMaster : ModbusMaster
    {
        private ModbusSerialMaster(ModbusTransport transport)
            : base(transport)
        {
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(new SerialTransport(serialPort, false));
        }

        public static ModbusSerialMaster CreateAscii(SerialPort serialPort)
        {
            return new ModbusSerialMaster(new SerialTransport(serialPort, true));
        }
    }
}
