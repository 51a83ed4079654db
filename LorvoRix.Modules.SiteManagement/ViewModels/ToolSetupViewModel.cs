/*
 * Drives the tool-setup view for one device. The user picks CAN CCP, Modbus serial, Modbus TCP/IP
 * or serial ASCII and edits the port and protocol settings of that choice. Data flows both ways:
 * DevNodeSelected reads a device's ports and protocols into the bound properties, and nearly every
 * property setter writes the user's choice straight back into the matching ports or protocols of
 * that same device. Serial ASCII and Modbus settings are kept in parallel lists with one slot per
 * detected interface, indexed by the selected interface index, so the Setup methods must build
 * those lists before any per-interface property is read. CAN adapter, channel and A2L file choices
 * are saved to, and restored from, a comma-separated text file in the user's local application
 * data folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Interop;

using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LanguageStrings = LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.SiteManagement.Interfaces;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;

namespace LorvoRix.Modules.SiteManagement.ViewModels
{
    public class ToolSetupViewModel : ViewModelBase, IToolSetupViewModel, INavigationAware
    {
        /// <summary>
        /// Path of the CAN settings file, fixed once per instance under the per-user local
        /// application data folder. PersistCanConfigFile writes this path and ReadCanConfigFile
        /// reads it, so both always use the same file.
        /// </summary>
        private string canConfigFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Sollano\LorvoRix\" + "JalraNia_CAN_Config.txt";
        private IEventAggregator _eventAggregator;
        private IConfigurationService _configurationService;
        private ICommunicationService _communicationService;
        private ToolSettings _settings;
        private List<string> _availableNodes;
        private List<string> _availableBaudrates;
        private int _selectedNodeIndex;
        private int _selectedBaudrateIndex;
        /// <summary>
        /// Positions in the CAN node and baudrate lists to restore as the shown selection. The
        /// SelectedBaudrate setter keeps the baudrate value in step with the chosen text, as 0, 1
        /// or 2.
        /// </summary>
        private int _lastChosenNodeIndex = 0;
        private int _lastChosenBaudrateIndex = 0;
        private string _selectedNode;
        private string _selectedBaudrate;
        private List<string> _nodeList;
        private List<string> _baudrateList;
        private Device _device;
        private string _baudrate250;
        private string _baudrate500;
        private string _baudrate1000;
        private string _canProtocol;
        /// <summary>
        /// Ports and protocols of the current device, split by concrete type each time
        /// DevNodeSelected runs. CanConnectionList pairs entries of usbPortsList with entries of
        /// canProtocolsList by position.
        /// </summary>
        List<UsbPort> usbPortsList;
        List<UartPort> uartPortsList;
        List<NicPort> nicPortsList;
        List<CanCcpProtocol> canProtocolsList;
        List<ModbusProtocol> modbProtocolsList;
        List<MtaSmcSerialASCIIProtocol> serialASCIIProtocolsList;
        private List<string> _availableSerialAsciiInterfaces;
        private List<string> _serialAsciiInterfaceList;
        private int _selectedSerialAsciiInterfaceIndex;
        /// <summary>
        /// Position in _serialAsciiInterfaceList of the interface the user last chose.
        /// SetupSerialAscii reads it to pick the interface again, and resets it to 0 when the
        /// rebuilt list is shorter than this index.
        /// </summary>
        private int _lastChosenSerialAsciiInterfaceIndex = 0;
        private string _selectedSerialAsciiInterface;
        private int _serialAsciiTimeout;
        private int _serialAsciiTargetID;
        /// <summary>
        /// Each serial ASCII setting below has a list of choice texts, plus three parallel lists:
        /// the chosen text, its display index and the last chosen index. Each of these three has
        /// one slot per entry of _serialAsciiInterfaceList and is read and written at
        /// SelectedSerialAsciiInterfaceIndex, so every interface keeps its own values.
        /// </summary>
        private List<string> _availableSerialAsciiBaudrates;
        private List<string> _serialAsciiBaudrateList;
        private List<int> _selectedSerialAsciiBaudrateIndex;
        private List<int> _lastChosenSerialAsciiBaudrateIndex;
        private List<string> _selectedSerialAsciiBaudrate;
        private List<string> _availableSerialAsciiDataBits;
        private List<string> _serialAsciiDataBitList;
        private List<int> _selectedSerialAsciiDataBitIndex;
        private List<int> _lastChosenSerialAsciiDataBitIndex;
        private List<string> _selectedSerialAsciiDataBit;
        private List<string> _availableSerialAsciiParity;
        private List<string> _serialAsciiParityList;
        private List<int> _selectedSerialAsciiParityIndex;
        private List<int> _lastChosenSerialAsciiParityIndex;
        private List<string> _selectedSerialAsciiParity;
        private List<string> _availableSerialAsciiStopBits;
        private List<string> _serialAsciiStopBitList;
        private List<int> _selectedSerialAsciiStopBitIndex;
        private List<int> _lastChosenSerialAsciiStopBitIndex;
        private List<string> _selectedSerialAsciiStopBit;
        private List<string> _availableSerialAsciiFlowControl;
        private List<string> _serialAsciiFlowControlList;
        private List<int> _selectedSerialAsciiFlowControlIndex;
        private List<int> _lastChosenSerialAsciiFlowControlIndex;
        private List<string> _selectedSerialAsciiFlowControl;
        private List<string> _availableModbusInterfaces;
        private List<string> _modbusInterfaceList;
        private int _selectedModbusInterfaceIndex;
        /// <summary>
        /// Position in _modbusInterfaceList of the interface last chosen. SetupModbus uses it when
        /// it rebuilds the lists and resets it to 0 if it falls past the end.
        /// </summary>
        private int _lastChosenModbusInterfaceIndex = 0;
        private string _selectedModbusInterface;
        private int _modbusRetries;
        private int _modbusTimeout;
        private int _modbusSlaveID;
        private string _modbusRemoteServerIp;
        private int _modbusRemoteServerPort;
        /// <summary>
        /// Modbus settings use the same scheme of parallel per-interface lists as serial ASCII.
        /// Their slot is chosen by SelectedModbusInterfaceIndex, and transport type uses the Modbus
        /// interface slot as well.
        /// </summary>
        private List<string> _availableModbusBaudrates;
        private List<string> _modbusBaudrateList;
        private List<int> _selectedModbusBaudrateIndex;
        private List<int> _lastChosenModbusBaudrateIndex;
        private List<string> _selectedModbusBaudrate;
        private List<string> _availableModbusDataBits;
        private List<string> _modbusDataBitList;
        private List<int> _selectedModbusDataBitIndex;
        private List<int> _lastChosenModbusDataBitIndex;
        private List<string> _selectedModbusDataBit;
        private List<string> _availableModbusParity;
        private List<string> _modbusParityList;
        private List<int> _selectedModbusParityIndex;
        private List<int> _lastChosenModbusParityIndex;
        private List<string> _selectedModbusParity;
        private List<string> _availableModbusStopBits;
        private List<string> _modbusStopBitList;
        private List<int> _selectedModbusStopBitIndex;
        private List<int> _lastChosenModbusStopBitIndex;
        private List<string> _selectedModbusStopBit;
        private List<string> _availableModbusModes;
        private List<string> _modbusModeList;
        private List<int> _selectedModbusModeIndex;
        private List<int> _lastChosenModbusModeIndex;
        private List<string> _selectedModbusMode;
        private List<string> _availableTransportType;
        private List<string> _TransportTypeList;
        private List<int> _selectedTransportTypeIndex;
        private List<int> _lastChosenTransportTypeIndex;
        private List<string> _selectedTransportType;
        private bool _modbusTcpIpFieldsVisible;
        private bool _modbusSerialFieldsVisible;
        private ObservableCollection<CanCcpConnection> _CanConnectionList;
        private int _selectedCanDeviceId;
        private ObservableCollection<CanDevice> _canDeviceList;
        private CommunicationDeviceChannel _selectedCanChannel;
        private List<CommunicationDeviceChannel> _canChannelList;
        /// <summary>
        /// Backing fields of the radio-button and panel properties further down. Assigning the
        /// properties, not these fields, is what changes the device defaults and reruns the Setup
        /// methods.
        /// </summary>
        public bool _canCcpSelected = false;
        public bool _Rs485AsciiSelected = false;
        public bool _ModbSelected = false;
        public bool _ModbSerialSelected = false;
        public bool _ModbIpSelected = false;
        public bool _canVisible = false;
        public bool _ModbVisible = false;
        public bool _SerialAsciiVisible = false;
        private bool _IsCommunicationOnline;
        private string _endOfCommandLine;

        public DelegateCommand ConnectCommand { get; private set; }
        public DelegateCommand DisconnectCommand { get; private set; }
        public DelegateCommand RetryConnectionCommand { get; private set; }
        public DelegateCommand OpenConfigurationFileCommand { get; private set; }
        public DelegateCommand SaveConfigurationFileCommand { get; private set; }
        public DelegateCommand<string> NodeSelectedCommand { get; private set; }
        public DelegateCommand<string> BaudrateSelectedCommand { get; private set; }
        public DelegateCommand<string> ProtocolSelectedCommand { get; private set; }
        public DelegateCommand<object> CanChannelSelectedCommand { get; private set; }
        public DelegateCommand<CanDevice> CanInterfaceSelectedCommand { get; private set; }
        public DelegateCommand<string> ModbusInterfaceSelectedCommand { get; private set; }
        public DelegateCommand<string> ModbusBaudrateSelectedCommand { get; private set; }
        public DelegateCommand<string> ModbusDataBitSelectedCommand { get; private set; }
        public DelegateCommand<string> ModbusParitySelectedCommand { get; private set; }
        public DelegateCommand<string> ModbusStopBitSelectedCommand { get; private set; }
        public DelegateCommand<string> ModbusModeSelectedCommand { get; private set; }
        public DelegateCommand<string> TransportTypeSelectedCommand { get; private set; }
        public DelegateCommand<string> SerialAsciiInterfaceSelectedCommand { get; private set; }
        public DelegateCommand<string> SerialAsciiBaudrateSelectedCommand { get; private set; }
        public DelegateCommand<string> SerialAsciiDataBitSelectedCommand { get; private set; }
        public DelegateCommand<string> SerialAsciiParitySelectedCommand { get; private set; }
        public DelegateCommand<string> SerialAsciiStopBitSelectedCommand { get; private set; }
        public DelegateCommand<string> SerialAsciiFlowControlSelectedCommand { get; private set; }

        public DelegateCommand<string> SelectA2lFileCommand { get; private set; }

        /// <summary>
        /// Runs the three Setup methods while _device is still null. They therefore only build the
        /// choice lists and default selections, and their setters change no ports; device values
        /// arrive later through DevNodeSelected.
        /// </summary>
        public ToolSetupViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService, IConfigurationService configurationService)
        {
            _eventAggregator = eventAggregator;

            _communicationService = communicationService;
            _configurationService = configurationService;

            // Routes aggregator events into this view model. A chosen device node is loaded into
            // the properties, a loaded site only stores its device, and the online and offline
            // events flip IsCommunicationOnline.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DevNodeSelected);
            _eventAggregator.GetEvent<SiteLoadedEvent>().Subscribe(SiteLoaded);
            _eventAggregator.GetEvent<OnlineEvent>().Subscribe(SetIsOnline);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(SetIsOffline);
           
            ConnectCommand = new DelegateCommand(Connect);
            DisconnectCommand = new DelegateCommand(Disconnect);
            RetryConnectionCommand = new DelegateCommand(RetryConnection);

            // Created once here because DevNodeSelected clears and refills this same collection
            // rather than replacing it.
            CanConnectionList = new ObservableCollection<CanCcpConnection>();

            // Loaded before the Setup calls, which take the settings as their argument.
            Settings = _configurationService.GetToolSettings();

            // SetupModbus and SetupSerialAscii must run before any per-interface property is
            // touched, because those properties index lists that only these methods create.
            SetupCanCcp(Settings);
            SetupModbus(Settings);
            SetupSerialAscii(Settings);
        }
        /// <summary>
        /// The event payload is ignored; which event fired is what sets the flag, here and in
        /// SetIsOffline.
        /// </summary>
        private void SetIsOnline(bool obj)
        {
            IsCommunicationOnline = true;
        }
        private void SetIsOffline(bool obj)
        {
            IsCommunicationOnline = false;
        }

        /// <summary>
        /// Loads a device into the view. It splits the ports and protocols by type and copies their
        /// values into the bound properties. It then rebuilds the CAN connection list and restores
        /// its saved settings, shows the panels for the protocol kinds present, and ticks the radio
        /// button of the default protocol. Because almost every setter also writes into the device,
        /// this pass rewrites the device with the values it reads. The device must not be null.
        /// </summary>
        private void DevNodeSelected(Device dev)
        {
            _device = dev;
            // All three panels start hidden. Each protocol loop further down makes its panel
            // visible only if the device holds at least one protocol of that kind.
            CanVisible = false;
            ModbVisible = false;
            SerialAsciiVisible = false;
            Port port = _device.DefaultPort;
            Protocol protocol = _device.DefaultProtocol;

            usbPortsList = new List<UsbPort>();
            uartPortsList = new List<UartPort>();
            nicPortsList = new List<NicPort>();

            // A port of any other type matches none of the three tests and is left out of all
            // three lists.
            foreach (var p in _device.PortList)
            {
                if (p is UsbPort)
                {
                    usbPortsList.Add(p as UsbPort);
                }
                else if (p is UartPort)
                {
                    uartPortsList.Add(p as UartPort);
                }
                else if (p is NicPort)
                {
                    nicPortsList.Add(p as NicPort);
                }
            }
            // Each pass reads the first USB port, so with a CAN default protocol the CAN
            // selections always come from that one port. With no USB port the body never runs. The
            // index line after SelectedBaudrate relies on its setter: a port baudrate of K500 sets
            // _lastChosenBaudrateIndex to 1, which then becomes SelectedBaudrateIndex.
            for (int k = 0; k < usbPortsList.Count; k++)
            {
                if (protocol is CanProtocol)
                {
                    SelectedBaudrate = usbPortsList.FirstOrDefault().Baudrate.ToString();
                    SelectedBaudrateIndex = _lastChosenBaudrateIndex;
                    // A port with no adapter set leaves SelectedCanDeviceId as it was.
                    if (usbPortsList.FirstOrDefault().Device != null)
                    {
                        SelectedCanDeviceId = usbPortsList.FirstOrDefault().Device.ConfigId;
                    }
                    SelectedCanChannel = usbPortsList.FirstOrDefault().Channel;
                }

            }
            // Each UART port's framing is copied into either the Modbus or the serial ASCII
            // selections of the current interface slot, depending on the default protocol. Every
            // one of these setters also writes to all UART ports of the device. With several UART
            // ports, the last one's values therefore end up on all of them.
            for (int i = 0; i < uartPortsList.Count; i++)             
            {
                if (protocol is ModbusProtocol)
                {
                    // Data and stop bits are turned into the enum's underlying number as text, and
                    // parity into its name. The setters convert back with Enum.Parse, which
                    // accepts either form. Each display index is then copied from the last chosen
                    // index that the setter has just recomputed for this text.
                    SelectedModbusDataBit = ((int) uartPortsList[i].DataBit).ToString();
                    SelectedModbusDataBitIndex = _lastChosenModbusDataBitIndex[SelectedModbusInterfaceIndex];

                    SelectedModbusParity = uartPortsList[i].Parity.ToString();
                    SelectedModbusParityIndex = _lastChosenModbusParityIndex[SelectedModbusInterfaceIndex];
                    
                    SelectedModbusStopBit = ((int)uartPortsList[i].StopBit).ToString();
                    SelectedModbusStopBitIndex = _lastChosenModbusStopBitIndex[SelectedModbusInterfaceIndex];
                    
                    SelectedModbusBaudrate = uartPortsList[i].UartBaudrate;
                    SelectedModbusBaudrateIndex = _lastChosenModbusBaudrateIndex[SelectedModbusInterfaceIndex];
                }
                if (protocol is SerialASCIIProtocol)
                {
                    SelectedSerialAsciiDataBit = ((int)uartPortsList[i].DataBit).ToString();
                    SelectedSerialAsciiDataBitIndex = _lastChosenSerialAsciiDataBitIndex[SelectedSerialAsciiInterfaceIndex];

                    SelectedSerialAsciiParity = uartPortsList[i].Parity.ToString();
                    SelectedSerialAsciiParityIndex = _lastChosenSerialAsciiParityIndex[SelectedSerialAsciiInterfaceIndex];

                    SelectedSerialAsciiStopBit = ((int)uartPortsList[i].StopBit).ToString();
                    SelectedSerialAsciiStopBitIndex = _lastChosenSerialAsciiStopBitIndex[SelectedSerialAsciiInterfaceIndex];

                    SelectedSerialAsciiBaudrate = uartPortsList[i].UartBaudrate;
                    SelectedSerialAsciiBaudrateIndex = _lastChosenSerialAsciiBaudrateIndex[SelectedSerialAsciiInterfaceIndex];

                    SelectedSerialAsciiFlowControl = uartPortsList[i].FlowControl.ToString();
                    SelectedSerialAsciiFlowControlIndex = _lastChosenSerialAsciiFlowControlIndex[SelectedSerialAsciiInterfaceIndex];
                }
            }
            // Transport type is read from each NIC port in turn, so the last NIC port decides. It
            // is stored in the slot of the current Modbus interface.
            for (int i = 0; i < nicPortsList.Count; i++)  // Sets Transport Type of the displayed Provider
            {
                    SelectedTransportType = nicPortsList[i].TransportType.ToString();
                    SelectedTransportTypeIndex = _lastChosenTransportTypeIndex[SelectedModbusInterfaceIndex];
            }
            modbProtocolsList = new List<ModbusProtocol>();
            canProtocolsList = new List<CanCcpProtocol>();
            serialASCIIProtocolsList = new List<MtaSmcSerialASCIIProtocol>();
            // Cleared in place so that views bound to the collection are notified of the change.
            CanConnectionList.Clear();

            // Pairs the n-th CAN CCP protocol with the n-th USB port and numbers the nodes from 1.
            // Example: protocols [CAN A, Modbus, CAN B] give connection "1" with usbPortsList[0]
            // and connection "2" with usbPortsList[1]. The device needs at least as many USB ports
            // as CAN CCP protocols, or the indexer throws ArgumentOutOfRangeException.
            int canProtocolId = 1;
            foreach (var p in _device.ProtocolList)
            {
                if (p is CanCcpProtocol)
                {
                    canProtocolsList.Add(p as CanCcpProtocol);
                    // The initializer sets NodeId before Port. NodeId therefore gets the current
                    // number and Port the list index one below it, and only then does the counter
                    // move on.
                    CanConnectionList.Add(new CanCcpConnection() { NodeId = canProtocolId.ToString(), Node = p as CanCcpProtocol, Port = usbPortsList[canProtocolId++ - 1] });
                }
                if (p is ModbusProtocol)
                {
                    modbProtocolsList.Add(p as ModbusProtocol);
                }
                if (p is MtaSmcSerialASCIIProtocol)
                {
                    serialASCIIProtocolsList.Add(p as MtaSmcSerialASCIIProtocol);
                }
            }
            // Must come after CanConnectionList is filled, since it assigns the saved adapter,
            // channel and A2L file to those connections.
            ReadCanConfigFile();

            // The first connection's adapter and channel become the shown selection. Their setters
            // push both to every USB port of the device.
            if (CanConnectionList.Count > 0)
            {
                SelectedCanDeviceId = CanConnectionList[0].Port.Device.ConfigId;
                SelectedCanChannel = CanConnectionList[0].Port.Channel;
            }
            // Refilled with "1" up to n, one entry per CAN CCP protocol, matching the NodeId texts
            // of CanConnectionList.
            AvailableNodes.Clear();

            for (int i = 0; i < canProtocolsList.Count; i++)
            {
                CanVisible = true;
                AvailableNodes.Add((i + 1).ToString());

                // Ticking the radio button also makes the first CAN CCP protocol and the first USB
                // port the device defaults, through the CanCcpSelected setter.
                if (_device.DefaultProtocol is CanCcpProtocol)
                {
                    CanCcpSelected = true;
                }
            }

            // With several Modbus protocols, the last one's mode, timeout, retries and slave id
            // are shown. Each of these setters writes to every Modbus protocol of the device, so
            // all of them end up with those values.
            for (int i = 0; i < modbProtocolsList.Count; i++)
            {
                ModbVisible = true;
                SelectedModbusMode = modbProtocolsList[i].Mode.ToString();
                SelectedModbusModeIndex = _lastChosenModbusModeIndex[SelectedModbusInterfaceIndex];
                ModbusTimeout = modbProtocolsList[i].ReadTimeout;
                ModbusRetries = modbProtocolsList[i].Retries;
                ModbusSlaveId = modbProtocolsList[i].SlaveId;
                // Only ModbusIpProtocol instances carry a remote address and port; serial Modbus
                // protocols leave the IP fields as they were.
                if (modbProtocolsList[i] is ModbusIpProtocol)
                {
                    ModbusIpProtocol mip = modbProtocolsList[i] as ModbusIpProtocol;
                    ModbusRemoteServerIp = mip.RemoteAddress;
                    ModbusRemoteServerPort = mip.RemotePort;
                }
                if (_device.DefaultProtocol is ModbusSerialProtocol)
                {
                    // The ModbSerialSelected setter switches the device defaults and reruns
                    // SetupModbus. A CommunicationException raised during that is published as an
                    // event instead of leaving this method.
                    try
                    {
                        ModbSerialSelected = true;
                    }
                    catch (CommunicationException e)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                    }
                }
                if (_device.DefaultProtocol is ModbusIpProtocol)
                {
                    ModbIpSelected = true;
                }
            }

            // Timeout, target id and end-of-command-line text come from each serial ASCII protocol
            // in turn. Their setters write to all matching protocols of the device, so the last
            // protocol's values apply to all of them.
            for (int i = 0; i < serialASCIIProtocolsList.Count; i++)
            {
                SerialAsciiVisible = true;
                SerialAsciiTimeout = ((SerialASCIIProtocol)serialASCIIProtocolsList[i]).ReadTimeout;
                SerialAsciiTargetID = serialASCIIProtocolsList[i].TargetId;
                EndOfCommandLine = ((SerialASCIIProtocol)serialASCIIProtocolsList[i]).EndOfCommandLine;
                if (_device.DefaultProtocol is SerialASCIIProtocol)
                {
                    // The Rs485AsciiSelected setter reruns SetupSerialAscii, whose per-interface
                    // reads go through SelectedSerialAsciiInterfaceIndex. That getter throws
                    // CommunicationException when the stored index is past the end of the
                    // interface list, and the exception is published here.
                    try
                    {
                        Rs485AsciiSelected = true;
                    }
                    catch (CommunicationException e)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                    }
                }
               
            }
        }
        public void Disconnect()
        {
            _communicationService.CloseAllChannels();
        }

        /// <summary>
        /// Hands the current device to the communication service. A CommunicationException is
        /// published on the aggregator, and any other exception type propagates to whoever ran the
        /// command.
        /// </summary>
        public void Connect()
        {
            try
            {
                _communicationService.GetChannels(_device, false);
            }
            catch (CommunicationException e)
            {
                _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
            }
        }

        /// <summary>
        /// Disconnect completes before Connect starts. A failure in Connect is reported through the
        /// same event as a plain Connect.
        /// </summary>
        public void RetryConnection()
        {
            Disconnect();
            Connect();
        }

        /// <summary>
        /// Takes the first child of the site's first child as the device. Only the field is set
        /// here; OnNavigatedTo later loads it into the properties through DevNodeSelected. The site
        /// must be a SiteObject nested at least that deep, or the call fails. A child that is not a
        /// Device leaves _device null.
        /// </summary>
        private void SiteLoaded(Site loadedSite)
        {
            _device = ((loadedSite as SiteObject).SiteObjects[0]).SiteObjects[0] as Device;
        }

        #region Setup CAN CCP
        
        /// <summary>
        /// Builds the CAN choice lists, commands and first selections. It runs only from the
        /// constructor, before any device exists, so the setters called here change no ports.
        /// </summary>
        private void SetupCanCcp(ToolSettings settings)
        {
            CanChannelSelectedCommand = new DelegateCommand<object>(CanChannelSelected);
            CanInterfaceSelectedCommand = new DelegateCommand<CanDevice>(CanInterfaceSelected);

            _canProtocol = settings.ProtocolType.ToString();
            
            // The baudrate texts are the enum names, so SelectedBaudrate can parse a chosen text
            // back into Baudrate. Their positions 0, 1 and 2 are the values SelectedBaudrate
            // stores in _lastChosenBaudrateIndex.
            _baudrate250 = Baudrate.K250.ToString();
            _baudrate500 = Baudrate.K500.ToString();
            _baudrate1000 = Baudrate.K1000.ToString();
            _baudrateList = new List<string>() { _baudrate250, _baudrate500, _baudrate1000 };
            BaudrateSelectedCommand = new DelegateCommand<string>(BaudrateSelected);
            AvailableBaudrates = _baudrateList;
            SelectedBaudrateIndex = _lastChosenBaudrateIndex;

            // Starts with the single node "1"; DevNodeSelected clears this list and refills it
            // with one entry per CAN CCP protocol.
            _nodeList = new List<string>() { "1" };
            AvailableNodes = _nodeList;
            SelectedNodeIndex = _lastChosenNodeIndex;
            SelectA2lFileCommand = new DelegateCommand<string>(SelectA2lFile);

            // CAN Specific
            AvailableCanDevices = new ObservableCollection<CanDevice>()
            {
                new CanDevice(0, "Kvaser", 2),
                new CanDevice(2, "PEAK PCan", 1),
                new CanDevice(3, "ZLG USB-CAN2", 2)
            };
           
            // The adapters listed above have config ids 0, 2 and 3, the same ids ReadCanConfigFile
            // recognizes. The first entry, id 0, is the default selection.
            SelectedCanDeviceId = AvailableCanDevices[0].ConfigId;

            AvailableCanChannels = new List<CommunicationDeviceChannel>();
            // Offers every CommunicationDeviceChannel value, in the order Enum.GetValues returns
            // them (sorted by underlying value). The first one is the default selection.
            AvailableCanChannels.AddRange(Enum.GetValues(typeof(CommunicationDeviceChannel)).Cast<CommunicationDeviceChannel>());   

            SelectedCanChannel = AvailableCanChannels[0];
        }

        /// <summary>
        /// Sets one adapter on every CAN connection at once, so all CAN nodes share it, and then
        /// saves the settings file.
        /// </summary>
        private void CanInterfaceSelected(CanDevice canDevice)
        {
            // Set new can device for all active ports
            foreach (CanCcpConnection connection in CanConnectionList)
            {
                connection.Port.Device = canDevice;
            }

            PersistCanConfigFile();
        }
        /// <summary>
        /// The command parameter arrives as object. Anything that is not a
        /// CommunicationDeviceChannel is ignored, and in that case nothing is saved.
        /// </summary>
        private void CanChannelSelected(object obj)
        {
            if(obj is CommunicationDeviceChannel)
            {
                // Set new channel for all active ports
                foreach (CanCcpConnection connection in CanConnectionList)
                {
                    connection.Port.Channel = (CommunicationDeviceChannel) obj;
                }

                PersistCanConfigFile();
            }
        }

        #endregion

        #region Setup Modbud

        /// <summary>
        /// Rebuilds the Modbus interface list and the per-interface setting lists, and seeds each
        /// slot with defaults. If a device is loaded, it copies the device's Modbus mode and UART
        /// or NIC values into the current slot. It then publishes the lists and restores the
        /// selected indices. It runs from the constructor and again each time ModbSerialSelected or
        /// ModbIpSelected becomes true, so earlier per-slot choices are reset to the defaults on
        /// every run.
        /// </summary>
        private void SetupModbus(ToolSettings settings)
        {
            ModbusInterfaceSelectedCommand = new DelegateCommand<string>(ModbusInterfaceSelected);
            // The port names are sorted as plain strings, so for example COM10 sorts before COM2.
            string[] serialPorts = System.IO.Ports.SerialPort.GetPortNames();
            List<string> serialPortList = new List<string>(serialPorts.Length);
            serialPortList.AddRange(serialPorts);
            serialPortList.Sort();
            
            _modbusInterfaceList = new List<string>(serialPorts.Length+1);
            // The content depends on the radio buttons. Modbus IP gives a single TCP/IP entry, and
            // Modbus serial gives the sorted serial ports. "N/A" is used when Modbus serial finds
            // no port or when neither Modbus variant is chosen. The list therefore always has at
            // least one entry, and the per-interface lists built from its count always have at
            // least one slot.
            if (ModbIpSelected)
            {
                _modbusInterfaceList.Add(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Interface_TCPIP);
            }
            else if (ModbSerialSelected)
            {
                _modbusInterfaceList.AddRange(serialPortList);
                if (_modbusInterfaceList.Count == 0)
                {
                    _modbusInterfaceList.Add("N/A");
                }
            }
            else
            {
                _modbusInterfaceList.Add("N/A");
            }
            
            ModbusBaudrateSelectedCommand = new DelegateCommand<string>(ModbusBaudrateSelected);
            // Choice texts for the serial framing settings. The display indices used below are
            // positions in these lists.
            _modbusBaudrateList = new List<string>() { "300", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

            ModbusDataBitSelectedCommand = new DelegateCommand<string>(ModbusDataBitSelected);
            _modbusDataBitList = new List<string>() { "5", "6", "7", "8", "9" };

            ModbusParitySelectedCommand = new DelegateCommand<string>(ModbusParitySelected);
            // Parity, mode and transport texts come from the language resources. Their setters
            // parse them with Enum.Parse, which throws ArgumentException unless the text is a
            // member name or number of the enum.
            _modbusParityList = new List<string>() { LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Parity_None, LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Parity_Even };

            ModbusStopBitSelectedCommand = new DelegateCommand<string>(ModbusStopBitSelected);
            _modbusStopBitList = new List<string>() { "0", "1" };

            ModbusModeSelectedCommand = new DelegateCommand<string>(ModbusModeSelected);
            _modbusModeList = new List<string>() { LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Mode_RTU, LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Mode_ASCII };

            TransportTypeSelectedCommand = new DelegateCommand<string>(TransportTypeSelected);
            _TransportTypeList = new List<string>() { LanguageStrings.LorvoRix_Resources.Tool_Modbus_Udp, LanguageStrings.LorvoRix_Resources.Tool_Modbus_Tcp};
            
            // The constructor argument is only a capacity. The slots themselves are added one per
            // interface in the loop below.
            _selectedModbusBaudrateIndex = new List<int>(_modbusInterfaceList.Count);
            _lastChosenModbusBaudrateIndex = new List<int>(_modbusInterfaceList.Count);
            _selectedModbusBaudrate = new List<string>(_modbusInterfaceList.Count);
            
            _selectedModbusDataBitIndex = new List<int>(_modbusInterfaceList.Count);
            _lastChosenModbusDataBitIndex = new List<int>(_modbusInterfaceList.Count);
            _selectedModbusDataBit = new List<string>(_modbusInterfaceList.Count);
            
            _selectedModbusParityIndex = new List<int>(_modbusInterfaceList.Count);
            _lastChosenModbusParityIndex = new List<int>(_modbusInterfaceList.Count);
            _selectedModbusParity = new List<string>(_modbusInterfaceList.Count);
            
            _selectedModbusStopBitIndex = new List<int>(_modbusInterfaceList.Count);
            _lastChosenModbusStopBitIndex = new List<int>(_modbusInterfaceList.Count);
            _selectedModbusStopBit = new List<string>(_modbusInterfaceList.Count);
            
            _selectedModbusModeIndex = new List<int>(_modbusInterfaceList.Count);
            _lastChosenModbusModeIndex = new List<int>(_modbusInterfaceList.Count);
            _selectedModbusMode = new List<string>(_modbusInterfaceList.Count);
            
            _selectedTransportTypeIndex = new List<int>(_modbusInterfaceList.Count);
            _lastChosenTransportTypeIndex = new List<int>(_modbusInterfaceList.Count);
            _selectedTransportType = new List<string>(_modbusInterfaceList.Count);

            // Seeds every interface with the same defaults: 9600 baud (index 4), 8 data bits
            // (index 3), no parity (index 0), stop bit "0" (index 0), RTU mode (index 0) and TCP
            // transport (index 1). The current and the last chosen index both get that position.
            for (int i = 0; i < _modbusInterfaceList.Count; i++)
            {
                int pos = getListPos("9600", _modbusBaudrateList);
                _selectedModbusBaudrateIndex.Add(pos);
                _lastChosenModbusBaudrateIndex.Add(pos);
                _selectedModbusBaudrate.Add("9600");

                pos = getListPos("8", _modbusDataBitList);
                _selectedModbusDataBitIndex.Add(pos);
                _lastChosenModbusDataBitIndex.Add(pos);
                _selectedModbusDataBit.Add("8");

                pos = getListPos(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Parity_None, _modbusParityList);
                _selectedModbusParityIndex.Add(pos);
                _lastChosenModbusParityIndex.Add(pos);
                _selectedModbusParity.Add(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Parity_None);

                pos = getListPos("0", _modbusStopBitList);
                _selectedModbusStopBitIndex.Add(pos);
                _lastChosenModbusStopBitIndex.Add(pos);
                _selectedModbusStopBit.Add("0");

                pos = getListPos(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Mode_RTU, _modbusModeList);
                _selectedModbusModeIndex.Add(pos);
                _lastChosenModbusModeIndex.Add(pos);
                _selectedModbusMode.Add(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Serial_Mode_RTU);

                pos = getListPos(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Tcp, _TransportTypeList);
                _selectedTransportTypeIndex.Add(pos);
                _lastChosenTransportTypeIndex.Add(pos);
                _selectedTransportType.Add(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Tcp);
            }

            // Device values overwrite the defaults in the current interface slot only, because
            // every setter indexes by SelectedModbusInterfaceIndex.
            if (_device != null)
            {
                // Handles a remembered interface past the end of the rebuilt list, such as index 2
                // when only one port is found now. It is reported as a CommunicationException
                // event and reset to the first entry.
                if (_lastChosenModbusInterfaceIndex >= _modbusInterfaceList.Count)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(new CommunicationException("Bad Port name.\nHave port device been disconnected?", "", ""));
                    _lastChosenModbusInterfaceIndex = 0;
                    SelectedModbusInterfaceIndex = _lastChosenModbusInterfaceIndex;
                }
                // Loop through npdes in device and set values ("NODE") 
                foreach (var n in _device.ProtocolList)
                {
                    if (n is ModbusProtocol)
                    {
                        ModbusProtocol modbn = (ModbusProtocol)n;
                        SelectedModbusMode = modbn.Mode.ToString();
                    }
                }

                // Loop through ports in device and set values ("PORT") 
                foreach (var p in _device.PortList)
                {
                    // Every UART port takes the remembered interface name as its port name. Its
                    // framing values are then read back through the setters, which write them to
                    // all UART ports again.
                    if (p is UartPort)
                    {
                        UartPort uartp = (UartPort)p;
                        uartp.PortName = _modbusInterfaceList[_lastChosenModbusInterfaceIndex];

                        SelectedModbusStopBit = ((int) uartp.StopBit).ToString();
                        SelectedModbusParity = uartp.Parity.ToString();
                        SelectedModbusDataBit = ((int) uartp.DataBit).ToString();
                        SelectedModbusBaudrate = uartp.UartBaudrate;
                    }
                    if (p is NicPort)
                    {
                        NicPort nicp = (NicPort)p;
                        SelectedTransportType = nicp.TransportType.ToString();
                    }
                }
            }

            // Each list is published before its index, so the index refers into the list the view
            // now holds. Every index comes from the last chosen index of the current interface
            // slot.
            AvailableModbusInterfaces = _modbusInterfaceList;
            SelectedModbusInterfaceIndex = _lastChosenModbusInterfaceIndex;

            AvailableModbusModes = _modbusModeList;
            SelectedModbusModeIndex = _lastChosenModbusModeIndex[SelectedModbusInterfaceIndex];
            
            AvailableModbusStopBits = _modbusStopBitList;
            SelectedModbusStopBitIndex = _lastChosenModbusStopBitIndex[SelectedModbusInterfaceIndex];
            
            AvailableModbusModbusParity = _modbusParityList;
            SelectedModbusParityIndex = _lastChosenModbusParityIndex[SelectedModbusInterfaceIndex];
            
            AvailableModbusDataBits = _modbusDataBitList;
            SelectedModbusDataBitIndex = _lastChosenModbusDataBitIndex[SelectedModbusInterfaceIndex];
            
            AvailableModbusBaudrates = _modbusBaudrateList;
            SelectedModbusBaudrateIndex = _lastChosenModbusBaudrateIndex[SelectedModbusInterfaceIndex];
            
            AvailableTransportType = _TransportTypeList;
            SelectedTransportTypeIndex = _lastChosenTransportTypeIndex[SelectedModbusInterfaceIndex]; 
        }

        #endregion

        #region Setup SerialAscii

        /// <summary>
        /// Serial ASCII counterpart of SetupModbus. Here the interface list is always the sorted
        /// serial ports, or "N/A" when none exist. It runs from the constructor and again each time
        /// Rs485AsciiSelected becomes true, resetting every slot to the defaults first.
        /// </summary>
        private void SetupSerialAscii(ToolSettings settings)
        {
            SerialAsciiInterfaceSelectedCommand = new DelegateCommand<string>(SerialAsciiInterfaceSelected);
            string[] serialPorts = System.IO.Ports.SerialPort.GetPortNames();
            List<string> serialPortList = new List<string>(serialPorts.Length);
            serialPortList.AddRange(serialPorts);
            serialPortList.Sort();
            _serialAsciiInterfaceList = new List<string>(serialPorts.Length+1);
            _serialAsciiInterfaceList.AddRange(serialPortList);
            if (_serialAsciiInterfaceList.Count == 0)
            {
                _serialAsciiInterfaceList.Add("N/A");
            }
            
            SerialAsciiBaudrateSelectedCommand = new DelegateCommand<string>(SerialAsciiBaudrateSelected);
            _serialAsciiBaudrateList = new List<string>() { "300", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

            SerialAsciiDataBitSelectedCommand = new DelegateCommand<string>(SerialAsciiDataBitSelected);
            _serialAsciiDataBitList = new List<string>() { "5", "6", "7", "8", "9" };

            SerialAsciiParitySelectedCommand = new DelegateCommand<string>(SerialAsciiParitySelected);
            // These texts are parsed by the setters as Parity and FlowControl member names, and
            // Enum.Parse throws for any text that is not one.
            _serialAsciiParityList = new List<string>() { "None", "Even" };

            SerialAsciiFlowControlSelectedCommand = new DelegateCommand<string>(SerialAsciiFlowControlSelected);
            _serialAsciiFlowControlList = new List<string>() { "XOnXOff", "RTS", "RTS_XOnXOff", "None" };

            SerialAsciiStopBitSelectedCommand = new DelegateCommand<string>(SerialAsciiStopBitSelected);
            _serialAsciiStopBitList = new List<string>() { "0", "1" };

            _selectedSerialAsciiBaudrateIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _lastChosenSerialAsciiBaudrateIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _selectedSerialAsciiBaudrate = new List<string>(_serialAsciiInterfaceList.Count);

            _selectedSerialAsciiDataBitIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _lastChosenSerialAsciiDataBitIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _selectedSerialAsciiDataBit = new List<string>(_serialAsciiInterfaceList.Count);

            _selectedSerialAsciiParityIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _lastChosenSerialAsciiParityIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _selectedSerialAsciiParity = new List<string>(_serialAsciiInterfaceList.Count);

            _selectedSerialAsciiFlowControlIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _lastChosenSerialAsciiFlowControlIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _selectedSerialAsciiFlowControl = new List<string>(_serialAsciiInterfaceList.Count);

            _selectedSerialAsciiStopBitIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _lastChosenSerialAsciiStopBitIndex = new List<int>(_serialAsciiInterfaceList.Count);
            _selectedSerialAsciiStopBit = new List<string>(_serialAsciiInterfaceList.Count);

            // Per-interface defaults: 9600 baud (index 4), 8 data bits (index 3), parity None
            // (index 0), stop bit "0" (index 0) and flow control None (index 3).
            for (int i = 0; i < _serialAsciiInterfaceList.Count; i++)
            {
                int pos = getListPos("9600", _serialAsciiBaudrateList);
                _selectedSerialAsciiBaudrateIndex.Add(pos);
                _lastChosenSerialAsciiBaudrateIndex.Add(pos);
                _selectedSerialAsciiBaudrate.Add("9600");

                pos = getListPos("8", _serialAsciiDataBitList);
                _selectedSerialAsciiDataBitIndex.Add(pos);
                _lastChosenSerialAsciiDataBitIndex.Add(pos);
                _selectedSerialAsciiDataBit.Add("8");

                pos = getListPos("None", _serialAsciiParityList);
                _selectedSerialAsciiParityIndex.Add(pos);
                _lastChosenSerialAsciiParityIndex.Add(pos);
                _selectedSerialAsciiParity.Add("None");

                pos = getListPos("0", _serialAsciiStopBitList);
                _selectedSerialAsciiStopBitIndex.Add(pos);
                _lastChosenSerialAsciiStopBitIndex.Add(pos);
                _selectedSerialAsciiStopBit.Add("0");

                pos = getListPos("None", _serialAsciiFlowControlList);
                _selectedSerialAsciiFlowControlIndex.Add(pos);
                _lastChosenSerialAsciiFlowControlIndex.Add(pos);
                _selectedSerialAsciiFlowControl.Add("None");
            }
            
            if (_device != null)
            {
                // Same shrink check as in SetupModbus: a remembered index past the end is reported
                // as an event and reset to 0.
                if (_lastChosenSerialAsciiInterfaceIndex >= _serialAsciiInterfaceList.Count)
                {
                    _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(new CommunicationException("Bad Port name.\nHave port device been disconnected?", "", ""));
                    _lastChosenSerialAsciiInterfaceIndex = 0;
                    SelectedSerialAsciiInterfaceIndex = _lastChosenSerialAsciiInterfaceIndex;
                }
                // Loop through ports in device and set values ("PORT") 
                foreach (var p in _device.PortList)
                {
                    // Each UART port gets the remembered interface name, and its framing is read
                    // back through the setters, which write it to every UART port of the device.
                    if (p is UartPort)
                    {
                        UartPort uartp = (UartPort)p;
                        uartp.PortName = _serialAsciiInterfaceList[_lastChosenSerialAsciiInterfaceIndex];
                        SelectedSerialAsciiStopBit = ((int)uartp.StopBit).ToString();
                        SelectedSerialAsciiFlowControl = uartp.FlowControl.ToString();
                        SelectedSerialAsciiParity = uartp.Parity.ToString();
                        SelectedSerialAsciiDataBit = ((int)uartp.DataBit).ToString();
                        SelectedSerialAsciiBaudrate = uartp.UartBaudrate;
                    }
                }
            }

            // Lists are published before the indices, and every index is taken from the last
            // chosen index of the current interface slot.
            AvailableSerialAsciiInterfaces = _serialAsciiInterfaceList;
            SelectedSerialAsciiInterfaceIndex = _lastChosenSerialAsciiInterfaceIndex;
            
            AvailableSerialAsciiFlowControl = _serialAsciiFlowControlList;
            SelectedSerialAsciiFlowControlIndex = _lastChosenSerialAsciiFlowControlIndex[SelectedSerialAsciiInterfaceIndex];

            AvailableSerialAsciiStopBits = _serialAsciiStopBitList;
            SelectedSerialAsciiStopBitIndex = _lastChosenSerialAsciiStopBitIndex[SelectedSerialAsciiInterfaceIndex];

            AvailableSerialAsciiParity = _serialAsciiParityList;
            SelectedSerialAsciiParityIndex = _lastChosenSerialAsciiParityIndex[SelectedSerialAsciiInterfaceIndex];

            AvailableSerialAsciiDataBits = _serialAsciiDataBitList;
            SelectedSerialAsciiDataBitIndex = _lastChosenSerialAsciiDataBitIndex[SelectedSerialAsciiInterfaceIndex];

            AvailableSerialAsciiBaudrates = _serialAsciiBaudrateList;
            SelectedSerialAsciiBaudrateIndex = _lastChosenSerialAsciiBaudrateIndex[SelectedSerialAsciiInterfaceIndex];
        }

        /// <summary>
        /// Finds the position of key with String.Equals, an ordinal case-sensitive match, and
        /// returns -1 when the key is absent. A null entry in the list would throw. Example: "9600"
        /// in either baudrate list gives 4.
        /// </summary>
        private int getListPos(string key, List<string> list)
        {
            return list.FindIndex(str => str.Equals(key));
        }


        public List<string> AvailableSerialAsciiInterfaces
        {
            get
            {
                return _availableSerialAsciiInterfaces;
            }
            set
            {
                _availableSerialAsciiInterfaces = value;
                OnPropertyChanged("AvailableSerialAsciiInterfaces");
            }
        }

        /// <summary>
        /// A null parameter is ignored; any other text goes to the property setter, which updates
        /// the device.
        /// </summary>
        private void SerialAsciiInterfaceSelected(string serialAsciiInterface)
        {
            if (serialAsciiInterface != null)
            {
                SelectedSerialAsciiInterface = serialAsciiInterface;
            }
        }

        public string SelectedSerialAsciiInterface
        {
            get
            {
                return _selectedSerialAsciiInterface;
            }
            // Records the list position of the name for the next SetupSerialAscii run, or -1 if
            // the name is not listed. The name also becomes the PortName of every UART port.
            // SelectedSerialAsciiInterfaceIndex is not changed here.
            set
            {
                _selectedSerialAsciiInterface = value;
                _lastChosenSerialAsciiInterfaceIndex = _serialAsciiInterfaceList.FindIndex(str => str.Equals(_selectedSerialAsciiInterface));
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.PortName = SelectedSerialAsciiInterface;
                        }
                    }
                }
                OnPropertyChanged("SelectedSerialAsciiInterface");
            }
        }

        public int SelectedSerialAsciiInterfaceIndex
        {
            get
            {
                // Every per-interface serial ASCII property goes through this getter. An index
                // past the end of the interface list, such as after a port disappears, makes all
                // of them throw CommunicationException rather than an index error.
                if (_selectedSerialAsciiInterfaceIndex >= _serialAsciiInterfaceList.Count)
                {
                    throw new CommunicationException("Bad Port name.\nHave port device been disconnected?", "", "");
                }
                return _selectedSerialAsciiInterfaceIndex;
            }
            set
            {
                _selectedSerialAsciiInterfaceIndex = value;
                OnPropertyChanged("SelectedSerialAsciiInterfaceIndex");
            }
        }

        public List<string> AvailableSerialAsciiStopBits
        {
            get
            {
                return _availableSerialAsciiStopBits;
            }
            set
            {
                _availableSerialAsciiStopBits = value;
                OnPropertyChanged("AvailableSerialAsciiStopBits");
            }
        }

        private void SerialAsciiStopBitSelected(string obj)
        {
            if (obj != null)
            {
                SelectedSerialAsciiStopBit = obj;
            }
        }

        public string SelectedSerialAsciiStopBit
        {
            get
            {

                return _selectedSerialAsciiStopBit[SelectedSerialAsciiInterfaceIndex];
            }
            // Stores the text in the current interface slot, records its list position as the last
            // chosen index, and writes it to every UART port. Enum.Parse takes a numeric text such
            // as "1" as the StopBit with that number, and throws ArgumentException for text that
            // is neither a name nor a number.
            set
            {
                _selectedSerialAsciiStopBit[SelectedSerialAsciiInterfaceIndex] = value;
                _lastChosenSerialAsciiStopBitIndex[SelectedSerialAsciiInterfaceIndex] = getListPos(_selectedSerialAsciiStopBit[SelectedSerialAsciiInterfaceIndex], _serialAsciiStopBitList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.StopBit = (StopBit)Enum.Parse(typeof(StopBit), SelectedSerialAsciiStopBit);
                        }
                    }
                }
                OnPropertyChanged("SelectedSerialAsciiStopBit");
            }
        }

        public int SelectedSerialAsciiStopBitIndex
        {
            get
            {
                return _selectedSerialAsciiStopBitIndex[SelectedSerialAsciiInterfaceIndex];
            }
            // The index setters only store the display position. Recording the last chosen index
            // and writing to the device happen in the text setters.
            set
            {
                _selectedSerialAsciiStopBitIndex[SelectedSerialAsciiInterfaceIndex] = value;
                OnPropertyChanged("SelectedSerialAsciiStopBitIndex");
            }
        }

        public List<string> AvailableSerialAsciiFlowControl
        {
            get
            {
                return _availableSerialAsciiFlowControl;
            }
            set
            {
                _availableSerialAsciiFlowControl = value;
                OnPropertyChanged("AvailableSerialAsciiFlowControl");
            }
        }

        private void SerialAsciiFlowControlSelected(string obj)
        {
            if (obj != null)
            {
                SelectedSerialAsciiFlowControl = obj;
            }
        }

        public string SelectedSerialAsciiFlowControl
        {
            get
            {

                return _selectedSerialAsciiFlowControl[SelectedSerialAsciiInterfaceIndex];
            }
            // Same flow as the stop bit. The text must be a FlowControl member name, such as
            // "XOnXOff" or "None", or Enum.Parse throws.
            set
            {
                _selectedSerialAsciiFlowControl[SelectedSerialAsciiInterfaceIndex] = value;
                _lastChosenSerialAsciiFlowControlIndex[SelectedSerialAsciiInterfaceIndex] = getListPos(_selectedSerialAsciiFlowControl[SelectedSerialAsciiInterfaceIndex], _serialAsciiFlowControlList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.FlowControl = (FlowControl)Enum.Parse(typeof(FlowControl), SelectedSerialAsciiFlowControl);
                        }
                    }
                }
                OnPropertyChanged("SelectedSerialAsciiFlowControl");
            }
        }

        public int SelectedSerialAsciiFlowControlIndex
        {
            get
            {
                return _selectedSerialAsciiFlowControlIndex[SelectedSerialAsciiInterfaceIndex];
            }
            set
            {
                _selectedSerialAsciiFlowControlIndex[SelectedSerialAsciiInterfaceIndex] = value;
                OnPropertyChanged("SelectedSerialAsciiFlowControlIndex");
            }
        }

        public List<string> AvailableSerialAsciiParity
        {
            get
            {
                return _availableSerialAsciiParity;
            }
            set
            {
                _availableSerialAsciiParity = value;
                OnPropertyChanged("AvailableSerialAsciiParity");
            }
        }

        private void SerialAsciiParitySelected(string obj)
        {
            if (obj != null)
            {
                SelectedSerialAsciiParity = obj;
            }
        }

        public string SelectedSerialAsciiParity
        {
            get
            {

                return _selectedSerialAsciiParity[SelectedSerialAsciiInterfaceIndex];
            }
            // Same flow as the stop bit. The text is parsed as a Parity member name or number and
            // written to every UART port.
            set
            {
                _selectedSerialAsciiParity[SelectedSerialAsciiInterfaceIndex] = value;
                _lastChosenSerialAsciiParityIndex[SelectedSerialAsciiInterfaceIndex] = getListPos(_selectedSerialAsciiParity[SelectedSerialAsciiInterfaceIndex], _serialAsciiParityList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.Parity = (Parity)Enum.Parse(typeof(Parity), SelectedSerialAsciiParity);
                        }
                    }
                }
                OnPropertyChanged("SelectedSerialAsciiParity");
            }
        }

        public int SelectedSerialAsciiParityIndex
        {
            get
            {
                return _selectedSerialAsciiParityIndex[SelectedSerialAsciiInterfaceIndex];
            }
            set
            {
                _selectedSerialAsciiParityIndex[SelectedSerialAsciiInterfaceIndex] = value;
                OnPropertyChanged("SelectedSerialAsciiParityIndex");
            }
        }

        public List<string> AvailableSerialAsciiDataBits
        {
            get
            {
                return _availableSerialAsciiDataBits;
            }
            set
            {
                _availableSerialAsciiDataBits = value;
                OnPropertyChanged("AvailableSerialAsciiDataBits");
            }
        }

        private void SerialAsciiDataBitSelected(string obj)
        {
            if (obj != null)
            {
                SelectedSerialAsciiDataBit = obj;
            }
        }

        public string SelectedSerialAsciiDataBit
        {
            get
            {

                return _selectedSerialAsciiDataBit[SelectedSerialAsciiInterfaceIndex];
            }
            // Same flow as the stop bit. A numeric text such as "8" is parsed as the DataBit with
            // that underlying number.
            set
            {
                _selectedSerialAsciiDataBit[SelectedSerialAsciiInterfaceIndex] = value;
                _lastChosenSerialAsciiDataBitIndex[SelectedSerialAsciiInterfaceIndex] = getListPos(_selectedSerialAsciiDataBit[SelectedSerialAsciiInterfaceIndex], _serialAsciiDataBitList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.DataBit = (DataBit)Enum.Parse(typeof(DataBit), SelectedSerialAsciiDataBit);
                        }
                    }
                }
                OnPropertyChanged("SelectedSerialAsciiDataBit");
            }
        }

        public int SelectedSerialAsciiDataBitIndex
        {
            get
            {
                return _selectedSerialAsciiDataBitIndex[SelectedSerialAsciiInterfaceIndex];
            }
            set
            {
                _selectedSerialAsciiDataBitIndex[SelectedSerialAsciiInterfaceIndex] = value;
                OnPropertyChanged("SelectedSerialAsciiDataBitIndex");
            }
        }

        public List<string> AvailableSerialAsciiBaudrates
        {
            get
            {
                return _availableSerialAsciiBaudrates;
            }
            set
            {
                _availableSerialAsciiBaudrates = value;
                OnPropertyChanged("AvailableSerialAsciiBaudrates");
            }
        }

        private void SerialAsciiBaudrateSelected(string obj)
        {
            if (obj != null)
            {
                SelectedSerialAsciiBaudrate = obj;
            }
        }

        public string SelectedSerialAsciiBaudrate
        {
            get
            {

                return _selectedSerialAsciiBaudrate[SelectedSerialAsciiInterfaceIndex];
            }
            // The baud text is copied into UartBaudrate unchanged, without parsing, so any string
            // given here reaches every UART port.
            set
            {
                _selectedSerialAsciiBaudrate[SelectedSerialAsciiInterfaceIndex] = value;
                _lastChosenSerialAsciiBaudrateIndex[SelectedSerialAsciiInterfaceIndex] = getListPos(_selectedSerialAsciiBaudrate[SelectedSerialAsciiInterfaceIndex], _serialAsciiBaudrateList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.UartBaudrate = SelectedSerialAsciiBaudrate;
                        }
                    }
                }
                OnPropertyChanged("SelectedSerialAsciiBaudrate");
            }
        }

        public int SelectedSerialAsciiBaudrateIndex
        {
            get
            {
                return _selectedSerialAsciiBaudrateIndex[SelectedSerialAsciiInterfaceIndex];
            }
            set
            {
                _selectedSerialAsciiBaudrateIndex[SelectedSerialAsciiInterfaceIndex] = value;
                OnPropertyChanged("SelectedSerialAsciiBaudrateIndex");
            }
        }

        public int SerialAsciiTimeout
        {
            get
            {
                return _serialAsciiTimeout;
            }
            // One value sets both ReadTimeout and WriteTimeout of every SerialASCIIProtocol of the
            // device.
            set
            {
                _serialAsciiTimeout = value;
                if (_device != null)
                {
                    foreach (Protocol protocol in _device.ProtocolList)
                    {
                        if (protocol is SerialASCIIProtocol)
                        {
                            SerialASCIIProtocol serialAsciip = (SerialASCIIProtocol)protocol;
                            serialAsciip.ReadTimeout = SerialAsciiTimeout;
                            serialAsciip.WriteTimeout = SerialAsciiTimeout;
                        }
                    }
                }
                OnPropertyChanged("SerialAsciiTimeout");
            }
        }

        public int SerialAsciiTargetID
        {
            get
            {
                return _serialAsciiTargetID;
            }
            // Only MtaSmcSerialASCIIProtocol instances receive the target id; any other serial
            // ASCII protocol is left unchanged.
            set
            {
                _serialAsciiTargetID = value;
                if (_device != null)
                {
                    foreach (Protocol protocol in _device.ProtocolList)
                    {
                        if (protocol is MtaSmcSerialASCIIProtocol)
                        {
                            MtaSmcSerialASCIIProtocol serialAsciip = (MtaSmcSerialASCIIProtocol)protocol;
                            serialAsciip.TargetId = SerialAsciiTargetID;
                        }
                    }
                }
                OnPropertyChanged("SerialAsciiTargetID");
            }
        }

        #endregion
        #region Modbus
        /// <summary>
        /// Available Modbus communication interfaces
        /// </summary>
        public List<string> AvailableModbusInterfaces
        {
            get
            {
                return _availableModbusInterfaces;
            }
            set
            {
                _availableModbusInterfaces = value;
                OnPropertyChanged("AvailableModbusInterfaces");
            }
        }

        private void ModbusInterfaceSelected(string modbusInterface)
        {
            if (modbusInterface != null)
            {
                SelectedModbusInterface = modbusInterface;
            }
        }

        public string SelectedModbusInterface
        {
            get
            {
                return _selectedModbusInterface;
            }
            // Besides storing the name, this switches the field groups: the TCP/IP resource text
            // shows only the TCP/IP fields, and any other name shows only the serial fields. It
            // records the position for SetupModbus (-1 if the name is not listed) and sets the
            // name as PortName of every UART port. A null value would throw at Equals;
            // ModbusInterfaceSelected drops nulls before they get here.
            set
            {
                _selectedModbusInterface = value;
                _lastChosenModbusInterfaceIndex = _modbusInterfaceList.FindIndex(str => str.Equals(_selectedModbusInterface));
                setModbusFieldVisibility(_selectedModbusInterface.Equals(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Interface_TCPIP),!_selectedModbusInterface.Equals(LanguageStrings.LorvoRix_Resources.Tool_Modbus_Interface_TCPIP));
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.PortName = SelectedModbusInterface;
                        }
                    }
                }
                OnPropertyChanged("SelectedModbusInterface");
            }
        }
        public int SelectedModbusInterfaceIndex
        {
            get
            {

                return _selectedModbusInterfaceIndex;
            }
            // A plain stored index with no range check. Every per-interface Modbus property
            // indexes its lists with it, so it must stay within the count of _modbusInterfaceList.
            set
            {
                _selectedModbusInterfaceIndex = value;
                OnPropertyChanged("SelectedModbusInterfaceIndex");
            }
        }
        /// <summary>
        /// Available Modbus modes
        /// </summary>
        public List<string> AvailableModbusModes
        {
            get
            {
                return _availableModbusModes;
            }
            set
            {
                _availableModbusModes = value;
                OnPropertyChanged("AvailableModbusModes");
            }
        }

        private void ModbusModeSelected(string obj)
        {
            if (obj != null)
            {
                SelectedModbusMode = obj;
            }
        }

        public string SelectedModbusMode
        {
            get
            {

                return _selectedModbusMode[SelectedModbusInterfaceIndex];
            }
            // Stores the mode text for the current interface, records its position, and sets Mode
            // on every ModbusProtocol of the device. The text must be a ModbusMode name or number,
            // or Enum.Parse throws.
            set
            {
                _selectedModbusMode[SelectedModbusInterfaceIndex] = value;
                _lastChosenModbusModeIndex[SelectedModbusInterfaceIndex] = _modbusModeList.FindIndex(str => str.Equals(_selectedModbusMode[SelectedModbusInterfaceIndex]));
                if (_device != null)
                {
                    // Loop through protocol in device and set values ("protocol") 
                    foreach (var n in _device.ProtocolList)
                    {
                        if (n is ModbusProtocol)
                        {
                            ModbusProtocol modb = (ModbusProtocol)n;
                            modb.Mode = (ModbusMode)Enum.Parse(typeof(ModbusMode), SelectedModbusMode);
                        }
                    }
                }
                OnPropertyChanged("SelectedModbusMode");
            }
        }

        public int SelectedModbusModeIndex
        {
            get
            {
                return _selectedModbusModeIndex[SelectedModbusInterfaceIndex];
            }
            set
            {
                _selectedModbusModeIndex[SelectedModbusInterfaceIndex] = value;
                OnPropertyChanged("SelectedModbusModeIndex");
            }
        }

        public List<string> AvailableModbusStopBits
        {
            get
            {
                return _availableModbusStopBits;
            }
            set
            {
                _availableModbusStopBits = value;
                OnPropertyChanged("AvailableModbusStopBits");
            }
        }

        private void ModbusStopBitSelected(string obj)
        {
            if (obj != null)
            {
                SelectedModbusStopBit = obj;
            }
        }

        public string SelectedModbusStopBit
        {
            get
            {

                return _selectedModbusStopBit[SelectedModbusInterfaceIndex];
            }
            // Same flow as the serial ASCII stop bit, but with the Modbus interface slot. Both
            // properties write to the same UART ports, so the ports carry whichever was set last.
            set
            {
                _selectedModbusStopBit[SelectedModbusInterfaceIndex] = value;
                _lastChosenModbusStopBitIndex[SelectedModbusInterfaceIndex] = getListPos(_selectedModbusStopBit[SelectedModbusInterfaceIndex], _modbusStopBitList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.StopBit = (StopBit)Enum.Parse(typeof(StopBit), SelectedModbusStopBit);
                        }
                    }
                }
                OnPropertyChanged("SelectedModbusStopBit");
            }
        }

        public int SelectedModbusStopBitIndex
        {
            get
            {
                return _selectedModbusStopBitIndex[SelectedModbusInterfaceIndex];
            }
            set
            {
                _selectedModbusStopBitIndex[SelectedModbusInterfaceIndex] = value;
                OnPropertyChanged("SelectedModbusStopBitIndex");
            }
        }

        public List<string> AvailableModbusModbusParity
        {
            get
            {
                return _availableModbusParity;
            }
            set
            {
                _availableModbusParity = value;
                OnPropertyChanged("AvailableModbusModbusParity");
            }
        }

        private void ModbusParitySelected(string obj)
        {
            if (obj != null)
            {
                SelectedModbusParity = obj;
            }
        }

        public string SelectedModbusParity
        {
            get
            {

                return _selectedModbusParity[SelectedModbusInterfaceIndex];
            }
            // Stores the parity text for the current slot and writes it to every UART port. The
            // resource text must parse as a Parity member.
            set
            {
                _selectedModbusParity[SelectedModbusInterfaceIndex] = value;
                _lastChosenModbusParityIndex[SelectedModbusInterfaceIndex] = getListPos(_selectedModbusParity[SelectedModbusInterfaceIndex], _modbusParityList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.Parity = (Parity)Enum.Parse(typeof(Parity), SelectedModbusParity);
                        }
                    }
                }
                OnPropertyChanged("SelectedModbusParity");
            }
        }

        public int SelectedModbusParityIndex
        {
            get
            {
                return _selectedModbusParityIndex[SelectedModbusInterfaceIndex];
            }
            set
            {
                _selectedModbusParityIndex[SelectedModbusInterfaceIndex] = value;
                OnPropertyChanged("SelectedModbusParityIndex");
            }
        }

        public List<string> AvailableModbusDataBits
        {
            get
            {
                return _availableModbusDataBits;
            }
            set
            {
                _availableModbusDataBits = value;
                OnPropertyChanged("AvailableModbusDataBits");
            }
        }

        private void ModbusDataBitSelected(string obj)
        {
            if (obj != null)
            {
                SelectedModbusDataBit = obj;
            }
        }

        public string SelectedModbusDataBit
        {
            get
            {

                return _selectedModbusDataBit[SelectedModbusInterfaceIndex];
            }
            // Stores the data bit text for the current slot and writes the parsed DataBit to every
            // UART port.
            set
            {
                _selectedModbusDataBit[SelectedModbusInterfaceIndex] = value;
                _lastChosenModbusDataBitIndex[SelectedModbusInterfaceIndex] = getListPos(_selectedModbusDataBit[SelectedModbusInterfaceIndex], _modbusDataBitList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.DataBit = (DataBit)Enum.Parse(typeof(DataBit), SelectedModbusDataBit);
                        }
                    }
                }
                OnPropertyChanged("SelectedModbusDataBit");
            }
        }

        public int SelectedModbusDataBitIndex
        {
            get
            {
                return _selectedModbusDataBitIndex[SelectedModbusInterfaceIndex];
            }
            set
            {
                _selectedModbusDataBitIndex[SelectedModbusInterfaceIndex] = value;
                OnPropertyChanged("SelectedModbusDataBitIndex");
            }
        }

        public List<string> AvailableModbusBaudrates
        {
            get
            {
                return _availableModbusBaudrates;
            }
            set
            {
                _availableModbusBaudrates = value;
                OnPropertyChanged("AvailableModbusBaudrates");
            }
        }

        private void ModbusBaudrateSelected(string obj)
        {
            if (obj != null)
            {
                SelectedModbusBaudrate = obj;
            }
        }

        public string SelectedModbusBaudrate
        {
            get
            {

                return _selectedModbusBaudrate[SelectedModbusInterfaceIndex];
            }
            // The baud text is stored for the current slot and copied into UartBaudrate of every
            // UART port without parsing.
            set
            {
                _selectedModbusBaudrate[SelectedModbusInterfaceIndex] = value;
                _lastChosenModbusBaudrateIndex[SelectedModbusInterfaceIndex] = getListPos(_selectedModbusBaudrate[SelectedModbusInterfaceIndex], _modbusBaudrateList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            UartPort uartp = (UartPort)p;
                            uartp.UartBaudrate = SelectedModbusBaudrate;
                        }
                    }
                }
                OnPropertyChanged("SelectedModbusBaudrate");
            }
        }

        public int SelectedModbusBaudrateIndex
        {
            get
            {
                return _selectedModbusBaudrateIndex[SelectedModbusInterfaceIndex];
            }
            set
            {
                _selectedModbusBaudrateIndex[SelectedModbusInterfaceIndex] = value;
                OnPropertyChanged("SelectedModbusBaudrateIndex");
            }
        }
        /// <summary>
        /// Available Modbus Transport Types
        /// </summary>
        public List<string> AvailableTransportType
        {
            get
            {
                return _availableTransportType;
            }
            set
            {
                _availableTransportType = value;
                OnPropertyChanged("AvailableModbusTransportType");
            }
        }

        private void TransportTypeSelected(string obj)
        {
            if (obj != null)
            {
                SelectedTransportType = obj;
            }
        }

        public string SelectedTransportType
       {
            get
            {

                return _selectedTransportType[SelectedModbusInterfaceIndex];
            }
            // Writes to NIC ports rather than UART ports. The text must be an IpTransportProtocol
            // name or number, or Enum.Parse throws.
            set
            {
                _selectedTransportType[SelectedModbusInterfaceIndex] = value;
                _lastChosenTransportTypeIndex[SelectedModbusInterfaceIndex] = getListPos(_selectedTransportType[SelectedModbusInterfaceIndex], _TransportTypeList);
                if (_device != null)
                {
                    // Loop through ports in device and set values ("PORT") 
                    foreach (var p in _device.PortList)
                    {
                        if (p is NicPort)
                        {
                            NicPort nicp = (NicPort)p;
                            nicp.TransportType = (IpTransportProtocol)Enum.Parse(typeof(IpTransportProtocol), SelectedTransportType);
                        }
                    }
                }
                OnPropertyChanged("SelectedTransportType");
            }
        }

        public int SelectedTransportTypeIndex
        {
            get
            {
                return _selectedTransportTypeIndex[SelectedModbusInterfaceIndex];
            }
            set
            {
                _selectedTransportTypeIndex[SelectedModbusInterfaceIndex] = value;
                OnPropertyChanged("SelectedTransportTypeIndex");
            }
        }

        public int ModbusRetries
        {
            get
            {
                return _modbusRetries;
            }
            // Applies one retry count to every Modbus protocol of the device, serial and IP alike.
            set
            {
                _modbusRetries = value;
                if (_device != null)
                {
                    foreach (Protocol protocol in _device.ProtocolList)
                    {
                        if (protocol is ModbusProtocol)
                        {
                            ModbusProtocol modbprot = (ModbusProtocol)protocol;
                            modbprot.Retries = ModbusRetries;
                        }
                    }
                }
                OnPropertyChanged("ModbusRetries");
            }
        }

        public int ModbusTimeout
        {
            get
            {
                return _modbusTimeout;
            }
            // Sets only ReadTimeout on each ModbusProtocol of the device.
            set
            {
                _modbusTimeout = value;
                if (_device != null)
                {
                    // Loop through npdes in device and set values ("NPDE") 
                        foreach (Protocol protocol in _device.ProtocolList)
                        {
                            if (protocol is ModbusProtocol)
                            {
                                ModbusProtocol modbprot = (ModbusProtocol)protocol;
                                modbprot.ReadTimeout = ModbusTimeout;
                            }
                        }
                }
                OnPropertyChanged("ModbusTimeout");
            }
        }

        public int ModbusSlaveId
        {
            get
            {
                return _modbusSlaveID;
            }
            // The same slave id goes to every Modbus protocol of the device.
            set
            {
                _modbusSlaveID = value;
                if (_device != null)
                {
                    // Loop through npdes in device and set values ("NPDE") 
                    foreach (Protocol protocol in _device.ProtocolList)
                    {
                        if (protocol is ModbusProtocol)
                        {
                            ModbusProtocol modbprot = (ModbusProtocol)protocol;
                            modbprot.SlaveId = ModbusSlaveId;
                        }
                    }
                }
                OnPropertyChanged("ModbusSlaveId");
            }
        }

        public string ModbusRemoteServerIp {
            get
            {
                return _modbusRemoteServerIp;
            }
            // Stored as given, without address checking, on every ModbusIpProtocol of the device.
            set
            {
                _modbusRemoteServerIp = value;
                if (_device != null)
                {
                    // Loop through npdes in device and set values ("NPDE") 
                    foreach (Protocol protocol in _device.ProtocolList)
                    {
                        if (protocol is ModbusIpProtocol)
                        {
                            ModbusIpProtocol modbprot = (ModbusIpProtocol)protocol;
                            modbprot.RemoteAddress = ModbusRemoteServerIp;
                        }
                    }
                }
                OnPropertyChanged("ModbusRemoteServerIp");
            }
        }

        public int ModbusRemoteServerPort {
            get
            {
                return _modbusRemoteServerPort;
            }
            // The same remote port is written to every ModbusIpProtocol of the device.
            set
            {
                _modbusRemoteServerPort = value;
                if (_device != null)
                {
                    foreach (Protocol protocol in _device.ProtocolList)
                    {
                        
                        if (protocol is ModbusIpProtocol)
                        {
                            ModbusIpProtocol modbprot = (ModbusIpProtocol)protocol;
                            modbprot.RemotePort = ModbusRemoteServerPort;
                        }
                    }
                }
                OnPropertyChanged("ModbusRemoteServerPort");
            }
        }
        /// <summary>
        /// Sets both flags together. SelectedModbusInterface passes opposite values so that one
        /// field group shows at a time.
        /// </summary>
        private void setModbusFieldVisibility(bool tcpIpFieldsVisible, bool serialFieldsVisible)
        {
            ModbusTcpIpFieldsVisible = tcpIpFieldsVisible;
            ModbusSerialFieldsVisible = serialFieldsVisible;
        }
        public bool ModbusTcpIpFieldsVisible
        {
            get
            {
                return _modbusTcpIpFieldsVisible;
            }
            set
            {
                _modbusTcpIpFieldsVisible = value;
                OnPropertyChanged("ModbusTcpIpFieldsVisible");
            }
        }

        public bool ModbusSerialFieldsVisible
        {
            get
            {
                return _modbusSerialFieldsVisible;
            }
            set
            {
                _modbusSerialFieldsVisible = value;
                OnPropertyChanged("ModbusSerialFieldsVisible");
            }
        }
        #endregion

        #region Properties

        public ObservableCollection<CanCcpConnection> CanConnectionList
        {
            get
            {
                return _CanConnectionList;
            }
            set
            {
                _CanConnectionList = value;
                OnPropertyChanged("CanConnectionList");
            }
        }

        public List<string> AvailableNodes
        {
            get
            {
                return _availableNodes;
            }
            set
            {
                _availableNodes = value;
                OnPropertyChanged("AvailableNodes");
            }
        }

        public List<string> AvailableBaudrates
        {
            get
            {
                return _availableBaudrates;
            }
            set
            {
                _availableBaudrates = value;
                OnPropertyChanged("AvailableBaudrates");
            }
        }

        public int SelectedCanDeviceId
        {
            get
            {
                return _selectedCanDeviceId;
            }
            // Looks the adapter up by config id and assigns it to every USB port. An id that is
            // not in AvailableCanDevices assigns null. It also raises IsCanDeviceMultiChannel,
            // which is derived from this id.
            set
            {
                _selectedCanDeviceId = value;

                if (_device != null)
                {
                    foreach (Port p in _device.PortList)
                    {
                        if (p is UsbPort)
                        {
                            var usbPort = p as UsbPort;
                            usbPort.Device = AvailableCanDevices.FirstOrDefault(a => a.ConfigId == value);
                        }
                    }
                }

                OnPropertyChanged("SelectedCanDeviceId");
                OnPropertyChanged("IsCanDeviceMultiChannel");
              
            }
        }
        public ObservableCollection<CanDevice> AvailableCanDevices
        {
            get
            {
                return _canDeviceList;
            }
            set
            {
                _canDeviceList = value;
                OnPropertyChanged("AvailableCanChannels");
            }
        }

        public CommunicationDeviceChannel SelectedCanChannel
        {
            get
            {
                return _selectedCanChannel;
            }
            // The same channel is written to every USB port of the device.
            set
            {
                _selectedCanChannel = value;

                if (_device != null)
                {
                    foreach (Port p in _device.PortList)
                    {
                        if (p is UsbPort)
                        {
                            var usbPort = p as UsbPort;
                            usbPort.Channel = value;
                        }
                    }
                }
                OnPropertyChanged("SelectedCanChannel");
            }
        }

        public List<CommunicationDeviceChannel> AvailableCanChannels
        {
            get
            {
                return _canChannelList;
            }
            set
            {
                _canChannelList = value;
                OnPropertyChanged("AvailableCanChannels");
            }
        }

        public bool IsCanDeviceMultiChannel
        {
            // True when the selected adapter reports more than one channel, so 2 gives true and 1
            // gives false. An id that matches no adapter makes FirstOrDefault return null and this
            // getter throw.
            get { return AvailableCanDevices.FirstOrDefault(a => a.ConfigId == SelectedCanDeviceId).Channels > 1; }
        }

        public int SelectedNodeIndex
        {
            get
            {
                return _selectedNodeIndex;
            }
            set
            {
                _selectedNodeIndex = value;
                OnPropertyChanged("SelectedNodeIndex");
            }
        }

        public int SelectedBaudrateIndex
        {
            get
            {
                return _selectedBaudrateIndex;
            }
            set
            {
                _selectedBaudrateIndex = value;
                OnPropertyChanged("SelectedBaudrateIndex");
            }
        }

        public string SelectedNode
        {
            get
            {
                return _selectedNode;
            }
            set
            {
                _selectedNode = value;
                OnPropertyChanged("SelectedNode");
            }
        }

        public string SelectedBaudrate
        {
            get
            {
                return _selectedBaudrate;
            }
            // Maps the three baud texts to last chosen indices 0, 1 and 2; any other text leaves
            // the index as it was. The parsed Baudrate goes to the first USB port only, and the
            // break stops after it. Enum.Parse throws for text that is not a Baudrate name or
            // number.
            set
            {
                _selectedBaudrate = value;
                if(_selectedBaudrate == _baudrate250)
                {
                    _lastChosenBaudrateIndex = 0;
                }
                if (_selectedBaudrate == _baudrate500)
                {
                    _lastChosenBaudrateIndex = 1;
                }
                if (_selectedBaudrate == _baudrate1000)
                {
                    _lastChosenBaudrateIndex = 2;
                }
                if (_device != null)
                {
                    foreach (Port p in _device.PortList)
                    {
                        if (p is UsbPort)
                        {
                            var usbPort = p as UsbPort;
                            usbPort.Baudrate = (Baudrate)Enum.Parse(typeof(Baudrate), SelectedBaudrate);
                            break;
                        }
                    }
                }
                OnPropertyChanged("SelectedBaudrate");
            }
        }

        #endregion

        private void BaudrateSelected(string baudrate)
        {
            if (baudrate != null)
            {
                SelectedBaudrate = baudrate;
            }
        }
        /// <summary>
        /// The parameter is a connection's NodeId, such as "1" or "2". An unknown id does nothing.
        /// Otherwise a file dialog opens, and only a confirmed choice is stored on that connection
        /// and saved. ShowDialog returns a nullable bool, so comparing it with true treats null
        /// like cancel.
        /// </summary>
        private void SelectA2lFile(string id)
        {
            CanCcpConnection con = null;

            foreach (var c in CanConnectionList)
            {
                if (c.NodeId == id)
                {
                    con = c;
                    break;
                }
            }

            if (con != null)
            {
                var dialog = new OpenFileDialog { Filter = "A2L files (*.a2l)|*.a2l|All files (*.*)|*.*" };
                if (dialog.ShowDialog() == true) 
                {
                    con.A2lFile = dialog.FileName;
                    PersistCanConfigFile();
                }

            }
        }
        /// <summary>
        /// Rewrites the whole file with one line per connection: station name, A2L path, adapter
        /// config id and the channel's numeric value, separated by commas. Any failure is shown in
        /// a message box and swallowed, leaving the in-memory settings as they are.
        /// </summary>
        private void PersistCanConfigFile()
        {
            List<string> lines = new List<string>();

            // Format: STATION_NAME,A2L_FILE,DEVICE_CONFIG_ID,CHANNEL
            string line;
            foreach (var c in CanConnectionList)
            {
                // A field that contains a comma gives the line more than four parts, and
                // ReadCanConfigFile skips such a line.
                line = (((CanProtocol)c.Node).StationName) + "," +
                    c.A2lFile + "," + 
                    c.Port.Device.ConfigId + "," + 
                    (int)c.Port.Channel;
                lines.Add(line);
            }
            try
            {
                FileInfo file = new FileInfo(canConfigFile);
                // Creates the folder if it is missing; an existing folder is left as it is.
                file.Directory.Create();
                System.IO.File.WriteAllLines(canConfigFile, lines.ToArray());
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show("Could not persist CAN settings file.\n" + e.Message, "Error", System.Windows.MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Restores A2L paths, adapters and channels of the current connections from the file. When
        /// the file is absent, every connection gets adapter id 0 and Channel1.
        /// </summary>
        private void ReadCanConfigFile()
        {
            if (System.IO.File.Exists(canConfigFile))
            {
                try
                {
                    // Example of line formats:
                    // DEFAULT,c:\test\StationData.a2l,0,0
                    // 2,c:\test\StationData.a2l,1,0

                    using (StreamReader sr = System.IO.File.OpenText(canConfigFile))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            string[] split = line.Split(',');
                            // Lines that do not split into exactly four fields are skipped
                            // entirely.
                            if (split.Length == 4)
                            {
                                foreach (var c in CanConnectionList)
                                {
                                    // A2L paths are matched by station name, and a path is taken
                                    // only if that file still exists on disk.
                                    if (split[0] == ((CanProtocol)c.Node).StationName)
                                    {
                                        if (System.IO.File.Exists(split[1]))
                                        {
                                            c.A2lFile = split[1];
                                        }
                                    }

                                    // The adapter and channel switches sit outside the
                                    // station-name test, so each four-field line sets them on
                                    // every connection, and the last such line in the file
                                    // decides. An unknown adapter id falls back to id 0, and an
                                    // unknown channel number falls back to Channel1.
                                    switch (split[2])
                                    {
                                        case "0":
                                            c.Port.Device = new CanDevice(0, "Kvaser", 2);
                                            break;
                                        case "2":
                                            c.Port.Device = new CanDevice(2, "PEAK PCan", 1);
                                            break;
                                        case "3":
                                            c.Port.Device = new CanDevice(3, "ZLG USB-CAN2", 2);
                                            break;
                                        default:
                                            c.Port.Device = new CanDevice(0, "Kvaser", 2);
                                            break;
                                    }

                                    switch (split[3])
                                    {
                                        case "0":
                                            c.Port.Channel = CommunicationDeviceChannel.Channel1;
                                            break;
                                        case "1":
                                            c.Port.Channel = CommunicationDeviceChannel.Channel2;
                                            break;
                                        default:
                                            c.Port.Channel = CommunicationDeviceChannel.Channel1;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (IOException e)
                {
                    // Only an IOException is caught. After the message, the loop below fills in
                    // defaults for any connection the file left without an adapter.
                    System.Windows.MessageBox.Show("Could not read CAN settings file. " + canConfigFile + "\n" + e.Message + "\nUsing default configuration instead.", "Error", System.Windows.MessageBoxButton.OK);
                }

                // Verify that the config device ids matched, using the default values instead if not
                foreach (var c in CanConnectionList)
                {
                    // A connection still has no adapter when the file had no four-field line or
                    // the read stopped early. Such a connection gets id 0 and Channel1.
                    if (c.Port.Device == null)
                    {
                        c.Port.Device = new CanDevice(0, "Kvaser", 2);
                        c.Port.Channel = CommunicationDeviceChannel.Channel1;
                    }
                }
            }
            else
            {
                // Use default
                foreach (var c in CanConnectionList)
                {
                    c.Port.Device = new CanDevice(0, "Kvaser", 2);
                    c.Port.Channel = CommunicationDeviceChannel.Channel1;
                }
            }
        }

        /// <summary>
        /// One row of the CAN connection list: a CAN CCP protocol, the USB port paired with it, and
        /// its node number as text.
        /// </summary>
        public class CanCcpConnection : INotifyPropertyChanged
        {
            public string NodeId { get; set; }
            public CanCcpProtocol Node { get; set; }  // The node being used
            public UsbPort Port { get; set; }  // The port being used

            public string A2lFile
            {
                // The A2L path is kept on the protocol object itself, so the row and
                // PersistCanConfigFile always see the same value. Setting it raises
                // PropertyChanged for the row's bindings.
                get { return ((CanProtocol)this.Node).A2lFile; }
                set { ((CanProtocol)this.Node).A2lFile = value; NotifyPropertyChanged("A2lFile"); }
            }

            public IEnumerable<Baudrate> BaudrateValues
            {
                // Every Baudrate value for a per-row selector; a new sequence is built each time
                // the property is read.
                get { return Enum.GetValues(typeof(Baudrate)).Cast<Baudrate>(); }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private void NotifyPropertyChanged(String info)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }
        }

        
        public class CanInterface
        {
            public UInt32 InterfaceId { get; set; }
            public UsbPort Port { get; set; }
        }

        // Radiobutton selected
        public bool CanCcpSelected
        {
            get { return _canCcpSelected; }
            // Choosing CAN clears the other radio flags and makes the first CAN CCP protocol and
            // the first USB port the device defaults. Setting false only stores and notifies,
            // which stops the mutual clearing between these setters from recursing. Setting true
            // needs a loaded device, since the loops read _device directly.
            set
            {
                _canCcpSelected = value;
                if (value)
                {
                    // disable
                    ModbIpSelected = false;
                    ModbSerialSelected = false;
                    ModbSelected = false;
                    Rs485AsciiSelected = false;
                    foreach (var p in _device.ProtocolList)
                    {
                        if (p is CanCcpProtocol)
                        {
                            _device.DefaultProtocol = p;
                            break;
                        }
                    }
                    foreach (var p in _device.PortList)
                    {
                        if (p is UsbPort)
                        {
                            _device.DefaultPort = p;
                            break;
                        }
                    }
                }
                OnPropertyChanged("CanCcpSelected");
            }
        }

        public bool Rs485AsciiSelected
        {
            get { return _Rs485AsciiSelected; }
            set
            {
                // Choosing serial ASCII clears the other radio flags and hides both Modbus field
                // groups. It makes the first SerialASCIIProtocol and the first UART port the
                // device defaults, then rebuilds the serial ASCII lists. That rebuild can throw
                // CommunicationException through SelectedSerialAsciiInterfaceIndex.
                _Rs485AsciiSelected = value;
                if (value)
                {
                    //disable
                    CanCcpSelected = false;
                    ModbSerialSelected = false;
                    ModbIpSelected = false;
                    ModbusTcpIpFieldsVisible = false;
                    ModbusSerialFieldsVisible = false;
                    ModbSelected = false;
                    foreach (var p in _device.ProtocolList)
                    {
                        if (p is SerialASCIIProtocol)
                        {
                            _device.DefaultProtocol = p;
                            break;
                        }
                    }
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            _device.DefaultPort = p;
                            break;
                        }
                    }
                    SetupSerialAscii(Settings);
                }
                OnPropertyChanged("Rs485AsciiSelected");
            }
        }

        public bool ModbSelected
        {
            get { return _ModbSelected; }
            // A summary flag with no side effects. Both Modbus variants set it to true, and the
            // CAN and serial ASCII setters clear it.
            set
            {
                _ModbSelected = value;
                OnPropertyChanged("ModbSelected");
            }
        }

        public bool ModbSerialSelected
        {
            get { return _ModbSerialSelected; }
            set
            {
                // The flag is stored before SetupModbus runs because SetupModbus reads it and
                // fills the interface list with serial ports. The first ModbusSerialProtocol and
                // first UART port become the device defaults.
                _ModbSerialSelected = value;
                if (value)
                {
                    //disable
                    CanCcpSelected = false;
                    ModbIpSelected = false;
                    Rs485AsciiSelected = false;
                    //Modbus controls
                    ModbusTcpIpFieldsVisible = false;
                    ModbusSerialFieldsVisible = true;
                    ModbSelected = true;
                    //select first protocol and port modbus Serial
                    foreach (var p in _device.ProtocolList)
                    {
                        if (p is ModbusSerialProtocol)
                        {
                            _device.DefaultProtocol = p;
                            break;
                        }
                    }
                    foreach (var p in _device.PortList)
                    {
                        if (p is UartPort)
                        {
                            _device.DefaultPort = p;
                            break;
                        }
                    }
                    SetupModbus(Settings);
                }
                OnPropertyChanged("ModbSerialSelected");
            }
        }

        public bool ModbIpSelected
        {
            get { return _ModbIpSelected; }
            set
            {
                // The flag is stored first so that SetupModbus builds the single TCP/IP interface
                // entry. The first ModbusIpProtocol and first NIC port become the device defaults.
                _ModbIpSelected = value;
                if (value)
                {
                    //disable
                    CanCcpSelected = false;
                    ModbSerialSelected = false;
                    Rs485AsciiSelected = false;
                    //Modbus controls
                    ModbusTcpIpFieldsVisible = true;
                    ModbusSerialFieldsVisible = false;
                    ModbSelected = true;
                    //select first ModbusIp protocol and port NPDE
                    foreach (var p in _device.ProtocolList)
                    {
                        if (p is ModbusIpProtocol)
                        {
                            _device.DefaultProtocol = p;
                            break;
                        }
                    }
                    foreach (var p in _device.PortList)
                    {
                        if (p is NicPort)
                        {
                            _device.DefaultPort = p;
                            break;
                        }
                    }
                    SetupModbus(Settings);
                }
                OnPropertyChanged("ModbIpSelected");
            }
        }

        public bool CanVisible
        {
            get { return _canVisible; }
            // Panel visibility is set by DevNodeSelected only: hidden first, then shown if the
            // device has a protocol of that kind.
            set
            {
                _canVisible = value;
                OnPropertyChanged("CanVisible");
            }
        }

        public bool ModbVisible
        {
            get { return _ModbVisible; }
            set
            {
                _ModbVisible = value;
                OnPropertyChanged("ModbVisible");
            }
        }

        public bool SerialAsciiVisible
        {
            get { return _SerialAsciiVisible; }
            set
            {
                _SerialAsciiVisible = value;
                OnPropertyChanged("SerialAsciiVisible");
            }
        }

        public ToolSettings Settings
        {
            get
            {
                return _settings;
            }

            // The tool settings come from the configuration service; of these, only SetupCanCcp
            // reads ProtocolType.
            set
            {
                _settings = value;

                OnPropertyChanged("Settings");
            }
        }
        
        public bool IsCommunicationOnline
        {
            get
            {
                return this._IsCommunicationOnline;
            }
            // Changed only by the online and offline aggregator events.
            set
            {
                this._IsCommunicationOnline = value;
                OnPropertyChanged("IsCommunicationOnline");
            }
        }

        public string EndOfCommandLine
        {
            get
            {
                return _endOfCommandLine;
            }
            // The same line-ending text is written to every SerialASCIIProtocol of the device.
            set
            {
                _endOfCommandLine = value;
                if (_device != null)
                {
                    foreach (var protocol in _device.ProtocolList)
                    {
                        if (protocol is SerialASCIIProtocol)
                        {
                            SerialASCIIProtocol serialAsciip = protocol as SerialASCIIProtocol;
                            serialAsciip.EndOfCommandLine = EndOfCommandLine;
                        }
                    }
                }
                OnPropertyChanged("EndOfCommandLine");
            }
        }


        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation to its view, so
        /// choices and the current device persist between visits.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reloads the stored device into the properties on each visit; this is how a device set
        /// only by SiteLoaded reaches the view. Without a device nothing happens.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (_device != null)
            {
                DevNodeSelected(_device);
            }
        }
    }
}
