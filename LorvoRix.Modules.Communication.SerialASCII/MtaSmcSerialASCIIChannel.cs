/*
 * Runs a request/response exchange with a device over a serial port, using space-separated ASCII
 * lines. Connect configures the shared SerialPortAdapter from the device's UART port and protocol
 * settings, then starts a background MtaSmcSerialASCIIChannelListener thread. That thread
 * publishes each received line as an event, and ReadResponse stores it in _responseBuffer and
 * signals autoEvent. ReadSymbol and Write format a command under a static lock, send it, wait in
 * GetResponse for up to ReadTimeoutMs, check that the reply matches the active command and device,
 * and let CheckResponseStatus turn any status other than OK into an exception. TestConnection
 * polls the system mode and fault codes and publishes events when they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LanguageStrings = LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Items;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Items;
using System.Threading;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    public class MtaSmcSerialASCIIChannel : SerialASCIIChannel
    {
        #region Variables
        /// <summary>
        /// Shared with the listener thread, which reads from this adapter while this class writes
        /// to it.
        /// </summary>
        private SerialPortAdapter _serialPort;                                                     //Serial Port Comunications

        /// <summary>
        /// Built on the first StartListen and reused across later reconnects.
        /// </summary>
        private MtaSmcSerialASCIIChannelListener listener;
        private Thread listenerThread;

        #region Communciation Variables
        private const string PROTOCOL_DELIMITER = " ";
        private const string PROTOCOL_SERVER_ID = "0";
        private const string PROTOCOL_BROADCAST_ID = "255";

        private const string PROTOCOL_OK = "OK";
        private const string PROTOCOL_ERROR = "ERROR";
        #endregion

        #region SMC Process Variables
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Target id from the protocol, limited to 0–255 by Convert.ToByte; written in decimal into
        /// every command and compared with the source field of replies.
        /// </summary>
        private int _activeDeviceId;
        /// <summary>
        /// Command name of the request in flight; set inside the lock so the Analyze methods can
        /// match the reply to it.
        /// </summary>
        private string _activeCommand;
        /// <summary>
        /// Last system mode seen by TestConnection; it starts at 0, so a first reading of any other
        /// mode publishes a change.
        /// </summary>
        private int _prevSystemMode;
        #endregion

        #region SMC Response Variables
        /// <summary>
        /// Latest reply handed over by the listener thread; cleared on each StartListen so a reply
        /// from an earlier session is not returned.
        /// </summary>
        private MtaSmcSerialASCIIResponse _responseBuffer;
        /// <summary>
        /// Signalled by ReadResponse when a reply arrives and reset before each send; it is created
        /// in StartListen, so requests need StartListen to have run.
        /// </summary>
        AutoResetEvent autoEvent;
        #endregion
        #endregion

        public MtaSmcSerialASCIIChannel(SerialPortAdapter serialPort, IEventAggregator eventAggregator, IConfigurationService configurationService)
            : base(eventAggregator, configurationService)
        {
            this._serialPort = serialPort;
            _eventAggregator = eventAggregator;
            // Replies arrive on a Prism background thread, not on the caller's thread, which is
            // why GetResponse blocks on autoEvent.
            _eventAggregator.GetEvent<SerialASCIIChannelMessageResponseEvent>().Subscribe(ReadResponse, ThreadOption.BackgroundThread);
        }

        /// <summary>
        /// Static, so commands from every instance of this class are serialised, not only those of
        /// one channel.
        /// </summary>
        private static readonly object _locker = new object();

        #region SerialASCIIChannel class overrides
        public override void Connect(Device device)
        {
            if (_serialPort != null
                && device.DefaultPort is UartPort
                && _communicationProtocol is MtaSmcSerialASCIIProtocol)
            {
                string newLine = ((_communicationProtocol as MtaSmcSerialASCIIProtocol).EndOfCommandLine);
                // Turns escape text from configuration into control characters, e.g. the text
                // backslash-r backslash-n becomes CR LF.
                newLine = newLine.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t").Replace("\\0", "\0");

                // Convert.ToByte throws for ids outside 0–255, before the port is touched.
                _activeDeviceId = Convert.ToByte((_communicationProtocol as MtaSmcSerialASCIIProtocol).TargetId);
                ReadTimeoutMs = (_communicationProtocol as MtaSmcSerialASCIIProtocol).ReadTimeout;
                // A listener left from an earlier connection is stopped first, as stopping closes
                // the port; Init closes and reopens the port, so it must come before StartListen,
                // and the listener exits as soon as it finds the port closed.
                StopListen();
                _serialPort.Init(device.DefaultPort as UartPort, newLine, device.DefaultProtocol.ProtocolType);

                StartListen();

                // base.Connect runs last, once the port is open and the listener is running.
                base.Connect(device);
            }
            else
            {
                StopListen();
                // A non-UART port, a missing adapter or another protocol type ends here, after any
                // running listener is stopped.
                throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_BadConfig, "" + _communicationPort, "" + _communicationProtocol.ProtocolType);
            }
        }

        public override void Disconnect()
        {
            // Nothing happens when no device is connected, so a repeated call publishes no second
            // disconnect.
            if (_connectedDevice != null)
            {
                StopListen();               
                _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Publish(this._connectedDevice);
                _connectedDevice = null;
            }
        }


        /// <summary>
        /// Reads the system mode, publishes a change of mode and refreshes fault codes. Any
        /// exception counts as offline. Only EvtaVex and PelreVan3Plus devices have a system mode;
        /// other devices return false.
        /// </summary>
        protected override bool TestConnection()
        {
            try
            {
                Symbol systemMode = null;
                if (_connectedDevice is Target.EvtaVex.Entities.EvtaVexDevice)
                {
                    // SingleOrDefault throws if the device has more than one such item; the catch
                    // below turns that into offline.
                    var evtaVexItem = _connectedDevice.OperationItems
                        .Where(i => i is EvtaVexOperationItem)
                        .Select(i => i as EvtaVexOperationItem).SingleOrDefault();
                    systemMode = evtaVexItem.SystemMode;
                }
                else if (_connectedDevice is Target.PelreVan3Plus.Entities.PelreVan3PlusDevice)
                {
                    var acItem = _connectedDevice.OperationItems
                        .Where(i => i is PelreVan3PlusOperationItem)
                        .Select(i => i as PelreVan3PlusOperationItem).SingleOrDefault();

                    systemMode = acItem.SystemMode; 
                }                

                if (systemMode == null)
                    return false;
                else
                    Read(systemMode);

                int sysMode;
                // Publishes only when the mode differs from the last poll and its text parses as
                // an int; e.g. previous 0 and a reading of 3 publish SystemModeState 3, and a
                // second reading of 3 publishes nothing.
                if (((Symbol<int>)systemMode).Value != _prevSystemMode && int.TryParse(systemMode.GetValue(), out sysMode))
                {
                    _eventAggregator.GetEvent<SystemModeChangedEvent>().Publish((SystemModeState)sysMode);
                }
                // Stored even when unchanged, so the next poll compares against this reading.
                _prevSystemMode = ((Symbol<int>)systemMode).Value;

                // A failure while reading fault codes also makes the test return false.
                ReadFaultCodes(_connectedDevice, false);



            }
            catch (Exception) //ANY exceptions means the connection could not be tested
            {
                return false; //Error while reading symbol system mode
            }

            return true;
        }

        /// <summary>
        /// Reads the errors symbol and then the warnings symbol from the connected device's
        /// operation item. It publishes a DeviceFaultCodeEvent for each one whose value changed
        /// since its previous read, or for both when forceEvents is set. The items come from
        /// _connectedDevice, and exceptions from Read go to the caller.
        /// </summary>
        private void ReadFaultCodes(Device device, bool forceEvents)
        {
            Symbol errors = null, warnings = null;
            if (_connectedDevice is EvtaVexDevice)
            {
                EvtaVexOperationItem evtaVexItem = _connectedDevice.OperationItems
                    .Where(i => i is EvtaVexOperationItem)
                    .Select(i => i as EvtaVexOperationItem).SingleOrDefault();
                errors = evtaVexItem.Errors;
                warnings = evtaVexItem.Warnings;
            }
            else if (_connectedDevice is PelreVan3PlusDevice )
            {
                PelreVan3PlusOperationItem pelreVan3PlusItem = _connectedDevice.OperationItems
                    .Where(i => i is PelreVan3PlusOperationItem)
                    .Select(i => i as PelreVan3PlusOperationItem).SingleOrDefault();
                errors = pelreVan3PlusItem.Errors;
                warnings = pelreVan3PlusItem.Warnings;
            }

            Read(errors);
            // Compares the value just read with the one before it, e.g. "" followed by "X"
            // publishes, and "X" again does not.
            if (((Symbol<string>)errors).Value != ((Symbol<string>)errors).PreviousValue || forceEvents)
            {
                _eventAggregator.GetEvent<DeviceFaultCodeEvent>()
                                                .Publish(new MtaSmcFaultCode(FaultType.Error, errors.GetValue(),
                                                    _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString()));
            }

            Read(warnings);
            if (((Symbol<string>)warnings).Value != ((Symbol<string>)warnings).PreviousValue || forceEvents)
            {
                _eventAggregator.GetEvent<DeviceFaultCodeEvent>()
                                                .Publish(new MtaSmcFaultCode(FaultType.Warning, warnings.GetValue(),
                                                    _connectedDevice.Id, _communicationProtocol.ProtocolType.ToString()));
            }
        }


        public override void ReadFaultCodes(Device device)
        {
            // Forces both events so a caller gets the current codes even when nothing changed.
            ReadFaultCodes(device, true);
        }

        public override void ClearFaults()
        {
            // not supported
        }

        public override bool CanClearFaults()
        {
            return false;
        }

        /// <summary>
        /// Tries the configured line ending first. On any exception it retries once with a bare CR
        /// as NewLine, and the finally block restores the configured ending even when the retry
        /// also throws, in which case that exception reaches the caller.
        /// </summary>
        public override string Read(Symbol symbol)
        {            
            try
            {
                return base.Read(symbol); //first try normal
            }
            catch
            {
                //retry without LF
                string oldNewline = _serialPort.NewLine;
                string newNewLine = "\r";
                try
                {
                    // The adapter's NewLine is shared with the listener thread, so during the
                    // retry incoming replies are also split on CR alone.
                    _serialPort.NewLine = (newNewLine).Replace("\\r", "\r").Replace("\\0", "\0"); //without LF
                    return base.Read(symbol);
                }
                finally //restore
                {
                    _serialPort.NewLine = oldNewline;
                }
            }
        }

        /// <summary>
        /// Same single retry with a CR ending as Read; a second failure propagates to the caller.
        /// </summary>
        public override void Write(Symbol symbol)
        {            
            try
            {
                base.Write(symbol);
            }
            catch
            {
                //retry without LF
                string oldNewline = _serialPort.NewLine;
                string newNewLine = "\r";
                try
                {
                    _serialPort.NewLine = (newNewLine).Replace("\\r", "\r").Replace("\\0", "\0"); //without LF
                    base.Write(symbol);
                }
                finally //restore
                {
                    _serialPort.NewLine = oldNewline;
                }
            }
        }

        public override bool CheckOnline()
        {
            var isOnLine = false;
            if (_connectedDevice != null)
            {
                // Without a device this stays false, and the CheckOnlineEvent below is published
                // only when offline.
                isOnLine = TestConnection(); // also updates fault codes
            }
            if (isOnLine)
                return true;

            _eventAggregator.GetEvent<CheckOnlineEvent>().Publish(false);
            return false;
        }
        #endregion

        /// <summary>
        /// The listener is built once with the space delimiter and the communication-error status,
        /// then reused. A fresh AutoResetEvent and an empty buffer on each start keep a late reply
        /// from a previous session from satisfying a new request.
        /// </summary>
        public void StartListen()
        {
            //start listening on com port
            if (listener == null)
            {
                listener = new MtaSmcSerialASCIIChannelListener(_serialPort, _eventAggregator, PROTOCOL_DELIMITER, ERROR_COMUNICATION);
            }
            else
            {
                StopListen();
            }
            
            autoEvent = new AutoResetEvent(false);
            _responseBuffer = null;
            // The thread runs Listen until the listener's flag is set or the port closes.
            listenerThread = new Thread(new ThreadStart(this.listener.Listen));
            listenerThread.Start();
            listenerThread.IsBackground = true;
        }

        /// <summary>
        /// The StopListen flag and the closed port both end the listener loop. The thread is then
        /// interrupted in case it still waits (this runtime cannot abort threads), and awaited so
        /// that it is gone before the port is opened again.
        /// </summary>
        public void StopListen()
        {
            // Does nothing unless a listener thread is alive, so the first call from Connect has
            // no effect.
            if ((IsListening) && (listener != null))
            {
                listener.StopListen = true;
                _serialPort.Close();
                listenerThread.Interrupt();
                listenerThread.Join();
            }
        }

        public bool IsListening
        {
            // A thread that ended on its own, e.g. after the port closed, counts as not listening.
            get { return listenerThread != null && listenerThread.IsAlive; }
        }

        private void ReadResponse(MtaSmcSerialASCIIResponse message)
        {                                    
            // The buffer is set before the signal so the thread waiting in GetResponse reads this
            // reply.
            _responseBuffer = message;            
            autoEvent.Set();
        }
        
        /// <summary>
        /// Sends a read request for the symbol's target command and returns the reply's parameters
        /// joined by spaces. For a Symbol&lt;List&lt;int&gt;&gt;, its current values become the
        /// request parameters; e.g. device 5, command CMD and value [3, 7] send "0 5 CMD 3 7", and
        /// a reply with parameters 12 and 34 returns "12 34".
        /// </summary>
        protected override string ReadSymbol(Symbol symbol)
        {
            string resValue;

            // lock this to make sure that only one command goes to the device at once
            lock (_locker)
            {

                _activeCommand = GetReadTargetSymbolName(symbol.Name);
                // An empty mapping means the symbol has no read command on the target.
                if (_activeCommand == string.Empty)
                    throw new CommunicationException(symbol.Title + " has a bad TargetSymbolName!", this);

                List<String> parameters = new List<string>();
                if (symbol is Symbol<List<int>>)
                {
                    Symbol<List<int>> intListSymbol = symbol as Symbol<List<int>>;
                    foreach (int i in intListSymbol.Value)
                    {
                        parameters.Add(i.ToString());
                    }
                }
                
                MtaSmcSerialASCIIResponse readRes = WriteReadRequest(_activeCommand, parameters);

                CheckResponseStatus(readRes, symbol.Title);
                resValue = StringListToString(readRes.parameters);
            }
            
            return resValue;

        }



        private MtaSmcSerialASCIIResponse WriteReadRequest(String req, List<string> parameters)
        {
            // Clears any leftover signal so that only a reply arriving after this send wakes
            // GetResponse.
            autoEvent.Reset();
            Write(FormatReadCommandString(req, parameters));
            MtaSmcSerialASCIIResponse readResp = GetResponse();
            // The status is overwritten with the check result, so CheckResponseStatus sees
            // ERROR_BAD_RESPONSE for a mismatched reply.
            readResp.status = AnalyzeReadCommandResponse(readResp);

            return readResp;
        }

        /// <summary>
        /// Only OK and ERROR replies are checked; timeout and communication-error statuses pass
        /// through unchanged. A reply must be addressed to 0, come from the active device, echo the
        /// active command and carry at least one parameter; e.g. an OK from device 5 for the right
        /// command but with no parameters becomes ERROR_BAD_RESPONSE.
        /// </summary>
        private String AnalyzeReadCommandResponse(MtaSmcSerialASCIIResponse response)
        {
            String ret = response.status;

            if ((response.status.Equals(PROTOCOL_OK)) || (response.status.Equals(PROTOCOL_ERROR)))
            {
                if (!((response.target.Equals(PROTOCOL_SERVER_ID))
                    && (response.source.Equals(_activeDeviceId.ToString()))
                    && (response.cmd.Equals(_activeCommand))
                    && (response.parameters.Count > 0)))
                {
                    ret = ERROR_BAD_RESPONSE;
                }
            }
            return ret;
        }

        private String FormatReadCommandString(String cmd, List<String> parameters)
        {
            // Layout is server id, device id, command, then the parameters, all space-separated;
            // the adapter adds the line ending.
            String str = PROTOCOL_SERVER_ID + " " 
                + _activeDeviceId.ToString() + " " 
                + cmd;

            foreach (String parameter in parameters)
            {
                str += " " + parameter;
            }

            return str;
        }

        /// <summary>
        /// Sends the target write command with value as its single argument, and throws unless the
        /// device answers OK.
        /// </summary>
        protected override void Write(Symbol symbol, string value)
        {
            lock (_locker)
            {
                _activeCommand = GetWriteTargetSymbolName(symbol.Name);

                if (_activeCommand == string.Empty)
                    throw new CommunicationException(symbol.Title + " has a bad TargetSymbolName!", this);

                MtaSmcSerialASCIIResponse writeRes = WriteCommand(_activeCommand, value);
                CheckResponseStatus(writeRes, symbol.Title);
            }
            
        }


        private MtaSmcSerialASCIIResponse WriteCommand(String cmd, string value)
        {
            autoEvent.Reset();
            Write(FormatWriteCommandString(cmd, value));
            MtaSmcSerialASCIIResponse response = GetResponse();
            response.status = AnalyzeCommandResponse(response);

            return response;
        }

        private String FormatWriteCommandString(String cmd, string arg)
        {
            // An empty value sends the command alone, e.g. "0 5 CMD"; value 10 gives "0 5 CMD 10".
            if (arg == string.Empty)
                return PROTOCOL_SERVER_ID + " " 
                    + _activeDeviceId.ToString() + " " 
                    + cmd;
            else
                return PROTOCOL_SERVER_ID + " " 
                    + _activeDeviceId.ToString() + " " 
                    + cmd + " " + arg;
        }

        /// <summary>
        /// Same addressing check as for reads, but without requiring parameters.
        /// </summary>
        private String AnalyzeCommandResponse(MtaSmcSerialASCIIResponse response)
        {
            String ret = response.status;

            if ((response.status.Equals(PROTOCOL_OK)) || (response.status.Equals(PROTOCOL_ERROR)))
            {
                if (!((response.target.Equals(PROTOCOL_SERVER_ID))
                    && (response.source.Equals(_activeDeviceId.ToString()))
                    && (response.cmd.Equals(_activeCommand))))
                {
                    ret = ERROR_BAD_RESPONSE;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends to broadcast address 255 and neither waits for nor checks any reply.
        /// </summary>
        protected override void Broadcast(Symbol symbol, string arg)
        {
            // lock this to make sure that only one command goes to the device at once
            lock (_locker)
            {
                Write(FormatWriteBroadcastString(GetWriteTargetSymbolName(symbol.Name), arg));
            }
        }

        private String FormatWriteBroadcastString(String cmd, string arg)
        {
            // The argument always follows a space, so an empty one gives "0 255 CMD ".
            return PROTOCOL_SERVER_ID + " " + PROTOCOL_BROADCAST_ID + " " + cmd + " " + arg;
        }

        private void Write(String message)
        {  
            // Private overload for raw text, separate from the Symbol overloads that add the retry
            // and reply handling.
            _serialPort.WriteMessage(message);          
        }

        private MtaSmcSerialASCIIResponse GetResponse()
        {
            // Waits at most ReadTimeoutMs. On expiry it returns a timeout response instead of
            // throwing, and CheckResponseStatus turns that into a CommunicationTimeoutException.
            if (autoEvent.WaitOne(ReadTimeoutMs))
            {
                return _responseBuffer;
            }

            return MtaSmcSerialASCIIResponse.ErrorTimeout(ERROR_TIMEOUT);
        }

        private void CheckResponseStatus(MtaSmcSerialASCIIResponse readRes, string symbolTitle)
        {
            String logMsg = String.Format("{0}, ({1}).", symbolTitle, readRes.cmd);
            // OK returns normally; every other status, including unknown ones, throws, and the
            // ERROR case passes the reply parameters along as the device's error details.
            switch (readRes.status)
            {
                case PROTOCOL_OK:
                    break;
                case ERROR_COMUNICATION:
                    throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Unknown_Error + logMsg, "" + _communicationPort, "" + _communicationProtocol.ProtocolType);
                case PROTOCOL_ERROR:
                    throw new CommunicationProtocolErrorException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Protocol_Error + logMsg, StringListToString(readRes.parameters), "" + _communicationPort, "" + _communicationProtocol.ProtocolType);
                case ERROR_TIMEOUT:
                    throw new CommunicationTimeoutException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Communication_Timeout + logMsg, "" + _communicationPort, "" + _communicationProtocol.ProtocolType);
                case ERROR_BAD_RESPONSE:
                    throw new CommunicationBadResponseException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Bad_Response + ", expected: " + _activeCommand + " Got: " + logMsg, "" + _communicationPort, "" + _communicationProtocol.ProtocolType);
                default:
                    throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Unknown_Error + logMsg, "" + _communicationPort, "" + _communicationProtocol.ProtocolType);
            }
        }

        /// <summary>
        /// Joins with the protocol delimiter; null or empty input gives an empty string, e.g.
        /// ["12", "34"] gives "12 34".
        /// </summary>
        private String StringListToString(List<String> strArr)
        {
            String res = String.Empty;
            Boolean isFirst = true;
            if (strArr != null)
            {
                foreach (String str in strArr)
                {
                    if (!isFirst)
                        res += PROTOCOL_DELIMITER;

                    isFirst = false;
                    res += str;
                }
            }
            return res;
        }



    }
}
