using System;
using System.Net;
using System.Net.Sockets;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Communication.Modbus;
using Microsoft.Practices.Prism.Events;
using ModbusDevice;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The Modbus IP channel against the Modbus TCP device stand-in (stubs/ModbusDevice) on
    /// 127.0.0.1; the device's protocol settings point the channel at it.
    /// </summary>
    public class ModbusChannelTests : IDisposable
    {
        /// <summary>
        /// Started here so its port is known before the constructor builds the protocol settings.
        /// </summary>
        private readonly ModbusTcpDevice _modbusDevice = new ModbusTcpDevice(100);
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly TestDevice _device = new TestDevice("PelreVan8R");
        private readonly ModbusIpChannel _channel;

        public ModbusChannelTests()
        {
            // The configuration's key must equal the TestDevice name; that is how the channel
            // finds these symbols for the device.
            ModbusDeviceConfiguration deviceConfiguration = _configuration.Add(new TestModbusConfiguration(), "PelreVan8R");
            // Holding 40011 minus the 40001 base gives register index 10, which the first test
            // presets to 1234.
            AddSymbol(deviceConfiguration, "Speed", ModbusSymbolConfiguration.RegisterType.Holding, 40011, SymbolConfiguration.FormatType.UWord);
            AddSymbol(deviceConfiguration, "Setpoint", ModbusSymbolConfiguration.RegisterType.Holding, 40021, SymbolConfiguration.FormatType.Float);
            AddSymbol(deviceConfiguration, "Hours", ModbusSymbolConfiguration.RegisterType.Holding, 40041, SymbolConfiguration.FormatType.ULong);
            AddSymbol(deviceConfiguration, "Temperature", ModbusSymbolConfiguration.RegisterType.Input, 30003, SymbolConfiguration.FormatType.UWord);
            AddSymbol(deviceConfiguration, "Beyond", ModbusSymbolConfiguration.RegisterType.Holding, 40201, SymbolConfiguration.FormatType.UWord);
            AddSymbol(deviceConfiguration, "Offset", ModbusSymbolConfiguration.RegisterType.Holding, 40051, SymbolConfiguration.FormatType.SLong);
            AddSymbol(deviceConfiguration, "Trim", ModbusSymbolConfiguration.RegisterType.Holding, 40061, SymbolConfiguration.FormatType.SByte);
            AddSymbol(deviceConfiguration, "Running", ModbusSymbolConfiguration.RegisterType.Coil, 5, SymbolConfiguration.FormatType.Boolean);
            // Retries = 0 makes a failed request surface at once as an exception rather than being
            // repeated.
            _device.Add(new ModbusIpProtocol { RemoteAddress = "127.0.0.1", RemotePort = _modbusDevice.Port, SlaveId = 1, ReadTimeout = 2000, Retries = 0 },
                new NicPort { TransportType = IpTransportProtocol.Tcp });
            // The channel reads symbol layouts from the same configuration service the constructor
            // filled.
            _channel = new ModbusIpChannel(new EventAggregator(), _configuration);
        }

        private static void AddSymbol(DeviceConfiguration configuration, string name, ModbusSymbolConfiguration.RegisterType type, ushort address, SymbolConfiguration.FormatType format)
        {
            // The indexer assignment replaces any symbol already stored under the same name.
            configuration.SymbolDictionary[name] = new ModbusSymbolConfiguration { TargetSymbolName = name, RegType = type, RegisterAddress = address, Format = format };
        }

        [Fact]
        public void ConnectReadAndWriteRegistersOfAnItem()
        {
            _modbusDevice.HoldingRegisters[10] = 1234;
            _modbusDevice.InputRegisters[2] = 215;
            Symbol<int> speed = new Symbol<int> { Name = "Speed" };
            Symbol<int> temperature = new Symbol<int> { Name = "Temperature" };
            Symbol<float> setpoint = new Symbol<float> { Name = "Setpoint" };
            Symbol<long> hours = new Symbol<long> { Name = "Hours" };

            _channel.Connect(_device);
            Assert.Same(_device, _channel.GetConnectedDevice());

            Assert.NotNull(_channel.ReadItem(TestDevice.ItemOf(speed, temperature)));
            Assert.Equal(1234, speed.Value);
            Assert.Equal(215, temperature.Value);

            // Two-register values go high word first: 12.5f is 0x41480000, 70000 is 0x00011170.
            setpoint.Value = 12.5f;
            hours.Value = 70000;
            _channel.WriteItem(TestDevice.ItemOf(setpoint, hours));
            // Setpoint 40021 occupies indexes 20 and 21, so 0x41480000 splits into 0x4148 then
            // 0x0000.
            Assert.Equal(new ushort[] { 0x4148, 0x0000 }, new[] { _modbusDevice.HoldingRegisters[20], _modbusDevice.HoldingRegisters[21] });
            Assert.Equal(new ushort[] { 0x0001, 0x1170 }, new[] { _modbusDevice.HoldingRegisters[40], _modbusDevice.HoldingRegisters[41] });

            setpoint.Value = 0;
            hours.Value = 0;
            // Reading back after zeroing proves the high-word-first order is reversed on read, not
            // merely kept in memory.
            _channel.ReadItem(TestDevice.ItemOf(setpoint, hours));
            Assert.Equal(12.5f, setpoint.Value);
            Assert.Equal(70000, hours.Value);
        }

        [Fact]
        public void SignedLongsAndBytesKeepTheirSignAndWidth()
        {
            Symbol<int> offset = new Symbol<int> { Name = "Offset", Value = -5 };
            Symbol<int> trim = new Symbol<int> { Name = "Trim", Value = -5 };
            _channel.Connect(_device);

            _channel.WriteItem(TestDevice.ItemOf(offset, trim));
            // SLong -5 is 0xFFFFFFFB, giving 0xFFFF and 0xFFFB; SByte -5 keeps only its low byte
            // 0xFB, which is 251.
            Assert.Equal(new ushort[] { 0xFFFF, 0xFFFB, 251 }, new[] { _modbusDevice.HoldingRegisters[50], _modbusDevice.HoldingRegisters[51], _modbusDevice.HoldingRegisters[60] });
            offset.Value = 70000;
            // Write of a single symbol must use the same two-register layout as WriteItem.
            _channel.Write(offset);
            Assert.Equal(new ushort[] { 0x0001, 0x1170 }, new[] { _modbusDevice.HoldingRegisters[50], _modbusDevice.HoldingRegisters[51] });

            _modbusDevice.HoldingRegisters[50] = 0xFFFF;
            _modbusDevice.HoldingRegisters[51] = 0xFFFE;
            _channel.ReadItem(TestDevice.ItemOf(offset, trim));
            // 0xFFFFFFFE reads as -2, and 251 is sign-extended from one byte back to -5.
            Assert.Equal(new[] { -2, -5 }, new[] { offset.Value, trim.Value });
        }

        [Fact]
        public void CoilsAreWrittenAndInputRegistersAreNot()
        {
            _channel.Connect(_device);
            _modbusDevice.InputRegisters[2] = 215;

            _channel.Write(new Symbol<bool> { Name = "Running", Value = true });
            Assert.True(_modbusDevice.Coils[5]);

            // Temperature is an input register, so the write must throw instead of being sent.
            Assert.Throws<CommunicationException>(() => _channel.Write(new Symbol<int> { Name = "Temperature", Value = 5 }));
            Assert.Equal(215, _modbusDevice.InputRegisters[2]);
        }

        [Fact]
        public void SlaveExceptionBecomesTheDevicesErrorText()
        {
            _channel.Connect(_device);

            CommunicationException ex = Assert.Throws<CommunicationException>(() => _channel.Read(new Symbol<int> { Name = "Beyond" }));
            // The text is the slave's exception code plus the entry from the error dictionary set
            // up in TestModbusConfiguration.
            Assert.Equal("3 Illegal data address", ex.Message);
        }

        [Fact]
        public void ConnectToAPortWithoutDeviceFails()
        {
            // Port 0 lets the OS pick a free port; stopping the listener leaves that port with
            // nothing listening.
            TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            int port = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            ((ModbusIpProtocol)_device.DefaultProtocol).RemotePort = port;

            Assert.Throws<CommunicationException>(() => _channel.Connect(_device));
            // A failed Connect must leave no device recorded as connected.
            Assert.Null(_channel.GetConnectedDevice());
        }

        [SerialDeviceFact]
        public void SerialChannelReadsAndWritesInRtuAndAsciiFraming()
        {
            // Both framings run against the same symbols, so the register layout must not depend
            // on the mode.
            foreach (ModbusMode mode in new[] { ModbusMode.Rtu, ModbusMode.Ascii })
            {
                using (ModbusSerialDevice serialDevice = new ModbusSerialDevice(100, 1, mode == ModbusMode.Ascii))
                {
                    TestDevice device = new TestDevice("PelreVan8R");
                    device.Add(new ModbusSerialProtocol { Mode = mode, SlaveId = 1, ReadTimeout = 2000, Retries = 0 },
                        new UartPort { PortName = serialDevice.PortName, UartBaudrate = "38400", DataBit = DataBit.DataBit8, Parity = Parity.None, StopBit = StopBit.One, ParityReplace = "0" });
                    ModbusSerialChannel channel = new ModbusSerialChannel(new EventAggregator(), _configuration);
                    serialDevice.HoldingRegisters[10] = 1234;
                    Symbol<int> speed = new Symbol<int> { Name = "Speed" };

                    channel.Connect(device);
                    channel.ReadItem(TestDevice.ItemOf(speed));
                    channel.WriteItem(TestDevice.ItemOf(new Symbol<float> { Name = "Setpoint", Value = 12.5f }));
                    // The channel is closed before the asserts, so each pass leaves the port free
                    // for the next mode.
                    channel.Close();

                    Assert.Equal(1234, speed.Value);
                    Assert.Equal(new ushort[] { 0x4148, 0x0000 }, new[] { serialDevice.HoldingRegisters[20], serialDevice.HoldingRegisters[21] });
                }
            }
        }

        public void Dispose()
        {
            _channel.Close();
            _modbusDevice.Dispose();
        }
    }

    /// <summary>
    /// The Modbus device configuration with its exception texts, as the targets' Modbus
    /// configurations set it up.
    /// </summary>
    internal class TestModbusConfiguration : ModbusDeviceConfiguration
    {
        public TestModbusConfiguration()
        {
            // Fills the exception texts that turn a slave exception code into the message checked
            // above.
            setupErrorDictionary();
        }
    }
}
