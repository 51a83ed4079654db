/*
 * Serves as the shared base for serial ASCII channels. It resolves the configuration for each
 * device, maps application symbol names to target names, turns symbols into strings for writing or
 * broadcasting, and stores read results back into symbols, while derived classes do the actual
 * transfer through the abstract Write, Broadcast, ReadSymbol and TestConnection members. Connect
 * must run first, because it fills the port, protocol and configuration fields that the name
 * lookups, Broadcast and GetSymbolFormat read. Writes and broadcasts are skipped without notice
 * when a symbol needs a higher authorization level than the one last received through
 * AuthorizationChangedEvent. Item-level reads, writes and persisting are handed to the connected
 * device, which is given this channel to work through.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Exceptions;
using LanguageStrings = LorvoRix.Common.Resources.LanguageStrings;
using log4net;
using System.Reflection;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    /// <summary>
    /// Concrete channels supply the wire format through the protected abstract members, plus the
    /// online, fault-code and disconnect members declared near the end.
    /// </summary>
    public abstract class SerialASCIIChannel : ISerialASCIIChannel
    {
        /// <summary>
        /// Logger instantiation.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Errors

        /// <summary>
        /// String error codes, protected so derived channels can report them.
        /// </summary>
        protected const string ERROR_TIMEOUT = "TIMEOUT";
        protected const string ERROR_BAD_RESPONSE = "BAD_RESPONSE";
        protected const string ERROR_COMUNICATION = "COMUNICATION_ERRROR";

        #endregion Errors

        #region Fields

        /// <summary>
        /// Loaded in Connect and loaded again at the start of every Broadcast(Symbol);
        /// GetSymbolFormat looks the connected device up in it by id.
        /// </summary>
        protected TargetConfiguration _targetConfiguration;

        protected IConfigurationService _configurationService;

        /// <summary>
        /// The connected device's entry in the target configuration; its SymbolDictionary is what
        /// the three target-name lookups read, so they depend on Connect or Broadcast having set it
        /// first.
        /// </summary>
        protected DeviceConfiguration _deviceConfiguration;

        /// <summary>
        /// Set by Connect or SetDevice; CheckConnection treats null as not connected.
        /// </summary>
        protected Device _connectedDevice;

        private IEventAggregator _eventAggregator;
       
        /// <summary>
        /// Holds the enum's default value until the first AuthorizationChangedEvent arrives;
        /// compared against each symbol's required level in Write(string, Symbol) and
        /// Broadcast(string, Symbol).
        /// </summary>
        private AuthorizationLevel _authorizationLevel;

        private int _ChannelId;

        protected Protocol _communicationProtocol;

        protected Port _communicationPort;

        #endregion Fields

        #region Serial Specific

        public int DeviceId { get; set; }

        /// <summary>
        /// Virtual so derived channels can supply their own timeout handling.
        /// </summary>
        public virtual int ReadTimeoutMs { get; set; }

        public virtual int WriteTimeoutMs { get; set; }   

        #endregion Serial Specific

        #region Constructors 

        public SerialASCIIChannel(IEventAggregator eventAggregator, IConfigurationService configurationService)
        {
            _eventAggregator = eventAggregator;
            _configurationService = configurationService;
            // Subscribing in the constructor keeps the authorization level current from
            // construction on; levels published before this point are not seen.
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationLevelChanged);
        }

        #endregion Constructors

        #region ISerialASCIIChannel

        public void SetDevice(Device device)
        {
            // Only stores the device: unlike Connect it loads no configuration and tests nothing,
            // so symbol-name lookups still need configuration loaded elsewhere.
            _connectedDevice = device;
        }

        #endregion ISerialASCIIChannel

        #region ICommunicationChannel

        public void Open() { }

        public void Close() { }

        public void DownloadApp(string fileName, Device device, bool isColdStart, DownloadDeviceType deviceType, int cardId)
        {
            throw new NotImplementedException();
        }

        public void Write(string symbolTargetName, string value)
        {
            throw new NotImplementedException();
        }

        public string Read(string symbolTargetName, bool isFloat = false)
        {
            throw new NotImplementedException();
        }

        public bool CheckIfSymbolExist(string symbolTargetName)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Connects the channel to the target.
        /// </summary>
        /// <param name="device">Device to connect to.</param>
        public virtual void Connect(Device device)
        {
            // Only UART ports are accepted; any other port type goes straight to the WrongPort
            // exception.
            if (device.DefaultPort is UartPort)
            {
                // The device, port and protocol fields are assigned before the configuration and
                // connection checks, so after a failed Connect they still refer to the new device.
                _connectedDevice = device;
                 _communicationPort = device.DefaultPort;
                _communicationProtocol = device.DefaultProtocol;
                // Configuration is selected by protocol type and device name; the device id then
                // picks the entry within it.
                _targetConfiguration = _configurationService.GetTargetConfiguration(_communicationProtocol.ProtocolType, device.Name);
                if (!_targetConfiguration.DeviceConfigurations.TryGetValue(device.Id, out _deviceConfiguration))
                {
                    throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_CouldNotRead, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
                }

                // The connection test runs only after the device configuration was found, so a
                // derived TestConnection can rely on it being loaded.
                if (TestConnection())
                {
                    log.DebugFormat(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_LogDebug, device.Id, device.DefaultPort.ToString(), device.DefaultProtocol.ProtocolType);
                }
                else
                {
                    throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_Failed, device.Id, device.DefaultProtocol.ProtocolType.ToString());
                }                
            }
            else
            {
                throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_WrongPort, device.DefaultPort.ToString(), device.DefaultProtocol.ProtocolType.ToString());
            }
        }

        /// <summary>
        /// Gets the Connected Device.
        /// </summary>
        public Device GetConnectedDevice()
        {
            return _connectedDevice;
        }

        /// <summary>
        /// Writes a symbol and its value to the device.
        /// </summary>
        /// <param name="symbol">Symbol to be written.</param>
        public virtual void Write(Symbol symbol)
        {
            // An unconfigured symbol yields an empty target name, which is passed on without a
            // check.
            var symbolTargetName = this.GetSymbolTargetName(symbol.Name);
            this.Write(symbolTargetName, symbol);
        }

        public void Write(string symbolTargetName, Symbol symbol)
        {
            string Value = string.Empty;

            // Symbols needing more authorization than the current level are dropped without an
            // exception or a return value signalling it.
            if (symbol.AuthorizationLevelRequired > _authorizationLevel)
            {
                return;
            }

            // A string list symbol is sent as the integer of its selected option; a selection
            // ("Fast", 2) is written as "2".
            if (symbol is ListSymbol<string>)
            {
                Value = ((ListSymbol<string>)symbol).Value.Value.ToString();
            }
            else if (symbol is Symbol<System.Collections.Generic.List<int>>)
            {
                var intListSymbol = symbol as Symbol<System.Collections.Generic.List<int>>;
                // Integer lists are joined with single spaces, so [1, 20, 3] becomes "1 20 3"; an
                // empty list leaves an empty string.
                bool first = true;
                foreach (var value in intListSymbol.Value)
                {
                    if (!first)
                    {
                        Value += " ";
                    }
                    first = false;
                    Value += value.ToString();
                }
            }
            else
            {
                // Any other symbol is formatted by its own GetValue.
                Value = symbol.GetValue();
            }

            // The derived Write receives the symbol and the formatted string; symbolTargetName is
            // not forwarded.
            this.Write(symbol, Value);
        }
 
        /// <summary>
        /// Writes an item to the target.
        /// </summary>
        /// <param name="item">Item.</param>
        public void WriteItem(Item item)
        {
            try
            {
                // The device decides which symbols the item covers and performs the transfers
                // through this channel; communication exceptions reach the caller unchanged.
                this._connectedDevice.WriteDeviceSymbols(this, item);
            }
            catch (CommunicationException)
            {
                throw;
            }
            catch (CommunicationLostException)
            {
                throw;
            }
        }

        /// <summary>
        /// Broadcasts a symbol and its value to the device.
        /// </summary>
        /// <param name="symbol">Symbol to be broadcast.</param>
        public void Broadcast(Symbol symbol)
        {
            // Configuration is read again from the service before each broadcast, replacing both
            // configuration fields, so changes made since Connect are picked up; the protocol,
            // port and device must already be set by Connect.
            _targetConfiguration = _configurationService.GetTargetConfiguration(_communicationProtocol.ProtocolType, _connectedDevice.Name);
            if (!_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out _deviceConfiguration))
            {
                throw new CommunicationException(LanguageStrings.LorvoRix_Resources.SerialASCIIChannel_Connect_CouldNotRead, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            }

            // Broadcast uses the write-specific target name, whereas Write(Symbol) and
            // Read(Symbol) use the general TargetSymbolName.
            string symbolTargetName = this.GetWriteTargetSymbolName(symbol.Name);
            this.Broadcast(symbolTargetName, symbol);
        }

        public void Broadcast(string symbolTargetName, Symbol symbol)
        {
            string Value = string.Empty;

            // Same authorization gate as Write(string, Symbol): insufficient level returns without
            // sending.
            if (symbol.AuthorizationLevelRequired > _authorizationLevel)
            {
                return;
            }

            // Value formatting matches Write(string, Symbol): selected option integer,
            // space-joined integer list, or GetValue.
            if (symbol is ListSymbol<string>)
            {
                Value = ((ListSymbol<string>)symbol).Value.Value.ToString();
            }

            else if (symbol is Symbol<System.Collections.Generic.List<int>>)
            {
                Symbol<System.Collections.Generic.List<int>> intListSymbol = symbol as Symbol<System.Collections.Generic.List<int>>;
                bool first = true;
                foreach (int value in intListSymbol.Value)
                {
                    if (!first)
                    {
                        Value += " ";
                    }
                    first = false;
                    Value += value.ToString();
                }
            }
            else
            {
                Value = symbol.GetValue();
            }

            // symbolTargetName is not forwarded; the derived Broadcast gets the symbol and the
            // formatted string.
            this.Broadcast(symbol, Value);
        }


        /// <summary>
        /// Reads the value of a symbol from the device.
        /// </summary>
        /// <param name="symbol">Symbol to be read.</param>
        public virtual string Read(Symbol symbol)
        {
            try
            {
                // The target name is resolved here from the general TargetSymbolName before the
                // shared read path runs.
                string symbolTargetName = this.GetSymbolTargetName(symbol.Name);
                return this.Read(symbolTargetName, symbol);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
 
        public string Read(string symbolTargetName, Symbol symbol)
        {
            // The derived ReadSymbol performs the transfer from the symbol itself;
            // symbolTargetName plays no part in it.
            var retValue = ReadSymbol(symbol);

            if (symbol is ListSymbol<string>)
            {
                var s = (ListSymbol<string>)symbol;
                // The returned text is parsed as an int and matched to an option by value, so "2"
                // selects ("Fast", 2). Non-numeric text makes Convert.ToInt32 throw, and when no
                // option matches FirstOrDefault yields a default pair, leaving the symbol with a
                // null key and 0.
                var value = s.Options.FirstOrDefault(x => x.Value == Convert.ToInt32(retValue));
                s.Value = new KeyValuePair<string, int> (value.Key, value.Value);
            }
            else
            {
                // Other symbol types parse the raw text themselves through SetValue.
                symbol.SetValue(retValue.ToString());
            }

            // The caller gets the raw device text, not the option key chosen above.
            return retValue.ToString();
        }
        
        /// <summary>
        /// Reads a item from device
        /// </summary>
        /// <param name="item">Item.</param>
        public Item ReadItem(Item item)
        {
            try
            {
                // Unlike WriteItem, communication failures are not rethrown here: they are
                // published as Prism events and null is returned, so callers must check for null.
                _connectedDevice.ReadDeviceSymbols(this, item);
                return item;

            }
            catch (CommunicationException ce)
            {
                _eventAggregator.GetEvent<Common.CommunicationExceptionEvent>().Publish(ce);
                return null;
            }
            catch (CommunicationLostException cle)
            {
                _eventAggregator.GetEvent<Common.CommunicationLostExceptionEvent>().Publish(cle);
                return null;
            }
        }

        public bool CheckConnection()
        {
            // The null check short-circuits, so TestConnection is never called without a device.
            return this._connectedDevice != null && this.TestConnection();
        }

        /// <summary>
        /// Gets the target symbol name configured for a symbol.
        /// </summary>
        /// <param name="symbolName">Name of the symbol.</param>
        /// <returns>The configured target symbol name, or an empty string if the symbol is not configured.</returns>
        public string GetSymbolTargetName(string symbolName)
        {
            SymbolConfiguration symbolConfiguration; 
            // Relies on _deviceConfiguration having been loaded, normally by Connect; the symbol
            // name is the dictionary key.
            if (_deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
            {
                return symbolConfiguration.TargetSymbolName;
            }

            return string.Empty;
        }

        protected string GetWriteTargetSymbolName(string symbolName)
        {
            SymbolConfiguration symbolConfiguration;
            // Same lookup as GetSymbolTargetName but returns the write-specific name; an unknown
            // symbol gives an empty string.
            if (_deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
            {
                return symbolConfiguration.WriteTargetSymbolName;
            }

            return string.Empty;
        }

        protected string GetReadTargetSymbolName(string symbolName)
        {
            SymbolConfiguration symbolConfiguration;
            // Same lookup returning the read-specific name; an unknown symbol gives an empty
            // string.
            if (_deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
            {
                return symbolConfiguration.ReadTargetSymbolName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the symbol format given a target symbol name.
        /// </summary>
        /// <param name="symbolName">Target Symbol name.</param>
        public SymbolConfiguration.FormatType GetSymbolFormat(string symbolName)
        {
            DeviceConfiguration deviceConfiguration; 
            SymbolConfiguration symbolConfiguration;

            // Unlike the name lookups, this searches the target configuration again by the
            // connected device id instead of using _deviceConfiguration, then looks symbolName up
            // in that entry's SymbolDictionary.
            if (_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out deviceConfiguration) && deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
            {
                return symbolConfiguration.Format;
            }

            // A missing device entry or symbol falls back to UInt rather than failing.
            return SymbolConfiguration.FormatType.UInt;
        }

        /// <summary>
        /// Persists the device.
        /// </summary>
        public void Persist()
        {
            try
            {
                // The device persists itself through this channel; a CommunicationException passes
                // through to the caller.
                _connectedDevice.Persist(this);
            }
            catch(CommunicationException)
            {
                throw;
            }
        }
    
        #endregion ICommunicationChannel

        #region Abstract members

        /// <summary>
        /// Disconnects the channel from the target.
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// Write symbol and symbol value
        /// </summary>
        /// <param name="symbol">Symbol to write to</param>
        /// <param name="value">Value of the symbol</param>
        protected abstract void Write(Symbol symbol, string value);

        /// <summary>
        /// Broadcast symbol and symbol value
        /// </summary>
        /// <param name="symbol">Symbol to broadcast to</param>
        /// <param name="value">Value of the symbol</param>
        protected abstract void Broadcast(Symbol symbol, string value);

        /// <summary>
        /// Read symbol value
        /// </summary>
        /// <param name="symbol">Symbol to read</param>
        /// <returns>Symbol value</returns>
        protected abstract string ReadSymbol(Symbol symbol);

        #endregion Abstract members

        /// <summary>
        /// Tests the connection.
        /// </summary>
        /// <returns><c>true</c>, if the connection works, <c>false</c> otherwise.</returns>
        protected abstract bool TestConnection();

        /// <summary>
        /// Checks if the target is online.
        /// </summary>
        /// <returns><c>true</c>, if the target is online, <c>false</c> otherwise.</returns>
        public abstract bool CheckOnline();

        /// <summary>
        /// Reads the target faultcodes.
        /// </summary>
        public abstract void ReadFaultCodes(Device device);

        /// <summary>
        /// Clears the target faultcodes.
        /// </summary>
        public abstract void ClearFaults();

        /// <summary>
        /// Checks if the target supports the clear faultcodes service
        /// </summary>
        /// <returns><c>true</c>, if clear faultcodes is supported</returns>
        public abstract bool CanClearFaults();
        
        /// <summary>
        /// Channel Id
        /// </summary>
        public int ChannelID
        {
            // Plain backing field access with no validation.
            get { return _ChannelId; }
            set { _ChannelId = value; }

        }
               
        /// <summary>
        /// Port
        /// </summary>
        public Common.Port Port { 
            // Port and Protocol expose the fields Connect fills; setting Protocol changes the
            // configuration Broadcast loads and the protocol named in exception messages.
            get { return _communicationPort; }
            set { _communicationPort = value; }
        }
        
        /// <summary>
        /// Protocol
        /// </summary>
        public Common.Protocol Protocol 
        {
            get { return _communicationProtocol; }
            set { _communicationProtocol = value; } 
        }

        /// <summary>
        /// Handles the AuthorizationChanged event raised by prism
        /// </summary>
        /// <param name="authorizationLevel">the new authorizationLevel</param>
        private void AuthorizationLevelChanged(AuthorizationLevel authorizationLevel)
        {
            // Replaces the level that the Write and Broadcast gates compare against; later calls
            // use the new level.
            _authorizationLevel = authorizationLevel;
        }

        /// <summary>
        /// No member of this class sets it, and Connect leaves it unchanged, so it reflects only
        /// what callers or derived classes assign.
        /// </summary>
        public bool IsConnected { get; set; }
    }
}
