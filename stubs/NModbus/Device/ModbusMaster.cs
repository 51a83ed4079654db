// Stand-in for NModbus (not served): the master requests of function codes 1-6, 15 and 16.
using System;
using Modbus.IO;

namespace Modbus.Device
{
    /// <summary>
    /// Builds the request PDU of each function code, has the transport carry it and decodes the
    /// answer. Addresses are zero-based offsets.
    /// </summary>
    public class ModbusMaster : IDisposable
    {
        protected ModbusMaster(ModbusTransport transport)
        {
            Transport = transport;
        }

        public ModbusTransport Transport { get; private set; }

        /// <summary>
        /// Unlike NModbus, which throws ArgumentException for a count of 0 or above 2000 coils or
        /// 125 registers, this stub sends any numberOfPoints unchecked.
        /// </summary>
        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(1, slaveAddress, startAddress, numberOfPoints);
        }

        public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(2, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(3, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(4, slaveAddress, startAddress, numberOfPoints);
        }

        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            Transport.Execute(slaveAddress, Request(5, coilAddress, value ? (ushort)0xFF00 : (ushort)0x0000, null));
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Transport.Execute(slaveAddress, Request(6, registerAddress, value, null));
        }

        public void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data)
        {
            byte[] bytes = new byte[(data.Length + 7) / 8];
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i])
                {
                    bytes[i / 8] |= (byte)(1 << (i % 8));
                }
            }
            Transport.Execute(slaveAddress, Request(15, startAddress, (ushort)data.Length, bytes));
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] bytes = new byte[data.Length * 2];
            for (int i = 0; i < data.Length; i++)
            {
                bytes[2 * i] = (byte)(data[i] >> 8);
                bytes[2 * i + 1] = (byte)data[i];
            }
            Transport.Execute(slaveAddress, Request(16, startAddress, (ushort)data.Length, bytes));
        }

        private bool[] ReadBits(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] response = Transport.Execute(slaveAddress, Request(functionCode, startAddress, numberOfPoints, null));
            bool[] values = new bool[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                values[i] = (response[2 + i / 8] & (1 << (i % 8))) != 0;
            }
            return values;
        }

        private ushort[] ReadRegisters(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] response = Transport.Execute(slaveAddress, Request(functionCode, startAddress, numberOfPoints, null));
            ushort[] values = new ushort[response[1] / 2];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (ushort)((response[2 + 2 * i] << 8) | response[3 + 2 * i]);
            }
            return values;
        }

        /// <summary>Function code, address and value or count (high byte first), then byte count and data if any.</summary>
        private static byte[] Request(byte functionCode, ushort address, ushort valueOrCount, byte[] data)
        {
            byte[] pdu = new byte[5 + (data == null ? 0 : 1 + data.Length)];
            pdu[0] = functionCode;
            pdu[1] = (byte)(address >> 8);
            pdu[2] = (byte)address;
            pdu[3] = (byte)(valueOrCount >> 8);
            pdu[4] = (byte)valueOrCount;
            if (data != null)
            {
                pdu[5] = (byte)data.Length;
                Array.Copy(data, 0, pdu, 6, data.Length);
            }
            return pdu;
        }

        public void Dispose()
        {
            Transport.Dispose();
        }
    }
}
