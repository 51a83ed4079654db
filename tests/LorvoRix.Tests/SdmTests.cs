using System.Collections.Generic;
using System.Linq;
using CcpDriver;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.Sdm.Configuration;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.Sdm.Items;
using LorvoRix.Modules.Target.Sdm.ViewModels.DeviceOperation;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The Sdm target: its default site and symbol configuration as ConfigCreator writes them and
    /// the ConfigurationService loads them, read and written through the CAN/CCP channel against
    /// the driver stand-in. The configuration view model needs WPF in its constructor.
    /// </summary>
    [Collection("CcpDriver")]
    public class SdmTests
    {
        private readonly UnityContainer _container = new UnityContainer();
        private readonly EventAggregator _events = new EventAggregator();
        private readonly TestConfigurationService _configuration = new TestConfigurationService();
        private readonly SdmDevice _device;
        private readonly CanCcpDeviceConfiguration _symbols;

        /// <summary>
        /// Each test rebuilds the container, the configuration files and the SDM site, so no test
        /// depends on another's changes.
        /// </summary>
        public SdmTests()
        {
            // The driver is shared by the "CcpDriver" collection, whose tests xUnit runs one at a
            // time. Reset gives each test a known starting state.
            CcpDriverStub.Reset();
            // Writes the default configuration files under OutputPath that the load below reads.
            new ConfigCreator { Path = SerialDeviceHarness.OutputPath }.Execute();

            // As the Bootstrapper and SdmModule fill the known types; the module's views need WPF.
            IConfigurationService service = TargetSite.Register(_container, _events,
                typeof(SdmEngine), typeof(SdmDevice), typeof(SdmConfigurationItem), typeof(SdmOperationItem), typeof(CanCcp));
            _device = (SdmDevice)TargetSite.DeviceOf(TargetSite.Load(service, _events, "SDM"));
            // ConfigCreator names the folder Sdm, the site SDM: one folder on Windows only.
            _symbols = (CanCcpDeviceConfiguration)service.GetTargetConfiguration(ProtocolType.CanCcp, "Sdm").DeviceConfigurations["SDM"];

            // Registered before the two modules initialize, so anything they resolve as
            // IConfigurationService is the test service holding the SDM symbols under the site
            // name.
            _container.RegisterInstance<IConfigurationService>(_configuration);
            _configuration.Add(_symbols, "SDM");
            new CommunicationModule(_container).Initialize();
            new MfcCanCcpModule(_container).Initialize();
        }

        /// <summary>Defines the item's symbols on the driver under their target names.</summary>
        private void DefineOnDevice(Item item, Dictionary<string, string> values)
        {
            // Defines every symbol of the item on channel 0, not only the given ones, so reading
            // the whole item finds each one.
            foreach (Symbol symbol in item)
            {
                string value;
                // Symbols missing from values get "0".
                CcpDriverStub.SetSymbol(0, _symbols.SymbolDictionary[symbol.Name].TargetSymbolName, values.TryGetValue(symbol.Name, out value) ? value : "0");
            }
        }

        [Fact]
        public void ConfigCreatorWritesASiteAndSymbolConfigurationThatLoadBack()
        {
            Assert.Equal("SDM", _device.Site.Name);
            Assert.IsType<SdmEngine>(_device.Engine);
            Assert.Equal(0x750u, ((CanCcpProtocol)_device.DefaultProtocol).TxId);
            Assert.IsType<UsbPort>(_device.DefaultPort);
            // Every symbol the items hold is one the channel can look up.
            foreach (Item item in _device.ConfigurationItems.Concat(_device.OperationItems))
            {
                // Without this, Assert.All below would pass on an empty item.
                Assert.NotEmpty(item);
                Assert.All(item, s => Assert.True(_symbols.SymbolDictionary.ContainsKey(s.Name), s.Name));
            }
        }

        [Fact]
        public void ConfigurationIsReadFromTheDeviceAndWrittenBack()
        {
            // Single also checks that the device has exactly one configuration item.
            SdmConfigurationItem item = (SdmConfigurationItem)_device.ConfigurationItems.Single();
            DefineOnDevice(item, new Dictionary<string, string> { { "FunctionMode", "2" }, { "PullInCurrentB", "8500" }, { "CylFireOrder3", "5" } });
            ICommunicationChannel channel = _container.Resolve<ICommunicationService>().GetChannel(_device);

            // ReadItem fills in the instance it is given and returns it.
            Assert.Same(item, channel.ReadItem(item));
            Assert.Equal(2, item.FunctionMode.Value);
            Assert.Equal(8500, item.PullInCurrentB.Value);
            Assert.Equal(5, item.CylFireOrder3.Value);

            item.FunctionMode.Value = 3;
            channel.WriteItem(item);
            // The driver holds values as strings, so the written 3 reads back as "3".
            Assert.Equal("3", channel.Read(_symbols.SymbolDictionary["FunctionMode"].TargetSymbolName));
        }

        [Fact]
        public void OverviewShowsTheOperationValuesAndFeedsTheChart()
        {
            SdmOperationItem item = (SdmOperationItem)_device.OperationItems.Single();
            DefineOnDevice(item, new Dictionary<string, string> { { "Rte_FuelInjDuration", "1.5" }, { "SkpF_FuelInjDuration", "0.5" }, { "Inp_FuelDurStep_C_2", "30" }, { "Inp_FuelDurData_C_2", "2.5" } });
            ICommunicationService service = _container.Resolve<ICommunicationService>();
            OverviewViewModel viewModel = new OverviewViewModel(_events, service);

            // Connecting reads the operation items; the loaded A2L file lets the view bind them.
            service.GetChannel(_device);
            // Published before the selection. OverviewBindsNothingBeforeAnA2LFileIsLoaded shows
            // that selecting the device without it leaves the properties null.
            _events.GetEvent<A2LFileLoadedEvent>().Publish(true);
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            Assert.Same(item.Rte_FuelInjDuration, viewModel.Rte_FuelInjDuration);
            Assert.Equal(1.5f, viewModel.Rte_FuelInjDuration.Value);
            Assert.Equal(0.5f, viewModel.SkpF_FuelInjDuration.Value);
            // Entry 2 pairs Inp_FuelDurStep_C_2 with Inp_FuelDurData_C_2: (30, 2.5).
            Assert.Equal(new KeyValuePair<int, float>(30, 2.5f), viewModel.FuelDurStep[2]);

            // An edit is charted when its control loses focus and written on the next tick.
            viewModel.Inp_FuelDurData_C_2.Value = 4f;
            // The focus loss updates the chart and the tick writes the value. Both are needed
            // before the two asserts below.
            viewModel.LostControlFocus();
            viewModel.dynamicUpdate();
            Assert.Equal(new KeyValuePair<int, float>(30, 4f), viewModel.FuelDurStep[2]);
            // Parsed with the invariant culture so the read-back string compares as 4 whatever the
            // machine's decimal separator.
            Assert.Equal(4f, float.Parse(service.GetChannel(_device).Read(_symbols.SymbolDictionary["Inp_FuelDurData_C_2"].TargetSymbolName, true), System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void OverviewStopsRefreshingOnceTheDeviceDropsOff()
        {
            SdmOperationItem item = (SdmOperationItem)_device.OperationItems.Single();
            DefineOnDevice(item, new Dictionary<string, string>());
            string engineState = _symbols.SymbolDictionary["EngM_EngineState"].TargetSymbolName;
            ICommunicationService service = _container.Resolve<ICommunicationService>();
            OverviewViewModel viewModel = new OverviewViewModel(_events, service);
            service.GetChannel(_device);

            // Before the drop: one tick copies 2 from the driver into the item.
            CcpDriverStub.SetSymbol(0, engineState, "2");
            viewModel.dynamicUpdate();
            Assert.Equal(2, item.EngM_EngineState.Value);

            CcpDriverStub.SetCommunicationLost(true);
            viewModel.dynamicUpdate();
            // The link is restored before the next tick, so the 2 that stays below comes from the
            // overview having stopped, not from a failing read.
            CcpDriverStub.SetCommunicationLost(false);
            CcpDriverStub.SetSymbol(0, engineState, "3");
            viewModel.dynamicUpdate();
            Assert.Equal(2, item.EngM_EngineState.Value);
        }

        [Fact]
        public void OverviewBindsNothingBeforeAnA2LFileIsLoaded()
        {
            // The service passed is null. Selecting a device without a loaded A2L file leaves
            // Rte_EngineLoad and FuelDurStep null.
            OverviewViewModel viewModel = new OverviewViewModel(_events, null);

            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(_device);

            Assert.Same(_device, viewModel.SelectedDevice);
            Assert.Null(viewModel.Rte_EngineLoad);
            Assert.Null(viewModel.FuelDurStep);
        }

        [Fact]
        public void EngineSetupGivesTheEngineItsTypeAndAlignment()
        {
            SdmEngine first = EngineSetup.Create();

            CalibrationItem<int> engineType = (CalibrationItem<int>)first.EngineTypeItem.ConfigurationItems.Single();
            Assert.Equal("EngineType", engineType.TargetSymbol.Name);
            Assert.Equal(3, engineType.TargetSymbol.Value);
            Assert.Equal(new KeyValuePair<string, int>("L-Engine", 0), first.EngineTypeItem.CylinderAlignment.Value);
            Assert.Equal(1, first.EngineTypeItem.CylinderAlignment.Options["V-Engine"]);
        }

        [Fact]
        public void SaveWritesTheSaveCommandOnTheDevice()
        {
            // Starts at "0", so the "3" read afterwards can only come from Persist.
            CcpDriverStub.SetSymbol(0, "SaveCalDataCommand", "0");
            ICommunicationChannel channel = _container.Resolve<ICommunicationService>().GetChannel(_device);

            channel.Persist();

            Assert.Equal("3", channel.Read("SaveCalDataCommand"));
        }
    }
}
