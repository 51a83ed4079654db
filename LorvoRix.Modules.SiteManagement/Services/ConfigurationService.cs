/*
 * Holds the application's current tool settings and loaded site, and moves sites and per-target
 * configuration between XML files and objects with DataContractSerializer. The constructor sets
 * default tool settings, and GetPort and GetProtocol build a fresh port or protocol object from
 * those settings on each call. LoadSiteFromFile and LoadDeviceFromFile both replace the shared
 * loaded site, but only the first announces it through SiteLoadedEvent. SaveSiteToFile writes
 * whichever site was loaded last. Every serializer takes its known types from a list the Unity
 * container resolves under the name KnownTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Unity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Infrastructure;

namespace LorvoRix.Modules.SiteManagement.Services
{
    public class ConfigurationService : IConfigurationService
    {
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Last site read by either load method; SaveSiteToFile writes this object, so a load must
        /// come before any save.
        /// </summary>
        private Site _loadedSite;
        private ToolSettings _toolSettings;
        private IUnityContainer _container;


        public ConfigurationService(IEventAggregator eventAggregator, IUnityContainer container)
        {
            _eventAggregator = eventAggregator;
            // The starting selection is CAN CCP over USB at 115200 baud; the CAN ids and station
            // address keep their type defaults until something else sets them.
            _toolSettings = new ToolSettings
            {
                ProtocolType = ProtocolType.CANCCP,
                PortType = PortType.USB,
                UsbBaudrate = Baudrate.Baudrate115200               
            };           
            _container = container;
        }

        /*POPULATES PORT OBJECT BASED ON SELECTION FROM OPERATIONS TOOLBAR */
        public Port GetPort()
        {
            // Only USB is mapped; any other PortType gives null, so callers must handle a null
            // port.
            switch (_toolSettings.PortType)
            {
                case PortType.USB:
                    return new UsbPort(_toolSettings.UsbBaudrate);
            }
            return null;
        }

        /*POPULATES PROTOCOL OBJECT BASED ON SELECTION FROM OPERATIONS TOOLBAR */
        public Protocol GetProtocol()
        {
            // Only CANCCP is mapped and any other protocol gives null; the CAN ids and station
            // address are read from the settings at the moment of the call.
            switch (_toolSettings.ProtocolType)
            {
                case ProtocolType.CANCCP:
                    return new CanCcpProtocol(_toolSettings.CanRxId, _toolSettings.CanTxId, _toolSettings.CanStationAddress,"");
            }
            return null;
        }

        /// <summary>
        /// Supplies the extra types the serializer must accept for derived objects in the graph; if
        /// the container's list comes back null, an empty array is used instead.
        /// </summary>
        private Type[] GetKnownTypes()
        {
            Type[] knownTypes = new Type[] { };
            
            var knownTypesList = _container.Resolve<List<Type>>("KnownTypes");
            if (knownTypesList != null)
            {
                knownTypes = knownTypesList.ToArray();
            }

            return knownTypes;
        }

        /*GETS TARGET SPECIFIC CONFIGURATION PARAMETERS TARGET/protocol/TargetConfiguration.xmL*/
        public TargetConfiguration GetTargetConfiguration(ProtocolType protocolType, string deviceName)
        {
            // PreserveObjectReferences writes shared and cyclic references once, with ids, so they
            // are restored as the same objects; MaxItemsInObjectGraph makes reading or writing
            // throw once the graph passes 200000 objects. All five serializers here use these same
            // settings.
            DataContractSerializer ser = new DataContractSerializer(typeof(TargetConfiguration), new DataContractSerializerSettings { KnownTypes = GetKnownTypes(), MaxItemsInObjectGraph = 200000, PreserveObjectReferences = true });
            // The path starts from the entry assembly's folder: for example, device "X" with
            // CANCCP gives <exe folder>\Configuration\X\CANCCP\SymbolConfiguration.xml, which then
            // goes through FileManager.GetLocalPath before opening.
            string configPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location)
                + "\\Configuration\\" + deviceName + "\\" + protocolType.ToString() + "\\SymbolConfiguration.xml";

            TargetConfiguration targetConfiguration;

            using (Stream sr = File.OpenRead(FileManager.GetLocalPath(configPath)))
            {
                targetConfiguration = (TargetConfiguration)ser.ReadObject(sr);
            }

            return targetConfiguration;
        }

        /*GETS TOOL SETTINGS */
        public ToolSettings GetToolSettings()
        {
            // Returns the field that GetPort and GetProtocol read their selection from.
            return _toolSettings;
        }

        /*LOADS SITE DEFINITION */
        public void LoadSiteFromFile(string fileName)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(Site), new DataContractSerializerSettings { KnownTypes = GetKnownTypes(), MaxItemsInObjectGraph = 200000, PreserveObjectReferences = true });
            
            using (Stream sr = File.OpenRead(FileManager.GetLocalPath(fileName)))
            {
                // The shared site is replaced before publishing, so subscribers and later saves
                // work with the same instance.
                _loadedSite = (Site)ser.ReadObject(sr);
            }
            _eventAggregator.GetEvent<SiteLoadedEvent>().Publish(_loadedSite);
        }

        /*LOADS DEVICE FROM DEVICE CONFIGURATION FILE */
        public Device LoadDeviceFromFile(string fileName)
        {
            // Device files hold a whole Site, so they are read with the Site contract.
            DataContractSerializer ser = new DataContractSerializer(typeof(Site), new DataContractSerializerSettings { KnownTypes = GetKnownTypes(), MaxItemsInObjectGraph = 200000, PreserveObjectReferences = true });

            using (Stream sr = File.OpenRead(FileManager.GetLocalPath(fileName)))
            {
                // This also replaces the shared loaded site but publishes no SiteLoadedEvent, so a
                // later SaveSiteToFile writes this file's site.
                _loadedSite = (Site)ser.ReadObject(sr);
            }

            // The device is taken as the first child of the site's first child; an empty level
            // throws, and a non-Device object there throws InvalidCastException.
            return (Device)_loadedSite.SiteObjects[0].SiteObjects[0];
        }

        /*SAVES SITE DEFINITION*/
        public void SaveSiteToFile(string fileName)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(Site), new DataContractSerializerSettings { KnownTypes = GetKnownTypes(), MaxItemsInObjectGraph = 200000, PreserveObjectReferences = true });

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(FileManager.GetLocalPath(fileName), settings))
            {
                Device device = (Device)_loadedSite.SiteObjects[0].SiteObjects[0];

                // The flag is set on the live device before writing, so it is stored in the file
                // and also stays set in memory.
                device.SkipReadDialog = true;

                ser.WriteObject(writer, _loadedSite);
            }
        }

        /*SAVES TARGET SPECIFIC CONFIGURATION PARAMETERS */
        public void SaveTargetConfiguration(TargetConfiguration targetConfiguration, ProtocolType protocolType, string deviceName)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(TargetConfiguration), new DataContractSerializerSettings { KnownTypes = GetKnownTypes(), MaxItemsInObjectGraph = 200000, PreserveObjectReferences = true });
            // The same path the read takes:
            // Configuration\<device>\<protocol>\SymbolConfiguration.xml.
            string configPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location)
                + "\\Configuration\\" + deviceName + "\\" + protocolType.ToString() + "\\SymbolConfiguration.xml";
            
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // XmlWriter.Create overwrites the file that GetTargetConfiguration reads, so the next
            // read for this device and protocol returns what was saved here.
            using (XmlWriter writer = XmlWriter.Create(FileManager.GetLocalPath(configPath), settings))
            {
                ser.WriteObject(writer, targetConfiguration);
            }
        }
    }
}
