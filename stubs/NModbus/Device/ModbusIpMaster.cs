// Stand-in for NModbus (not served): a master over a connected TCP or UDP client.
using System.Net.Sockets;
using Modbus.IO;

namespace Modbus.Device
{
    public class ModbusIpMaster : ModbusMaster
    {
        private ModbusIpMaster(ModbusTransport transport)
            : base(transport)
        {
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(new IpTransport(tcpClient));
        }

        public static ModbusIpMaster CreateIp(UdpClient udpClient)
        {
            return new ModbusIpMaster(new IpTransport(udpClient));
        }
    }
}
