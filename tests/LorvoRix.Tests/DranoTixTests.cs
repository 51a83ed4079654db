using System.Linq;
using CcpDriver;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Common.DranoTix.Configuration;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.Target.DranoTix.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.Configuration;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The DranoTix targets (parts 005, 019, 020): the stand-alone device built by its DeviceSetup,
    /// read and written through the CAN/CCP channel against the driver stand-in with the CanCcp
    /// symbol names, and the default configurations the ConfigCreators write.
    /// </summary>
    [Collection("CcpDriver")]
    public class DranoTixTests
    {
        // Not one of the names for which Connect starts the WPF fault-code timer.
        private const string DeviceId = "DranoTix";

        private readonly EventAggregator _events = new EventAggregator();
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly CanCcp _canCcp;
        private readonly DranoTixStandAloneDevice _device;
        private readonly MfcCanCcpChannel _channel;

        public DranoTixTests()
        {
            // The driver keeps its symbols between tests, so it is cleared before any are defined.
            // The collection keeps the tests that share it from running at once.
            CcpDriverStub.Reset();
            // Registered under the same id the device gets, so the channel finds this device's
            // symbol names.
            _canCcp = _configuration.Add(new CanCcp(), DeviceId);

            DranoTixStandAloneEngine engine = EngineSetup.Create();
            _device = DeviceSetup.Create(DeviceId, engine);
            // The device serves as its own cylinder configuration, both for the engine and for
            // itself.
            engine.CylinderConfiguration = _device;
            _device.CylinderConfiguration = _device;
            engine.AddSiteObject(_device);
            new Site { Name = DeviceId }.AddSiteObject(engine);

            // Made after the CanCcp configuration is added, on the same configuration service.
            _channel = new MfcCanCcpChannel(_events, _configuration);
        }

        /// <summary>Defines a symbol on the driver under the target name CanCcp maps the name to.</summary>
        private void Define(string name, string index, string value)
        {
            // Defined on slave 0 under the mapped target name plus the index suffix. For example,
            // "PulseDuration" with "[2][1]" defines that target name followed by "[2][1]".
            CcpDriverStub.SetSymbol(0, _canCcp.SymbolDictionary[name].TargetSymbolName + index, value);
        }

        private string Target(string name, string index)
        {
            return _channel.Read(_canCcp.SymbolDictionary[name].TargetSymbolName + index);
        }

        [Fact]
        public void BitstreamsAreReadAndWrittenPulseByPulse()
        {
            // Every pulse of all eight bitstreams, ten each, must exist on the driver, or reading
            // the list throws.
            for (int bitstream = 0; bitstream < 8; bitstream++)
                for (int pulse = 0; pulse < 10; pulse++)
                {
                    Define("PulseDuration", string.Format("[{0}][{1}]", bitstream, pulse), "0");
                    Define("PulseOffset", string.Format("[{0}][{1}]", bitstream, pulse), "0");
                }
            Define("PulseDuration", "[2][1]", "150");
            // Writing a bitstream list also sets these two symbols, so they must exist. After the
            // write they hold 7 and 1.
            CcpDriverStub.SetSymbol(0, "IgnCtrl_BitPatternUpdateIndex", "0");
            CcpDriverStub.SetSymbol(0, "IgnCtrl_BitPatternUpdate_f", "0");
            _channel.Connect(_device);

            _channel.ReadItem(_device.BitstreamList);
            Assert.Equal(150, _device.BitstreamList.BitstreamItems[2].Patterns[1].Duration.Value);

            _device.BitstreamList.BitstreamItems[0].Patterns[0].Offset.Value = 20;
            _channel.WriteItem(_device.BitstreamList);

            Assert.Equal("20", Target("PulseOffset", "[0][0]"));
            // The duration read earlier is written back unchanged along with the changed offset.
            Assert.Equal("150", Target("PulseDuration", "[2][1]"));
            Assert.Equal("7", _channel.Read("IgnCtrl_BitPatternUpdateIndex"));
            Assert.Equal("1", _channel.Read("IgnCtrl_BitPatternUpdate_f"));
        }

        [Fact]
        public void EngineConfigurationIsWrittenWithCrankNumMissingOnlyForCrankNxCam()
        {
            // Every symbol the engine configuration item writes must be defined, plus twelve
            // cylinder TDCs.
            foreach (string name in new[] { "PosSensConfig", "CrankRefPosStart", "CrankRefPosEnd", "CrankEdgeDetect", "CamEdgeDetect", "NumberOfGearTeeth",
                "CrankNumMissing", "ResetPosition", "CamNrExtraPulses", "CamSynchCfgType", "CrankRstEdgeDetect" })
                Define(name, "", "0");
            for (int i = 0; i < 12; i++)
                Define("CylinderTdc", "[" + i + "]", "0");
            _channel.Connect(_device);
            EngineConfigItem item = (EngineConfigItem)_device.EngineConfigItems[0];
            item.CrankNumMissing.Value = 2;
            item.CylinderTdcList.CylinderTdcItems[5].CylinderTdc.Value = 3600;

            // With PosSensConfig 2 the CrankNumMissing symbol gets 0 although the item holds 2.
            // Only with 3 is the held value written.
            item.PosSensConfig.Value = 2;
            _channel.WriteItem(item);
            Assert.Equal("0", Target("CrankNumMissing", ""));
            // The TDC is written even with PosSensConfig 2.
            Assert.Equal("3600", Target("CylinderTdc", "[5]"));

            item.PosSensConfig.Value = 3;
            _channel.WriteItem(item);
            Assert.Equal("2", Target("CrankNumMissing", ""));
        }

        [Fact]
        public void OutputsSelectABitstreamOrCumminAndTheMapIsWrittenZeroBased()
        {
            for (int i = 0; i < 12; i++)
                Define("BitstreamMap", "[" + i + "]", "0");
            _channel.Connect(_device);
            OutputChannelItem channel2 = (OutputChannelItem)_device.OutputChannels[1];
            BitstreamItem bitstream3 = _device.BitstreamList.BitstreamItems[2];
            OutputViewModel output = new OutputViewModel { Device = _device, OutputChannel = channel2, EditBitstream = bitstream3 };

            // Checking the output binds channel 2 to the edited bitstream, the third. Its map
            // entry holds that number one-based, 3.
            output.Checked = true;
            Assert.Same(bitstream3, channel2.BitstreamItem);
            Assert.Equal(3, _device.BitstreamMapList.BitstreamMapItems[1].BitstreamMap.Value);

            // Cummin clears Checked and puts the marker 100 into the map entry in place of a
            // bitstream number.
            output.Cummin = true;
            Assert.False(output.Checked);
            Assert.Equal(100, _device.BitstreamMapList.BitstreamMapItems[1].BitstreamMap.Value);

            // The map is written zero-based: entry 0 holding 1 goes out as "0", while the marker
            // 100 goes out unchanged. The held values stay as they were.
            _channel.WriteItem(_device.BitstreamMapList);
            Assert.Equal("0", Target("BitstreamMap", "[0]"));
            Assert.Equal("100", Target("BitstreamMap", "[1]"));
            Assert.Equal(1, _device.BitstreamMapList.BitstreamMapItems[0].BitstreamMap.Value);

            // Read back one-based, the marker unchanged; the channels then follow the map.
            Define("BitstreamMap", "[0]", "4");
            // Cleared so that the map read below has to set Cummin again from the marker.
            channel2.Cummin = false;
            // Read one-based: "4" becomes 5, which UpdateCylinders turns into BitstreamItems[4]
            // for the first output.
            _channel.ReadItem(_device.BitstreamMapList);
            _device.UpdateCylinders();
            Assert.Same(_device.BitstreamList.BitstreamItems[4], ((OutputChannelItem)_device.OutputChannels[0]).BitstreamItem);
            Assert.Equal(100, _device.BitstreamMapList.BitstreamMapItems[1].BitstreamMap.Value);
            Assert.True(channel2.Cummin);
        }

        [Fact]
        public void FiringOrderOfTheOutputsIsWrittenAndReadBackAsLetters()
        {
            for (int i = 0; i < 12; i++)
                Define("IgnitionOrder", "[" + i + "]", "0");
            _channel.Connect(_device);
            // As FiringOrderUp swaps the first two cylinders' outputs' firing orders.
            _device.Cylinders[0].Output.FiringOrder = 2;
            _device.Cylinders[1].Output.FiringOrder = 1;
            // UpdateItems carries the outputs' firing orders into the ignition order list, which
            // is what gets written.
            _device.CylinderConfiguration.UpdateItems();

            _channel.WriteItem(_device.IgnitionOrderList);
            Assert.Equal("2", Target("IgnitionOrder", "[0]"));
            Assert.Equal("1", Target("IgnitionOrder", "[1]"));

            // Values read back as letters, 1 as "A" and 2 as "B"; 13 reads as "n/a".
            Define("IgnitionOrder", "[2]", "13");
            _channel.ReadItem(_device.IgnitionOrderList);
            Assert.Equal(new[] { "B", "A", "n/a", "D" }, _device.IgnitionOrderList.IgnitionOrderItems.Take(4).Select(i => i.IgnOrderChar));
        }

        [Fact]
        public void DiagnosticsAreReadCyclicallyAfterTheUpload()
        {
            // This container holds this test's aggregator and configuration, so the service both
            // modules set up reads the symbols defined here.
            UnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(_events);
            container.RegisterInstance<IConfigurationService>(_configuration);
            new CommunicationModule(container).Initialize();
            new MfcCanCcpModule(container).Initialize();
            // Each diagnostic symbol is defined; only the 28 V supply gets a non-zero value.
            foreach (string name in new[] { "Internal1V2", "Internal3V3", "Supply28VF", "Supply5V", "Supply5VA", "Temperature" })
                Define(name, "", "0");
            Define("Supply28VF", "", "27.5");
            DiagnosticsViewModel viewModel = new DiagnosticsViewModel(_events, container.Resolve<ICommunicationService>());

            // All three events go out before dynamicUpdate, which then reads the supply value.
            _events.GetEvent<A2LFileLoadedEvent>().Publish(true);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            _events.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(_device);
            viewModel.dynamicUpdate();

            Assert.Equal(27.5f, viewModel.Supply28VF.Value);
        }

        [Fact]
        public void DraggingAPulseMovesTheNextOffsetAndTheBitstreamIsWritten()
        {
            for (int i = 0; i < 10; i++)
            {
                Define("PulseDuration", "[" + i + "]", "0");
                Define("PulseOffset", "[" + i + "]", "0");
            }
            _channel.Connect(_device);
            BitstreamItem bitstream = _device.BitstreamList.BitstreamItems[0];
            SparkPulseItem first = bitstream.Patterns[0];
            SparkPulseItem second = bitstream.Patterns[1];
            first.X = 100;
            second.X = 200;
            // The neighbour links are set by hand. Through them, a change to the first pulse's
            // duration moves the second pulse's offset.
            first.NextPulse = second;
            second.PreviousPulse = first;

            // The second pulse's offset is its X less the end of the first pulse: 200 - (100 + 30)
            // = 70.
            first.Duration.Value = 30;
            Assert.Equal(70, second.Offset.Value);

            _channel.WriteItem(bitstream);
            Assert.Equal("30", Target("PulseDuration", "[0]"));
            Assert.Equal("70", Target("PulseOffset", "[1]"));

            // Moving a pulse sets its own offset from the end of the previous pulse.
            second.X = 250;
            // 250 - (100 + 30) = 120, and the pulse's duration stays 0.
            Assert.Equal(120, second.Offset.Value);
            Assert.Equal(0, second.Duration.Value);
        }

        [Fact]
        public void EngineTypeRearrangesTheCylindersOnTheirOutputsAndWritesTheType()
        {
            Define("NumberOfCylinders", "", "0");
            Define("EngineType", "", "0");
            _channel.Connect(_device);
            Engine engine = _device.Engine;
            // Map entry 3 holds 2, so after the cylinders are rearranged the fourth cylinder's
            // output uses BitstreamItems[1].
            _device.BitstreamMapList.BitstreamMapItems[3].BitstreamMap.Value = 2;

            // As TypeViewModel.ArrangeCylinders does for four cylinders.
            engine.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value = 4;
            // Four cylinders named 1 to 4 get default outputs and are then updated; their outputs
            // come out numbered 1 to 4.
            engine.CylinderConfiguration.Cylinders.Clear();
            for (int i = 1; i <= 4; i++)
                engine.CylinderConfiguration.Cylinders.Add(new Cylinder { Name = i.ToString() });
            engine.CylinderConfiguration.AssignDefaultOutputChannels();
            engine.CylinderConfiguration.UpdateCylinders();

            Assert.Equal(new[] { 1, 2, 3, 4 }, _device.Cylinders.Select(c => c.Output.ChannelNumber));
            Assert.Same(_device.BitstreamList.BitstreamItems[1], ((OutputChannelItem)_device.Cylinders[3].Output).BitstreamItem);

            _device.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value = 4;
            _channel.WriteItem(_device.EngineTypeItem);
            Assert.Equal("4", Target("NumberOfCylinders", ""));
            Assert.Equal("6", Target("EngineType", ""));
        }

        [Fact]
        public void ConfigCreatorsWriteSitesAndSymbolConfigurationsThatLoadBack()
        {
            string output = SerialDeviceHarness.OutputPath;
            new LorvoRix.Modules.Target.DranoTix.Configuration.ConfigCreator { Path = output }.Execute();
            new LorvoRix.Modules.Target.DranoTixStandAlone.Configuration.ConfigCreator { Path = output }.Execute();
            // As the Bootstrapper and the two modules add them; the modules' views need WPF.
            IConfigurationService service = TargetSite.Register(new UnityContainer(), _events,
                typeof(DranoTixEngine), typeof(DranoTixDevice), typeof(DranoTixStandAloneEngine), typeof(DranoTixStandAloneDevice),
                typeof(BitstreamItem), typeof(SparkPulseItem), typeof(BitstreamMapItem), typeof(IgnitionOrderItem), typeof(IgnitionModeItem), typeof(IgnitionFilteredItem),
                typeof(IgnitionVarianceItem), typeof(IgnitionDiagSampleItem), typeof(IgnitionDiagCurrItem), typeof(IgnitionCoilCurrItem), typeof(SparkVoltageItem),
                typeof(ConfigurationItem), typeof(OperationItem), typeof(EngineConfigItem), typeof(DiagnosticItem), typeof(OutputChannelItem), typeof(CanCcp));

            // The cast succeeds for both targets, since the slave's DranoTixDevice is also a
            // DranoTixStandAloneDevice. Only the slave is a DranoTixDevice.
            foreach (string target in new[] { "DranoTixSlave", "DranoTixStandAlone" })
            {
                DranoTixStandAloneDevice device = (DranoTixStandAloneDevice)TargetSite.DeviceOf(TargetSite.Load(service, _events, target));
                Assert.Equal(target == "DranoTixSlave", device is DranoTixDevice);
                Assert.Same(device, device.Engine.CylinderConfiguration);
                Assert.Equal(8, device.BitstreamList.BitstreamItems.Count);

                // Symbol names are looked up by protocol type and site name, then by device id.
                TargetConfiguration configuration = service.GetTargetConfiguration(device.DefaultProtocol.ProtocolType, device.Site.Name);
                Assert.Equal("IgnCtrl_BitPatternMap_C", configuration.DeviceConfigurations[device.Id].SymbolDictionary["BitstreamMap"].TargetSymbolName);
            }
        }

        [Fact]
        public void AMissingSymbolFailsTheItemAfterTheOthersAreRead()
        {
            // PostDelay is left undefined. The read throws on it, but only after the other symbols
            // are read. The item is reported on ItemNotFoundEvent and the missing symbol is
            // disabled.
            Define("PrePosition", "", "7");
            Define("ControlMode100Energy1", "", "3");
            Define("ControlMode100Energy2", "", "4");
            Item notFound = null;
            // Kept alive so the lambda is not collected before the event is published.
            _events.GetEvent<ItemNotFoundEvent>().Subscribe(i => notFound = i, ThreadOption.PublisherThread, true, null);
            _channel.Connect(_device);
            ConfigurationItem item = (ConfigurationItem)_device.ConfigurationItems[0];

            Assert.Throws<SymbolNotFoundException>(() => _channel.ReadItem(item));

            Assert.Same(item, notFound);
            Assert.False(item.PostDelay.IsEnabled);
            Assert.Equal(7, item.PrePosition.Value);
            Assert.Equal(4, item.ControlMode100Energy2.Value);
        }

        [Fact]
        public void GlobalBitReferenceIsReadOneBasedExceptTheCumminMarker()
        {
            foreach (string name in new[] { "IgnDiagEngAvgSparkSecBrkDwn", "NumberOfCylinders", "RteCounter" })
                Define(name, "", "0");
            // The controller holds 2, which is read one-based as 3. The marker 100 reads
            // unchanged.
            Define("IgnDiagGlobalBitRef", "", "2");
            _channel.Connect(_device);
            OperationItem item = (OperationItem)_device.OperationItems[0];

            _channel.ReadItem(item);
            Assert.Equal(3, item.IgnDiagGlobalBitRef.Value);

            Define("IgnDiagGlobalBitRef", "", "100");
            _channel.ReadItem(item);
            Assert.Equal(100, item.IgnDiagGlobalBitRef.Value);
        }

        [Fact]
        public void GlobalBitReferenceIsWrittenZeroBasedAndKeepsItsValue()
        {
            Define("IgnDiagGlobalBitRef", "", "0");
            _channel.Connect(_device);
            OperationItem item = (OperationItem)_device.OperationItems[0];

            // 3 goes out zero-based as "2". A second write sends "2" again, so the write leaves
            // the held 3 as it is.
            item.IgnDiagGlobalBitRef.Value = 3;
            _channel.WriteItem(item);
            _channel.WriteItem(item);
            Assert.Equal("2", Target("IgnDiagGlobalBitRef", ""));
            Assert.Equal(3, item.IgnDiagGlobalBitRef.Value);

            // The marker 100 is written as it is.
            item.IgnDiagGlobalBitRef.Value = 100;
            _channel.WriteItem(item);
            Assert.Equal("100", Target("IgnDiagGlobalBitRef", ""));
        }

        [Fact]
        public void TheBitstreamMapKeepsTheCumminMarkerAndAMissingEntry()
        {
            // Only entries 0 to 10 are defined, with entry 1 holding the marker; the list has a
            // twelfth entry.
            for (int i = 0; i < 11; i++)
                Define("BitstreamMap", "[" + i + "]", "0");
            Define("BitstreamMap", "[1]", "100");
            _channel.Connect(_device);
            OutputChannelItem channel2 = (OutputChannelItem)_device.OutputChannels[1];
            channel2.BitstreamItem = _device.BitstreamList.BitstreamItems[2];

            // The last entry is not on the controller: the first read fails on it and disables it,
            // and neither read changes it.
            Assert.Throws<SymbolNotFoundException>(() => _channel.ReadItem(_device.BitstreamMapList));
            _channel.ReadItem(_device.BitstreamMapList);
            Assert.Equal(1, _device.BitstreamMapList.BitstreamMapItems[11].BitstreamMap.Value);

            // Channel 2 turns Cummin; its earlier bitstream does not overwrite the marker.
            _device.UpdateCylinders();
            _device.UpdateItems();
            Assert.True(channel2.Cummin);
            Assert.Equal(100, _device.BitstreamMapList.BitstreamMapItems[1].BitstreamMap.Value);
        }
    }
}
