// Stand-in for NModbus (not served): sends a request PDU and returns the response PDU.
using System;
using System.IO;
using System.Net.Sockets;

namespace Modbus.IO
{
    /// <summary>
    /// Carries one request to a slave and returns its answer; a transport failure or timeout is
    /// tried again up to Retries times, an exception response raises SlaveException at once.
    /// </summary>
    public abstract class ModbusTransport : IDisposable
    {
        private int _readTimeout = -1;

        protected ModbusTransport()
        {
            Retries = 3;
        }

        public int Retries { get; set; }

        /// <summary>Milliseconds to wait for a response; -1 waits forever.</summary>
        public int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; ApplyReadTimeout(value); }
        }

        protected abstract void ApplyReadTimeout(int milliseconds);

        /// <summary>Sends slave address and PDU in this transport's frame, returns the answer's PDU.</summary>
        protected abstract byte[] SendReceive(byte slaveAddress, byte[] pdu);

        internal byte[] Execute(byte slaveAddress, byte[] pdu)
        {
            int attempt = 0;
            while (true)
            {
                byte[] response;
                try
                {
                    response = SendReceive(slaveAddress, pdu);
                }
                catch (Exception ex) when ((ex is IOException || ex is TimeoutException || ex is SocketException) && attempt < Retries)
                {
                    attempt++;
                    continue;
                }
                if (response[0] == (pdu[0] | 0x80))
                {
                    throw new SlaveException(pdu[0], response[1]);
                }
                if (response[0] != pdu[0])
                {
                    throw new IOException("Response function code " + response[0] + " does not match request " + pdu[0] + ".");
                }
                return response;
            }
        }

        /// <summary>Length of the response PDU after its function code byte and, for reads, the byte count.</summary>
        internal static int ResponseDataLength(byte functionCode, byte byteCountOrFirst)
        {
            if ((functionCode & 0x80) != 0)
            {
                return 1;
            }
            return functionCode <= 4 ? 1 + byteCountOrFirst : 4;
        }

        internal static void ReadExactly(Func<byte[], int, int, int> read, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = read(buffer, offset, count);
                if (n <= 0)
                {
                    throw new IOException("Connection closed by the slave.");
                }
                offset += n;
                count -= n;
            }
        }

        public abstract void Dispose();
    }
}
