using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using CcpDriver;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Target.GallaVan.Configuration;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Items;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceSetup;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The GallaVan target: its default site and symbol configuration as ConfigCreator writes them
    /// and the ConfigurationService loads them, the device's items read and written through the
    /// CAN/CCP channel against the driver stand-in. The configuration view model needs WPF in its
    /// constructor.
    /// </summary>
    [Collection("CcpDriver")]
    public class GallaVanTests
    {
        /// <summary>
        /// Serves both as the site name and as the key of the device's symbol configuration.
        /// </summary>
        private const string Target = "ZaltaRen-SDM";
        private readonly EventAggregator _events = new EventAggregator();
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly GallaVanDevice _device;
        private readonly CanCcpDeviceConfiguration _symbols;

        public GallaVanTests()
        {
            // The driver keeps symbols between tests, so it is cleared before this test defines
            // its own.
            CcpDriverStub.Reset();
            new ConfigCreator { Path = SerialDeviceHarness.OutputPath }.Execute();

            // As the Bootstrapper and GallaVanModule fill the known types; the module's views need WPF.
            IConfigurationService service = TargetSite.Register(new UnityContainer(), _events,
                typeof(SdmEngine), typeof(GallaVanDevice), typeof(GallaVanOperationItem), typeof(GallaVanConfigurationItem),
                typeof(GallaVanBB2CtrlSetupItem), typeof(GallaVanBB2CtrlOpItem), typeof(GallaVanBB2PosSetupItem), typeof(GallaVanBB2PosOpItem),
                typeof(GallaVanMeasurementsItem), typeof(GallaVanInternalMeasurementsItem), typeof(GallaVanDiagnosticsItem), typeof(GallaVanTestModeItem),
                typeof(GallaVanTuneEpccMeasurementsItem), typeof(CanCcp));
            _device = (GallaVanDevice)TargetSite.DeviceOf(TargetSite.Load(service, _events, Target));
            _symbols = (CanCcpDeviceConfiguration)service.GetTargetConfiguration(ProtocolType.CanCcp, Target).DeviceConfigurations[Target];
            // The loaded symbol configuration goes into the test's configuration service under the
            // target name, where the channel looks up target names.
            _configuration.Add(_symbols, Target);
        }

        private T ItemOf<T>() where T : Item
        {
            // Single throws unless exactly one item of the type exists across the configuration
            // and operation items.
            return _device.ConfigurationItems.Concat(_device.OperationItems).OfType<T>().Single();
        }

        /// <summary>
        /// Defines the items' configured symbols on the driver's first slave under their target names and
        /// connects the device's first channel to it.
        /// </summary>
        private MfcCanCcpChannel Connect(Dictionary<string, string> values, params Item[] items)
        {
            // The device reads its own lists of symbols, all of them configured ones.
            foreach (Symbol symbol in items.SelectMany(i => i).Where(s => _symbols.SymbolDictionary.ContainsKey(s.Name)))
            {
                string value;
                // Symbols given no value are defined as "0", so every read of the items finds its
                // symbol.
                CcpDriverStub.SetSymbol(0, _symbols.SymbolDictionary[symbol.Name].TargetSymbolName, values.TryGetValue(symbol.Name, out value) ? value : "0");
            }
            // Port and protocol are the device's defaults; the default protocol is the first in
            // its list.
            MfcCanCcpChannel channel = new MfcCanCcpChannel(_events, _configuration) { Port = _device.DefaultPort, Protocol = _device.DefaultProtocol };
            try
            {
                channel.Connect(_device);
            }
            catch (FileNotFoundException)
            {
                // This device's fault codes are polled on WPF's dispatcher, which does not run
                // here; the channel is connected before that timer starts.
            }
            // Asserted because the catch above would also swallow a FileNotFoundException thrown
            // before the connection was made.
            Assert.True(channel.IsConnected);
            return channel;
        }

        [Fact]
        public void ConfigCreatorWritesASiteAndSymbolConfigurationThatLoadBack()
        {
            Assert.Equal(Target, _device.Site.Name);
            Assert.IsType<SdmEngine>(_device.Engine);
            Assert.True(_device.HasFaultCodes);
            // The three stations appear in this order, and the first is the default protocol.
            Assert.Equal(new[] { "SD-G1", "BB3 Control", "BB3 Position" }, _device.ProtocolList.Cast<CanCcpProtocol>().Select(p => p.StationName));
            Assert.Same(_device.ProtocolList[0], _device.DefaultProtocol);
            Assert.Equal("CalData.App.Data.InjCfg_BoostDuration_us_C", _symbols.SymbolDictionary["BoostDuration"].TargetSymbolName);
        }

        [Fact]
        public void ConfigurationIsReadFromTheDeviceAndWrittenBack()
        {
            GallaVanConfigurationItem item = ItemOf<GallaVanConfigurationItem>();
            MfcCanCcpChannel channel = Connect(new Dictionary<string, string> { { "FunctionMode", "2" }, { "ValveType", "1" }, { "CylFireOrder3", "5" } }, item);

            // ReadItem returns the item it read.
            Assert.Same(item, channel.ReadItem(item));
            Assert.Equal(2, item.FunctionMode.Value);
            Assert.Equal(1, item.ValveType.Value);
            Assert.Equal(5, item.CylFireOrder3.Value);

            item.FunctionMode.Value = 3;
            channel.WriteItem(item);
            Assert.Equal("3", channel.Read(_symbols.SymbolDictionary["FunctionMode"].TargetSymbolName));
        }

        [Fact]
        public void OperationItemsAreReadFromTheDeviceAndTheEpccChartIsFed()
        {
            GallaVanMeasurementsItem measurements = ItemOf<GallaVanMeasurementsItem>();
            GallaVanInternalMeasurementsItem internalMeasurements = ItemOf<GallaVanInternalMeasurementsItem>();
            GallaVanDiagnosticsItem diagnostics = ItemOf<GallaVanDiagnosticsItem>();
            GallaVanTuneEpccMeasurementsItem tune = ItemOf<GallaVanTuneEpccMeasurementsItem>();
            MfcCanCcpChannel channel = Connect(new Dictionary<string, string>
                {
                    { "EngM_EngineState", "4" }, { "SR_TInternal", "41" }, { "Rte_ShutdownEngine", "1" },
                    { "Inp_FuelDurStep_C_1", "20" }, { "Inp_FuelDurData_C_1", "1.5" }
                }, measurements, internalMeasurements, diagnostics, tune);
            // Built before the device is selected, as it finds its device through
            // DeviceNodeSelectedEvent. The "_1" symbols give chart point 1 as (step, data).
            TuneEpccMeasurementsViewModel viewModel = new TuneEpccMeasurementsViewModel(_events, null);

            foreach (Item item in new Item[] { measurements, internalMeasurements, diagnostics, tune })
            {
                Assert.Same(item, channel.ReadItem(item));
            }
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            Assert.Equal(4, measurements.EngM_EngineState.Value);
            Assert.Equal(41, internalMeasurements.SR_TInternal.Value);
            Assert.Equal(1, diagnostics.Rte_ShutdownEngine.Value);
            Assert.Equal(new KeyValuePair<int, float>(20, 1.5f), viewModel.FuelDurStep[1]);

            // Each refresh charts the values the symbols hold now.
            CcpDriverStub.SetSymbol(0, _symbols.SymbolDictionary["Inp_FuelDurData_C_1"].TargetSymbolName, "2.5");
            channel.ReadItem(tune);
            viewModel.dynamicUpdate();
            Assert.Equal(new KeyValuePair<int, float>(20, 2.5f), viewModel.FuelDurStep[1]);
        }

        [Fact]
        public void OperationScreensWaitForASelectedDeviceAndPollNotWhilePaused()
        {
            // With no device selected yet, an upload of this device changes nothing and throws nothing.
            DiagnosticsViewModel diagnostics = new DiagnosticsViewModel(_events, null);
            InternalMeasurementsViewModel internalMeasurements = new InternalMeasurementsViewModel(_events, null);
            MeasurementsViewModel measurements = new MeasurementsViewModel(_events, null);
            TuneEpccMeasurementsViewModel tune = new TuneEpccMeasurementsViewModel(_events, null);
            TestModeViewModel testMode = new TestModeViewModel(_events, null);
            _events.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(_device);
            _events.GetEvent<DeviceOperationItemsUploadedEvent>().Publish(_device);

            // Selected, uploaded and then paused: no screen polls the (absent) communication service.
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            _events.GetEvent<DeviceSetupItemsUploadedEvent>().Publish(_device);
            _events.GetEvent<DeviceOperationItemsUploadedEvent>().Publish(_device);
            // These view models were given null for the service, so any poll would throw. None
            // does once communication is paused.
            _events.GetEvent<PauseCommunicationEvent>().Publish(true);
            diagnostics.dynamicUpdate();
            internalMeasurements.dynamicUpdate();
            measurements.dynamicUpdate();
            tune.dynamicUpdate();
            testMode.dynamicUpdate();
        }

        [Fact]
        public void TestModeStartsAndStopsOnTheSelectedInjector()
        {
            GallaVanTestModeItem item = ItemOf<GallaVanTestModeItem>();
            MfcCanCcpChannel channel = Connect(new Dictionary<string, string>(), item);
            TestModeViewModel viewModel = new TestModeViewModel(_events, null);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);
            // The setup's solenoid index 255 means all injectors, the list's first entry.
            Assert.Equal(0, viewModel.SelectedInjectorIndex);

            // Injector "3" goes out zero-based as solenoid index 2.
            viewModel.NoOfCylSelectedCommand.Execute("3");
            viewModel.TstMEnable.Value = 1;
            channel.WriteItem(item);
            Assert.Equal("2", channel.Read(_symbols.SymbolDictionary["TstMSolenoidIndex"].TargetSymbolName));
            Assert.Equal("1", channel.Read(_symbols.SymbolDictionary["TstMEnable"].TargetSymbolName));

            // The list's first entry, all injectors, goes out as 255.
            viewModel.NoOfCylSelectedCommand.Execute(viewModel.NoOfCylList[0]);
            viewModel.TstMEnable.Value = 0;
            channel.WriteItem(item);
            Assert.Equal("255", channel.Read(_symbols.SymbolDictionary["TstMSolenoidIndex"].TargetSymbolName));
            Assert.Equal("0", channel.Read(_symbols.SymbolDictionary["TstMEnable"].TargetSymbolName));
        }

        [Fact]
        public void FiringPatternsAreFilteredByCylindersAndMarkTheUsedOne()
        {
            FiringPatternHandler handler = new FiringPatternHandler();
            // The first eight-cylinder pattern, which is marked as used below.
            FiringPattern used = handler.FirPatterns.First(p => p.NoOfCylinders == "8");

            // The cylinder list's filter, then a pattern change that keeps the remembered count.
            ObservableCollection<FiringPattern> filtered = handler.GetFilteredPatterns(-1, 8);
            // With no pattern id (-1) and a count of 8, only eight-cylinder patterns come back,
            // and none of them is marked.
            Assert.All(filtered, p => Assert.Equal("8", p.NoOfCylinders));
            Assert.DoesNotContain(filtered, p => p.SelectedFiringPattern);
            // With a pattern id and a count of -1, the count of 8 remembered from the last call
            // still filters. Only the pattern with that id is marked.
            filtered = handler.GetFilteredPatterns(int.Parse(used.IDFiringPattern), -1);
            Assert.All(filtered, p => Assert.Equal("8", p.NoOfCylinders));
            Assert.Equal(new[] { used }, filtered.Where(p => p.SelectedFiringPattern));

            // A count below 1 shows the whole catalogue.
            Assert.Equal(handler.FirPatterns.Count, handler.GetFilteredPatterns(-1, 0).Count);
        }

        [Fact]
        public void EngineSetupGivesTheEngineItsTypeAndAlignment()
        {
            SdmEngine first = EngineSetup.Create();

            // Single: the engine type item holds exactly one configuration item.
            CalibrationItem<int> engineType = (CalibrationItem<int>)first.EngineTypeItem.ConfigurationItems.Single();
            Assert.Equal(3, engineType.TargetSymbol.Value);
            Assert.Equal(new KeyValuePair<string, int>("L-Engine", 0), first.EngineTypeItem.CylinderAlignment.Value);
        }
    }
}
