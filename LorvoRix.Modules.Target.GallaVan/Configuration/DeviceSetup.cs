/*
 * Builds the complete device description for the GallaVan module as a single static factory.
 * Create constructs the device, then for each configuration and operation item builds the item,
 * fills its symbols through a matching setup helper, and appends it to the device's
 * ConfigurationItems or OperationItems list. It then registers the communication channels:
 * setupCommunication appends one protocol, port and two flags per channel through AddProtocol,
 * which keeps four device lists index-aligned, and picks the first entries as defaults. The
 * returned device holds three configuration items, eight operation items, three channels and fault
 * codes switched on.
 */
#region Using Directives

using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Items;

#endregion

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    /// <summary>
    /// All the setup of the GallaVan module is maintained in this class.
    /// </summary>
    internal partial class DeviceSetup
    {
        #region Public Functions

        /// <summary>
        /// Returns the complete setup for the GallaVan module.
        /// </summary>
        /// <returns></returns>
        public static GallaVanDevice Create(string id, Engine engine)
        {
            // The id and engine go straight to the device constructor; everything after this adds
            // to the lists and flags of this one instance.
            var dcsm = new GallaVanDevice(id, engine);

            // Configuration
            var configurationItem = new GallaVanConfigurationItem();
            // Symbols are assigned before the item is appended, so the list never holds an item
            // whose symbols are unset. The same order is followed for every item below.
            setupConfigSymbols(configurationItem);
            dcsm.ConfigurationItems.Add(configurationItem);

            // The control and position setup items follow the general configuration item, so
            // ConfigurationItems ends up ordered general, control, position.
            var BB2CtrlItem = new GallaVanBB2CtrlSetupItem();
            setupBB2CtrlConfigSymbols(BB2CtrlItem);
            dcsm.ConfigurationItems.Add(BB2CtrlItem);
            var BB2PosItem = new GallaVanBB2PosSetupItem();
            setupBB2PosConfigSymbols(BB2PosItem);
            dcsm.ConfigurationItems.Add(BB2PosItem);

            // Operation
            var operationItem = new GallaVanOperationItem();
            // Operation, control-op and position-op items are appended first; the measurement,
            // diagnostics, test and tuning items after them share the same list.
            setupOperationSymbols(operationItem);
            dcsm.OperationItems.Add(operationItem);

            var BB2CtrlOpItem = new GallaVanBB2CtrlOpItem();
            setupBB2CtrlOpSymbols(BB2CtrlOpItem);
            dcsm.OperationItems.Add(BB2CtrlOpItem);
            var BB2PosOpItem = new GallaVanBB2PosOpItem();
            setupBB2PosOpSymbols(BB2PosOpItem);
            dcsm.OperationItems.Add(BB2PosOpItem);

            // Measurements
            var measurementsItem = new GallaVanMeasurementsItem();
            // Measurements are not kept in a list of their own: the item is appended to
            // OperationItems like the operation items above.
            setupMeasurementsSymbols(measurementsItem);
            dcsm.OperationItems.Add(measurementsItem);

            // Internal Measurements
            var internalMeasurementsItem = new GallaVanInternalMeasurementsItem();
            setupInternalMeasurementsSymbols(internalMeasurementsItem);
            dcsm.OperationItems.Add(internalMeasurementsItem);

            // Diagnostics
            var diagnosticsItem = new GallaVanDiagnosticsItem();
            setupDiagnosticsSymbols(diagnosticsItem);
            dcsm.OperationItems.Add(diagnosticsItem);

            // Test Mode
            var testModeItem = new GallaVanTestModeItem();
            setupTestModeSymbols(testModeItem);
            dcsm.OperationItems.Add(testModeItem);

            // Tune EPCC Measurements
            var tuneEpccMeasurementsItem = new GallaVanTuneEpccMeasurementsItem();
            setupTuneEpccMeasurementsSymbols(tuneEpccMeasurementsItem);
            dcsm.OperationItems.Add(tuneEpccMeasurementsItem);

            // Runs after all items are in place and sets DefaultPort and DefaultProtocol, so these
            // are only valid once Create reaches this point.
            setupCommunication(dcsm);

            // Set unconditionally for every device this factory returns.
            dcsm.HasFaultCodes = true;

            return dcsm;
        }

        /// <summary>
        /// Registers three CAN channels, each with its own id pair, index, description file path
        /// and display name, all on a USB port at the same baud rate. The trailing booleans are the
        /// FPGA and prop flags: SD-G1 gets true/false, BB3 Control false/true, BB3 Position
        /// false/false.
        /// </summary>
        private static void setupCommunication(GallaVanDevice device)
        {
            // The numeric arguments are passed unchanged to CanCcpProtocol; the path is relative,
            // so it is resolved against whatever working folder the caller uses.
            AddProtocol(device, new CanCcpProtocol(0x460, 0x760, 6, @"A2L\SDG1.a2l", "SD-G1"),
                new UsbPort(Baudrate.Baud1M), true, false);
            AddProtocol(device, new CanCcpProtocol(0x420, 0x720, 2, @"A2L\BB3CTRL_ProprTarget.a2l", "BB3 Control"),
                new UsbPort(Baudrate.Baud1M), false, true);
            AddProtocol(device, new CanCcpProtocol(0x410, 0x710, 1, @"A2L\BB3POS.a2l", "BB3 Position"),
                new UsbPort(Baudrate.Baud1M), false, false);
            // First() throws InvalidOperationException on an empty list; here it picks the
            // earliest entry, which is the SD-G1 port and protocol when the lists start empty.
            device.DefaultPort = device.PortList.First();
            device.DefaultProtocol = device.ProtocolList.First();
        }

        /// <summary>
        /// Appends one entry to each of four parallel lists, so index i in ProtocolList, PortList,
        /// HasFpgaList and HasPropList describes the same channel. The lists stay aligned only
        /// while every channel is added through this method.
        /// </summary>
        private static void AddProtocol(Device device, Protocol protocol, Port port, bool hasFpga, bool hasProp)
        {
            // No duplicate check: calling this twice with the same protocol adds a second channel.
            device.ProtocolList.Add(protocol);
            device.PortList.Add(port);
            device.HasFpgaList.Add(hasFpga);
            device.HasPropList.Add(hasProp);
        }

        /// <summary>
        /// Replaces every symbol on the position setup item with a new instance, so any earlier
        /// symbol objects on the item are dropped. All symbols share one channel id and use the
        /// same string for Name and Title.
        /// </summary>
        public static void setupBB2PosConfigSymbols(GallaVanBB2PosSetupItem BB2PosItem)
        {
            // The constant is read once so every symbol below carries the same ChannelID.
            var channelID = BB3_POS_CHANNEL_ID;

            // ResetPos allows up to 7200, twice the 3600 ceiling of CogsOnCrank.
            BB2PosItem.CogsOnCrank = new Symbol<int> { Name = "CogsOnCrank", Title = "CogsOnCrank", ChannelID = channelID, MinValue = 1, MaxValue = 3600, UseMinMaxLimit = true };
            BB2PosItem.ResetPos = new Symbol<int> { Name = "ResetPos", Title = "ResetPos", ChannelID = channelID, MinValue = 0, MaxValue = 7200, UseMinMaxLimit = true };
            BB2PosItem.PosSensConfig = new Symbol<int> { Name = "PosSensConfig", Title = "PosSensConfig", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };

            // Byte symbols limited to 0–1 are two-valued settings; the others in this group allow
            // the full byte range 0–255.
            BB2PosItem.CamInputType = new Symbol<byte> { Name = "CamInputType", Title = "CamInputType", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            BB2PosItem.CamEdgeDetect = new Symbol<byte> { Name = "CamEdgeDetect", Title = "CamEdgeDetect", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            BB2PosItem.CamExtraPulses = new Symbol<byte> { Name = "CamExtraPulses", Title = "CamExtraPulses", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };

            // The ten offsets CamOffsetPos0 to CamOffsetPos9 all share the range 0–10000 with
            // limits enabled.
            BB2PosItem.CamOffsetPos0 = new Symbol<int> { Name = "CamOffsetPos0", Title = "CamOffsetPos0", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos1 = new Symbol<int> { Name = "CamOffsetPos1", Title = "CamOffsetPos1", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos2 = new Symbol<int> { Name = "CamOffsetPos2", Title = "CamOffsetPos2", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos3 = new Symbol<int> { Name = "CamOffsetPos3", Title = "CamOffsetPos3", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos4 = new Symbol<int> { Name = "CamOffsetPos4", Title = "CamOffsetPos4", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos5 = new Symbol<int> { Name = "CamOffsetPos5", Title = "CamOffsetPos5", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos6 = new Symbol<int> { Name = "CamOffsetPos6", Title = "CamOffsetPos6", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos7 = new Symbol<int> { Name = "CamOffsetPos7", Title = "CamOffsetPos7", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos8 = new Symbol<int> { Name = "CamOffsetPos8", Title = "CamOffsetPos8", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CamOffsetPos9 = new Symbol<int> { Name = "CamOffsetPos9", Title = "CamOffsetPos9", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };

            BB2PosItem.CamSynchConfig = new Symbol<int> { Name = "CamSynchConfig", Title = "CamSynchConfig", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            BB2PosItem.CamTolerance = new Symbol<int> { Name = "CamTolerance", Title = "CamTolerance", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            BB2PosItem.CamNrAllowedMissed = new Symbol<byte> { Name = "CamNrAllowedMissed", Title = "CamNrAllowedMissed", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };

            BB2PosItem.CrankResetInputType = new Symbol<byte> { Name = "CrankResetInputType", Title = "CrankResetInputType", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            BB2PosItem.CrankRefWindowStart = new Symbol<int> { Name = "CrankRefWindowStart", Title = "CrankRefWindowStart", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CrankRefWindowEnd = new Symbol<int> { Name = "CrankRefWindowEnd", Title = "CrankRefWindowEnd", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CrankResetEdgeDetect = new Symbol<byte> { Name = "CrankResetEdgeDetect", Title = "CrankResetEdgeDetect", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            // Unlike the neighbouring byte settings, the tolerance and allowed-missed counts here
            // are int symbols, ranging up to 10000 and 255 respectively.
            BB2PosItem.CrankResetTolerance = new Symbol<int> { Name = "CrankResetTolerance", Title = "CrankResetTolerance", ChannelID = channelID, MinValue = 0, MaxValue = 10000, UseMinMaxLimit = true };
            BB2PosItem.CrankResetNoOfAllowMissed = new Symbol<int> { Name = "CrankResetNoOfAllowMissed", Title = "CrankResetNoOfAllowMissed", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };

            BB2PosItem.CrankEdgeDetect = new Symbol<byte> { Name = "CrankEdgeDetect", Title = "CrankEdgeDetect", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            BB2PosItem.CrankInputType = new Symbol<byte> { Name = "CrankInputType", Title = "CrankInputType", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            BB2PosItem.CrankNumMissing = new Symbol<byte> { Name = "CrankNumMissing", Title = "CrankNumMissing", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // The only symbol with a 0–100 range; a value of 101 lies outside its limits even
            // though a byte can hold it.
            BB2PosItem.CrankTolerance = new Symbol<byte> { Name = "CrankTolerance", Title = "CrankTolerance", ChannelID = channelID, MinValue = 0, MaxValue = 100, UseMinMaxLimit = true };

            BB2PosItem.TeethDiffFaultTreshold = new Symbol<byte> { Name = "TeethDiffFaultTreshold", Title = "TeethDiffFaultTreshold", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            BB2PosItem.TeethDiffWarnTreshold = new Symbol<byte> { Name = "TeethDiffWarnTreshold", Title = "TeethDiffWarnTreshold", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };

            BB2PosItem.StrokeType = new Symbol<byte> { Name = "StrokeType", Title = "StrokeType", ChannelID = channelID, MinValue = 0, MaxValue = 1, UseMinMaxLimit = true };
            BB2PosItem.PosbusCfgMaster = new Symbol<byte> { Name = "PosbusCfgMaster", Title = "PosbusCfgMaster", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            BB2PosItem.PosOutMult = new Symbol<byte> { Name = "PosOutMult", Title = "PosOutMult", ChannelID = channelID, MinValue = 0, MaxValue = 255, UseMinMaxLimit = true };
            // The only symbol here without MinValue, MaxValue or UseMinMaxLimit, so no range is
            // attached to it.
            BB2PosItem.OutpHallSupply = new Symbol<float> { Name = "OutpHallSupply", Title = "OutpHallSupply", ChannelID = channelID };

        }

        /// <summary>
        /// Leaves the item exactly as its constructor built it; Create still appends it to
        /// ConfigurationItems after this call.
        /// </summary>
        public static void setupBB2CtrlConfigSymbols(GallaVanBB2CtrlSetupItem BB2CtrlItem)
        {
        }

        #endregion
    }
}
