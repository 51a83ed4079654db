using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CcpDriver;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.Target.JalraNia;
using LorvoRix.Modules.Target.JalraNia.Configuration;
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Items;
using LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.Sdm.Entities;

namespace LorvoRix.Tests
{
    /// <summary>
    /// JalraNia as the program joins it: its device built by DeviceSetup, reached through the
    /// CommunicationService over CAN/CCP (the driver stand-in holding the symbols of the A2L file
    /// it loads), and its setup view models on one event aggregator.
    /// </summary>
    [Collection("CcpDriver")]
    public class JalraNiaTests
    {
        private readonly UnityContainer _container = new UnityContainer();
        private readonly EventAggregator _events = new EventAggregator();
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly ICommunicationService _service;
        private readonly JalraNiaDevice _device;

        public JalraNiaTests()
        {
            // CcpDriverStub keeps static state, so each test clears what the last one set; the
            // CcpDriver collection keeps these tests from running in parallel with one another.
            CcpDriverStub.Reset();
            _configuration.Add(new CanCcp(), "JalraNia");
            // Registered before the modules initialize, so the service resolved below works with
            // this aggregator and configuration.
            _container.RegisterInstance<IEventAggregator>(_events);
            _container.RegisterInstance<IConfigurationService>(_configuration);
            new CommunicationModule(_container).Initialize();
            new MfcCanCcpModule(_container).Initialize();
            _service = _container.Resolve<ICommunicationService>();

            // Links the device under an engine and the engine under a site, as a loaded site has
            // them (site, then engine, then device).
            Site site = new Site { Name = "JalraNia" };
            JalraNiaEngine engine = EngineSetup.Create();
            _device = DeviceSetup.Create("JalraNia", engine);
            engine.AddSiteObject(_device);
            site.AddSiteObject(engine);
        }

        /// <summary>
        /// Connects through the CommunicationService, the device's A2L setting pointed at a file
        /// that describes the given controller symbols (all of the CanCcp configuration's if none).
        /// </summary>
        private ICommunicationChannel Connect(params string[] symbols)
        {
            // With no symbols given, every target symbol the CanCcp configuration maps is listed;
            // Distinct drops names that several keys share.
            if (symbols.Length == 0)
            {
                symbols = new CanCcp().SymbolDictionary.Values.Select(s => s.TargetSymbolName).Distinct().ToArray();
            }
            // One fixed file in the temp folder, rewritten on every connect.
            string a2lFile = Path.Combine(Path.GetTempPath(), "JalraNiaTests.a2l");
            // One CHARACTERISTIC line per symbol; a symbol left out of the file is not found on
            // the device.
            File.WriteAllLines(a2lFile, symbols.Select(s => "/begin CHARACTERISTIC " + s));
            ((CanCcpProtocol)_device.DefaultProtocol).A2lFile = a2lFile;
            // GetChannel connects the device, so A2lFile has to be set before it.
            return _service.GetChannel(_device);
        }

        private T ItemOf<T>() where T : Item
        {
            // Single throws unless exactly one item of that type is in the configuration and
            // operation items together.
            return _device.ConfigurationItems.Concat(_device.OperationItems).OfType<T>().Single();
        }

        [Fact]
        public void SetupItemsAreReadFromTheDeviceEditedAndWrittenBack()
        {
            // Seeded before connecting, so the reads below return these values.
            CcpDriverStub.SetSymbol(0, "CanJ_Source", "3");
            CcpDriverStub.SetSymbol(0, "cnfg_InCurrentMaxFaultTh_C[1]", "150.5");
            CcpDriverStub.SetSymbol(0, "cnfg_PGain_C[1]", "12");
            CcpDriverStub.SetSymbol(0, "cnfg_BitsFrame0_C[1]", "4");
            ICommunicationChannel channel = Connect();
            AnalogIOViewModel analogIO = new AnalogIOViewModel(_events, _service);
            PositionViewModel position = new PositionViewModel(_events, _service);

            foreach (Item item in _device.GetCalibrationItems())
            {
                // ReadItem fills the item in place and returns that same instance.
                Assert.Same(item, channel.ReadItem(item));
            }
            // The view models take their values from the device they are told is selected, so
            // selecting comes after the reads.
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            Assert.Equal(4, ItemOf<JalraNiaConfigurationItem>().BitsFrame0.Value);
            Assert.Equal(150.5f, analogIO.CurrDiagMax.Value);
            // A CanJ_Source of 3 reads as bus controlling.
            Assert.True(analogIO.BusControlling);
            Assert.Equal(12, position.PGain.Value);

            // 4-20 mA: the curve's points from index 3 step by 12.5 % of the raw range 0..32767.
            analogIO.Choose4_20maCommand.Execute(null);
            // Current control is written as CanJ_Source 1, checked below.
            analogIO.CurrentControlling = true;
            position.PGain.Value = 20;
            foreach (Item item in _device.GetCalibrationItems())
            {
                channel.WriteItem(item);
            }

            Assert.Equal("1", channel.Read("CanJ_Source"));
            // Index 3 is one step: 32767 × 0.125 = 4095.875; index 10 is eight steps, the full
            // 32767.
            Assert.Equal(4095.875f, float.Parse(channel.Read("cnfg_InCurrentIntPValue3_C[1]")));
            Assert.Equal(32767f, float.Parse(channel.Read("cnfg_InCurrentIntPValue10_C[1]")));
            Assert.Equal("20", channel.Read("cnfg_PGain_C[1]"));
        }

