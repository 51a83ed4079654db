// Stand-in for a Modbus device (devices are not rebuilt): a Modbus TCP server on 127.0.0.1 that
// holds coils, discrete inputs, input and holding registers and answers function codes 1-6, 15
// and 16. An address beyond its register count is answered with exception code 2, an unknown
// function code with exception code 1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ModbusDevice
{
    public class ModbusTcpDevice : IDisposable
    {
        private readonly TcpListener _listener;

        public ModbusTcpDevice(int registerCount)
        {
            Coils = new bool[registerCount];
            DiscreteInputs = new bool[registerCount];
            InputRegisters = new ushort[registerCount];
            HoldingRegisters = new ushort[registerCount];
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>The TCP port the device listens on (chosen by the system).</summary>
        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public bool[] Coils { get; private set; }
        public bool[] DiscreteInputs { get; private set; }
        public ushort[] InputRegisters { get; private set; }
        public ushort[] HoldingRegisters { get; private set; }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // listener stopped
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[7];
                while (Read(stream, header, 7))
                {
                    int length = (header[4] << 8) | header[5];
                    byte[] pdu = new byte[length - 1];
                    if (!Read(stream, pdu, pdu.Length))
                    {
                        return;
                    }
                    byte[] answer;
                    lock (this)
                    {
                        answer = Answer(pdu);
                    }
                    byte[] frame = new byte[7 + answer.Length];
                    Array.Copy(header, frame, 4);
                    frame[4] = (byte)((answer.Length + 1) >> 8);
                    frame[5] = (byte)(answer.Length + 1);
                    frame[6] = header[6];
                    Array.Copy(answer, 0, frame, 7, answer.Length);
                    stream.Write(frame, 0, frame.Length);
                }
            }
        }

        private static bool Read(NetworkStream stream, byte[] buffer, int count)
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

        private byte[] Answer(byte[] pdu)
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

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
