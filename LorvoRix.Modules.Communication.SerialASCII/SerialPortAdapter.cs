/*
 * Wraps a System.IO.Ports.SerialPort for line-based ASCII traffic. Init closes the port, applies
 * the UART settings and the line ending, then opens the port with emptied buffers. ReadMessage and
 * WriteMessage frame messages with the NewLine property, which callers may change between calls.
 * Port failures are rethrown as CommunicationException carrying the port name and protocol type.
 */
using System;
using System.IO.Ports;
using System.Text;
using LorvoRix.Common;
using LorvoRix.Common.Exceptions;
using LanguageStrings = LorvoRix.Common.Resources.LanguageStrings;
using Parity = LorvoRix.Common.Parity;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    public class SerialPortAdapter
    {
        #region Variables
        private ProtocolType _protocolType;
        #endregion

        #region Properties
       
        /// <summary>
        /// One SerialPort object for the adapter's lifetime; Init reconfigures it instead of
        /// creating a new one.
        /// </summary>
        private SerialPort _serialPort = new SerialPort();
        #endregion

        

        /// <summary>
        /// Read on every ReadMessage and WriteMessage call, so a change applies at once both to
        /// sending and to framing incoming lines on the listener thread.
        /// </summary>
        public String NewLine {
            get { return _serialPort.NewLine; }
            set { _serialPort.NewLine = value; }
        }



        /// <summary>
        /// SerialPort.InfiniteTimeout, the value that disables read and write timeouts.
        /// </summary>
        public int InfiniteTimeout
        {
            get { return SerialPort.InfiniteTimeout;}
        }


        #region Public Methods


        public bool IsPortOpen()
        {
            return _serialPort.IsOpen;
        }

        public void Init(UartPort port, String newLine, ProtocolType protocolType)
        {
            // if port is open, close it
            try
            {
                // Settings are applied on a closed port, and a failure in any step of this block
                // surfaces as a bad-configuration CommunicationException.
                this.Close();

                this._protocolType = protocolType;
                _serialPort.PortName = port.PortName;
                _serialPort.BaudRate = Convert.ToInt32(port.UartBaudrate);
                _serialPort.DataBits = (int)(port.DataBit);
                _serialPort.ParityReplace = Convert.ToByte(port.ParityReplace);
                _serialPort.NewLine = (newLine);
                switch (port.FlowControl)
                {
                    case FlowControl.None:
                        _serialPort.Handshake = Handshake.None;
                        break;
                    case FlowControl.XOnXOff:
                        _serialPort.Handshake = Handshake.XOnXOff;
                        break;
                    case FlowControl.Hardware:
                        // Hardware flow control maps to RTS/CTS, and Both maps to RTS plus
                        // XON/XOFF.
                        _serialPort.Handshake = Handshake.RequestToSend;
                        break;
                    case FlowControl.Both:
                        _serialPort.Handshake = Handshake.RequestToSendXOnXOff;
                        break;
                }
                // Parity and stop-bit values without a case here keep whatever the port had
                // before.
                switch (port.Parity)
                {
                    case Parity.Even:
                        _serialPort.Parity = System.IO.Ports.Parity.Even;
                        break;
                    case Parity.None:
                        _serialPort.Parity = System.IO.Ports.Parity.None;
                        break;
                    case Parity.Odd:
                        _serialPort.Parity = System.IO.Ports.Parity.Odd;
                        break;
                }
                switch (port.StopBit)
                {
                    case StopBit.None:
                        _serialPort.StopBits = System.IO.Ports.StopBits.None;
                        break;
                    case StopBit.One:
                        _serialPort.StopBits = System.IO.Ports.StopBits.One;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_BadConfig + ex.Message, _serialPort.PortName, this._protocolType.ToString());
            }

            // after init, open it
            this.Open();
        }

        /// <summary>
        /// Close a port if possible. Routine is safe to call even if port is already closed
        /// </summary>
        public void Close()
        {
            if ((_serialPort != null) && (_serialPort.IsOpen))
            {
                try
                {
                    // Pending bytes in both directions are dropped before closing; only
                    // IOException is translated.
                    _serialPort.DiscardOutBuffer();
                    _serialPort.DiscardInBuffer();
                    _serialPort.Close();
                }
                catch (System.IO.IOException)
                {
                    throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_ClosePort_Error, this._serialPort.PortName, this._protocolType.ToString());
                }
            }
        }

        private void Open()
        {
            if (_serialPort != null)
            {
                try
                {
                    if (!_serialPort.IsOpen)
                    {
                        _serialPort.Open();
                    }
                    // Buffers are emptied even when the port was already open, so bytes from
                    // before Init are not read as a reply.
                    _serialPort.DiscardOutBuffer();
                    _serialPort.DiscardInBuffer();
                }
                catch (Exception ex)
                {
                    throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_OpenPort_Error + ex.Message, _serialPort.PortName, this._protocolType.ToString());
                }
            }
        }


        #endregion



        public void DiscardInbuffer()
        {
            _serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// Reads one byte at a time until the text ends with NewLine, then strips it; e.g. NewLine
        /// CR LF and the bytes A, B, CR, LF give "AB". Each byte becomes the char with the same
        /// code, bypassing the port's encoding, and timeouts or IO errors from Read propagate to
        /// the listener.
        /// </summary>
        public String ReadMessage()
        {
            StringBuilder message = new StringBuilder();
            byte[] oneByte = new byte[1];

            do
            {
                if (_serialPort.Read(oneByte, 0, 1) == 0)
                    continue;

                message.Append((char)oneByte[0]);
            } while (!message.ToString().EndsWith(NewLine));
            return message.ToString().Substring(0, message.Length - NewLine.Length);
        }

        

        internal void WriteMessage(string message)
        {     
            try
            {
                // NewLine is appended here, so callers pass the bare message; any failure is
                // reported with the open-port message.
                _serialPort.Write(message + NewLine);
            }
            catch (Exception ex)
            {
                throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_OpenPort_Error + ex.Message, _serialPort.PortName, this._protocolType.ToString());
            }
        }
    }
}
