/*
 * Runs on its own thread, reading line-framed messages from the serial port, parsing them into
 * MtaSmcSerialASCIIResponse objects and publishing them through the event aggregator, where the
 * channel picks them up as replies to its pending request.
 */
using System;
using System.IO.Ports;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    class MtaSmcSerialASCIIChannelListener
    {


        private SerialPortAdapter _serialPort;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Set by the owner to end the loop. It is checked only between messages, so a blocked read
        /// also needs the port closed or the thread interrupted.
        /// </summary>
        public Boolean StopListen { get; set; }
        private string _protocolDelimiter;
        string _errorCommunication;
      
        public MtaSmcSerialASCIIChannelListener(SerialPortAdapter serialPort, IEventAggregator eventAggregator, string protocolDelimiter, string errorCommunication)
        {
            this._serialPort = serialPort;
            this._eventAggregator = eventAggregator;
            this._protocolDelimiter = protocolDelimiter;
            this._errorCommunication = errorCommunication;
        }
  

        /// <summary>
        /// The loop ends when StopListen is set, the port is closed, or the thread is aborted or
        /// interrupted. IO errors and timeouts discard pending input, and any other exception is
        /// traced; the listener keeps listening, so one damaged line does not stop it.
        /// </summary>
        public void Listen()
        {
            // Reset on entry so that a listener reused after StopListen runs again.
            StopListen = false;

            while (!StopListen)
            {
                try
                {
                    if (!this._serialPort.IsPortOpen())
                        break;

                    // Blocks until a full line arrives or the port read times out.
                    String message = this._serialPort.ReadMessage();
                    MtaSmcSerialASCIIResponse response = MtaSmcSerialASCIIResponse.ParseResponse(message, _protocolDelimiter, _errorCommunication);
                    // IsResponse returns true for every message, so each parsed line goes out as a
                    // SerialASCIIChannelMessageResponseEvent.
                    if (IsResponse(response))
                    {
                        _eventAggregator.GetEvent<SerialASCIIChannelMessageResponseEvent>().Publish(response);
                    }
                    else //its an event with data
                        _eventAggregator.GetEvent<SerialASCIIChannelDataReceivedEvent>().Publish(response);
                }
                catch (System.IO.IOException)
                {
                    // DiscardInBuffer throws on a closed port, so partial input is dropped only
                    // while the port is open; otherwise the next pass sees the closed port and
                    // exits.
                    if (_serialPort.IsPortOpen())
                        _serialPort.DiscardInbuffer();
                }
                catch (TimeoutException)
                {
                    if (_serialPort.IsPortOpen())
                        _serialPort.DiscardInbuffer();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    break;
                }
                catch (System.Threading.ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("Serial listener: " + ex);
                }
            }
        }

        private Boolean IsResponse(MtaSmcSerialASCIIResponse response)
        {
            return true;
        }
    }
}
