using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// A device of an engine: its items, the protocols and ports it can be reached by, and the
    /// default pair the channels connect with.
    /// </summary>
    [DataContract]
    public abstract class Device : SiteObject
    {
        private List<Item> _configurationItems = new List<Item>();
        private List<Item> _operationItems = new List<Item>();
        private List<Item> _engineConfigItems = new List<Item>();
        private List<Item> _diagnosticsItems = new List<Item>();
        private List<Item> _informationItems = new List<Item>();
        private List<Item> _functionalityItems = new List<Item>();
        private List<Protocol> _protocolList = new List<Protocol>();
        private List<Port> _portList = new List<Port>();
        private List<bool> _hasFpgaList = new List<bool>();
        private List<bool> _hasPropList = new List<bool>();
        private string _targetSwId;
        private string _targetFpgaId;

        protected Device(string id, Engine engine)
        {
            Id = id;
            Engine = engine;
        }

        /// <summary>
        /// A device reached by one protocol over one port, which become its defaults.
        /// </summary>
        protected Device(string id, Protocol protocol, Port port, Engine engine)
            : this(id, engine)
        {
            ProtocolList.Add(protocol);
            PortList.Add(port);
            DefaultProtocol = protocol;
            DefaultPort = port;
        }

        /// <summary>
        /// Key of the device in the target configuration (DeviceConfigurations).
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public Engine Engine { get; set; }

        [DataMember]
        public List<Item> ConfigurationItems
        {
            get { return _configurationItems; }
            set { _configurationItems = value; }
        }

        [DataMember]
        public List<Item> OperationItems
        {
            get { return _operationItems; }
            set { _operationItems = value; }
        }

        [DataMember]
        public List<Item> EngineConfigItems
        {
            get { return _engineConfigItems; }
            set { _engineConfigItems = value; }
        }

        [DataMember]
        public List<Item> DiagnosticsItems
        {
            get { return _diagnosticsItems; }
            set { _diagnosticsItems = value; }
        }

        [DataMember]
        public List<Item> InformationItems
        {
            get { return _informationItems; }
            set { _informationItems = value; }
        }

        [DataMember]
        public List<Item> FunctionalityItems
        {
            get { return _functionalityItems; }
            set { _functionalityItems = value; }
        }

        [DataMember]
        public List<Protocol> ProtocolList
        {
            get { return _protocolList; }
            set { _protocolList = value; }
        }

        [DataMember]
        public List<Port> PortList
        {
            get { return _portList; }
            set { _portList = value; }
        }

        [DataMember]
        public Protocol DefaultProtocol { get; set; }

        [DataMember]
        public Port DefaultPort { get; set; }

        /// <summary>
        /// Per protocol of ProtocolList: whether that node carries an FPGA.
        /// </summary>
        [DataMember]
        public List<bool> HasFpgaList
        {
            get { return _hasFpgaList; }
            set { _hasFpgaList = value; }
        }

        /// <summary>
        /// Per protocol of ProtocolList: whether that node carries a proportional valve.
        /// </summary>
        [DataMember]
        public List<bool> HasPropList
        {
            get { return _hasPropList; }
            set { _hasPropList = value; }
        }

        [DataMember]
        public bool HasFaultCodes { get; set; }

        /// <summary>
        /// Once set, the question whether to read the device's values on connect is not asked.
        /// </summary>
        [DataMember]
        public bool SkipReadDialog { get; set; }

        public string TargetSwId
        {
            get { return _targetSwId; }
            set { _targetSwId = value; OnPropertyChanged("TargetSwId"); }
        }

        public string TargetFpgaId
        {
            get { return _targetFpgaId; }
            set { _targetFpgaId = value; OnPropertyChanged("TargetFpgaId"); }
        }

        /// <summary>
        /// The items a download writes to the device and an upload reads from it.
        /// </summary>
        public virtual List<Item> GetCalibrationItems()
        {
            return new List<Item>(ConfigurationItems);
        }

        /// <summary>
        /// The items read cyclically while the device is operated.
        /// </summary>
        public virtual List<Item> GetOperationItems()
        {
            return new List<Item>(OperationItems);
        }

        /// <summary>
        /// Makes the values written to the device permanent.
        /// </summary>
        public abstract void Persist(ICommunicationChannel channel);

        public virtual bool ValidateCalibrationItems(AuthorizationLevel authLevel)
        {
            return true;
        }

        /// <summary>
        /// Reads an item through the device's own ReadItem(channel, item) for the item's type, or
        /// through the item itself when the device has none.
        /// </summary>
        public void ReadDeviceSymbols(ICommunicationChannel channel, Item item)
        {
            if (!InvokeItemMethod("ReadItem", channel, item))
            {
                item.ReadItem(channel);
            }
        }

        /// <summary>
        /// Writes an item through the device's own WriteItem(channel, item) for the item's type, or
        /// through the item itself when the device has none.
        /// </summary>
        public void WriteDeviceSymbols(ICommunicationChannel channel, Item item)
        {
            if (!InvokeItemMethod("WriteItem", channel, item))
            {
                item.WriteItem(channel);
            }
        }

        private bool InvokeItemMethod(string methodName, ICommunicationChannel channel, Item item)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(ICommunicationChannel), item.GetType() }, null);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, new object[] { channel, item });
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            return true;
        }
    }
}