        [Fact]
        public void OperationItemIsReadAndControlAndPersistAreWritten()
        {
            // Read into StMaMode and DeviceWarnings.
            CcpDriverStub.SetSymbol(0, "StMa_Mode", "3");
            CcpDriverStub.SetSymbol(0, "cnfg_DspWarningState", "2");
            ICommunicationChannel channel = Connect();
            JalraNiaOperationItem operation = ItemOf<JalraNiaOperationItem>();

            channel.ReadItem(operation);
            operation.RunControl.Value = 1;
            operation.StartStop.Value = 1;
            operation.Autofind.Value = 1;
            channel.WriteItem(operation);
            // After the write and the persist, the three StMa_Extern symbols and the two data
            // flags read 1 and NvM_CalibAction reads 3.
            channel.Persist();

            Assert.Equal(3, operation.StMaMode.Value);
            Assert.Equal(2, operation.DeviceWarnings.Value);
            foreach (string target in new[] { "StMa_ExternRunControl", "StMa_ExternStartStop", "StMa_ExternForceAutofind", "Rte_WriteCnfgData_F", "cnfg_ForceDataToDsp" })
            {
                Assert.Equal("1", channel.Read(target));
            }
            Assert.Equal("3", channel.Read("NvM_CalibAction"));
        }

        [Fact]
        public void CriticalValueCommandPublishesTheEditedOffset()
        {
            PositionViewModel position = new PositionViewModel(_events, _service);
            List<Symbol> changed = new List<Symbol>();
            // PublisherThread runs the handler during Publish, so the list is filled when the
            // assert runs; true keeps the List.Add delegate alive.
            _events.GetEvent<CriticalSymbolChangedEvent>().Subscribe(changed.Add, ThreadOption.PublisherThread, true, null);
            // The command acts on the selected device, so one is selected first.
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            position.CriticalValueChangedCommand.Execute(position.Offset1);

            // The event carries the selected device's PositionItem symbol, once.
            Assert.Same(ItemOf<PositionItem>().Offset1, Assert.Single(changed));
        }

        [Fact]
        public void AccessFlagsDropWithTheAuthorizationLevel()
        {
            PositionViewModel position = new PositionViewModel(_events, _service);
            MechanicalStopViewModel mechanicalStop = new MechanicalStopViewModel(_events, _service);

            // Stepping down from Expert to Service clears the expert flags but leaves service
            // access.
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Expert);
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Service);
            Assert.False(position.ExpertUserAccess);
            Assert.False(mechanicalStop.ExpertUserAccess);
            Assert.True(mechanicalStop.ServiceUserAccess);

