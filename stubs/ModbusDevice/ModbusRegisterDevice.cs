// Stand-in for a Modbus device (devices are not rebuilt): the coils, discrete inputs, input and
// holding registers that ModbusTcpDevice and ModbusSerialDevice answer from, for function codes
// 1-6, 15 and 16. An address beyond its register count is answered with exception code 2, an
// unknown function code with exception code 1.
using System;
using System.IO;

namespace ModbusDevice
{
    public abstract class ModbusRegisterDevice : IDisposable
    {
        protected ModbusRegisterDevice(int registerCount)
        {
            Coils = new bool[registerCount];
            DiscreteInputs = new bool[registerCount];
            InputRegisters = new ushort[registerCount];
            HoldingRegisters = new ushort[registerCount];
        }

        public bool[] Coils { get; private set; }
        public bool[] DiscreteInputs { get; private set; }
        public ushort[] InputRegisters { get; private set; }
        public ushort[] HoldingRegisters { get; private set; }

        protected static bool Read(Stream stream, byte[] buffer, int count)
        {
            int offset = 0;
            try
            {
                while (offset < count)
                {
                    int n = stream.Read(buffer, offset, count - offset);
                    if (n <= 0)
                    {
                        return false;
                    }
                    offset += n;
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            return true;
        }

        protected byte[] Answer(byte[] pdu)
        {
            byte function = pdu[0];
            int address = (pdu[1] << 8) | pdu[2];
            int value = (pdu[3] << 8) | pdu[4];
            switch (function)
            {
                case 1:
                case 2:
                    {
                        bool[] bits = function == 1 ? Coils : DiscreteInputs;
                        if (address + value > bits.Length) return Exception(function, 2);
                        byte[] answer = new byte[2 + (value + 7) / 8];
                        answer[0] = function;
                        answer[1] = (byte)((value + 7) / 8);
                        for (int i = 0; i < value; i++)
                            if (bits[address + i]) answer[2 + i / 8] |= (byte)(1 << (i % 8));
                        return answer;
                    }
                case 3:
                case 4:
                    {
                        ushort[] registers = function == 3 ? HoldingRegisters : InputRegisters;
                        if (address + value > registers.Length) return Exception(function, 2);
                        byte[] answer = new byte[2 + 2 * value];
                        answer[0] = function;
                        answer[1] = (byte)(2 * value);
                        for (int i = 0; i < value; i++)
                        {
                            answer[2 + 2 * i] = (byte)(registers[address + i] >> 8);
                            answer[3 + 2 * i] = (byte)registers[address + i];
                        }
                        return answer;
                    }
                case 5:
                    if (address >= Coils.Length) return Exception(function, 2);
                    // Any value other than 0xFF00 clears the coil in this stub, whereas a device
                    // following the Modbus standard accepts only 0xFF00 or 0x0000 and answers
                    // other values with exception code 3.
                    Coils[address] = value == 0xFF00;
                    return pdu;
                case 6:
                    if (address >= HoldingRegisters.Length) return Exception(function, 2);
                    HoldingRegisters[address] = (ushort)value;
                    return pdu;
                case 15:
                    if (address + value > Coils.Length) return Exception(function, 2);
                    for (int i = 0; i < value; i++)
                        Coils[address + i] = (pdu[6 + i / 8] & (1 << (i % 8))) != 0;
                    return Echo(pdu);
                case 16:
                    if (address + value > HoldingRegisters.Length) return Exception(function, 2);
                    for (int i = 0; i < value; i++)
                        HoldingRegisters[address + i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                    return Echo(pdu);
                default:
                    return Exception(function, 1);
            }
        }

        private static byte[] Echo(byte[] pdu)
        {
            byte[] answer = new byte[5];
            Array.Copy(pdu, answer, 5);
            return answer;
        }

        private static byte[] Exception(byte function, byte code)
        {
            return new byte[] { (byte)(function | 0x80), code };
        }

        public abstract void Dispose();
    }
}
