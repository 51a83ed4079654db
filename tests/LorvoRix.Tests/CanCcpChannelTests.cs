using System;
using System.Collections.Generic;
using CcpDriver;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The CAN/CCP channel against the driver stand-in (stubs/CcpDriver). The driver keeps its
    /// slaves process-wide, so every test using it runs in this collection, one at a time.
    /// </summary>
    [Collection("CcpDriver")]
    public class CanCcpChannelTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own aggregator,
        /// configuration and channel.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly TestDevice _device;
        private readonly MfcCanCcpChannel _channel;

        public CanCcpChannelTests()
        {
            // Runs first so that no symbols, faults or lost-connection flag from an earlier test
            // reach this one. The lost-connection test leaves the driver marked lost.
            CcpDriverStub.Reset();
            // The first argument is the slave index. The value is given as text, and the Int32
            // format turns "1500" into 1500.
            CcpDriverStub.SetSymbol(0, "eng_speed", "1500");
            CcpDriverStub.SetSymbol(0, "ctl_gain", "7");
            _device = TestDevice.CanDevice("GallaVan", new CanCcpProtocol(0x460, 0x760, 6, "", "SD-G1"));
            // Keyed by "GallaVan", the id of _device, so the channel finds this configuration for
            // it.
            CanCcpDeviceConfiguration deviceConfiguration = _configuration.Add(new TestCanCcpConfiguration(), "GallaVan");
            // Symbols are asked for by their configured name. "Speed" is read from the target
            // symbol "eng_speed" set above.
            deviceConfiguration.SymbolDictionary["Speed"] = new SymbolConfiguration { TargetSymbolName = "eng_speed", Format = SymbolConfiguration.FormatType.Int32 };
            deviceConfiguration.SymbolDictionary["Gain"] = new SymbolConfiguration { TargetSymbolName = "ctl_gain", Format = SymbolConfiguration.FormatType.Int32 };
            // The driver never gets "not_in_a2l", so this symbol is never found.
            deviceConfiguration.SymbolDictionary["Missing"] = new SymbolConfiguration { TargetSymbolName = "not_in_a2l", Format = SymbolConfiguration.FormatType.Int32 };
            // 0x3456, which the fault test adds, is deliberately not in this dictionary.
            deviceConfiguration.FaultDictionary.Add(new Dictionary<int, string> { { 0x1234, "Overspeed" }, { 0x2345, "Sensor" } });
            _channel = new MfcCanCcpChannel(_events, _configuration);
        }

        [Fact]
        public void ConnectReadWriteReadBackAndDisconnect()
        {
            Symbol<int> speed = new Symbol<int> { Name = "Speed" };
            Symbol<int> gain = new Symbol<int> { Name = "Gain" };
            Item item = TestDevice.ItemOf(speed, gain);

            _channel.Connect(_device);
            Assert.True(_channel.IsConnected);
            Assert.True(_channel.CheckOnline());

            // The item is filled in place and handed back as the same instance.
            Assert.Same(item, _channel.ReadItem(item));
            Assert.Equal(1500, speed.Value);
            Assert.Equal(7, gain.Value);

            gain.Value = 9;
            _channel.WriteItem(item);
            // Cleared so that the read back can only get 9 from the driver.
            gain.Value = 0;
            Assert.Equal("9", _channel.Read(gain));
            Assert.Equal(9, gain.Value);

            Device disconnected = null;
            // PublisherThread runs the handler inside Disconnect, so the assert after it already
            // sees the device. The true argument keeps the lambda referenced.
            _events.GetEvent<DeviceDisconnectedEvent>().Subscribe(d => disconnected = d, ThreadOption.PublisherThread, true, null);
            _channel.Disconnect();
            Assert.Same(_device, disconnected);
            Assert.False(_channel.IsConnected);
            Assert.Null(_channel.GetConnectedDevice());
        }

        [Fact]
        public void FaultCodesArePublishedOnlyWhenFlaggedAndKnown()
        {
            // Only 0x1234 is both in the fault dictionary and has its third argument set. 0x2345
            // is known but unset, and 0x3456 is unknown.
            CcpDriverStub.AddFault(0, 0x1234, 1, 0, 0);
            CcpDriverStub.AddFault(0, 0x2345, 0, 0, 0);
            CcpDriverStub.AddFault(0, 0x3456, 0, 1, 0);
            List<FaultCode> faults = new List<FaultCode>();
            _events.GetEvent<DeviceFaultCodeEvent>().Subscribe(f => faults.Add(f), ThreadOption.PublisherThread, true, null);

            _channel.Connect(_device);
            _channel.ReadFaultCodes(_device);

            Assert.Single(faults);
            Assert.Equal("Overspeed", faults[0].Message);
        }

        [Fact]
        public void MissingSymbolDisablesItAndKeepsTheConnection()
        {
            Symbol<int> missing = new Symbol<int> { Name = "Missing" };
            Item item = TestDevice.ItemOf(missing);
            List<Symbol> published = new List<Symbol>();
            _events.GetEvent<SymbolNotFoundEvent>().Subscribe(s => published.Add(s), ThreadOption.PublisherThread, true, null);
            _channel.Connect(_device);

            // A read throws after publishing; a write only publishes.
            Assert.Throws<SymbolNotFoundException>(() => _channel.ReadItem(item));
            // The failed read disabled the symbol. It is enabled again so that the write also
            // looks it up and publishes a second time.
            missing.IsEnabled = true;
            _channel.WriteItem(item);

            Assert.Equal(new Symbol[] { missing, missing }, published);
            Assert.False(missing.IsEnabled);
            Assert.True(_channel.IsConnected);
        }

        [Fact]
        public void LostConnectionIsPublishedAndDropsTheChannel()
        {
            Symbol<int> speed = new Symbol<int> { Name = "Speed" };
            CommunicationLostException lost = null;
            bool? online = null;
            _events.GetEvent<CommunicationLostExceptionEvent>().Subscribe(e => lost = e, ThreadOption.PublisherThread, true, null);
            _events.GetEvent<CheckOnlineEvent>().Subscribe(o => online = o, ThreadOption.PublisherThread, true, null);
            _channel.Connect(_device);

            // From here on, every driver call reports lost communication.
            CcpDriverStub.SetCommunicationLost(true);

            // A lost connection is published, not thrown, and ReadItem returns null.
            Assert.Null(_channel.ReadItem(TestDevice.ItemOf(speed)));
            Assert.NotNull(lost);
            Assert.False(_channel.IsConnected);
            Assert.False(_channel.CheckOnline());
            // online stays null until CheckOnlineEvent fires, so this also proves the event was
            // published with false.
            Assert.False(online);
        }
    }

    /// <summary>
    /// A device of a site, as the targets' devices are, with the protocol and port pairs given.
    /// </summary>
    internal class TestDevice : Device
    {
        public TestDevice(string id)
            : base(id, null)
        {
            Name = id;
            Site site = new Site { Name = "TestSite" };
            Engine engine = new Engine { Name = "Engine" };
            site.AddSiteObject(engine);
            engine.AddSiteObject(this);
        }

        public static TestDevice CanDevice(string id, params CanCcpProtocol[] protocols)
        {
            TestDevice device = new TestDevice(id);
            foreach (CanCcpProtocol protocol in protocols)
            {
                // Each CAN protocol gets its own port, so protocols and ports stay paired by
                // index.
                device.Add(protocol, new UsbPort(Baudrate.Baud1M));
            }
            return device;
        }

        public void Add(Protocol protocol, Port port)
        {
            // Both lists grow together, so protocol i always pairs with port i.
            ProtocolList.Add(protocol);
            PortList.Add(port);
            // Only the first protocol added becomes the default. Later ones, like the CAN protocol
            // in CcpChannelIsTheDevicesCanProtocolOrNone, are not.
            if (DefaultProtocol == null)
            {
                DefaultProtocol = protocol;
                DefaultPort = port;
            }
        }

        public static Item ItemOf(params Symbol[] symbols)
        {
            List<Func<Symbol>> funcs = new List<Func<Symbol>>();
            foreach (Symbol symbol in symbols)
            {
                // The foreach variable is fresh on each pass, so each func returns its own symbol.
                funcs.Add(() => symbol);
            }
            return new Item { SymbolFuncList = funcs };
        }

        public override void Persist(ICommunicationChannel channel)
        {
        }
    }

    /// <summary>
    /// The CAN/CCP device configuration with its driver error texts, as the targets' CanCcp
    /// configurations set it up.
    /// </summary>
    internal class TestCanCcpConfiguration : CanCcpDeviceConfiguration
    {
        public TestCanCcpConfiguration()
        {
            setupErrorDictionary();
        }
    }

    /// <summary>
    /// Hands the channels the target configuration the tests set up instead of reading it from
    /// the program's configuration files.
    /// </summary>
    internal class TestConfigurationService : IConfigurationService
    {
        private readonly TargetConfiguration _target = new TargetConfiguration { DeviceConfigurations = new Dictionary<string, DeviceConfiguration>() };

        public T Add<T>(T deviceConfiguration, string deviceId) where T : DeviceConfiguration
        {
            // The indexer replaces any configuration already added under the same id.
            _target.DeviceConfigurations[deviceId] = deviceConfiguration;
            return deviceConfiguration;
        }

        /// <summary>
        /// Every device and protocol type gets this one target, so device configurations are told
        /// apart only by device id.
        /// </summary>
        public TargetConfiguration GetTargetConfiguration(ProtocolType protocolType, string deviceName)
        {
            return _target;
        }

        /// <summary>
        /// These members throw, so any use of them by the code under test fails the test.
        /// </summary>
        public Port GetPort() { throw new NotSupportedException(); }
        public Protocol GetProtocol() { throw new NotSupportedException(); }
        public ToolSettings GetToolSettings() { throw new NotSupportedException(); }
        public void LoadSiteFromFile(string fileName) { throw new NotSupportedException(); }
        public void SaveSiteToFile(string fileName) { throw new NotSupportedException(); }
    }
}