            // Dropping to User clears service access; customer access stays.
            _events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.User);
            Assert.False(position.ServiceUserAccess);
            Assert.False(mechanicalStop.ServiceUserAccess);
            Assert.True(position.CustomerUserAccess);
        }

        [Fact]
        public void SetupViewsIgnoreUploadsWithoutASelectionAndOtherDevicesConnecting()
        {
            AnalogIOViewModel analogIO = new AnalogIOViewModel(_events, _service);
            PositionViewModel position = new PositionViewModel(_events, _service);
            MechanicalStopViewModel mechanicalStop = new MechanicalStopViewModel(_events, _service);

            // Upload and download events before any selection must not set a device.
            _events.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(_device);
            _events.GetEvent<DeviceSetupItemsDownloadedEvent>().Publish(_device);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            // Another device connecting must not replace the selection.
            _events.GetEvent<DeviceConnectedEvent>().Publish(new SdmDevice("SDM", new Engine()));

            Assert.Same(_device, analogIO.SelectedDevice);
            Assert.Same(_device, position.SelectedDevice);
            Assert.Same(_device, mechanicalStop.SelectedDevice);
        }

        [Fact]
        public void ConfigCreatorWritesASiteAndSymbolConfigurationThatLoadBack()
        {
            UnityContainer container = new UnityContainer();
            IConfigurationService service = TargetSite.Register(container, _events);
            // JalraNiaModule.Initialize adds its known types after resolving its views (WPF).
            typeof(JalraNiaModule).GetMethod("AddKnownTypes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new JalraNiaModule(container), null);

            // The files go to SerialDeviceHarness.OutputPath, where the load below finds them.
            new ConfigCreator { Path = SerialDeviceHarness.OutputPath }.Execute();
            JalraNiaDevice device = (JalraNiaDevice)TargetSite.DeviceOf(TargetSite.Load(service, _events, "JalraNia"));
            TargetConfiguration configuration = service.GetTargetConfiguration(ProtocolType.CanCcp, "JalraNia");

            Assert.IsType<JalraNiaEngine>(device.Engine);
            Assert.Equal(4, device.GetCalibrationItems().Count);
            Assert.Equal(128f, device.ConfigurationItems.OfType<AnalogIOItem>().Single().CurrentIntPValue10.Value);
            Assert.Equal(3, device.PersistSymbol.Value);
            CanCcp canCcp = Assert.IsType<CanCcp>(configuration.DeviceConfigurations["JalraNia"]);
            Assert.Equal("cnfg_OffsetAngle_C[1]", canCcp.SymbolDictionary["Offset1"].TargetSymbolName);
        }

        [Fact]
        public void PositionWriteClearsAutoFindDoneOnTheDevice()
        {
            CcpDriverStub.SetSymbol(0, "StMa_AutoFindDone_ST", "1");
            ICommunicationChannel channel = Connect();
            PositionItem position = ItemOf<PositionItem>();
            // Writing the position item resets AutoFindDone to 0 both on the item and on the
            // device.
            position.AutoFindDone.Value = 1;

            channel.WriteItem(position);

            Assert.Equal(0, position.AutoFindDone.Value);
            Assert.Equal("0", channel.Read("StMa_AutoFindDone_ST"));
        }

        [Fact]
        public void PositionWriteStopsAtAMissingSymbolAndKeepsTheEarlierWrites()
        {
            CcpDriverStub.SetSymbol(0, "cnfg_IGain_C[1]", "5");
            List<Symbol> notFound = new List<Symbol>();
            _events.GetEvent<SymbolNotFoundEvent>().Subscribe(notFound.Add, ThreadOption.PublisherThread, true, null);
            // The A2L file leaves out cnfg_PGain_C[1], so that write fails.
            ICommunicationChannel channel = Connect("cnfg_OffsetAngle_C[1]", "cnfg_Nominalstroke_C[1]", "StMa_AutoFindDone_ST", "cnfg_IGain_C[1]");
            PositionItem position = ItemOf<PositionItem>();
            // The operating angle is written before PGain and IGain after it: the angle reaches
            // the device, IGain keeps 5.
            position.OperatingAngle.Value = 30;
            position.IGain.Value = 7;

            channel.WriteItem(position);

            Assert.Same(position.PGain, Assert.Single(notFound));
            Assert.Equal("30", channel.Read("cnfg_Nominalstroke_C[1]"));
            Assert.Equal("5", channel.Read("cnfg_IGain_C[1]"));
            // A missing symbol raises SymbolNotFoundEvent and ends the write, but the connection
            // stays up.
            Assert.True(channel.IsConnected);
        }

        [Fact]
        public void PersistOnALostConnectionThrowsAtItsFirstWrite()
        {
            ICommunicationChannel channel = Connect();
            // Set after connecting, so the connect itself succeeds.
            CcpDriverStub.SetCommunicationLost(true);

            Assert.Throws<CommunicationLostException>(() => channel.Persist());
            // The lost connection also disconnects the channel.
            Assert.False(channel.IsConnected);
            CcpDriverStub.SetCommunicationLost(false);
            // Once the flag is cleared, NvM_CalibAction still reads 0: nothing of the persist
            // reached the device.
            Assert.Equal("0", channel.Read("NvM_CalibAction"));
        }
    }
}
