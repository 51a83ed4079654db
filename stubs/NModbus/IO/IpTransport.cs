// Stand-in for NModbus (not served): Modbus TCP/UDP framing (MBAP header).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Modbus.IO
{
    /// <summary>
    /// Modbus over TCP or UDP: each request is prefixed with the MBAP header (transaction id,
    /// protocol id 0, length, unit id); the answer must carry the same transaction id.
    /// </summary>
    internal class IpTransport : ModbusTransport
    {
        private readonly TcpClient _tcpClient;
        private readonly UdpClient _udpClient;
        private ushort _transactionId;

        public IpTransport(TcpClient tcpClient)
        {
            _tcpClient = tcpClient;
        }

        public IpTransport(UdpClient udpClient)
        {
            _udpClient = udpClient;
        }

        protected override void ApplyReadTimeout(int milliseconds)
        {
            if (_tcpClient != null)
                _tcpClient.GetStream().ReadTimeout = milliseconds <= 0 ? System.Threading.Timeout.Infinite : milliseconds;
            else
                _udpClient.Client.ReceiveTimeout = milliseconds <= 0 ? 0 : milliseconds;
        }

        protected override byte[] SendReceive(byte slaveAddress, byte[] pdu)
        {
            ushort id = ++_transactionId;
            byte[] frame = new byte[7 + pdu.Length];
            frame[0] = (byte)(id >> 8);
            frame[1] = (byte)id;
            frame[4] = (byte)((pdu.Length + 1) >> 8);
            frame[5] = (byte)(pdu.Length + 1);
            frame[6] = slaveAddress;
            Array.Copy(pdu, 0, frame, 7, pdu.Length);

            byte[] response;
            if (_tcpClient != null)
            {
                NetworkStream stream = _tcpClient.GetStream();
                stream.Write(frame, 0, frame.Length);
                byte[] header = new byte[7];
                ReadExactly(stream.Read, header, 0, 7);
                int length = (header[4] << 8) | header[5];
                response = new byte[7 + length - 1];
                Array.Copy(header, response, 7);
                ReadExactly(stream.Read, response, 7, length - 1);
            }
            else
            {
                _udpClient.Send(frame, frame.Length);
                IPEndPoint remote = null;
                response = _udpClient.Receive(ref remote);
            }

            if (response.Length < 9 || response[0] != frame[0] || response[1] != frame[1])
            {
                throw new IOException("Response does not match transaction " + id + ".");
            }
            byte[] responsePdu = new byte[response.Length - 7];
            Array.Copy(response, 7, responsePdu, 0, responsePdu.Length);
            return responsePdu;
        }

        public override void Dispose()
        {
            if (_tcpClient != null)
                _tcpClient.Close();
            else
                _udpClient.Close();
        }
    }
}
