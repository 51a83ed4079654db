// Stand-in for a Modbus device (devices are not rebuilt): a Modbus TCP server on 127.0.0.1 that
// answers from the registers of ModbusRegisterDevice.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ModbusDevice
{
    public class ModbusTcpDevice : ModbusRegisterDevice
    {
        private readonly TcpListener _listener;
        private readonly List<Socket> _connections = new List<Socket>();

        public ModbusTcpDevice(int registerCount)
            : base(registerCount)
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>The TCP port the device listens on (chosen by the system).</summary>
        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_connections)
                    {
                        _connections.Add(client.Client);
                    }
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

        /// <summary>
        /// Switches the device off: no new connections, and the open ones are ended.
        /// </summary>
        public override void Dispose()
        {
            _listener.Stop();
            lock (_connections)
            {
                foreach (Socket connection in _connections)
                {
                    try { connection.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
                }
            }
        }
    }
}
