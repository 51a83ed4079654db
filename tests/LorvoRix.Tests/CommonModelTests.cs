using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Common.Interfaces;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The data model of LorvoRix.Common: saving sites and configurations as the configuration
    /// service reads them, and the rules the channels rest on.
    /// </summary>
    public class CommonModelTests
    {
        [DataContract]
        public class ModelEngine : Engine
        {
        }

        [DataContract]
        public class ModelDevice : Device
        {
            public ModelDevice(string id, Engine engine)
                : base(id, engine)
            {
            }

            public override void Persist(ICommunicationChannel channel)
            {
            }
        }

        [Fact]
        public void SavedSiteReadsBackWithTreeAndSharedObjects()
        {
            string root = Path.Combine(Path.GetTempPath(), "lorvorix-model-" + Guid.NewGuid().ToString("N"));
            Site site = new Site { Name = "Site" };
            ModelEngine engine = new ModelEngine { Name = "Engine" };
            ModelDevice device = new ModelDevice("Dev", engine) { Name = "Device" };
            device.ConfigurationItems.Add(new CalibrationItem<int> { TargetSymbol = new Symbol<int> { Name = "Speed", Value = 1500 } });
            device.ProtocolList.Add(new CanCcpProtocol(0x400, 0x700, 1, "A2L\\x.a2l", "Node"));
            device.PortList.Add(new UsbPort(Baudrate.K500));
            device.DefaultProtocol = device.ProtocolList[0];
            device.DefaultPort = device.PortList[0];
            engine.AddSiteObject(device);
            site.AddSiteObject(engine);

            // The callers pass Windows folders; the file lands in the folder of this system.
            FileManager.SaveSiteToFile(root + "\\Configuration\\Site", "Site.xml", site);

            List<Type> knownTypes = KnownTypes.GetKnownTypes();
            knownTypes.Add(typeof(ModelEngine));
            knownTypes.Add(typeof(ModelDevice));
            DataContractSerializer serializer = new DataContractSerializer(typeof(Site),
                new DataContractSerializerSettings { KnownTypes = knownTypes, PreserveObjectReferences = true });
            Site read;
            using (Stream stream = File.OpenRead(Path.Combine(root, "Configuration", "Site", "Site.xml")))
            {
                read = (Site)serializer.ReadObject(stream);
            }
            Directory.Delete(root, true);

            ModelDevice readDevice = (ModelDevice)read.SiteObjects[0].SiteObjects[0];
            Assert.Same(read, readDevice.Site);
            Assert.Same(read.SiteObjects[0], readDevice.Engine);
            Assert.Same(readDevice.ProtocolList[0], readDevice.DefaultProtocol);
            Assert.Equal("Node", ((CanCcpProtocol)readDevice.DefaultProtocol).StationName);
            Assert.Equal("1500", readDevice.GetCalibrationItems().Cast<Item>().Single().Cast<Symbol>().Single().GetValue());
        }

        [Fact]
        public void ModbusFormatsAreStoredUnderTheNamesTheChannelHandles()
        {
            ModbusSymbolConfiguration word = new ModbusSymbolConfiguration { Format = SymbolConfiguration.FormatType.Uint16 };
            ModbusSymbolConfiguration real = new ModbusSymbolConfiguration { Format = SymbolConfiguration.FormatType.Float };

            Assert.Equal(SymbolConfiguration.FormatType.UWord, word.Format);
            Assert.Equal(SymbolConfiguration.FormatType.Float, real.Format);
        }

        [Fact]
        public void SymbolsTakeTheTextTheDeviceSends()
        {
            Symbol<byte> mode = new Symbol<byte> { Value = 1 };
            mode.SetValue("12.0");
            ListSymbol<string> type = new ListSymbol<string>
            {
                Value = new KeyValuePair<string, int>("Four Stroke", 0),
                Options = new Dictionary<string, int> { { "Two Stroke", 1 } }
            };
            type.SetValue("1");

            Assert.Equal(12, mode.Value);
            Assert.Equal(1, mode.PreviousValue);
            Assert.Equal("Two Stroke", type.Value.Key);
            Assert.Equal("1", type.GetValue());
        }

        [Fact]
        public void MtaSmcFaultWordGivesOneMessagePerSetBit()
        {
            MtaSmcFaultCode errors = new MtaSmcFaultCode(FaultType.Error, "0x000024", "Dev", "MtaSmcSerialASCII");

            Assert.Equal(new[] { "Error: 0x000004", "Error: 0x000020" }, errors.GetMessages());
            errors.UsePrefix = false;
            Assert.Equal("0x000004", errors.GetMessages().First());
            Assert.Empty(new MtaSmcFaultCode(FaultType.Warning, "0x000000", "Dev", "MtaSmcSerialASCII").GetMessages());
        }
    }
}
