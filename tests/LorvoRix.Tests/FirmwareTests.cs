using System.Collections.Generic;
using System.Reflection;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.Firmware.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.JalraNia.Configuration;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The firmware page's choice of node, channel and download type. The download itself
    /// (DeviceFirmwareViewModel.Download, MfcCanCcpChannel.DownloadApp) shows WPF message boxes and
    /// a modal progress window in the same methods, so it cannot run here.
    /// </summary>
    public class FirmwareTests
    {
        private readonly EventAggregator _events = new EventAggregator();
        private readonly DeviceFirmwareViewModel _viewModel;

        public FirmwareTests()
        {
            _viewModel = new DeviceFirmwareViewModel(_events, null);
        }

        /// <summary>The channel index and download type that Download hands to DownloadApp.</summary>
        private object Picked(string field)
        {
            return typeof(DeviceFirmwareViewModel).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_viewModel);
        }

        [Fact]
        public void SelectedDeviceOffersItsNodesAndEachNodePicksChannelAndDownloadType()
        {
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(new GallaVanDevice("ZaltaRen-SDM", new Engine()));

            Assert.Equal(new List<string> { "SD-G1", "SD-G1 FPGA", "BB3 Ctrl", "BB3 Ctrl Prop", "BB3 Pos" }, _viewModel.AvailableNodes);
            Assert.Equal("SD-G1", _viewModel.SelectedNode);
            Assert.Equal(DownloadDeviceType.SD_G1_G2, Picked("_deviceType"));

            _viewModel.NodeSelectedCommand.Execute("BB3 Ctrl Prop");
            Assert.Equal(1, Picked("_selectedChannel"));
            Assert.Equal(DownloadDeviceType.BB3, Picked("_deviceType"));

            _viewModel.NodeSelectedCommand.Execute("BB3 Pos");
            Assert.Equal(2, Picked("_selectedChannel"));
            Assert.Equal(DownloadDeviceType.SD_G1_G2, Picked("_deviceType"));

            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(DeviceSetup.Create("JalraNia", EngineSetup.Create()));
            Assert.Equal(new List<string> { "MCU", "DSP" }, _viewModel.AvailableNodes);
            _viewModel.NodeSelectedCommand.Execute("DSP");
            Assert.Equal(0, Picked("_selectedChannel"));
            Assert.Equal(DownloadDeviceType.BelteTra_DSP, Picked("_deviceType"));
        }

        [Fact]
        public void UnknownOrClearedNodeFallsBackToTheFirstChannel()
        {
            _events.GetEvent<DeviceNodeSelectedEvent>().Publish(new GallaVanDevice("ZaltaRen-SDM", new Engine()));
            _viewModel.NodeSelectedCommand.Execute("BB3 Pos");

            // A cleared selection keeps the node; an unknown one resets the channel only.
            _viewModel.NodeSelectedCommand.Execute(null);
            Assert.Equal("BB3 Pos", _viewModel.SelectedNode);
            _viewModel.SelectedNode = "Unknown";
            Assert.Equal(0, Picked("_selectedChannel"));
            Assert.Equal(DownloadDeviceType.SD_G1_G2, Picked("_deviceType"));
        }
    }
}
