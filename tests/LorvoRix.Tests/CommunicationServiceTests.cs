using System.Collections.Generic;
using System.IO;
using System.Linq;
using CcpDriver;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.Communication.Modbus;
using LorvoRix.Modules.Communication.SerialASCII;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using Microsoft.Practices.Prism.Events;
using ModbusDevice;
using Unity;
using Xunit;
using EvtaVexSetup = LorvoRix.Modules.Target.EvtaVex.Configuration;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The CommunicationService as the Bootstrapper sets it up: CommunicationModule and the
    /// channel modules initialized on one container.
    /// </summary>
    [Collection("CcpDriver")]
    public class CommunicationServiceTests
    {
        private readonly UnityContainer _container = new UnityContainer();
        private readonly EventAggregator _events = new EventAggregator();
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly ICommunicationService _service;

        public CommunicationServiceTests()
        {
            CcpDriverStub.Reset();
            // Registered before the modules initialize, so they resolve these instances.
            _container.RegisterInstance<IEventAggregator>(_events);
            _container.RegisterInstance<IConfigurationService>(_configuration);
            new CommunicationModule(_container).Initialize();
            new MfcCanCcpModule(_container).Initialize();
            new SerialASCIIModule(_container).Initialize();
            _service = _container.Resolve<ICommunicationService>();
            // The CAN devices below all use the id "GallaVan".
            _configuration.Add(new TestCanCcpConfiguration(), "GallaVan");
        }

        /// <summary>GallaVan's three CAN/CCP slaves, the second with a proportional valve.</summary>
        private static TestDevice ThreeSlaveDevice()
        {
            TestDevice device = TestDevice.CanDevice("GallaVan",
                new CanCcpProtocol(0x460, 0x760, 6, "", "SD-G1"),
                new CanCcpProtocol(0x420, 0x720, 2, "", "BB3 Control"),
                new CanCcpProtocol(0x410, 0x710, 1, "", "BB3 Position"));
            // These lists pair with ProtocolList by index, so only the second slave has a
            // proportional valve.
            device.HasFpgaList.AddRange(new[] { true, false, false });
            device.HasPropList.AddRange(new[] { false, true, false });
            return device;
        }

        [Fact]
        public void ChannelsAreChosenByProtocolAndPort()
        {
            TestDevice canDevice = ThreeSlaveDevice();
            using (ModbusTcpDevice modbusDevice = new ModbusTcpDevice(100))
            {
                TestDevice ipDevice = new TestDevice("PelreVan8R");
                _configuration.Add(new TestModbusConfiguration(), "PelreVan8R");
                ipDevice.Add(new ModbusIpProtocol { RemoteAddress = "127.0.0.1", RemotePort = modbusDevice.Port, SlaveId = 1, ReadTimeout = 2000 },
                    new NicPort { TransportType = IpTransportProtocol.Tcp });
                TestDevice serialDevice = new TestDevice("Serial");
                serialDevice.Add(new ModbusSerialProtocol(), new UartPort { PortName = "/dev/null" });
                TestDevice asciiDevice = new TestDevice("EvtaVex");
                asciiDevice.Add(new MtaSmcSerialASCIIProtocol(), new UartPort { PortName = "/dev/null" });

                List<ICommunicationChannel> canChannels = _service.GetChannels(canDevice);
                ICommunicationChannel ipChannel = _service.GetChannel(ipDevice);

                // Channel IDs are the protocol indexes, with one channel per CAN slave.
                Assert.Equal(new[] { 0, 1, 2 }, canChannels.Select(c => c.ChannelID));
                Assert.All(canChannels, c => Assert.IsType<MfcCanCcpChannel>(c));
                Assert.Equal(canDevice.ProtocolList, canChannels.Select(c => c.Protocol));
                Assert.Equal(new[] { false, true, false }, canChannels.Select(c => ((MfcCanCcpChannel)c).HasProp));
                // GetChannel on a CAN device gives the same channel the container resolves for
                // MfcCanCcpChannel.
                Assert.Same(_container.Resolve<MfcCanCcpChannel>(), _service.GetChannel(canDevice));
                Assert.IsType<ModbusIpChannel>(ipChannel);
                Assert.Same(ipDevice, ipChannel.GetConnectedDevice());
                // The serial and ASCII channels, fetched with true, are left out of the open
                // channels asserted below.
                Assert.IsType<ModbusSerialChannel>(_service.GetChannel(serialDevice, true));
                Assert.IsType<MtaSmcSerialASCIIChannel>(_service.GetChannel(asciiDevice, true));
                Assert.Equal(canChannels.Concat(new[] { ipChannel }), _service.GetOpenChannels());
                // Closed inside the using block so the Modbus device outlives the channel
                // connected to it.
                _service.CloseAllChannels();
            }
        }

        [Fact]
        public void RepeatedValuesAreReadThroughTheSymbolsChannel()
        {
            // Slave 0 holds 10 and slave 1 holds 20. A symbol's ChannelID picks the slave.
            CcpDriverStub.SetSymbol(0, "Pressure", "10");
            CcpDriverStub.SetSymbol(1, "Pressure", "20");
            TestCanCcpConfiguration configuration = new TestCanCcpConfiguration();
            configuration.SymbolDictionary["Pressure"] = new LorvoRix.Common.Configuration.SymbolConfiguration { TargetSymbolName = "Pressure" };
            // Replaces the configuration the constructor added under "GallaVan".
            _configuration.Add(configuration, "GallaVan");
            TestDevice device = ThreeSlaveDevice();
            Symbol<int> pressure = new Symbol<int> { Name = "Pressure", ChannelID = 1, RepeatedlyRead = true };
            Symbol<int> once = new Symbol<int> { Name = "Pressure", ChannelID = 0, RepeatedlyRead = false };
            device.OperationItems.Add(TestDevice.ItemOf(pressure, once));

            _service.ReadAllRepeatedValues(device);

            Assert.Equal(20, pressure.Value);
            // This symbol is not repeatedly read, so it keeps its default 0 and slave 0's 10 never
            // reaches it.
            Assert.Equal(0, once.Value);
        }

        [Fact]
        public void OnlineAndCloseAllActOnTheOpenChannels()
        {
            TestDevice device = ThreeSlaveDevice();
            List<Device> disconnected = new List<Device>();
            List<bool> offline = new List<bool>();
            _events.GetEvent<DeviceDisconnectedEvent>().Subscribe(d => disconnected.Add(d), ThreadOption.PublisherThread, true, null);
            _events.GetEvent<OfflineEvent>().Subscribe(offline.Add, ThreadOption.PublisherThread, true, null);
            // With no open channels, the service reports offline.
            Assert.False(_service.GetIsOnline());

            // Opens one channel per slave.
            _service.GetChannels(device);
            Assert.True(_service.GetIsOnline());
            CcpDriverStub.SetCommunicationLost(true);
            Assert.False(_service.GetIsOnline());
            CcpDriverStub.SetCommunicationLost(false);

            _service.CloseAllChannels();
            Assert.Empty(_service.GetOpenChannels());
            // One DeviceDisconnectedEvent per slave channel, three in all.
            Assert.Equal(3, disconnected.Count(d => d == device));
            // OfflineEvent comes only once, on closing. The failed online check did not publish
            // it.
            Assert.Equal(new[] { false }, offline);
            Assert.False(_service.GetIsOnline());
        }

        [SerialDeviceFact]
        public void SerialConnectRetriedAfterAFailureConnects()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = EvtaVexSetup.DeviceSetup.Create("EvtaVex", EvtaVexSetup.EngineSetup.Create());
                device.Name = "EvtaVex";
                MtaSmcSerialASCIIProtocol protocol = (MtaSmcSerialASCIIProtocol)device.DefaultProtocol;
                protocol.ReadTimeout = 100;
                // What a failed connect leaves behind breaks a retry only now and then: ten tries.
                for (int i = 0; i < 10; i++)
                {
                    // The stand-in answers as device 1 only.
                    protocol.TargetId = 2;
                    // Connecting as an id nobody answers must fail, and the next connect as 1 must
                    // still succeed.
                    Assert.Throws<CommunicationException>(() => harness.Connect(device));
                    protocol.TargetId = 1;
                    harness.Connect(device);
                    Assert.Same(device, Assert.Single(harness.Service.GetOpenChannels()).GetConnectedDevice());
                    // Closed so that each pass starts with no open channel.
                    harness.Service.CloseAllChannels();
                }
            }
        }

        [Fact]
        public void ConnectLoadsTheA2LFileOrFails()
        {
            // A Guid in the name keeps runs from sharing the same file or leaving it behind for
            // one another.
            string a2lFile = Path.Combine(Path.GetTempPath(), "comm-test-" + System.Guid.NewGuid() + ".a2l");
            File.WriteAllText(a2lFile, "/begin PROJECT test\n  /begin MEASUREMENT EngineSpeed \"speed\"\n  /end MEASUREMENT\n/end PROJECT\n");
            TestDevice loaded = TestDevice.CanDevice("GallaVan", new CanCcpProtocol(0x460, 0x760, 6, a2lFile, "SD-G1"));
            TestDevice missing = TestDevice.CanDevice("GallaVan", new CanCcpProtocol(0x460, 0x760, 6, a2lFile.Replace("comm-test-", "missing-"), "SD-G1"));
            List<bool> a2lLoaded = new List<bool>();
            _events.GetEvent<A2LFileLoadedEvent>().Subscribe(b => a2lLoaded.Add(b), ThreadOption.PublisherThread, true, null);
            try
            {
                ICommunicationChannel channel = _service.GetChannel(loaded);
                Assert.Equal(new[] { true }, a2lLoaded);
                // The A2L file declares EngineSpeed, so the read succeeds. No value was set for it
                // in the driver, which gives "0".
                Assert.Equal("0", channel.Read("EngineSpeed"));
                _service.CloseAllChannels();

                // The replaced prefix names a file that does not exist.
                Assert.Throws<A2LFileExceptionException>(() => _service.GetChannel(missing));
                // A failed load publishes no further A2LFileLoadedEvent.
                Assert.Single(a2lLoaded);
                // A failed connect leaves no channel open.
                Assert.Empty(_service.GetOpenChannels());
            }
            finally
            {
                // Deleted even when an assert throws.
                File.Delete(a2lFile);
            }
        }

        [Fact]
        public void CcpChannelIsTheDevicesCanProtocolOrNone()
        {
            TestDevice device = new TestDevice("PelreVan8R");
            device.Add(new ModbusSerialProtocol(), new UartPort { PortName = "/dev/null" });
            device.Add(new ModbusIpProtocol(), new NicPort());
            // The CAN protocol is third and is not the default, so GetCcpChannel has to search the
            // protocol list for it.
            device.Add(new CanCcpProtocol(1024, 1840, 0, "", "PelreVan8R") { AutoConnect = false }, new UsbPort(Baudrate.UsbBaud));

            ICommunicationChannel channel = _service.GetCcpChannel(device);

            Assert.IsType<MfcCanCcpChannel>(channel);
            Assert.Equal(2, channel.ChannelID);
            Assert.Same(device.ProtocolList[2], channel.Protocol);
            // With AutoConnect false, the channel is returned without being opened.
            Assert.Empty(_service.GetOpenChannels());
            // A device without a CAN protocol gets null.
            Assert.Null(_service.GetCcpChannel(new TestDevice("None")));
        }
    }
}
