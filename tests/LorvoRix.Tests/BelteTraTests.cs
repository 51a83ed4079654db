/*
 * Tests the BelteTra module end to end against an in-process Modbus TCP device. xUnit builds a new
 * instance for each test, so every test gets its own container, event aggregator, Modbus device,
 * freshly written default site and loaded device, and Dispose then closes the channels and the
 * Modbus device. Tests set holding registers through the indexer and the float helpers, run
 * channel reads and writes or view-model commands, and assert on register contents and item
 * values. Each test builds its view models before it publishes DeviceNodeSelectedEvent, and
 * handlers subscribed with PublisherThread run inside Publish, so the asserts that follow already
 * see their effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Events;
using ModbusDevice;
using Unity;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using LorvoRix.Desktop.ViewModels;
using LorvoRix.Modules.Target.BelteTra;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Enumerations;
using LorvoRix.Modules.Target.BelteTra.Items;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;
using LorvoRix.Modules.UserAccess;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;

namespace LorvoRix.Tests
{
    /// <summary>
    /// BelteTra as the program joins it: the default site its ConfigCreator writes, loaded by the
    /// ConfigurationService with the module's known types, its device reached through the
    /// CommunicationService over Modbus TCP (the site's IP protocol pointed at the Modbus device
    /// stand-in on this machine), and its screens' view models on one event aggregator.
    /// </summary>
    public class BelteTraTests : IDisposable
    {
        /// <summary>
        /// The one container for the module, the communication service and the configuration
        /// service; TargetSite.Register, CommunicationModule and the reflected BelteTraModule call
        /// all register into or resolve from it.
        /// </summary>
        private readonly UnityContainer _container = new UnityContainer();
        /// <summary>
        /// Shared by every view model and by TargetSite, so one Publish reaches all screens and the
        /// device's items.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();
        /// <summary>
        /// The device stands in for the hardware; its Port is copied into the site's IP protocol in
        /// the constructor, and disposing it makes later Modbus transfers fail, which several tests
        /// use on purpose.
        /// </summary>
        private readonly ModbusTcpDevice _modbus = new ModbusTcpDevice(400);
        private readonly ICommunicationService _service;
        private readonly BelteTraDevice _device;

        /// <summary>
        /// The order matters: the site file must exist before the configuration service reads it,
        /// the communication module must be initialized before ICommunicationService is resolved,
        /// and the module's known types must be added before TargetSite.Load reads the site.
        /// </summary>
        public BelteTraTests()
        {
            // Writes the default site into the harness output folder that the configuration
            // service loads from.
            new ConfigCreator { Path = SerialDeviceHarness.OutputPath }.Execute();
            IConfigurationService configuration = TargetSite.Register(_container, _events);
            new CommunicationModule(_container).Initialize();
            _service = _container.Resolve<ICommunicationService>();
            // BelteTraModule.Initialize adds its known types after resolving its views (WPF).
            typeof(BelteTraModule).GetMethod("AddKnownTypes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new BelteTraModule(_container), null);

            // Loads the device configured under this name and keeps it as the device every test
            // selects and transfers.
            _device = (BelteTraDevice)TargetSite.DeviceOf(TargetSite.Load(configuration, _events, "PelreVan8R"));

            // Single throws unless the site lists exactly one Modbus IP protocol for the device.
            ModbusIpProtocol ip = _device.ProtocolList.OfType<ModbusIpProtocol>().Single();
            // Points that protocol at this test's Modbus device.
            ip.RemotePort = _modbus.Port;
            _device.DefaultProtocol = ip;
            // PortList is indexed by the protocol's position in ProtocolList, so ports and
            // protocols are read as parallel lists; the port at the IP protocol's index becomes
            // the default.
            _device.DefaultPort = _device.PortList[_device.ProtocolList.IndexOf(ip)];
        }

        /// <summary>
        /// Maps a Modbus holding-register address to the device's zero-based array, so 40001 is
        /// index 0 and 40141 is index 140; an address below 40001 or past the array throws.
        /// </summary>
        private ushort this[int address]
        {
            get { return _modbus.HoldingRegisters[address - 40001]; }
            set { _modbus.HoldingRegisters[address - 40001] = value; }
        }

        /// <summary>
        /// Joins two registers, the first as the high word, into the bits of a single float; for
        /// example 0x4148 then 0x0000 gives 0x41480000, which is 12.5f.
        /// </summary>
        private float GetFloat(int address)
        {
            // The ushort is promoted to int before the shift, so a high word of 0x8000 or above
            // puts its top bit into the float's sign bit.
            return BitConverter.Int32BitsToSingle((this[address] << 16) | this[address + 1]);
        }

        /// <summary>
        /// Inverse of GetFloat: the high 16 bits go to the first register and the cast to ushort
        /// keeps only the low 16 bits for the second.
        /// </summary>
        private void SetFloat(int address, float value)
        {
            int bits = BitConverter.SingleToInt32Bits(value);
            this[address] = (ushort)(bits >> 16);
            this[address + 1] = (ushort)bits;
        }

        private T Setup<T>() where T : Item
        {
            return Setup<T>(_device);
        }

        /// <summary>
        /// Returns the first calibration item of type T on the given device; First throws if the
        /// device has none.
        /// </summary>
        private static T Setup<T>(BelteTraDevice device) where T : Item
        {
            return device.GetCalibrationItems().OfType<T>().First();
        }

        [Fact]
        public void EverySetupItemIsReadFromTheDeviceAndWrittenBack()
        {
            this[40030] = 1;            // PelreVanMode
            this[40141] = 1500;         // RatedSetPoint
            SetFloat(40145, 12.5f);     // AccRampRate
            // Each float takes two registers, so element 2 of the table starts 2 * 2 registers
            // after element 0.
            SetFloat(40178 + 2 * 2, 900f); // FuelLimitEngSpeed[2]
            // As a signed 16-bit value 0xF000 is 61440 - 65536 = -4096, which the assert on PGain
            // below expects.
            this[40338] = 0xF000;       // PGain, a signed fixed-point word
            ICommunicationChannel channel = _service.GetChannel(_device);

            foreach (Item item in _device.GetCalibrationItems())
            {
                // Assert.Same checks that ReadItem fills in and returns the very instance it was
                // given rather than a copy.
                Assert.Same(item, channel.ReadItem(item));
            }
            Assert.Equal(1, Setup<BelteTraConfigurationItem>().PelreVanMode.Value);
            Assert.Equal(1500, Setup<SetPointItem>().RatedSetPoint.Value);
            Assert.Equal(12.5f, Setup<SetPointItem>().AccRampRate.Value);
            Assert.Equal(900f, _device.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[2].FuelLimitEngSpeed.Value);
            Assert.Equal(-4096, Setup<PositionItem>().PGain.Value);

            // Only these two values change before the write; every other item writes back what was
            // just read, so 40338 still holds 0xF000 afterwards.
            Setup<SetPointItem>().RatedSetPoint.Value = 1800;
            _device.GainRated1List.GainRated1Items[4].GainRated1.Value = 2.5f;
            foreach (Item item in _device.GetCalibrationItems())
            {
                channel.WriteItem(item);
            }
            Assert.Equal(1800, this[40141]);
            // GainRated1 element 4 starts 4 * 2 registers after 40073.
            Assert.Equal(2.5f, GetFloat(40073 + 4 * 2));
            Assert.Equal(0xF000, this[40338]);

            // After Persist the test expects these three registers set to 3, 1 and 1; 40284 is the
            // same register the calibration test reads as WriteCnfgData.
            channel.Persist();
            Assert.Equal(new ushort[] { 3, 1, 1 }, new[] { this[40265], this[40284], this[40377] });
        }

        [Fact]
        public void ScreensShowTheSelectedDevicesItemsAndWriteChoicesIntoThem()
        {
            MpuInputViewModel mpu = new MpuInputViewModel(_events, _service);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            // Fetched after the selection, so the assert checks that the screen shows this
            // device's own symbol instance.
            MpuItem item = Setup<MpuItem>();

            Assert.Same(item.NoOfCyls, mpu.NoOfCyls);
            // Setting the check box is expected to write 1 into EngineCycleType straight away,
            // with no transfer.
            mpu.Is2StrokeChecked = true;
            Assert.Equal(1, item.EngineCycleType.Value);
        }

        [Fact]
        public void ChoosingAnalogPositionControlClearsTheSpeedInputsAndSpeedControlRestoresTheTabs()
        {
            ConfigurationViewModel configuration = new ConfigurationViewModel(_events, _service);
            DiscreteIOViewModel discrete = new DiscreteIOViewModel(_events, _service);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            // Raises digital input 2 while speed control is still chosen, so the next step can
            // show that choosing analog position control clears it.
            _events.GetEvent<InputChangedEvent>().Publish(new InputChanged { InpConfig = InputConfiguration.Raise, InputNumber = InputNumber.Din2 });
            Assert.True(discrete.RaiseInp2);

            // The configuration screen writes the mode into PelreVanMode, and the discrete screen
            // reacts by clearing RaiseInp2 and setting RunEnable1.
            configuration.SelectedConfig = "Analog Position Control";
            Assert.Equal(1, Setup<BelteTraConfigurationItem>().PelreVanMode.Value);
            Assert.True(discrete.IsAnalogPositionControlChosen);
            Assert.False(discrete.RaiseInp2);
            Assert.True(discrete.RunEnable1);
            Assert.False(configuration.IsTabEnabled);

            // Switching back writes 0 and is expected to re-enable the tabs and select the set
            // point tab.
            configuration.SelectedConfig = "Speed Control";
            Assert.Equal(0, Setup<BelteTraConfigurationItem>().PelreVanMode.Value);
            Assert.False(discrete.IsAnalogPositionControlChosen);
            Assert.True(configuration.IsTabEnabled);
            Assert.True(configuration.IsTabSetPointSelected);
        }

        [Fact]
        public void SelectedSpeedControlDeviceRecoversTheDynamicsInputAfterTheDynamicsScreenHasTheDevice()
        {
            // Built in the order BelteTraModule.AddViews resolves their views.
            ConfigurationViewModel configuration = new ConfigurationViewModel(_events, _service);
            // Built after the configuration screen, so its handler for the selection runs second
            // when the event is published.
            DynamicsViewModel dynamics = new DynamicsViewModel(_events, _service);
            List<InputChanged> changes = new List<InputChanged>();
            // Records every InputChangedEvent raised during the selection; Assert.Single below
            // requires exactly one.
            _events.GetEvent<InputChangedEvent>().Subscribe(changes.Add, ThreadOption.PublisherThread, true, null);

            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            Assert.Equal("Speed Control", configuration.SelectedConfig);
            InputChanged change = Assert.Single(changes);
            Assert.Equal(InputConfiguration.RangeInput, change.InpConfig);
            // The input number published is expected to equal the dynamics type value converted to
            // InputNumber.
            Assert.Equal((InputNumber)dynamics.DynamicsType.Value, change.InputNumber);
        }

        [Fact]
        public void ConfigurationWithAnUnknownModeIsRefused()
        {
            ConfigurationViewModel configuration = new ConfigurationViewModel(_events, _service);
            // Sets a mode value the configuration screen does not handle; the exception raised by
            // its handler comes out of Publish because it runs on the publisher thread.
            Setup<BelteTraConfigurationItem>().PelreVanMode.Value = 2;

            Assert.Throws<NotImplementedException>(() => _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device));
        }

        [Fact]
        public void AutoFindCalibrationEntersCatchesAndExitsAndEndsWithoutTheAngle()
        {
            AutoFindCalViewModel calibration = new AutoFindCalViewModel(_events, _service);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            // Opens the channel before the commands run, so their writes reach the Modbus device.
            _service.GetChannel(_device);

            // Picking manual mode is expected to make Enter write 2 into CalMode.
            Setup<AutoFindCalItem>().ManualModeSelected.Value = 1;
            calibration.EnterCalModeCommand.Execute(null);
            Assert.Equal(1, this[40362]);   // EnterCalMode
            Assert.Equal(2, this[40363]);   // CalMode: manual

            calibration.CatchCalClosingCommand.Execute(null);
            Assert.Equal(1, this[40361]);   // CatchCalMode

            // Simulates the device reporting the manual calibration as done before the opening
            // catch is run.
            this[40379] = 1;                // ManualCalDone, as the device reports it
            calibration.CatchCalOpeningCommand.Execute(null);
            Assert.Equal(1, this[40284]);   // WriteCnfgData
            Assert.Equal(1, Setup<BelteTraConfigurationItem>().CalibrationDone.Value);

            calibration.ExitCalCommand.Execute(null);
            Assert.Equal(1, this[40365]);   // ExitCalMode

            // The device stops answering once the manual calibration is done, before the angle is
            // read back.
            calibration.EnterCalModeCommand.Execute(null);
            // The filter fires the handler only for "Calibration Complete", so the device goes
            // away at that moment; the assert then expects the screen to have left calibration
            // mode regardless.
            _events.GetEvent<StatusbarMessageEvent>().Subscribe(m => _modbus.Dispose(), ThreadOption.PublisherThread, true, m => m.Message == "Calibration Complete");
            calibration.CatchCalOpeningCommand.Execute(null);
            Assert.Equal(0, calibration.CalibrationMode);
        }

        [Fact]
        public async Task AutoFindCalibrationGivesUpOnADeviceThatKeepsRunningAndAbortsWithoutTheAngle()
        {
            AutoFindCalViewModel calibration = new AutoFindCalViewModel(_events, _service);
            List<string> messages = new List<string>();
            _events.GetEvent<StatusbarMessageEvent>().Subscribe(m => messages.Add(m.Message), ThreadOption.PublisherThread, true, null);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            _service.GetChannel(_device);

            // CalibStatus (40367) stays 0, as from a device that never finishes.
            calibration.EnterCalModeCommand.Execute(null);
            // Runs the command on another thread so the test can bound it with a timeout.
            Task autoStart = Task.Run(() => calibration.AutoStartCommand.Execute(null));
            // WhenAny returns whichever task ends first; if 45 seconds pass before the command
            // returns, the delay task is returned and Assert.Same fails.
            Assert.Same(autoStart, await Task.WhenAny(autoStart, Task.Delay(TimeSpan.FromSeconds(45))));
            // Expects the give-up to be reported as the last status bar message.
            Assert.Equal("Calibration Failure", messages.Last());
            Assert.Equal(0, calibration.CalibrationMode);

            // The device stops answering once the abort is sent, before the angle is read back.
            calibration.EnterCalModeCommand.Execute(null);
            // The filter matches only "Calibration Aborted", so the device vanishes right after
            // the abort message is published.
            _events.GetEvent<StatusbarMessageEvent>().Subscribe(m => _modbus.Dispose(), ThreadOption.PublisherThread, true, m => m.Message == "Calibration Aborted");
            calibration.ExitCalCommand.Execute(null);
            Assert.Equal(0, calibration.CalibrationMode);
        }

        [Fact]
        public void AFailedSaveIsReportedByTheMenu()
        {
            // DeviceConnected, which the connect event reaches, names WPF's message box: the menu
            // is made after the connect, and its two fields are set as DeviceConnected sets them.
            _service.GetChannel(_device);
            // Every dependency except the shared container, events, communication service and
            // configuration service is made fresh here, with an empty module catalog.
            MenuViewModel menu = new MenuViewModel(_container, new RegionManager(), new AuthenticationService(_events), new ModuleManager(new UnityServiceLocatorAdapter(_container), new ModuleCatalog(), new TextLogger()),
                _events, _service, _container.Resolve<IConfigurationService>());
            typeof(MenuViewModel).GetField("_connectedDevice", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, _device);
            typeof(MenuViewModel).GetField("_isConnected", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(menu, true);
            List<string> messages = new List<string>();
            _events.GetEvent<StatusbarMessageEvent>().Subscribe(m => messages.Add(m.Message), ThreadOption.PublisherThread, true, null);

            // Disposing the device makes the save's writes fail, so the menu's failure path runs.
            _modbus.Dispose();
            menu.SaveItemsCommand.Execute(null);
            // StartsWith allows the message to carry details after the fixed prefix.
            Assert.StartsWith("Failed to save", messages.Last());
        }

        [Fact]
        public void CurvesFollowTheDevicesTables()
        {
            DynamicsViewModel dynamics = new DynamicsViewModel(_events, _service);
            FuelLimitingViewModel fuelLimiting = new FuelLimitingViewModel(_events, _service);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            // The tables are changed directly on the device's items, with no Modbus transfer,
            // before the graphs are rebuilt.
            _device.GainRated1List.GainRated1Items[0].GainRated1.Value = 3.5f;
            _device.FuelLimitEngSpeedList.FuelLimitEngSpeedItems[1].FuelLimitEngSpeed.Value = 800f;
            _device.CurveFuelLimitList.CurveFuelLimitListItems[1].CurveFuelLimit.Value = 60f;

            // UpdateGraph is called directly so each curve is rebuilt from the values set above.
            dynamics.UpdateGraph();
            fuelLimiting.UpdateGraph();

            Assert.Equal(3.5f, dynamics.PosRatedGainValues[0].Value);
            // Point 1 of the fuel limit curve pairs FuelLimitEngSpeed element 1 with
            // CurveFuelLimit element 1.
            Assert.Equal(new KeyValuePair<float, float>(800f, 60f), fuelLimiting.SpeedLimitValues[1]);
        }

        [Fact]
        public void OverviewReadsOperationValuesAndShowsTheInputsOtherScreensAssign()
        {
            this[40343] = 4;            // StMAMode: Run
            SetFloat(40319, 50f);       // MpuHz
            SetPointViewModel setPoint = new SetPointViewModel(_events, _service);
            DiscreteIOViewModel discrete = new DiscreteIOViewModel(_events, _service);
            OverviewViewModel overview = new OverviewViewModel(_events, _service);
            // The channel is opened before the selection, so the overview's reads below can reach
            // the device.
            _service.GetChannel(_device);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            // Called directly so one read of the operation values happens inside the test.
            overview.dynamicUpdate();
            Assert.Equal(4, overview.SelectedStMAModesIndex);
            Assert.Equal(50f, overview.MpuHz.Value);

            Assert.False(overview.IdleRatedOpVisible);
            // Picking the idle/rated input on the set point screen is expected to assign digital
            // input 3 on the discrete screen, show the idle/rated output on the overview and store
            // 3 in IdleRatedInput.
            setPoint.SelectedIdleRatedInput = "Digital Input 3";
            Assert.True(discrete.IdleRated3);
            Assert.True(overview.IdleRatedOpVisible);
            Assert.Equal(3, Setup<SetPointItem>().IdleRatedInput.Value);

            // After a communication exception the overview is expected to switch its mode index to
            // 13.
            _events.GetEvent<CommunicationExceptionEvent>().Publish(new CommunicationException("lost"));
            Assert.Equal(13, overview.SelectedStMAModesIndex);
        }

        [Fact]
        public void AlarmStatesFollowEnableFlagsAndTheAnalogInputRange()
        {
            OverviewViewModel overview = new OverviewViewModel(_events, _service);
            AlarmShutdownItem alarms = _device.OperationItems.OfType<AlarmShutdownItem>().Single();
            BelteTraOperationItem operation = _device.OperationItems.OfType<BelteTraOperationItem>().Single();
            // The high analog input alarm is enabled and the supply voltage alarm disabled; the
            // 0-5 status is active, the 4-20 status is not, and the supply voltage status is
            // active.
            alarms.AnalogInpHighAct.Value = 1;
            alarms.SupplyVoltageHighAct.Value = 0;
            operation.AnalogInpHigh_0_5_Status.Value = 1;
            operation.AnalogInpHigh_4_20_Status.Value = 0;
            operation.SupplyVoltageHighStatus.Value = 1;
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            // With AnalogInConfig 0 the state follows the 0-5 status, which is 1, hence ACTIVE.
            alarms.AnalogInConfig.Value = 0;
            Assert.Equal(AlarmState.ACTIVE, overview.AnalogInputHighState);
            // With 1 it follows the 4-20 status, which is 0, hence NORMAL.
            alarms.AnalogInConfig.Value = 1;
            Assert.Equal(AlarmState.NORMAL, overview.AnalogInputHighState);
            // Any other value, here 2, is expected to yield NOT_AVAILABLE.
            alarms.AnalogInConfig.Value = 2;
            Assert.Equal(AlarmState.NOT_AVAILABLE, overview.AnalogInputHighState);
            // Disabled even though its status is 1, because the enable flag is 0.
            Assert.Equal(AlarmState.DISABLED, overview.SupplyVoltageHighState);
        }

        [Fact]
        public void PositionKeepsTheCriticalOffsetAcrossAnUpdate()
        {
            PositionViewModel position = new PositionViewModel(_events, _service);
            List<Symbol> changed = new List<Symbol>();
            _events.GetEvent<CriticalSymbolChangedEvent>().Subscribe(changed.Add, ThreadOption.PublisherThread, true, null);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            PositionItem item = Setup<PositionItem>();

            // Marking Offset1 as critical is expected to publish it exactly once on
            // CriticalSymbolChangedEvent.
            position.CriticalValueChangedCommand.Execute(item.Offset1);
            Assert.Equal(new Symbol[] { item.Offset1 }, changed);
            item.Offset1.Value = 120;
            // The get request stores the current 120; after the value is cleared to 0, the set
            // request is expected to restore 120.
            _events.GetEvent<CriticalSymbolGetEvent>().Publish("Save AngleOffset value");
            item.Offset1.Value = 0;
            _events.GetEvent<CriticalSymbolSetEvent>().Publish("Fetch AngleOffset value");
            Assert.Equal(120, item.Offset1.Value);
        }

        [Fact]
        public void ConfigCreatorWritesSymbolConfigurationsThatLoadBack()
        {
            IConfigurationService configuration = _container.Resolve<IConfigurationService>();

            // Both protocol configurations must come back from the file ConfigCreator wrote in the
            // constructor.
            TargetConfiguration modbus = configuration.GetTargetConfiguration(ProtocolType.Modbus, "PelreVan8R");
            TargetConfiguration canCcp = configuration.GetTargetConfiguration(ProtocolType.CanCcp, "PelreVan8R");

            Assert.IsType<LorvoRix.Modules.Target.BelteTra.Configuration.Modbus>(modbus.DeviceConfigurations["PelreVan8R"]);
            // The symbol name used by the program maps to a different target symbol name in the
            // Modbus configuration.
            Assert.Equal("StMa_Mode", modbus.DeviceConfigurations["PelreVan8R"].SymbolDictionary["StMAMode"].TargetSymbolName);
            Assert.IsType<CanCcp>(canCcp.DeviceConfigurations["PelreVan8R"]);
            Assert.Equal(12, _device.ConfigurationItems.Count);
        }

        [Fact]
        public void WriteSendsEveryValueOfTheDefaultSite()
        {
            // Writes the default site's values without reading the device first, so the registers
            // hold exactly what the site file supplies.
            ICommunicationChannel channel = _service.GetChannel(_device);

            foreach (Item item in _device.GetCalibrationItems())
            {
                channel.WriteItem(item);
            }

            // PosMax lies above the signed 16-bit range; GainRated2[4] is the last value written.
            Assert.Equal(new ushort[] { 26118, 36610 }, new[] { this[40310], this[40312] });
            // GainRated2 element 4 starts 4 * 2 registers after 40106.
            Assert.Equal(0.1f, GetFloat(40106 + 4 * 2));
        }

        [Fact]
        public void FirstSelectionShowsTheDevicesModes()
        {
            AnalogIOViewModel analogIO = new AnalogIOViewModel(_events, _service);
            DiscreteIOViewModel discrete = new DiscreteIOViewModel(_events, _service);
            ModifiersViewModel modifiers = new ModifiersViewModel(_events, _service);
            AlarmShutdownViewModel alarms = new AlarmShutdownViewModel(_events, _service);
            ControlViewModel control = new ControlViewModel(_events, _service);
            // These values are set before the selection is published, so the asserts show each
            // screen setting its radio buttons from the device on first selection.
            Setup<AnalogIOItem>().AnalogInConfig.Value = 1;
            Setup<DiscreteIOItem>().DigIn1Switch.Value = 0;
            Setup<DiscreteIOItem>().DigIn1Polarity.Value = 0;
            Setup<ModifiersItem>().DroopMode.Value = 2;
            Setup<ModifiersItem>().BiasMode.Value = 2;
            Setup<AlarmShutdownItem>().PowerUpResetAct.Value = 2;
            Setup<AlarmShutdownItem>().AnalogInpHighAct.Value = 1;
            Setup<ControlItem>().StartFuelMode.Value = 2;

            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            Assert.True(analogIO.IsCurrentChecked);
            Assert.True(discrete.IsInp1SwitchLowChecked);
            Assert.True(discrete.IsInp1ActiveOpenChecked);
            Assert.True(modifiers.IsOnChecked);
            Assert.True(modifiers.IsRaiseLowerChecked);
            Assert.True(alarms.IsPwrUpAlarmChecked && !alarms.IsPwrUpShutdownChecked);
            Assert.True(alarms.IsAnalogInpHighShutdownChecked && !alarms.IsAnalogInpHighAlarmChecked);
            // Checks that showing the alarm choices left both action values as they were set.
            Assert.Equal(new[] { 2, 1 }, new int[] { Setup<AlarmShutdownItem>().PowerUpResetAct.Value, Setup<AlarmShutdownItem>().AnalogInpHighAct.Value });
            Assert.True(control.IsStartFuel2Checked);
        }

        [Fact]
        public void SelectingAnotherDeviceLeavesTheFirstDevicesSettingsAlone()
        {
            // The screens are not kept in variables; they are created only so they react to the
            // selection events below.
            new AnalogIOViewModel(_events, _service);
            new DiscreteIOViewModel(_events, _service);
            new FuelLimitingViewModel(_events, _service);
            new ModifiersViewModel(_events, _service);
            new MpuInputViewModel(_events, _service);
            new SetPointViewModel(_events, _service);
            new ControlViewModel(_events, _service);
            new DynamicsViewModel(_events, _service);
            BelteTraDevice other = (BelteTraDevice)TargetSite.DeviceOf(TargetSite.Load(_container.Resolve<IConfigurationService>(), _events, "PelreVan8R"));
            foreach (BelteTraDevice device in new[] { _device, other })
            {
                // k is 0 for the first device and 1 for the other, so every setting differs
                // between the two and any value carried across would show.
                int k = device == _device ? 0 : 1;
                Setup<AnalogIOItem>(device).AnalogInConfig.Value = (byte)k;
                Setup<AnalogIOItem>(device).AnalogOutput.Value = 1 + k;
                Setup<DiscreteIOItem>(device).DigOutMode.Value = (byte)(2 * k);
                Setup<DiscreteIOItem>(device).DigIn1Switch.Value = (byte)(1 - k);
                Setup<FuelLimitingItem>(device).RunFuelLimitMode.Value = (byte)(1 + k);
                Setup<FuelLimitingItem>(device).BoostFuelLimitMode.Value = (byte)(1 + k);
                Setup<ModifiersItem>(device).DroopMode.Value = (byte)(1 + k);
                Setup<ModifiersItem>(device).BiasMode.Value = (ushort)(1 + 2 * k);
                Setup<MpuItem>(device).EngineCycleType.Value = (byte)k;
                Setup<SetPointItem>(device).SpeedSpMode.Value = (ushort)(1 + k);
                Setup<ControlItem>(device).StartFuelMode.Value = (byte)(1 + k);
                Setup<DynamicsItem>(device).DynamicsType.Value = (byte)(1 + k);
                Setup<DynamicsItem>(device).Dynamcis1Config.Value = (byte)(1 + k);
                Setup<DynamicsItem>(device).Dynamcis2Config.Value = (byte)(1 + k);
            }

            // Selecting the first device and then the other is the case under test.
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(other);

            // The expected values are exactly the k = 0 values written above, so the first device
            // keeps its own settings after the other is selected.
            Assert.Equal(new[] { 0, 1, 0, 1, 1, 1, 1, 1, 0, 1, 1, 1, 1, 1 }, new[]
            {
                Setup<AnalogIOItem>().AnalogInConfig.Value, Setup<AnalogIOItem>().AnalogOutput.Value,
                Setup<DiscreteIOItem>().DigOutMode.Value, Setup<DiscreteIOItem>().DigIn1Switch.Value,
                Setup<FuelLimitingItem>().RunFuelLimitMode.Value, Setup<FuelLimitingItem>().BoostFuelLimitMode.Value,
                Setup<ModifiersItem>().DroopMode.Value, Setup<ModifiersItem>().BiasMode.Value,
                Setup<MpuItem>().EngineCycleType.Value, Setup<SetPointItem>().SpeedSpMode.Value,
                Setup<ControlItem>().StartFuelMode.Value, Setup<DynamicsItem>().DynamicsType.Value,
                Setup<DynamicsItem>().Dynamcis1Config.Value, Setup<DynamicsItem>().Dynamcis2Config.Value
            });
        }

        [Fact]
        public void TransfersWhileNoBelteTraDeviceIsSelectedChangeNothing()
        {
            // Every screen exists but no device has been selected.
            new AlarmShutdownViewModel(_events, _service);
            new AnalogIOViewModel(_events, _service);
            new AutoFindCalViewModel(_events, _service);
            new ConfigurationViewModel(_events, _service);
            new ControlViewModel(_events, _service);
            new DiscreteIOViewModel(_events, _service);
            new DynamicsViewModel(_events, _service);
            new FuelLimitingViewModel(_events, _service);
            new ModifiersViewModel(_events, _service);
            new MpuInputViewModel(_events, _service);
            new PositionViewModel(_events, _service);
            new SetPointViewModel(_events, _service);
            new OverviewViewModel(_events, _service);

            // The test has no asserts; it passes as long as none of these publishes throws while
            // the screens hold no selected device.
            _events.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(_device);
            _events.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(_device);
            _events.GetEvent<DeviceOperationItemsUploadedEvent>().Publish(_device);
        }

        [Fact]
        public void ALowerLoginTakesBackTheHigherAccess()
        {
            PositionViewModel position = new PositionViewModel(_events, _service);
            ConfigurationViewModel configuration = new ConfigurationViewModel(_events, _service);
            AutoFindCalViewModel calibration = new AutoFindCalViewModel(_events, _service);

            // Expert is granted first, then the lower Customer level, which must clear the higher
            // flags on all three screens.
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Expert);
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Customer);

            Assert.Equal(new[] { false, false, true }, new[] { position.ExpertUserAccess, position.ServiceUserAccess, position.CustomerUserAccess });
            Assert.Equal(new[] { false, false, true }, new[] { configuration.ExpertUserAccess, configuration.ServiceUserAccess, configuration.CustomerUserAccess });
            Assert.Equal(new[] { false, false, true }, new[] { calibration.ExpertUserAccess, calibration.ServiceUserAccess, calibration.CustomerUserAccess });
        }

        public void Dispose()
        {
            // Channels are closed before the Modbus device is disposed, so they close while the
            // device still answers; tests that already disposed it reach here too.
            _service.CloseAllChannels();
            _modbus.Dispose();
        }
    }
}
