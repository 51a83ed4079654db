// Stand-in for a Modbus device on a serial line (devices are not rebuilt): socat makes a
// pseudo-terminal whose path is PortName, and this class answers on it the RTU or ASCII frames
// that ModbusSerialChannel sends, from the registers of ModbusRegisterDevice.
//   RTU:   slave address, PDU, CRC-16 (low byte first)
//   ASCII: ':', the same bytes as hex digits with an LRC, CR LF
// A frame for another slave address, or one that fails its check, gets no answer.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using MtaSmcSerialDevice;

namespace ModbusDevice
{
    public class ModbusSerialDevice : ModbusRegisterDevice
    {
        private static int _count;

        private readonly bool _ascii;
        private Process _socat;
        private volatile bool _stopped;

        public ModbusSerialDevice(int registerCount, byte slaveId, bool ascii)
            : base(registerCount)
        {
            SlaveId = slaveId;
            _ascii = ascii;
            PortName = Path.Combine(Path.GetTempPath(), "lorvorix-modbus-" + Process.GetCurrentProcess().Id + "-" + Interlocked.Increment(ref _count));
            _socat = SocatPty.Start(PortName);
            new Thread(Serve) { IsBackground = true, Name = "ModbusSerialDevice" }.Start();
        }

        /// <summary>
        /// Path of the pseudo-terminal that a UartPort's PortName points at.
        /// </summary>
        public string PortName { get; private set; }

        public byte SlaveId { get; private set; }

        /// <summary>
        /// Answers frame by frame; socat is started again when the port side ends it, so the
        /// registers outlive a closed connection.
        /// </summary>
        private void Serve()
        {
            while (!_stopped)
            {
                Stream input = _socat.StandardOutput.BaseStream;
                byte[] message;
                while ((message = _ascii ? ReadAscii(input) : ReadRtu(input)) != null)
                {
                    if (message.Length < 6 || message[0] != SlaveId)
                        continue;
                    byte[] pdu = new byte[message.Length - 1];
                    Array.Copy(message, 1, pdu, 0, pdu.Length);
                    byte[] answer;
                    lock (this)
                    {
                        answer = Answer(pdu);
                    }
                    byte[] reply = new byte[answer.Length + 1];
                    reply[0] = SlaveId;
                    Array.Copy(answer, 0, reply, 1, answer.Length);
                    byte[] frame = _ascii ? AsciiFrame(reply) : RtuFrame(reply);
                    _socat.StandardInput.BaseStream.Write(frame, 0, frame.Length);
                    _socat.StandardInput.BaseStream.Flush();
                }
                if (!_stopped)
                    _socat = SocatPty.Start(PortName);
            }
        }

        /// <summary>
        /// Slave address and PDU of one RTU request, empty when its CRC fails, null at the end of
        /// the stream. Function codes 15 and 16 carry a byte count and their values after the
        /// address and quantity; the others end there.
        /// </summary>
        private static byte[] ReadRtu(Stream input)
        {
            byte[] head = new byte[6];
            byte[] count = new byte[1];
            if (!Read(input, head, 6))
                return null;
            bool multiple = head[1] == 15 || head[1] == 16;
            if (multiple && !Read(input, count, 1))
                return null;
            byte[] tail = new byte[(multiple ? count[0] : 0) + 2];
            if (!Read(input, tail, tail.Length))
                return null;
            byte[] message = new byte[head.Length + (multiple ? 1 : 0) + tail.Length - 2];
            head.CopyTo(message, 0);
            if (multiple)
                message[6] = count[0];
            Array.Copy(tail, 0, message, message.Length - tail.Length + 2, tail.Length - 2);
            ushort crc = Crc16(message);
            return tail[tail.Length - 2] == (byte)crc && tail[tail.Length - 1] == (byte)(crc >> 8) ? message : new byte[0];
        }

        /// <summary>
        /// Slave address and PDU of one ASCII request line, empty when it is malformed or its LRC
        /// fails, null at the end of the stream.
        /// </summary>
        private static byte[] ReadAscii(Stream input)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) != '\n')
            {
                if (b < 0)
                    return null;
                line.Append((char)b);
            }
            string text = line.ToString().Trim();
            if (!text.StartsWith(":") || text.Length % 2 == 0)
                return new byte[0];
            byte[] bytes = new byte[(text.Length - 1) / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(text.Substring(1 + 2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                    return new byte[0];
            }
            byte[] message = new byte[Math.Max(bytes.Length - 1, 0)];
            Array.Copy(bytes, message, message.Length);
            return bytes.Length > 0 && Lrc(message) == bytes[bytes.Length - 1] ? message : new byte[0];
        }

        private static byte[] RtuFrame(byte[] message)
        {
            ushort crc = Crc16(message);
            byte[] frame = new byte[message.Length + 2];
            Array.Copy(message, frame, message.Length);
            frame[message.Length] = (byte)crc;
            frame[message.Length + 1] = (byte)(crc >> 8);
            return frame;
        }

        private static byte[] AsciiFrame(byte[] message)
        {
            StringBuilder frame = new StringBuilder(":");
            foreach (byte b in message)
                frame.Append(b.ToString("X2"));
            frame.Append(Lrc(message).ToString("X2")).Append("\r\n");
            return Encoding.ASCII.GetBytes(frame.ToString());
        }

        private static ushort Crc16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        private static byte Lrc(byte[] data)
        {
            byte sum = 0;
            foreach (byte b in data)
                sum += b;
            return (byte)(-sum);
        }

        public override void Dispose()
        {
            _stopped = true;
            try { if (_socat != null && !_socat.HasExited) _socat.Kill(); } catch (InvalidOperationException) { }
            if (File.Exists(PortName)) File.Delete(PortName);
        }
    }
}
