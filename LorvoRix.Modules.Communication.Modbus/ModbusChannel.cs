/*
 * Implements a Modbus master channel that reads and writes configured device symbols. Connect
 * checks the device's port type, loads its per-device symbol configuration, takes the slave id
 * from its ModbusProtocol and probes the bus with one holding-register read before recording the
 * device. Symbol reads and writes look up each symbol's register type, format and reference
 * address, then pass to format-specific helpers. Those helpers convert between text and register
 * or coil values, subtract the Modbus reference offset and reorder bytes for 32-bit values. Every
 * bus call goes through a wrapper whose catch hands library exceptions to HandleModbusException,
 * which turns them into CommunicationException types. Item reads, writes and Persist are driven by
 * the connected Device, which calls back into this channel's Read and Write overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using Microsoft.Practices.Prism.Events;
using Modbus.Device;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;

namespace LorvoRix.Modules.Communication.Modbus
{
    /// <summary>
    /// Derived classes must supply the Modbus master, which this class only uses. The Symbol-based
    /// Read and Write overloads carry the working symbol traffic.
    /// </summary>
    public abstract class ModbusChannel : IModbusChannel, ICommunicationChannel
    {
        protected IConfigurationService _configurationService;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds the enum's default value until an AuthorizationChangedEvent arrives. Write(string,
        /// Symbol) compares each symbol's required level against it.
        /// </summary>
        private AuthorizationLevel _authorizationLevel;
        protected TargetConfiguration _targetConfiguration;
        /// <summary>
        /// Set by Connect from the target configuration. Every symbol lookup except
        /// GetSymbolTargetName dereferences it directly, so those lookups require Connect to have
        /// got past the configuration read.
        /// </summary>
        protected DeviceConfiguration _deviceConfiguration;
        /// <summary>
        /// Assigned only after the connection probe in Connect succeeds and null before that.
        /// GetSymbolFormat, the item methods and Persist dereference it.
        /// </summary>
        private Device _connectedDevice;
        private int _ChannelId;
        protected Protocol _communicationProtocol;
        protected Port _communicationPort;
        /// <summary>
        /// Used by every bus wrapper below but never assigned in this class, so it has to exist
        /// before Connect runs TestConnection.
        /// </summary>
        protected ModbusMaster _modbusMaster;
        /// <summary>
        /// Modbus unit address sent with every request, taken from the device's ModbusProtocol in
        /// Connect.
        /// </summary>
        protected byte _slaveId;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ILog symblog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString() + ".Symbol");

        public ModbusChannel(IEventAggregator eventAggregator, IConfigurationService configurationService)
        {
            _eventAggregator = eventAggregator;
            _configurationService = configurationService;
            // The subscription is made at construction, so authorization changes are tracked for
            // as long as the channel exists.
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationLevelChanged);
        }

        public void SetDevice(Device device)
        {
            throw new NotImplementedException();
        }

        private void AuthorizationLevelChanged(AuthorizationLevel authorizationLevel)
        {
            _authorizationLevel = authorizationLevel;
        }

        #region Connection
        public void Open()
        {
        }
        /// <summary>
        /// Only the master is disposed. The connected device and configuration stay set, so
        /// GetConnectedDevice still returns the device afterwards.
        /// </summary>
        public void Close()
        {
            if (_modbusMaster != null)
                _modbusMaster.Dispose();
        }
        /// <summary>
        /// Make sure the link between the connected device and the channel objects is established properly.
        /// </summary>
        public virtual void Connect(Device device)
        {
            // Only UartPort and NicPort are accepted; any other port type ends in the WrongPort
            // exception in the else branch.
            if (device.DefaultPort is UartPort || device.DefaultPort is NicPort)
            {
                // Port and protocol are stored before any check can fail, so a failed Connect
                // leaves these fields pointing at the new device's settings.
                _communicationPort = device.DefaultPort;
                _communicationProtocol = device.DefaultProtocol;

                // Configuration is selected first by protocol type and device name, then by device
                // Id in the TryGetValue below.
                _targetConfiguration = _configurationService.GetTargetConfiguration(_communicationProtocol.ProtocolType, device.Name);

                // Read the device parameters from the configuration file.
                if (!_targetConfiguration.DeviceConfigurations.TryGetValue(device.Id, out _deviceConfiguration))
                    throw new CommunicationException(
                        LorvoRix_Resources.ModbusChannel_Connect_CouldNotRead, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());

                // The as-cast gives null for a protocol that is not a ModbusProtocol, which makes
                // this line throw. Convert.ToByte throws OverflowException for a slave id outside
                // 0..255.
                _slaveId = Convert.ToByte((_communicationProtocol as ModbusProtocol).SlaveId);
                // The probe runs before _connectedDevice is assigned, so if it fails any
                // previously connected device stays recorded next to the new port, protocol and
                // configuration.
                if (TestConnection())
                {
                    _connectedDevice = device;
                    log.DebugFormat(LorvoRix_Resources.ModbusChannel_Connect_LogDebug, device.Id, device.DefaultPort.ToString(), device.DefaultProtocol.ProtocolType);
                }
                else
                {
                    throw new CommunicationException(
                        LorvoRix_Resources.ModbusChannel_Connect_Failed, device.Id, device.DefaultProtocol.ProtocolType.ToString());
                }
            }
            else
                throw new CommunicationException(
                    LorvoRix_Resources.ModbusChannel_Connect_WrongPort, device.DefaultPort.ToString(), device.DefaultProtocol.ProtocolType.ToString());
        }
        /// <summary>
        /// Check online status
        /// </summary>
        public bool CheckOnline()
        {
            return true;
        }

        #endregion

        #region StubbedInterfaceMethods

        public void LoadA2LFile(string fileName, Device dev)
        {
            throw new NotImplementedException();
        }


        public void DownloadApp(string fileName, Device device, bool coldStart, DownloadDeviceType deviceType, int cardId)
        {
            throw new NotImplementedException();
        }

        public void ReadFaultCodes(Device device)
        {
            throw new NotImplementedException();
        }
        #endregion

        public void Disconnect()
        {
            // Close only disposes the master. The device reference is kept, and the published
            // device is null if Connect never succeeded.
            Close();

            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Publish(_connectedDevice);
        }

        public Device GetConnectedDevice()
        {
            return _connectedDevice;
        }

        public void StartTrace(List<MeasurementSymbol> symbols, int updateInterval)
        {
            throw new NotImplementedException();
        }

        public void StopTrace()
        {
            throw new NotImplementedException();
        }

        public virtual void Write(string symbolTargetName, string value)
        {
            throw new NotImplementedException();
        }

        #region Item Read / Write

        public virtual void Write(Symbol symbol, string value)
        {
            // Only holding registers and coils are writable; input registers and discrete inputs
            // are rejected before any bus traffic.
            ModbusSymbolConfiguration.RegisterType regType = GetSymbolRegisterType(symbol.Name);

            if (regType != ModbusSymbolConfiguration.RegisterType.Holding && regType != ModbusSymbolConfiguration.RegisterType.Coil)
                throw new CommunicationException(LorvoRix_Resources.ModbusChannel_Write_ReadOnlyError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            
            ushort addr;
            SymbolConfiguration.FormatType symbFormat = GetSymbolFormat(symbol.Name);
            bool symbList = GetSymbolList(symbol.Name);
            // List elements sit two registers apart from the configured base address, e.g. base
            // 40101 with ListIndex 3 gives 40107. The ushort cast wraps silently on overflow.
            if (symbList)
            {
                addr = GetSymbolAddress(symbol.Name);
                addr = (ushort) (addr + (symbol.ListIndex*2));
            }
            else
                addr = GetSymbolAddress(symbol.Name);
            // A format not listed here falls through without sending anything. Boolean goes to
            // WriteCoil with the configured address unchanged.
            switch (symbFormat)
            {
                case SymbolConfiguration.FormatType.Boolean:
                    WriteBool(addr, value);
                    break;
                case SymbolConfiguration.FormatType.Float:
                    WriteFloat(addr, value);
                    break;
                case SymbolConfiguration.FormatType.SByte:
                    WriteByte(addr, value, true);
                    break;
                case SymbolConfiguration.FormatType.SWord:
                    WriteWord(addr, value, true);
                    break;
                case SymbolConfiguration.FormatType.UWord:
                    WriteWord(addr, value, false);
                    break;
                case SymbolConfiguration.FormatType.UByte:
                    WriteByte(addr, value, false);
                    break;
                case SymbolConfiguration.FormatType.ULong:
                    WriteLong(addr, value, false);
                    break;
                case SymbolConfiguration.FormatType.SLong:
                    WriteLong(addr, value, true);
                    break;
            }
        }

        public void Write(Symbol symbol)
        {
            string symbTargetName = GetSymbolTargetName(symbol.Name);
            Write(symbTargetName, symbol);
        }

        public void Write(string symbolTargetName, Symbol symbol)
        {
            // Symbols that need a higher level than the current one are skipped silently, with no
            // exception and no bus traffic.
            if (symbol.AuthorizationLevelRequired > _authorizationLevel)
                return;
            
            string value;
            // A string list symbol is written as the integer value of its selected option rather
            // than its display text.
            if (symbol is ListSymbol<string>)
                value = (((ListSymbol<string>)symbol).Value.Value).ToString();
            else
                value = symbol.GetValue();
            Write(symbol, value);
        }

        public void WriteItem(Item item)
        {
            try
            {
                // The device decides which symbols the item holds and calls back into this channel
                // for each one. Communication failures reach the caller, whereas ReadItem turns
                // them into events.
                _connectedDevice.WriteDeviceSymbols(this, item);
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

        public virtual string Read(string symbolTargetName, bool isFloat = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Resolves format, address and register type from the configuration and returns the device
        /// value as text. List addressing matches Write(Symbol, string), so reading and writing the
        /// same element touch the same registers.
        /// </summary>
        private String ReadSymbol(Symbol symbol)
        {
            ushort addr;
            SymbolConfiguration.FormatType symbFormat = GetSymbolFormat(symbol.Name);
            bool symbList = GetSymbolList(symbol.Name);
            if (symbList)
            {
                addr = GetSymbolAddress(symbol.Name);
                addr = (ushort)(addr + (symbol.ListIndex * 2));
            }
            else
                addr = GetSymbolAddress(symbol.Name);
            // Register type is looked up separately from format because each read helper chooses
            // its function code and reference offset from it.
            ModbusSymbolConfiguration.RegisterType regType = GetSymbolRegisterType(symbol.Name);

            string retValue;
            switch (symbFormat)
            {
                case SymbolConfiguration.FormatType.Float:
                    retValue = ReadFloat(addr, regType);
                    break;
                case SymbolConfiguration.FormatType.Boolean:
                    retValue = ReadBool(addr, regType);
                    break;
                case SymbolConfiguration.FormatType.SWord:
                    retValue = ReadWord(addr, true, regType);
                    break;
                case SymbolConfiguration.FormatType.UWord:
                    retValue = ReadWord(addr, false, regType);
                    break;
                case SymbolConfiguration.FormatType.SLong:
                    retValue = ReadLong(addr, true, regType);
                    break;
                case SymbolConfiguration.FormatType.SByte:
                    retValue = ReadByte(addr, true, regType);
                    break;
                case SymbolConfiguration.FormatType.UByte:
                    retValue = ReadByte(addr, false, regType);
                    break;
                case SymbolConfiguration.FormatType.ULong:
                    retValue = ReadLong(addr, false, regType);
                    break;
                // An unknown format is reported as a bad symbol configuration here, whereas Write
                // skips it.
                default:
                    throw new CommunicationException(
                        LorvoRix_Resources.ModbusChannel_Read_BadSymbConfig, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            }
            return retValue;
        }

        public String Read(Symbol symbol)
        {
            string symbTargetName = GetSymbolTargetName(symbol.Name);
            return Read(symbTargetName, symbol);
        }

        public String Read(string symbolTargetName, Symbol symbol)
        {

            // The text read is both stored into the symbol and returned, so callers get the raw
            // string as well as an updated Symbol.
            string retValue = ReadSymbol(symbol);
            if (symbol is ListSymbol<string>)
            {
                var listSymbol = (ListSymbol<string>)symbol;
                // The text read must parse as an integer. If no option has that value,
                // FirstOrDefault yields a pair with a null key and 0, and that pair becomes the
                // selected value.
                var value = listSymbol.Options.FirstOrDefault(x => x.Value.Equals(Convert.ToInt32(retValue)));
                listSymbol.Value = new KeyValuePair<string, int>(value.Key, value.Value);
            }
            else
                symbol.SetValue(retValue.ToString());
            return retValue.ToString();
        }

        public Item ReadItem(Item item)
        {
            try
            {
                // Failures are published as events and null is returned, so callers have to test
                // for null rather than catch exceptions.
                _connectedDevice.ReadDeviceSymbols(this, item);
                return item;
            }
            catch (CommunicationException communicationException)
            {
                _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(communicationException);
                return null;
            }
            catch (CommunicationLostException communicationLostException)
            {
                _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(communicationLostException);
                return null;
            }
        }

        public bool CheckIfSymbolExist(string symbolTargetName)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Configuration Handling

        public string GetSymbolTargetName(string symbolName)
        {
            SymbolConfiguration symbolConfiguration;
            // Unlike the other lookups, this one tolerates a missing device configuration and
            // returns an empty string for any unknown symbol.
            if (_deviceConfiguration != null && _deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
                return symbolConfiguration.TargetSymbolName;
            return string.Empty;
        }

        public ModbusSymbolConfiguration.RegisterType GetSymbolRegisterType(string symbolName)
        {
            // This lookup and the list and address lookups below cast the entry to
            // ModbusSymbolConfiguration, so the configuration must hold Modbus entries. An unknown
            // name raises ArgumentException.
            SymbolConfiguration symbolConfiguration;
            //get the symbol
            if (_deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
                return ((ModbusSymbolConfiguration)symbolConfiguration).RegType; //Return the register type
            throw new ArgumentException(LorvoRix_Resources.ModbusChannel_GetSymbolRegType_NoRegTypeDefined);
        }

        public bool GetSymbolList(string symbolName)
        {
            SymbolConfiguration symbolConfiguration;
            //get the symbol
            if (_deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
                return ((ModbusSymbolConfiguration)symbolConfiguration).isSymbolList; //Return the symbol is list or not
            throw new ArgumentException(LorvoRix_Resources.ModbusChannel_GetSymbolList_SymbolNotPartOfList);
        }

        public SymbolConfiguration.FormatType GetSymbolFormat(string symbolName)
        {
            DeviceConfiguration deviceConfig;
            SymbolConfiguration symbolConfiguration;
            // Finds the device configuration again through _targetConfiguration and
            // _connectedDevice.Id instead of using _deviceConfiguration, so it needs a connected
            // device. Any missing entry yields SLong rather than an error.
            if(_targetConfiguration.DeviceConfigurations.TryGetValue(_connectedDevice.Id, out deviceConfig))
                if(deviceConfig.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
                //Return the register format 
                return symbolConfiguration.Format;
            return SymbolConfiguration.FormatType.SLong;
        }

        public ushort GetSymbolAddress(string symbolName)
        {
            // The address is kept in reference form, e.g. 40001-based for holding registers; the
            // read and write helpers subtract the matching offset.
            SymbolConfiguration symbolConfiguration;
            //get the symbol
            if (_deviceConfiguration.SymbolDictionary.TryGetValue(symbolName, out symbolConfiguration))
                return ((ModbusSymbolConfiguration)symbolConfiguration).RegisterAddress; //Return the register address
            throw new ArgumentException(LorvoRix_Resources.ModbusChannel_GetSymbolAddress_NoModbSymb);
        }


        #endregion

        public bool CheckConnection()
        {
            // Every call re-probes a connected device with a live register read, so each check
            // costs one bus round trip.
            return _connectedDevice != null && TestConnection();
        }

        #region Stubbed Methods

        public void ClearFaults()
        {
            throw new NotImplementedException();
        }

        #endregion

        public void Persist()
        {
            try
            {
                // Persisting is driven by the device, which calls back into this channel.
                // CommunicationException reaches the caller unchanged.
                _connectedDevice.Persist(this);
            }
            catch (CommunicationException)
            {
                throw;
            }
        }

        #region IModbusAPI Implementation

        public int ChannelID
        {
            get { return _ChannelId; }
            set { _ChannelId = value; }
        }
        public Port Port
        {
            get { return _communicationPort; }
            set { _communicationPort = value; }
        }

        public Protocol Protocol
        {
            get { return _communicationProtocol; }
            set { _communicationProtocol = value; }
        }

        #endregion

        #region Modbus Common API based on Function Code

        #region Function Code 06

        private void WriteLong(ushort address, string value, bool isSigned)
        {
            // Signed text is parsed as Int32 and reinterpreted as unsigned, e.g. -1 becomes
            // 4294967295, then sent through the unsigned branch.
            if (isSigned)
            {
                // A signed long goes out as the unsigned long of the same bits.
                WriteLong(address, unchecked((uint)Convert.ToInt32(value)).ToString(), false);
            }
            else
            {
                // Subtracting 40001 turns the holding-register reference into the zero-based
                // protocol address, e.g. 40010 becomes 9.
                ushort addr = (ushort)(address - 40001);
                // BitConverter yields host byte order. On a little-endian host the swaps below
                // reverse all four bytes, so 0x11223344 goes out as 11 22 33 44, most significant
                // byte first.
                var userVal = BitConverter.GetBytes(Convert.ToUInt32(value));
                /* byte-swapping to conform to modbus standards*/
                byte tempVal = userVal[3];
                userVal[3] = userVal[0];
                userVal[0] = tempVal;
                tempVal = userVal[1];
                userVal[1] = userVal[2];
                userVal[2] = tempVal;

                var registers = new global::Modbus.Data.RegisterCollection(userVal);
                // Both registers go out in one multiple-register request rather than two single
                // writes.
                WriteHoldingRegisters(addr, registers.ToArray());
            }
        }

        private void WriteWord(ushort address, string value, bool isSigned)
        {
            ushort addr;
            if (isSigned)
            {
                addr = (ushort)(address - 40001);
                short tmpValue = Convert.ToInt16(value);
                // Negative values map to their two's complement register value, e.g. -1 becomes
                // 65535 and -32768 becomes 32768. Text outside the Int16 range throws
                // OverflowException here, before the wrapper's try.
                WriteHoldingRegister(addr, (UInt16)(tmpValue< 0 ? (65536 + tmpValue) : tmpValue));
            }
            else
            {
                var addr1 = (ushort)(address - 40001);
                // Negative values or values above 65535 throw OverflowException from Convert
                // before any request. This exception is not converted to a CommunicationException.
                WriteHoldingRegister(addr1, Convert.ToUInt16(value));
            }
        }
        private void WriteByte(ushort address, string value, bool isSigned)
        {
            if (isSigned)
            {
                var addr = (ushort)(address - 40001);
                // A signed byte is written as its two's complement byte, so -5 becomes 251.
                WriteHoldingRegister(addr, (byte)Convert.ToSByte(value));
            }
            else
            {
                var addr = (ushort)(address - 40001);
                // Values outside 0..255 throw OverflowException. The byte fills only the low half
                // of the register and the high half is sent as zero.
                WriteHoldingRegister(addr, Convert.ToByte(value));
            }
        }
        private void WriteFloat(ushort address, string value)
        {
            ushort addr = (ushort)(address - 40001);
            // Uses the same four-byte reversal as WriteLong, so on a little-endian host 12.5f
            // (0x41480000) leaves as bytes 41 48 00 00.
            byte[] userVal = BitConverter.GetBytes(Convert.ToSingle(value));

            byte tempVal = userVal[0];
            userVal[0] = userVal[3];
            userVal[3] = tempVal;
            tempVal = userVal[1];
            userVal[1] = userVal[2];
            userVal[2] = tempVal;
            var registers = new global::Modbus.Data.RegisterCollection(userVal);
            WriteHoldingRegisters(addr,registers.ToArray());
        }
        private void WriteBool(ushort address, string value)
        {
            // Convert.ToBoolean accepts True or False in any letter case and throws
            // FormatException for other text. The coil address gets no reference offset.
            WriteCoil(address, Convert.ToBoolean(value));
        }

        private String ReadByte(ushort address, bool isSigned, ModbusSymbolConfiguration.RegisterType regType)
        {
            byte value = 1;
            switch (regType)
            {
                case ModbusSymbolConfiguration.RegisterType.Holding:
                    {
                        ushort addr = (ushort)(address - 40001);
                        // The cast keeps only the low 8 bits of the register, e.g. 0x0123 reads as
                        // 35; a signed byte 0xFB reads as -5.
                        value = (byte)ReadHoldingRegister(addr);
                        return isSigned ? ((sbyte)value).ToString() : value.ToString();
                    }
                case ModbusSymbolConfiguration.RegisterType.Input:
                    {
                        // Input registers use the 30001-based reference form, e.g. 30005 becomes
                        // protocol address 4.
                        ushort addr = (ushort)(address - 30001);
                        value = (byte)ReadInputRegister(addr);
                        return isSigned ? ((sbyte)value).ToString() : value.ToString();
                    }
                case ModbusSymbolConfiguration.RegisterType.Coil:
                    {
                        // Coil and discrete-input symbols with a byte format return True or False
                        // text rather than a number.
                        bool val = ReadCoil(address);
                        return val.ToString();
                    }
                case ModbusSymbolConfiguration.RegisterType.DiscreteInput:
                    {
                        // Discrete inputs use the 10001-based reference form, e.g. 10003 becomes
                        // protocol address 2.
                        ushort addr = (ushort)(address - 10001);
                        var val = ReadInput(addr);
                        return val.ToString();
                    }
            }
            // Reached only for a register type outside the four cases handled above.
            throw new NotImplementedException();
        }

        private String ReadWord(ushort address, bool isSigned, ModbusSymbolConfiguration.RegisterType regType)
        {
            if (isSigned)
            {
                switch (regType)
                {
                    case ModbusSymbolConfiguration.RegisterType.Holding:
                        {
                            ushort addr = (ushort)(address - 40001);
                            var stringVal = ReadHoldingRegister(addr).ToString();
                            var val = Convert.ToUInt16(stringVal.ToString());
                            // Values above 32767 read back as negative, e.g. 65535 gives -1 and
                            // 32768 gives -32768, which mirrors the signed mapping in WriteWord.
                            return ((val) > 32767 ? (val - 65536) : val).ToString();
                        }
                    case ModbusSymbolConfiguration.RegisterType.Input:
                        {
                            ushort addr = (ushort)(address - 30001);
                            var stringVal = ReadInputRegister(addr).ToString();
                            var val = Convert.ToUInt16(stringVal.ToString());
                            return ((val) > 32767 ? (val - 65536) : val).ToString();
                        }
                    case ModbusSymbolConfiguration.RegisterType.Coil:
                        {
                            throw new NotImplementedException();
                        }
                    case ModbusSymbolConfiguration.RegisterType.DiscreteInput:
                        {
                            throw new NotImplementedException();
                        }
                    default:
                        throw new NotImplementedException();
                }
            }
            else
            {
                switch (regType)
                {
                    case ModbusSymbolConfiguration.RegisterType.Holding:
                        {
                            ushort addr = (ushort)(address - 40001);
                            var stringVal = ReadHoldingRegister(addr).ToString();
                            var val = Convert.ToUInt16(stringVal.ToString());
                            // An unsigned word is returned as the raw register value, 0..65535.
                            return (val).ToString();
                        }
                    case ModbusSymbolConfiguration.RegisterType.Input:
                        {
                            ushort addr = (ushort)(address - 30001);
                            var stringVal = ReadInputRegister(addr).ToString();
                            return Convert.ToUInt16(stringVal.ToString()).ToString();
                        }
                    case ModbusSymbolConfiguration.RegisterType.Coil:
                        {
                            throw new NotImplementedException();
                        }
                    case ModbusSymbolConfiguration.RegisterType.DiscreteInput:
                        {
                            throw new NotImplementedException();
                        }
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        private String ReadBool(ushort address, ModbusSymbolConfiguration.RegisterType regType)
        {
            switch (regType)
            {
                // Boolean symbols are read only from coils and discrete inputs; register-backed
                // types throw.
                case ModbusSymbolConfiguration.RegisterType.Holding:
                    {
                        throw new NotImplementedException();
                    }
                case ModbusSymbolConfiguration.RegisterType.Input:
                    {
                        throw new NotImplementedException();
                    }
                case ModbusSymbolConfiguration.RegisterType.Coil:
                    {
                        bool val = ReadCoil(address);
                        return val.ToString();
                    }
                case ModbusSymbolConfiguration.RegisterType.DiscreteInput:
                    {
                        ushort addr = (ushort)(address - 10001);
                        var val = ReadInput(addr);
                        return val.ToString();
                    }
                default:
                    throw new NotImplementedException();
            }
        }
        private String ReadFloat(ushort address, ModbusSymbolConfiguration.RegisterType regType)
        {
            ushort[] values;
            switch (regType)
            {
                case ModbusSymbolConfiguration.RegisterType.Holding:
                    {
                        ushort addr = (ushort)(address - 40001);
                        // A float spans two consecutive registers starting at the converted
                        // address.
                        values = ReadHoldingRegisters(addr, 2);
                        break;
                    }
                case ModbusSymbolConfiguration.RegisterType.Input:
                    {
                        ushort addr = (ushort)(address - 30001);
                        values = ReadInputRegisters(addr, 2);
                        break;
                    }
                case ModbusSymbolConfiguration.RegisterType.Coil:
                    {
                        throw new NotImplementedException();
                    }
                case ModbusSymbolConfiguration.RegisterType.DiscreteInput:
                    {
                        throw new NotImplementedException();
                    }
                default:
                    throw new NotImplementedException();
            }
            byte[] tempVal = new byte[values.Length * 2];
            // BlockCopy lays registers out in host order. On a little-endian host, registers
            // 0x4148 and 0x0000 give bytes 48 41 00 00, and the swaps make 00 00 48 41, which
            // ToSingle reads as 12.5. The first register therefore holds the high half.
            System.Buffer.BlockCopy(values, 0, tempVal, 0, tempVal.Length);
            byte temp = tempVal[0];
            tempVal[0] = tempVal[2];
            tempVal[2] = temp;
            temp = tempVal[1];
            tempVal[1] = tempVal[3];
            tempVal[3] = temp;
            // ToString uses the current culture, so the decimal separator in the returned text
            // follows the thread's culture.
            return BitConverter.ToSingle(tempVal, 0).ToString();
        }
        private String ReadLong(ushort address, bool isSigned, ModbusSymbolConfiguration.RegisterType regType)
        {
            ushort[] values;
            switch (regType)
            {
                case ModbusSymbolConfiguration.RegisterType.Holding:
                    {
                        ushort addr = (ushort)(address - 40001);
                        values = ReadHoldingRegisters(addr, 2);
                        break;
                    }
                case ModbusSymbolConfiguration.RegisterType.Input:
                    {
                        ushort addr = (ushort)(address - 30001);
                        values = ReadInputRegisters(addr, 2);
                        break;
                    }
                case ModbusSymbolConfiguration.RegisterType.Coil:
                    {
                        throw new NotImplementedException();
                    }
                case ModbusSymbolConfiguration.RegisterType.DiscreteInput:
                    {
                        throw new NotImplementedException();
                    }
                default:
                    throw new NotImplementedException();
            }
            // Same byte reordering as ReadFloat, so a long read gives back the value that
            // WriteLong wrote; a signed long reads the same bits as Int32.
            byte[] tempVal = new byte[values.Length * 2];
            System.Buffer.BlockCopy(values, 0, tempVal, 0, tempVal.Length);
            byte temp = tempVal[0];
            tempVal[0] = tempVal[2];
            tempVal[2] = temp;
            temp = tempVal[1];
            tempVal[1] = tempVal[3];
            tempVal[3] = temp;
            // Example: registers 0xFFFF then 0xFFFE read as -2 when signed and 4294967294 when
            // unsigned.
            return isSigned ? BitConverter.ToInt32(tempVal, 0).ToString() : BitConverter.ToUInt32(tempVal, 0).ToString();
        }

        #endregion

        #region FunctionCode 02/07

        #region Utils
        /// <summary>
        /// Every path ends in a throw, so a wrapper that calls this from its catch never continues
        /// past it unless an override returns. Exceptions whose Source is "Modbus" are parsed from
        /// their message; other types are mapped by kind.
        /// </summary>
        protected virtual void HandleModbusException(Exception exception)
        {
            if (exception.Source.Equals("Modbus"))
            {
                /* Expected strings are of following structure.
                 * <unknown number>\r\nFUnctionCode: <FC no>\r\nException code: <error no.> - <Exception message>
                 * We need only <FC no.> and <error no.>
                 */
                // Get FC number
                string msg = exception.Message;
                // Drops the first line and a fixed 17 characters from its line break on, leaving
                // the function code digits at the front. A message in another shape gives wrong
                // offsets or an exception from Remove or Convert instead of a
                // CommunicationException.
                msg = msg.Remove(0, msg.IndexOf("\r\n") + 17);
                int functionCode = Convert.ToInt16(msg.Remove(msg.IndexOf("\r\n")));
                // Get exception number
                msg = msg.Remove(0, msg.IndexOf("\r\n") + 17);
                // The exception code is the text before the first dash, trimmed.
                int exceptionCode = Convert.ToInt16(msg.Remove(msg.IndexOf("-")).Trim());

                // Match with stored erro msgs
                string strErrorCode;
                // An exception code missing from the dictionary leaves strErrorCode null, and the
                // concatenation below then yields just the function code and a space.
                _deviceConfiguration.ErrorDictionary.TryGetValue(exceptionCode, out strErrorCode);
                // The function code is shown in hex, e.g. function code 16 with exception code 2
                // gives "10 " followed by the text stored for 2.
                strErrorCode = functionCode.ToString("X") + " " + strErrorCode;
                throw new CommunicationException(strErrorCode, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            }
            // InvalidOperationException keeps its message. TimeoutException becomes the timeout
            // subtype so callers can tell timeouts apart. Anything else gets the generic
            // library-error text.
            if (exception is InvalidOperationException)
                throw new CommunicationException(exception.Message, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            if (exception is TimeoutException)
                throw new CommunicationTimeoutException(exception.Message, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(),
                _communicationProtocol.ProtocolType.ToString());
        }

        private bool TestConnection()
        {
            // The 30 is passed straight to the library as a zero-based protocol address, without
            // the 40001 offset the symbol helpers subtract.
            try
            {
                // Any failure of this single holding-register read counts as offline.
                // HandleModbusException converts it into a CommunicationException, which the catch
                // below swallows.
                ReadHoldingRegister(30);
                return true;
            }
            catch (Exception e)
            {
                var msg = e.Message;
            }
            return false;
        }

        #endregion

        public bool IsConnected { get; set; }

        #region Specific to FC 02
        private bool[] ReadInputs(ushort startAddress, ushort numOfPoints)
        {
            try
            {
                // Function code 02 read. The throw after the catch is reached only if
                // HandleModbusException returns.
                return _modbusMaster.ReadInputs(_slaveId, startAddress, numOfPoints);
            }
            catch (Exception ex)
            {
                HandleModbusException(ex);
            }
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        private bool ReadInput(ushort address)
        {
            var value = ReadInputs(address, 1);
            // An empty result counts as a library error rather than being read as false.
            if (value.Length > 0)
                return value[0];
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        #endregion

        #region FC 05/15
        private void WriteCoil(ushort address, bool value)
        {
            try
            {
                // Coil writes and reads use the address as given, with no reference offset
                // subtracted.
                _modbusMaster.WriteSingleCoil(_slaveId, address, value);
            }
            catch (Exception ex) { HandleModbusException(ex); }
        }
        private void WriteCoils(ushort startAddress, bool[] values)
        {
            try
            {
                _modbusMaster.WriteMultipleCoils(_slaveId, startAddress, values);
            }
            catch (Exception ex) { HandleModbusException(ex); }
        }

        // Note: Modbus.ReadCoils works only with FCxx=01, use ReadInputs for FCxx=02
        private bool[] ReadCoils(ushort startAddress, ushort numOfPoints)
        {
            try
            {
                // Function code 01 read of coils from the zero-based start address.
                return _modbusMaster.ReadCoils(_slaveId, startAddress, numOfPoints);
            }
            catch (Exception ex) { HandleModbusException(ex); }
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        private bool ReadCoil(ushort address)
        {
            var value = ReadCoils(address, 1);
            if (value.Length > 0)
                return value[0];
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        #endregion

        #region FC 04
        private ushort[] ReadInputRegisters(ushort startAddress, ushort numOfPoints)
        {
            try
            {
                // Function code 04 read; failures take the same conversion path as the other
                // wrappers.
                return _modbusMaster.ReadInputRegisters(_slaveId, startAddress, numOfPoints);
            }
            catch (Exception ex)
            {
                HandleModbusException(ex);
            }
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        private ushort ReadInputRegister(ushort address)
        {
            var value = ReadInputRegisters(address, 1);
            // A one-point read yields a one-element array; an empty array is reported as a library
            // error.
            if (value.Length > 0)
                return value[0];
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        #endregion

        #region FC 03/06/16
        private void WriteHoldingRegisters(ushort startAddress, ushort[] values)
        {
            try
            {
                // Function code 16 write that sends all values in one request, starting at the
                // zero-based address.
                _modbusMaster.WriteMultipleRegisters(_slaveId, startAddress, values);
            }
            catch (Exception ex)
            {
                HandleModbusException(ex);
            }
        }
        private void WriteHoldingRegister(ushort address, ushort value)
        {
            try
            {
                // Function code 06 write of a single register; library failures are converted by
                // HandleModbusException.
                _modbusMaster.WriteSingleRegister(_slaveId, address, value);
            }
            catch (Exception ex)
            {
                HandleModbusException(ex);
            }
        }
        private ushort[] ReadHoldingRegisters(ushort startAddress, ushort numOfPoints)
        {
            ushort[] value = null;
            try
            {
                value = _modbusMaster.ReadHoldingRegisters(_slaveId, startAddress, numOfPoints);
            }
            catch (Exception ex)
            {
                HandleModbusException(ex);
            }
            // Returns null only if an override of HandleModbusException returns without throwing;
            // ReadHoldingRegister would then fail on value.Length.
            return value;
        }
        /// <summary>
        /// This function reads the current holding register.
        /// </summary>
        private ushort ReadHoldingRegister(ushort address)
        {
            // Reads a single holding register through the function code 03 wrapper; an empty
            // result is reported as a library error.
            var value = ReadHoldingRegisters(address, 1);
            if (value.Length > 0)
                return value[0];
            throw new CommunicationException(LorvoRix_Resources.ModbusChannel_LibError, _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
        }
        #endregion
        #endregion
        #endregion
    }
}
