// Stand-in for NModbus (not served): Modbus RTU and ASCII framing on a serial port.
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace Modbus.IO
{
    /// <summary>
    /// RTU frames are slave address, PDU and CRC-16 (low byte first); ASCII frames are ':', the
    /// same bytes as hex digits with an LRC, and CR LF.
    /// </summary>
    internal class SerialTransport : ModbusTransport
    {
        private readonly SerialPort _serialPort;
        private readonly bool _ascii;

        public SerialTransport(SerialPort serialPort, bool ascii)
        {
            _serialPort = serialPort;
            _ascii = ascii;
        }

        protected override void ApplyReadTimeout(int milliseconds)
        {
            _serialPort.ReadTimeout = milliseconds <= 0 ? SerialPort.InfiniteTimeout : milliseconds;
        }

        protected override byte[] SendReceive(byte slaveAddress, byte[] pdu)
        {
            byte[] message = new byte[pdu.Length + 1];
            message[0] = slaveAddress;
            Array.Copy(pdu, 0, message, 1, pdu.Length);
            _serialPort.DiscardInBuffer();
            byte[] response = _ascii ? SendReceiveAscii(message) : SendReceiveRtu(message);
            if (response[0] != slaveAddress)
            {
                throw new IOException("Response from slave " + response[0] + " instead of " + slaveAddress + ".");
            }
            byte[] responsePdu = new byte[response.Length - 1];
            Array.Copy(response, 1, responsePdu, 0, responsePdu.Length);
            return responsePdu;
        }

        private byte[] SendReceiveRtu(byte[] message)
        {
            ushort crc = Crc16(message, message.Length);
            byte[] frame = new byte[message.Length + 2];
            Array.Copy(message, frame, message.Length);
            frame[message.Length] = (byte)crc;
            frame[message.Length + 1] = (byte)(crc >> 8);
            _serialPort.Write(frame, 0, frame.Length);

            byte[] head = new byte[3];
            ReadExactly(_serialPort.Read, head, 0, 3);
            int rest = ResponseDataLength(head[1], head[2]) - 1 + 2;
            byte[] response = new byte[3 + rest];
            Array.Copy(head, response, 3);
            ReadExactly(_serialPort.Read, response, 3, rest);
            int length = response.Length - 2;
            crc = Crc16(response, length);
            if (response[length] != (byte)crc || response[length + 1] != (byte)(crc >> 8))
            {
                throw new IOException("RTU response fails its CRC check.");
            }
            byte[] result = new byte[length];
            Array.Copy(response, result, length);
            return result;
        }

        private byte[] SendReceiveAscii(byte[] message)
        {
            StringBuilder frame = new StringBuilder(":");
            foreach (byte b in message)
            {
                frame.Append(b.ToString("X2"));
            }
            frame.Append(Lrc(message, message.Length).ToString("X2")).Append("\r\n");
            _serialPort.Write(frame.ToString());

            _serialPort.NewLine = "\r\n";
            string line = _serialPort.ReadLine().Trim();
            if (!line.StartsWith(":") || line.Length < 7 || line.Length % 2 == 0)
            {
                throw new IOException("Malformed ASCII response.");
            }
            byte[] response = new byte[(line.Length - 1) / 2];
            for (int i = 0; i < response.Length; i++)
            {
                response[i] = byte.Parse(line.Substring(1 + 2 * i, 2), NumberStyles.HexNumber);
            }
            if (Lrc(response, response.Length - 1) != response[response.Length - 1])
            {
                throw new IOException("ASCII response fails its LRC check.");
            }
            byte[] result = new byte[response.Length - 1];
            Array.Copy(response, result, result.Length);
            return result;
        }

        internal static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        private static byte Lrc(byte[] data, int length)
        {
            byte sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum += data[i];
            }
            return (byte)(-sum);
        }

        public override void Dispose()
        {
            _serialPort.Close();
        }
    }
}
