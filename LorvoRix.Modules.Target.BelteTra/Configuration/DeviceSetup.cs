/*
 * Builds the default model of a BelteTra device. Create makes a BelteTraDevice and fills one item
 * object per setup section with new Symbol instances, each carrying a name, a title, a default
 * value and often a MinValue..MaxValue range. It appends those items to ConfigurationItems or
 * OperationItems in a fixed order. The curve and gain tables are five-entry lists held on the
 * device itself, and entries in parallel tables are tied together by ListIndex. Operation symbols
 * mostly set RepeatedlyRead, the flag that CommunicationService.ReadAllRepeatedValues polls. Last,
 * setupCommunication appends three protocol and port pairs in step and makes the first pair the
 * default.
 */
using System;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Items;
using LorvoRix.Common.Enumerations;

namespace LorvoRix.Modules.Target.BelteTra.Configuration
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so calls share no state and two Create
    /// calls cannot affect each other. The setup methods are public, so a caller can refill one
    /// item on its own. The symbol fillers assign new Symbol instances and so replace what an item
    /// held before. The list fillers only append entries.
    /// </summary>
    public class DeviceSetup
    {

        #region [Create]
        /// <summary>
        /// Builds a device with every default symbol, table and link in one fixed order, then
        /// returns it. Each call creates new item objects, so two devices never share symbol
        /// instances.
        /// </summary>
        public static BelteTraDevice Create(string id, global::LorvoRix.Common.Entities.Engine engine)
        {
            // The id and engine go straight to the BelteTraDevice constructor and are not checked
            // here. Everything below adds to the collections of this one device object.
            var device = new BelteTraDevice(id, engine);

            #region "BelteTraDevice"
            // This is an alias of the device rather than a separate object, so these three symbols
            // are set on the device itself.
            var communication = device;
            // PersistSymbol starts at 3, while WriteCnfgData and ForceDspData start at 1. None of
            // the three sets a range or RepeatedlyRead, and none is placed in an item, so no item
            // walk reaches them.
            communication.PersistSymbol = new Symbol<int>() { Name = "PersistSymbol", Title = "PersistSymbol", Value = 3 };
            communication.WriteCnfgData = new Symbol<int>() { Name = "WriteCnfgData", Title = "WriteCnfgData", Value = 1 };
            communication.ForceDspData = new Symbol<int>() { Name = "ForceDspData", Title = "ForceDspData", Value = 1 };
            #endregion

            #region "BelteTraConfigurationItem"
            // Configuration items are added in the order the sections appear here. Any consumer
            // that walks ConfigurationItems will see them in this order.
            var configurationItem = new BelteTraConfigurationItem();
            // Each item is filled completely before it is appended, and the same fill-then-add
            // pattern repeats for every item below. setupConfigSymbols replaces both of the item's
            // symbols with fresh instances that start at 0.
            setupConfigSymbols(configurationItem);
            // ConfigurationItems is used right after the device is constructed, with no null
            // check. This code therefore relies on the BelteTraDevice constructor leaving that
            // collection ready for Add.
            device.ConfigurationItems.Add(configurationItem);
            #endregion

            #region "SetPointItem"
            var setpointItem = new SetPointItem();
            setupSetPointSymbols(setpointItem);
            // This method adds twelve items to ConfigurationItems, in this order: the
            // configuration flags, setpoint, control, MPU, modifiers, fuel limiting, dynamics,
            // analog IO, discrete IO, alarm/shutdown, position and auto-find calibration. Moving a
            // section block changes where its item sits in that collection.
            device.ConfigurationItems.Add(setpointItem);
            #endregion

            #region "ControlItem"
            var controlItem = new ControlItem();
            setupControlSymbols(controlItem);
            // ControlItem takes the start, run and stop thresholds. Their defaults rise from 50
            // through 100 to 300, which keeps the start stages below the run threshold.
            device.ConfigurationItems.Add(controlItem);
            #endregion

            #region "MpuItem"
            var mpuItem = new MpuItem();
            setupMpuSymbols(mpuItem);
            // The MPU item is a plain configuration item. It has no tables on the device, unlike
            // the fuel limiting and dynamics sections that follow.
            device.ConfigurationItems.Add(mpuItem);
            #endregion

            #region "ModifiersItem"
            var modifiersItem = new ModifiersItem();
            setupModifiersSymbols(modifiersItem);
            // ModifiersItem holds droop and setpoint range symbols. Some of its defaults repeat
            // numbers from SetPointItem, but they are separate Symbol objects, so editing one
            // leaves the other unchanged.
            device.ConfigurationItems.Add(modifiersItem);
            #endregion

            #region "FuelLimitingItem"
            var fuelLimitingItem = new FuelLimitingItem();
            setupFuelLimitingSymbols(fuelLimitingItem);
            // The item goes into the list before its curve tables are filled. That order does not
            // matter here, because the tables are device properties and are not reached through
            // the item.
            device.ConfigurationItems.Add(fuelLimitingItem);

            // Each curve is two parallel five-point tables: the speed axis here and the fuel limit
            // values on the next line. Entries with the same ListIndex form one point, so both
            // tables must keep the same length.
            setupFuelLimitEngSpeedList(device.FuelLimitEngSpeedList);
            // setupCurveFuelLimitList loops up to the literal 80, while the axis loop uses the
            // expression 100 − 20, which is also 80. Both therefore run five passes. A change to
            // one loop bound has to be copied to the other, or the two tables end up with
            // different lengths.
            setupCurveFuelLimitList(device.CurveFuelLimitList);

            // The boost curve follows the same rule. BoostAnalogIn is the input axis and
            // CurveBoostLimit holds the limit at each matching ListIndex.
            setupBoostAnalogInList(device.BoostAnalogInList);
            // Both boost loops run i = 0, 25, 50, 75, 100, which gives five points each with
            // ListIndex 0..4. The axis stores i, and the limit table stores 100 at every point.
            setupCurveBoostLimitList(device.CurveBoostLimitList);


            #endregion

            #region "DynamicsItem"
            var dynamicsItem = new DynamicsItem();
            // setupDynamicsSymbols sets the scalar gains. The idle and rated gain tables filled
            // below repeat the scalar 0.1 at each of their five entries, so a freshly built device
            // has flat gain tables.
            setupDynamicsSymbols(dynamicsItem);
            device.ConfigurationItems.Add(dynamicsItem);

            // The gain tables are filled through the device's own list properties, not through
            // dynamicsItem. They are part of the device rather than of a configuration item.
            setupGainPosition1List(device.GainPosition1List);
            // Both position axes hold 0, 25, 50, 75, 100. Each of the four gain tables after them
            // holds five entries, so ListIndex 0..4 lines up across all six lists.
            setupGainPosition2List(device.GainPosition2List);
            setupGainIdle1ListItem(device.GainIdle1List);
            setupGainIdle2ListItem(device.GainIdle2List);
            setupGainRated1ListItem(device.GainRated1List);
            setupGainRated2ListItem(device.GainRated2List);


            #endregion

            #region "AnalogIOItem"
            var analogIOItem = new AnalogIOItem();
            // All float and UInt16 scaling symbols in this item set UseMinMaxLimit. No symbol in
            // the setpoint or control items sets that flag.
            setupAnalogIOSymbols(analogIOItem);
            device.ConfigurationItems.Add(analogIOItem);
            #endregion

            #region "DiscreteIOItem"
            var discreteItem = new DiscreteIOItem();
            // Several flag names set here come back with an Act suffix in AlarmShutdownItem and a
            // Status suffix in the operation item, for example SupplyVoltageHigh, PosError and
            // GovSpeedHigh. Each of these is a separate symbol.
            setupDiscreteIOSymbols(discreteItem);
            device.ConfigurationItems.Add(discreteItem);
            #endregion

            #region "AlarmShutdownItem"
            var alarmShutdownItem = new AlarmShutdownItem();
            // This configuration copy never sets RepeatedlyRead on its symbols. The operation copy
            // below sets the flag to false on each of its symbols.
            setupAlarmShutdownSymbols(alarmShutdownItem);
            device.ConfigurationItems.Add(alarmShutdownItem);
            #endregion

            #region "PositionItem"
            var positionItem = new PositionItem();
            // PositionItem holds the only symbols in this file that set
            // AuthorizationLevelRequired. PGain, IGain, DGain and SpeedLimit also set
            // UseMinMaxLimit.
            setupPositionSymbols(positionItem);
            device.ConfigurationItems.Add(positionItem);
            #endregion


            #region "AutoFindCalItem"
            var autoFindItem = new AutoFindCalItem();
            // AutoFindCalItem is the twelfth and last item appended to ConfigurationItems. Its
            // symbols start at 1, except BitsFrame0, which starts at 0.
            setupAutoFindSymbols(autoFindItem);
            device.ConfigurationItems.Add(autoFindItem);
            #endregion
            
            #region "BelteTraOperationItem"
            // Operation items hold live readings. Most of their symbols set RepeatedlyRead, so
            // they are polled instead of read once.
            var operationItem = new BelteTraOperationItem();
            // The operation item goes into OperationItems, which is a separate collection from
            // ConfigurationItems. None of its live readings is therefore listed among the
            // configuration items.
            setupOperationSymbols(operationItem);
            device.OperationItems.Add(operationItem);

            // This is a second AlarmShutdownItem, distinct from the one in ConfigurationItems. It
            // is set up by its own method, so changing one default does not change the other. For
            // example, FaultLatching is 1 in the configuration copy and 0 here.
            var alarmShutdownOperationItem = new AlarmShutdownItem();
            setupAlarmShutdownOPSymbols(alarmShutdownOperationItem);
            // This alarm copy is appended after the operation item. Each of its symbols sets
            // RepeatedlyRead to false, so a read of repeated values skips all of them.
            device.OperationItems.Add(alarmShutdownOperationItem);
            #endregion

            // The communication links are set last. DefaultPort and DefaultProtocol are chosen
            // from the lists filled inside this call.
            setupCommunication(device);

            // This method creates and opens no channel. CommunicationService builds channels from
            // ProtocolList and PortList when it is asked for the device's channels.
            return device;
        }

        /// <summary>
        /// Registers three protocol and port pairs: Modbus RTU over UART, Modbus over TCP, and CCP
        /// over USB. The first pair added becomes the default.
        /// </summary>
        private static void setupCommunication(BelteTraDevice device)
        {
            // The serial settings are RTU mode, a ReadTimeout of 300, 3 Retries and slave id 1.
            // The IP protocol below repeats these four values, so both Modbus pairs start with the
            // same timing and slave id.
            var modbusSerialProtocol = new ModbusSerialProtocol
            {
                Mode = ModbusMode.RTU,
                ReadTimeout = 300,
                Retries = 3,
                SlaveId = 1
            };
            // The UART uses 8 data bits, no parity and one stop bit on COM5. UartBaudrate and
            // ParityReplace are stored as strings, not numbers.
            var uartPort = new UartPort
            {
                DataBit = DataBit.DataBit8,
                Parity = Parity.None,
                PortName = "COM5",
                StopBit = StopBit.OneStopBit,
                UartBaudrate = "38400",
                ParityReplace = "0"
            };
            // Added first, so it ends up as DefaultProtocol and DefaultPort, and a new device
            // starts on the serial Modbus link. Reordering these calls changes the default.
            AddProtocol(device, modbusSerialProtocol, uartPort);

            // The transport is TCP, while the protocol below still sets Mode to RTU. Both values
            // are kept as written.
            var nicPort = new NicPort { TransportType = IpTransportProtocol.Tcp };

            // RemotePort 502 is the well-known Modbus TCP port. This pair's protocol type differs
            // from the default serial protocol's type, so GetChannels in CommunicationService
            // never selects it alongside the default, whatever its AutoConnect value is.
            var modbusIpProtocol = new ModbusIpProtocol
            {
                Mode = ModbusMode.RTU,
                ReadTimeout = 300,
                Retries = 3,
                SlaveId = 1,
                RemoteAddress = "127.0.0.1",
                RemotePort = 502
            };
            // This second pair sits at index 1 in both lists. Its channel would get ChannelID 1,
            // because CommunicationService uses the list index as the channel id.
            AddProtocol(device, modbusIpProtocol, nicPort);

            // AutoConnect is off for this protocol. The constructor arguments are passed as given.
            var canCcpProtocol = new CanCcpProtocol(1024, 1840, 0, "", "PelreVan8R") { AutoConnect = false };
            // The USB port takes its rate from the UsbBaud value. This pair lands at index 2 of
            // both lists.
            var usbPort = new UsbPort(Baudrate.UsbBaud);
            // GetCcpChannel in CommunicationService finds this protocol as the device's first
            // CanCcpProtocol, at index 2. It creates the channel with ChannelID 2, which resolves
            // the MfcCanCcpChannel registered under the name "2" rather than the shared channel
            // used for ChannelID 0. HasFpga and HasProp come from index 2 of HasFpgaList and
            // HasPropList, or are false when those lists are shorter; this method fills neither
            // list.
            AddProtocol(device, canCcpProtocol, usbPort);

            // First() throws when the list is empty. This is safe here because three pairs were
            // just added.
            device.DefaultPort = device.PortList.First();
            // The protocol at index 0 pairs with the port at index 0, because AddProtocol appends
            // to both lists together.
            device.DefaultProtocol = device.ProtocolList.First();
        }

        /// <summary>
        /// Always adds a protocol and its port as a pair, so ProtocolList and PortList keep equal
        /// length and the same index refers to a matching pair. Adding to only one list would break
        /// that pairing.
        /// </summary>
        private static void AddProtocol(global::LorvoRix.Common.Entities.Device device, global::LorvoRix.Common.Protocol protocol, Port port)
        {
            // The protocol is appended before its port, and both go on the end. The new pair
            // therefore takes index Count − 1 in each list, provided both lists had the same
            // length before the call.
            device.ProtocolList.Add(protocol);
            device.PortList.Add(port);
        }
        #endregion

        #region [Symbols]

        /// <summary>
        /// Sets the two configuration flags. Both start at 0.
        /// </summary>
        public static void setupConfigSymbols(BelteTraConfigurationItem configurationItem)
        {
            #region "BelteTraConfigurationItem"
            // Both configuration flags are bytes with no MinValue or MaxValue, like the other mode
            // and flag symbols in this file.
            configurationItem.PelreVanMode = new Symbol<byte>() { Name = "PelreVanMode", Title = "PelreVanMode", Value = 0};
            configurationItem.CalibrationDone = new Symbol<byte>() { Name = "CalibrationDone", Title = "CalibrationDone", Value = 0};
            #endregion
        }

        /// <summary>
        /// Setpoint defaults. Speeds are kept in 0..4000 and ramp rates in 0..10000.
        /// </summary>
        public static void setupSetPointSymbols(SetPointItem setPointItem)
        {
            #region "Setpoint"
            // SpeedSpMode is the only UInt16 in this item without a range. Every other UInt16 here
            // uses 0..4000.
            setPointItem.SpeedSpMode = new Symbol <UInt16>()
            {
                Name = "SpeedSpMode",
                Title = "SpeedSpMode",
                Value = 0, //SpeedSetpointMode
            };

            // Matches Rated1Setpoint (330). Rated2Setpoint is 400, which equals the default
            // OverspeedThreshold.
            setPointItem.RatedSetPoint = new Symbol<UInt16>()
            {
                Name = "RatedSetPoint",
                Title = "RatedSetPoint",
                Value = 330,
                MinValue = 0,
                MaxValue = 4000,
            };

            // AccRampRate and DecRampRate are floats in 0..10000. The deceleration default of 8 is
            // four times the acceleration default of 2.
            setPointItem.AccRampRate = new Symbol<float>()
            {
                Name = "AccRampRate",
                Title = "AccRampRate",
                Value = 2,
                MinValue = 0,
                MaxValue = 10000
            };

            setPointItem.DecRampRate = new Symbol<float>()
            {
                Name = "DecRampRate",
                Title = "DecRampRate",
                Value = 8,
                MinValue = 0,
                MaxValue = 10000
            };

            // Input selector values are byte codes with no MinValue or MaxValue, so no range is
            // attached to them.
            setPointItem.IdleRatedInput = new Symbol<byte>()
            {
                Name = "IdleRatedInput",
                Title = "IdleRatedInput",
                Value = 2,
            };

            // Idle (220) sits below rated (330). It also lies inside SpeedSetPointRangeLow..High
            // (190..335).
            setPointItem.IdleSetPoint = new Symbol<UInt16>()
            {
                Name = "IdleSetPoint",
                Title = "IdleSetPoint",
                Value = 220,
                MinValue = 0,
                MaxValue = 4000
            };

            // RampToIdle is a byte flag that starts at 0. RampToIdleRate below starts at 2, the
            // same as AccRampRate.
            setPointItem.RampToIdle = new Symbol<byte>()
            {
                Name = "RampToIdle",
                Title = "RampToIdle",
                Value = 0,
            };

            setPointItem.RampToIdleRate = new Symbol<float>()
            {
                Name = "RampToIdleRate",
                Title = "RampToIdleRate",
                Value = 2,
                MinValue = 0,
                MaxValue = 10000
            };

            // Rated1_2Input starts at 2, the same code as IdleRatedInput. Both are byte selectors
            // without a range.
            setPointItem.Rated1_2Input = new Symbol<byte>()
            {
                Name = "Rated1_2Input",
                Title = "Rated1_2Input",
                Value = 2,
            };

            // Rated1Setpoint and Rated2Setpoint share the 0..4000 range of the other speed
            // setpoints. That bound lies well inside what a UInt16 can hold.
            setPointItem.Rated1Setpoint = new Symbol<UInt16>()
            {
                Name = "Rated1Setpoint",
                Title = "Rated1Setpoint",
                Value = 330,
                MinValue = 0,
                MaxValue = 4000
            };

            // Rated2Setpoint starts at 400, which is 70 above Rated1Setpoint.
            setPointItem.Rated2Setpoint = new Symbol<UInt16>()
            {
                Name = "Rated2Setpoint",
                Title = "Rated2Setpoint",
                Value = 400,
                MinValue = 0,
                MaxValue = 4000
            };

            


            #endregion
        }

        /// <summary>
        /// Start, run, stop and governor error defaults. Speeds are in 0..4000 and times in
        /// 0..1000.
        /// </summary>
        public static void setupControlSymbols(ControlItem controlItem)
        {
            #region "Control"

            // RunEnableInput and StartFuelMode both start at 1 and carry no range.
            controlItem.RunEnableInput = new Symbol<byte>()
            {
                Name = "RunEnableInput",
                Title = "RunEnableInput",
                Value = 1
            };

            controlItem.StartFuelMode = new Symbol<byte>()
            {
                Name = "StartFuelMode",
                Title = "StartFuelMode",
                Value = 1
            };

            // StartFuel1 starts at 5 and StartFuel2 at 0. Both are floats kept within 0..100.
            controlItem.StartFuel1 = new Symbol<float>()
            {
                Name = "StartFuel1",
                Title = "StartFuel1",
                Value = 5,
                MinValue = 0,
                MaxValue = 100
            };

            controlItem.StartFuel2 = new Symbol<float>()
            {
                Name = "StartFuel2",
                Title = "StartFuel2",
                Value = 0,
                MinValue = 0,
                MaxValue = 100
            };

            // Start thresholds climb in order: 50 for stage 1, 100 for stage 2, then
            // RunSpeedThreshold at 300. StartSpeedHyst is 5, so stage 1 has a band of 45..50.
            controlItem.StartSpeed1Threshold = new Symbol<UInt16>()
            {
                Name = "StartSpeed1Threshold",
                Title = "StartSpeed1Threshold",
                Value = 50,
                MinValue = 0,
                MaxValue = 4000
            };

            // StartSpeedHyst shares the 0..4000 range of the speed thresholds, although its
            // default is only 5.
            controlItem.StartSpeedHyst = new Symbol<UInt16>()
            {
                Name = "StartSpeedHyst",
                Title = "StartSpeedHyst",
                Value = 5,
                MinValue = 0,
                MaxValue = 4000
            };

            // MaxStartTime starts at 30 in the 0..1000 time range, as do GoverErrLowTime and
            // GoverErrHighTime. StopStateDelay also uses 0..1000, but it is a float.
            controlItem.MaxStartTime = new Symbol<UInt16>()
            {
                Name = "MaxStartTime",
                Title = "MaxStartTime",
                Value = 30,
                MinValue = 0,
                MaxValue = 1000
            };

            // RunSpeedThreshold at 300 equals OffSpeed in the discrete IO item and sits 30 below
            // the default rated setpoint of 330.
            controlItem.RunSpeedThreshold = new Symbol<UInt16>()
            {
                Name = "RunSpeedThreshold",
                Title = "RunSpeedThreshold",
                Value = 300,
                MinValue = 0,
                MaxValue = 4000
            };

            // StartSpeed2Threshold is declared after RunSpeedThreshold, but its value of 100 still
            // falls between StartSpeed1Threshold (50) and RunSpeedThreshold (300). The order of
            // declaration has no effect on the values.
            controlItem.StartSpeed2Threshold = new Symbol<UInt16>()
            {
                Name = "StartSpeed2Threshold",
                Title = "StartSpeed2Threshold",
                Value = 100,
                MinValue = 0,
                MaxValue = 4000
            };

            // ActRampRate is a UInt16 in the 0..10000 rate range, so unlike the float AccRampRate
            // and DecRampRate it cannot hold a fraction.
            controlItem.ActRampRate = new Symbol<UInt16>()
            {
                Name = "ActRampRate",
                Title = "ActRampRate",
                Value = 1,
                MinValue = 0,
                MaxValue = 10000
            };

            // StopSpeedThreshold and StopStateDelay are floats, while the other thresholds in this
            // item are UInt16.
            controlItem.StopSpeedThreshold = new Symbol<float>()
            {
                Name = "StopSpeedThreshold",
                Title = "StopSpeedThreshold",
                Value = 100,
                MinValue = 0,
                MaxValue = 4000
            };

            // StopStateDelay starts at 2. StopSpeedThreshold just above starts at 100, the same
            // value as StartSpeed2Threshold.
            controlItem.StopStateDelay = new Symbol<float>()
            {
                Name = "StopStateDelay",
                Title = "StopStateDelay",
                Value = 2,
                MinValue = 0,
                MaxValue = 1000
            };

            // With rated speed at 330, the governor error band defaults to 150..350. Each side has
            // its own time of 30.
            controlItem.GoverErrLowRange = new Symbol<UInt16>()
            {
                Name = "GoverErrLowRange",
                Title = "GoverErrLowRange",
                Value = 150,
                MinValue = 0,
                MaxValue = 4000
            };

            // GoverErrHighRange at 350 sits 50 below OverspeedThreshold (400).
            controlItem.GoverErrHighRange = new Symbol<UInt16>()
            {
                Name = "GoverErrHighRange",
                Title = "GoverErrHighRange",
                Value = 350,
                MinValue = 0,
                MaxValue = 4000
            };

            // Overspeed at 400 is 70 above the default rated setpoint of 330.
            controlItem.OverspeedThreshold = new Symbol<UInt16>()
            {
                Name = "OverspeedThreshold",
                Title = "OverspeedThreshold",
                Value = 400,
                MinValue = 0,
                MaxValue = 4000
            };

            // The low and high error times both start at 30, the same as MaxStartTime.
            controlItem.GoverErrLowTime = new Symbol<UInt16>()
            {
                Name = "GoverErrLowTime",
                Title = "GoverErrLowTime",
                Value = 30,
                MinValue = 0,
                MaxValue = 1000
            };

            controlItem.GoverErrHighTime = new Symbol<UInt16>()
            {
                Name = "GoverErrHighTime",
                Title = "GoverErrHighTime",
                Value = 30,
                MinValue = 0,
                MaxValue = 1000
            };

            // DeEnergizeOnStop starts at 0. Like the other byte flags here, it has no range.
            controlItem.DeEnergizeOnStop = new Symbol<byte>()
            {
                Name = "DeEnergizeOnStop",
                Title = "DeEnergizeOnStop",
                Value = 0
            };

            #endregion
        }

        /// <summary>
        /// Speed pickup defaults. The filter coefficient is limited to 0..1, with 0.7 as the
        /// default.
        /// </summary>
        public static void setupMpuSymbols(MpuItem mpuItem)
        {
            #region "MpuItem"

            // NoOfCyls starts at 8 and is limited to 0..24, far below the byte limit of 255.
            mpuItem.NoOfCyls = new Symbol<byte>()
            {
                Name = "NoOfCyls",
                Title = "NoOfCyls",
                Value = 8,
                MinValue = 0,
                MaxValue = 24
            };

            // NoOfGearTeethAvg starts at 32 and allows up to 1000, while NoOfTeeth below allows
            // only up to 500.
            mpuItem.NoOfGearTeethAvg = new Symbol<UInt16>()
            {
                Name = "NoOfGearTeethAvg",
                Title = "NoOfGearTeethAvg",
                Value = 32,
                MinValue = 0,
                MaxValue = 1000
            };

            // EngineCycleType is a byte code that starts at 0 and has no range.
            mpuItem.EngineCycleType = new Symbol<byte>()
            {
                Name = "EngineCycleType",
                Title = "EngineCycleType",
                Value = 0,
            };

            mpuItem.NoOfTeeth = new Symbol<UInt16>()
            {
                Name = "NoOfTeeth",
                Title = "NoOfTeeth",
                Value = 100,
                MinValue = 0,
                MaxValue = 500
            };

            // 0 is the default missing-tooth count. The range 0..255 fits in a byte, although the
            // symbol type is UInt16.
            mpuItem.CrankNumMissing = new Symbol<UInt16>()
            {
                Name = "CrankNumMissing",
                Title = "CrankNumMissing",
                Value = 0,
                MinValue = 0,
                MaxValue = 255
            };

            // CrankTolerance starts at 10 within 0..100.
            mpuItem.CrankTolerance = new Symbol<UInt16>()
            {
                Name = "CrankTolerance",
                Title = "CrankTolerance",
                Value = 10,
                MinValue = 0,
                MaxValue = 100
            };

            // 0.7f is the nearest float to 0.7 and not 0.7 exactly, so an equality test against
            // the double 0.7 does not match it.
            mpuItem.SpeedInputLowPassFilter = new Symbol<float>()
            {
                Name = "SpeedInputLowPassFilter",
                Title = "SpeedInputLowPassFilter",
                Value = 0.7f,
                MinValue = 0,
                MaxValue = 1
            };
            #endregion
        }

        /// <summary>
        /// Droop, raise/lower and speed bias defaults.
        /// </summary>
        public static void setupModifiersSymbols(ModifiersItem modifiersItem)
        {
            #region "Modifiers"
            // DroopMode is a byte mode that starts at 1 and has no range.
            modifiersItem.DroopMode = new Symbol<byte>()
            {
                Name = "DroopMode",
                Title = "DroopMode",
                Value = 1,
            };

            // Droop, NoLoad and FullLoad are all kept in 0..100. The defaults are 5, 10 and 100.
            modifiersItem.Droop = new Symbol<float>()
            {
                Name = "Droop",
                Title = "Droop",
                Value = 5,
                MinValue = 0,
                MaxValue = 100
            };

            // NoLoad and FullLoad use the same 0..100 range as Droop.
            modifiersItem.NoLoad = new Symbol<float>()
            {
                Name = "NoLoad",
                Title = "NoLoad",
                Value = 10,
                MinValue = 0,
                MaxValue = 100
            };

            modifiersItem.FullLoad = new Symbol<float>()
            {
                Name = "FullLoad",
                Title = "FullLoad",
                Value = 100,
                MinValue = 0,
                MaxValue = 100
            };

            // The byte input selectors in this file start at values from 1 (RunEnableInput) to 5
            // (AltDynamicsInput). DroopIsochInput shares the value 4 with LowerInput.
            modifiersItem.DroopIsochInput = new Symbol<byte>()
            {
                Name = "DroopIsochInput",
                Title = "DroopIsochInput",
                Value = 4,
            };

            // MaxAnalogueRate is a float that starts at 20 within 0..1000.
            modifiersItem.MaxAnalogueRate = new Symbol<float>()
            {
                Name = "MaxAnalogueRate",
                Title = "MaxAnalogueRate",
                Value = 20,
                MinValue = 0,
                MaxValue = 1000
            };

            // SpeedSetPointBandLimit starts at 5. It is a UInt16 limited to 0..100, which is
            // narrower than the 0..4000 of the speed symbols.
            modifiersItem.SpeedSetPointBandLimit = new Symbol<UInt16>()
            {
                Name = "SpeedSetPointBandLimit",
                Title = "SpeedSetPointBandLimit",
                Value = 5,
                MinValue = 0,
                MaxValue = 100
            };

            // The local range 190..335 has the same bounds as RemoteSpeedSetpointMin..Max below.
            modifiersItem.SpeedSetPointRangeLow = new Symbol<UInt16>()
            {
                Name = "SpeedSetPointRangeLow",
                Title = "SpeedSetPointRangeLow",
                Value = 190,
                MinValue = 0,
                MaxValue = 4000
            };

            // SpeedSetPointRangeHigh at 335 sits 5 above the rated setpoint of 330. The low end,
            // 190, sits 30 below IdleSetPoint (220).
            modifiersItem.SpeedSetPointRangeHigh = new Symbol<UInt16>()
            {
                Name = "SpeedSetPointRangeHigh",
                Title = "SpeedSetPointRangeHigh",
                Value = 335,
                MinValue = 0,
                MaxValue = 4000
            };

            // LowerRate is 2 and RaiseRate is 8. These are the same numbers as AccRampRate and
            // DecRampRate, but in the opposite pairing.
            modifiersItem.LowerRate = new Symbol<float>()
            {
                Name = "LowerRate",
                Title = "LowerRate",
                Value = 2,
                MinValue = 0,
                MaxValue = 1000
            };

            // RaiseRate starts at 8, the same value as DecRampRate, but its range is 0..1000 where
            // the ramp rates use 0..10000.
            modifiersItem.RaiseRate = new Symbol<float>()
            {
                Name = "RaiseRate",
                Title = "RaiseRate",
                Value = 8,
                MinValue = 0,
                MaxValue = 1000
            };

            // BiasMode and SpeedBiasLimitMode are UInt16 modes that start at 1 and have no range.
            // DroopMode in this item is a byte.
            modifiersItem.BiasMode = new Symbol<UInt16>()
            {
                Name = "BiasMode",
                Title = "BiasMode",
                Value = 1,
            };

            modifiersItem.SpeedBiasLimitMode = new Symbol<UInt16>()
            {
                Name = "SpeedBiasLimitMode",
                Title = "SpeedBiasLimitMode",
                Value = 1,
            };

            // RaiseInput starts at 3 and LowerInput at 4. Both are byte selectors without a range.
            modifiersItem.RaiseInput = new Symbol<byte>()
            {
                Name = "RaiseInput",
                Title = "RaiseInput",
                Value = 3,
            };

            modifiersItem.LowerInput = new Symbol<byte>()
            {
                Name = "LowerInput",
                Title = "LowerInput",
                Value = 4,
            };

            // The remote setpoint limits are separate symbols from SpeedSetPointRangeLow and
            // SpeedSetPointRangeHigh. Editing one pair leaves the other pair at 190..335.
            modifiersItem.RemoteSpeedSetpointMin = new Symbol<UInt16>()
            {
                Name = "RemoteSpeedSetpointMin",
                Title = "RemoteSpeedSetpointMin",
                Value = 190,
                MinValue = 0,
                MaxValue = 4000
            };

            modifiersItem.RemoteSpeedSetpointMax = new Symbol<UInt16>()
            {
                Name = "RemoteSpeedSetpointMax",
                Title = "RemoteSpeedSetpointMax",
                Value = 335,
                MinValue = 0,
                MaxValue = 4000
            };

            #endregion
        }

        /// <summary>
        /// Fuel limit defaults. Every limit starts at the 100 ceiling, so no limiting applies until
        /// these are lowered.
        /// </summary>
        public static void setupFuelLimitingSymbols(FuelLimitingItem fuelLimitingItem)
        {
            #region "FuelLimiting"

            fuelLimitingItem.MaxFuelLimit = new Symbol<float>()
            {
                Name = "MaxFuelLimit",
                Title = "MaxFuelLimit",
                Value = 100,
                MinValue = 0,
                MaxValue = 100
            };

            fuelLimitingItem.SteadyStateFuelLimit = new Symbol<float>()
            {
                Name = "SteadyStateFuelLimit",
                Title = "SteadyStateFuelLimit",
                Value = 100,
                MinValue = 0,
                MaxValue = 100
            };

            fuelLimitingItem.TransientFuelLimit = new Symbol<float>()
            {
                Name = "TransientFuelLimit",
                Title = "TransientFuelLimit",
                Value = 100,
                MinValue = 0,
                MaxValue = 100
            };

            // TransientFuelLimitTime starts at 15. It is a UInt16 in 0..10000 and is the only time
            // value in this item.
            fuelLimitingItem.TransientFuelLimitTime = new Symbol<UInt16>()
            {
                Name = "TransientFuelLimitTime",
                Title = "TransientFuelLimitTime",
                Value = 15,
                MinValue = 0,
                MaxValue = 10000
            };

            // RunFuelLimitMode and BoostFuelLimitMode are byte modes that both start at 1.
            fuelLimitingItem.RunFuelLimitMode = new Symbol<byte>()
            {
                Name = "RunFuelLimitMode",
                Title = "RunFuelLimitMode",
                Value = 1,
            };

            fuelLimitingItem.BoostFuelLimitMode = new Symbol<byte>()
            {
                Name = "BoostFuelLimitMode",
                Title = "BoostFuelLimitMode",
                Value = 1,
            };

            #endregion
        }

        /// <summary>
        /// Speed axis of the fuel limit curve. The loop steps i through 0, 20, 40, 60, 80 (the
        /// bound is 100 − 20 = 80), giving five points with the values 200, 220, 240, 260 and 280.
        /// </summary>
        public static void setupFuelLimitEngSpeedList(FuelLimitEngSpeedListItem FuelLimitEngSpeedList)
        {
            // ListIndex counts 0..4 separately from i, because i holds the step value and not the
            // position.
            ushort index = 0;

            // i never reaches 100, so the last speed point is 280, not 300.
            for (int i = 0; i <= (100 - 20); i += 20)
            {
                // All five entries share the Name FuelLimitEngSpeed, and Title appends the index.
                // For example, FuelLimitEngSpeed(3) is the fourth point, with i = 60 and a value
                // of 260.
                FuelLimitEngSpeedList.FuelLimitEngSpeedItems.Add(new FuelLimitEngSpeedItem
                {
                    FuelLimitEngSpeed = new Symbol<float>
                    {
                        Name = "FuelLimitEngSpeed",
                        Title = string.Format("FuelLimitEngSpeed({0})", index),
                        Value = 200f + i,
                        MinValue = 0f,
                        MaxValue = 4000f,
                        ListIndex = index
                    }
                });
                // index is a ushort. Five increments take it from 0 to 5, well inside its range.
                index++;
            }
        }

        /// <summary>
        /// Fuel limit values for the five speed points. All five are 100, so the curve starts flat
        /// at full fuel.
        /// </summary>
        public static void setupCurveFuelLimitList(CurveFuelLimitListItem CurveFuelLimitList)
        {
            ushort index = 0;

            // i runs 0, 20, 40, 60, 80, only to count five passes. The stored value does not
            // depend on it.
            for (int i = 0; i <= 80; i += 20)
            {
                // Each entry is a new CurveFuelLimitItem wrapping one Symbol<float> in 0..100.
                // Entries are appended, so a list that already holds points grows past five and
                // loses its one-to-one pairing with the speed axis.
                CurveFuelLimitList.CurveFuelLimitListItems.Add(new CurveFuelLimitItem
                {
                    CurveFuelLimit = new Symbol<float>
                    {
                        Name = "CurveFuelLimit",
                        Title = string.Format("CurveFuelLimit({0})", index),
                        Value = 100f,
                        MinValue = 0f,
                        MaxValue = 100f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Boost input axis. i runs 0, 25, 50, 75, 100 and is stored directly, so the five points
        /// evenly cover 0..100.
        /// </summary>
        public static void setupBoostAnalogInList(BoostAnalogInListItem BoostAnalogInList)
        {
            ushort index = 0;

            // Steps of 25 from 0 reach 100 exactly, so the inclusive bound gives five passes: 0,
            // 25, 50, 75, 100.
            for (int i = 0; i <= 100; i += 25)
            {
                // Value = i converts the int loop counter to float. ListIndex 2, for example,
                // holds 50f.
                BoostAnalogInList.BoostAnalogInListItems.Add(new BoostAnalogInItem
                {
                    BoostAnalogIn = new Symbol<float>
                    {
                        Name = "BoostAnalogIn",
                        Title = string.Format("BoostAnalogIn({0})", index),
                        Value = i,
                        MinValue = 0f,
                        MaxValue = 100f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Boost limit values. There are five entries, all 100, paired by ListIndex with the boost
        /// input axis.
        /// </summary>
        public static void setupCurveBoostLimitList(CurveBoostLimitListItem CurveBoostLimitList)
        {
            ushort index = 0;

            // This loop uses the same bounds as the boost axis loop, but only to count five
            // passes. i is not stored.
            for (int i = 0; i <= 100; i += 25)
            {
                // The value 100 is an int literal converted to float, as are MinValue 0 and
                // MaxValue 100.
                CurveBoostLimitList.CurveBoostLimitListItems.Add(new CurveBoostLimitItem
                {
                    CurveBoostLimit = new Symbol<float>
                    {
                        Name = "CurveBoostLimit",
                        Title = string.Format("CurveBoostLimit({0})", index),
                        Value = 100,
                        MinValue = 0,
                        MaxValue = 100,
                        ListIndex = index
                    }
                });
                index++;
            }

        }

        /// <summary>
        /// Two sets of dynamics: the plain names and the ones ending in 2. Their defaults are
        /// identical, so switching between the sets changes nothing until one of them is edited.
        /// </summary>
        public static void setupDynamicsSymbols(DynamicsItem dynamicsItem)
        {
            #region "Dynamics"

            // DynamicsType starts at 1 and AltDynamicsInput at 5. Both are byte codes without a
            // range.
            dynamicsItem.DynamicsType = new Symbol<byte>()
            {
                Name = "DynamicsType",
                Title = "DynamicsType",
                Value = 1,
            };

            dynamicsItem.AltDynamicsInput = new Symbol<byte>()
            {
                Name = "AltDynamicsInput",
                Title = "AltDynamicsInput",
                Value = 5,
            };

            // Switching delays in each direction, both 1, with the range 0..10000.
            dynamicsItem.DelaySw1To2 = new Symbol<float>()
            {
                Name = "DelaySw1To2",
                Title = "DelaySw1To2",
                Value = 1,
                MinValue = 0,
                MaxValue = 10000
            };

            dynamicsItem.DelaySw2To1 = new Symbol<float>()
            {
                Name = "DelaySw2To1",
                Title = "DelaySw2To1",
                Value = 1,
                MinValue = 0,
                MaxValue = 10000
            };

            // GainWindow starts at 10 and uses the 0..4000 speed range. The float gains below use
            // 0..20.
            dynamicsItem.GainWindow = new Symbol<UInt16>()
            {
                Name = "GainWindow",
                Title = "GainWindow",
                Value = 10,
                MinValue = 0,
                MaxValue = 4000
            };

            // The first set is Integral 0.4, Derivative 0, GainRatio 1.2, RatedGain 0.1 and
            // IdleGain 0.1, each a float limited to 0..20.
            dynamicsItem.Integral = new Symbol<float>()
            {
                Name = "Integral",
                Title = "Integral",
                Value = 0.4f,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.Derivative = new Symbol<float>()
            {
                Name = "Derivative",
                Title = "Derivative",
                Value = 0,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.GainRatio = new Symbol<float>()
            {
                Name = "GainRatio",
                Title = "GainRatio",
                Value = 1.2f,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.RatedGain = new Symbol<float>()
            {
                Name = "RatedGain",
                Title = "RatedGain",
                Value = 0.1f,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.IdleGain = new Symbol<float>()
            {
                Name = "IdleGain",
                Title = "IdleGain",
                Value = 0.1f,
                MinValue = 0,
                MaxValue = 20
            };

            // The second set starts here and repeats the first set's values one for one. A change
            // to a first-set default has to be made here too if the two sets are to stay equal.
            dynamicsItem.GainWindow2 = new Symbol<UInt16>()
            {
                Name = "GainWindow2",
                Title = "GainWindow2",
                Value = 10,
                MinValue = 0,
                MaxValue = 4000
            };

            dynamicsItem.Integral2 = new Symbol<float>()
            {
                Name = "Integral2",
                Title = "Integral2",
                Value = 0.4f,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.Derivative2 = new Symbol<float>()
            {
                Name = "Derivative2",
                Title = "Derivative2",
                Value = 0,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.GainRatio2 = new Symbol<float>()
            {
                Name = "GainRatio2",
                Title = "GainRatio2",
                Value = 1.2f,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.RatedGain2 = new Symbol<float>()
            {
                Name = "RatedGain2",
                Title = "RatedGain2",
                Value = 0.1f,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.IdleGain2 = new Symbol<float>()
            {
                Name = "IdleGain2",
                Title = "IdleGain2",
                Value = 0.1f,
                MinValue = 0,
                MaxValue = 20
            };

            // The misspelled names are kept as they stand, because Name is the key of the symbol.
            dynamicsItem.Dynamcis1Config = new Symbol<byte>()
            {
                Name = "Dynamcis1Config",
                Title = "Dynamcis1Config",
                Value = 1,
            };

            dynamicsItem.Dynamcis2Config = new Symbol<byte>()
            {
                Name = "Dynamcis2Config",
                Title = "Dynamcis2Config",
                Value = 1,
            };

            // CommonGain and CommonGain2 both start at 1 within 0..20. Like the two config bytes
            // above, there is one for each set.
            dynamicsItem.CommonGain = new Symbol<float>()
            {
                Name = "CommonGain",
                Title = "CommonGain",
                Value = 1,
                MinValue = 0,
                MaxValue = 20
            };

            dynamicsItem.CommonGain2 = new Symbol<float>()
            {
                Name = "CommonGain2",
                Title = "CommonGain2",
                Value = 1,
                MinValue = 0,
                MaxValue = 20
            };

            #endregion
        }

        /// <summary>
        /// Position axis of the first gain table: 0, 25, 50, 75, 100 at ListIndex 0..4. It pairs
        /// with the five entries of the matching gain lists.
        /// </summary>
        public static void setupGainPosition1List(GainPosition1ListItem GainPosition1List)
        {
            ushort index = 0;

            // This is the same five-pass loop as the boost axis. Value = 0 + i stores 0, 25, 50,
            // 75 and 100 as floats.
            for (int i = 0; i <= 100; i += 25)
            {
                // The Name repeats across all five entries, so ListIndex and the indexed Title
                // tell them apart. GainPosition1(4), for example, holds 100.
                GainPosition1List.GainPosition1Items.Add(new GainPosition1Item
                {
                    GainPosition1 = new Symbol<float>
                    {
                        Name = "GainPosition1",
                        Title = string.Format("GainPosition1({0})", index),
                        Value = 0 + i,
                        MinValue = 0f,
                        MaxValue = 100f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Same axis as GainPosition1, five points from 0 to 100 in steps of 25.
        /// </summary>
        public static void setupGainPosition2List(GainPosition2ListItem GainPosition2List)
        {
            ushort index = 0;

            for (int i = 0; i <= 100; i += 25)
            {
                // This list is filled separately from GainPosition1, so the two axes are distinct
                // symbols even though their values match.
                GainPosition2List.GainPosition2Items.Add(new GainPosition2Item
                {
                    GainPosition2 = new Symbol<float>
                    {
                        Name = "GainPosition2",
                        Title = string.Format("GainPosition2({0})", index),
                        Value = 0 + i,
                        MinValue = 0f,
                        MaxValue = 100f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Five idle gains of 0.1, matching the IdleGain default. The count of five matches the
        /// position axes.
        /// </summary>
        public static void setupGainIdle1ListItem(GainIdle1ListItem GainIdle1List)
        {
            ushort index = 0;

            // Unlike the position loops, this loop counts i from 0 to 4 directly, so i and index
            // run in step.
            for (int i = 0; i < 5; i++)
            {
                // Each entry holds 0.1f within 0..20, the range used for the scalar gains in
                // DynamicsItem.
                GainIdle1List.GainIdle1Items.Add(new GainIdle1Item
                {
                    GainIdle1 = new Symbol<float>
                    {
                        Name = "GainIdle1",
                        Title = string.Format("GainIdle1({0})", index),
                        Value = 0.1f,
                        MinValue = 0f,
                        MaxValue = 20f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Second idle gain table, five entries of 0.1.
        /// </summary>
        public static void setupGainIdle2ListItem(GainIdle2ListItem GainIdle2List)
        {
            ushort index = 0;

            for (int i = 0; i < 5; i++)
            {
                // This second idle table is built the same way as the first, but with its own Name
                // and Title, GainIdle2(0) to GainIdle2(4).
                GainIdle2List.GainIdle2Items.Add(new GainIdle2Item
                {
                    GainIdle2 = new Symbol<float>
                    {
                        Name = "GainIdle2",
                        Title = string.Format("GainIdle2({0})", index),
                        Value = 0.1f,
                        MinValue = 0f,
                        MaxValue = 20f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Five rated gains of 0.1, matching the RatedGain default.
        /// </summary>
        public static void setupGainRated1ListItem(GainRated1ListItem GainRated1List)
        {
            ushort index = 0;

            // This is the same five-pass loop as the idle tables, and all five values are 0.1f.
            for (int i = 0; i < 5; i++)
            {
                GainRated1List.GainRated1Items.Add(new GainRated1Item
                {
                    GainRated1 = new Symbol<float>
                    {
                        Name = "GainRated1",
                        Title = string.Format("GainRated1({0})", index),
                        Value = 0.1f,
                        MinValue = 0f,
                        MaxValue = 20f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Second rated gain table, five entries of 0.1.
        /// </summary>
        public static void setupGainRated2ListItem(GainRated2ListItem GainRated2List)
        {
            ushort index = 0;

            for (int i = 0; i < 5; i++)
            {
                // This is the last gain table filled by Create. Its five entries complete the six
                // lists that share ListIndex 0..4.
                GainRated2List.GainRated2Items.Add(new GainRated2Item
                {
                    GainRated2 = new Symbol<float>
                    {
                        Name = "GainRated2",
                        Title = string.Format("GainRated2({0})", index),
                        Value = 0.1f,
                        MinValue = 0f,
                        MaxValue = 20f,
                        ListIndex = index
                    }
                });
                index++;
            }
        }

        /// <summary>
        /// Analog input and output defaults. UseMinMaxLimit is set on the voltage, current and
        /// speed scaling symbols.
        /// </summary>
        public static void setupAnalogIOSymbols(AnalogIOItem analogIOItem)
        {
            // This AnalogInConfig is a separate symbol from the two AlarmShutdownItem symbols with
            // the same name. All three start at 1.
            analogIOItem.AnalogInConfig = new Symbol<byte>
            {
                Name = "AnalogInConfig",
                Title = "AnalogInConfig",
                Value = 1
            };

            // Input span 0.5..4.5 within 0..5. The diagnostic limits of 0.2 and 4.8 sit 0.3
            // outside the span on each side.
            analogIOItem.VoltageMin = new Symbol<float>
            {
                Name = "VoltageMin",
                Title = "VoltageMin",
                Value = 0.5f,
                MinValue = 0.0f,
                MaxValue = 5.0f,
                UseMinMaxLimit = true
            };

            // VoltageMax at 4.5 sits 0.5 below the 5.0 bound, just as VoltageMin sits 0.5 above 0.
            analogIOItem.VoltageMax = new Symbol<float>
            {
                Name = "VoltageMax",
                Title = "VoltageMax",
                Value = 4.5f,
                MinValue = 0.0f,
                MaxValue = 5.0f,
                UseMinMaxLimit = true
            };
            // Current span 4..20 within 0..25. The diagnostic limits of 2 and 22 sit 2 outside the
            // span on each side.
            analogIOItem.CurrentMin = new Symbol<float>()
            {
                Name = "CurrentMin",
                Title = "CurrentMin",
                Value = 4.0f,
                MinValue = 0,
                MaxValue = 25,
                UseMinMaxLimit = true
            };
            analogIOItem.CurrentMax = new Symbol<float>()
            {
                Name = "CurrentMax",
                Title = "CurrentMax",
                Value = 20,
                MinValue = 0,
                MaxValue = 25,
                UseMinMaxLimit = true
            };

            // VoltDiagMin and VoltDiagMax share the 0..5 range of the voltage span.
            analogIOItem.VoltDiagMin = new Symbol<float>()
            {
                Name = "VoltDiagMin",
                Title = "VoltDiagMin",
                Value = 0.2f,
                MinValue = 0,
                MaxValue = 5,
                UseMinMaxLimit = true
            };
            analogIOItem.VoltDiagMax = new Symbol<float>()
            {
                Name = "VoltDiagMax",
                Title = "VoltDiagMax",
                Value = 4.8f,
                MinValue = 0,
                MaxValue = 5,
                UseMinMaxLimit = true
            };
            // CurrDiagMin and CurrDiagMax share the 0..25 range of the current span.
            analogIOItem.CurrDiagMin = new Symbol<float>()
            {
                Name = "CurrDiagMin",
                Title = "CurrDiagMin",
                Value = 2,
                MinValue = 0,
                MaxValue = 25,
                UseMinMaxLimit = true
            };
            analogIOItem.CurrDiagMax = new Symbol<float>()
            {
                Name = "CurrDiagMax",
                Title = "CurrDiagMax",
                Value = 22,
                MinValue = 0,
                MaxValue = 25,
                UseMinMaxLimit = true
            };
            // CurrOutpMin and CurrOutpMax start at the two ends of their 0..100 range.
            analogIOItem.CurrOutpMin = new Symbol<float>()
            {
                Name = "CurrOutpMin",
                Title = "CurrOutpMin",
                Value = 0,
                MinValue = 0,
                MaxValue = 100,
                UseMinMaxLimit = true
            };
            analogIOItem.CurrOutpMax = new Symbol<float>()
            {
                Name = "CurrOutpMax",
                Title = "CurrOutpMax",
                Value = 100,
                MinValue = 0,
                MaxValue = 100,
                UseMinMaxLimit = true
            };
            // AnalogOutput selects among 0..3 and defaults to 1.
            analogIOItem.AnalogOutput = new Symbol<int>() { Name = "AnalogOutput", Title = "AnalogOutput", Value = 1, MinValue = 0, MaxValue = 3 };
            // PosMin and PosMax are ints, and unlike the float scaling symbols around them they do
            // not set UseMinMaxLimit.
            analogIOItem.PosMin = new Symbol<int>() { Name = "PosMin", Title = "PosMin", Value = 26118, MinValue = 0, MaxValue = 5 };
            analogIOItem.PosMax = new Symbol<int>() { Name = "PosMax", Title = "PosMax", Value = 36610, MinValue = 95, MaxValue = 100 };
            // Output current scaling 4..20, matching the input current span.
            analogIOItem.OutpCurrMin = new Symbol<float>() { Name = "OutpCurrMin", Title = "OutpCurrMin", Value =  4, MinValue = 0, MaxValue = 25, UseMinMaxLimit = true };
            analogIOItem.OutpCurrMax = new Symbol<float>() { Name = "OutpCurrMax", Title = "OutpCurrMax", Value = 20, MinValue = 0, MaxValue = 25, UseMinMaxLimit = true };
            // Output speed scaling 0..400. The upper end equals the default OverspeedThreshold.
            analogIOItem.SpeedMin = new Symbol<UInt16>() { Name = "SpeedMin", Title = "SpeedMin", Value = 0, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
            analogIOItem.SpeedMax = new Symbol<UInt16>() { Name = "SpeedMax", Title = "SpeedMax", Value = 400, MinValue = 0, MaxValue = 4000, UseMinMaxLimit = true };
        }

        /// <summary>
        /// Discrete input and output defaults. All five inputs start with polarity 1 and switch 1.
        /// The output source flags all start at 0.
        /// </summary>
        public static void setupDiscreteIOSymbols(DiscreteIOItem discreteItem)
        {
            // Each of the five inputs gets a byte polarity flag that starts at 1 and has no range.
            discreteItem.DigIn1Polarity = new Symbol<byte>()
            {
                Name = "DigIn1Polarity",
                Title = "DigIn1Polarity",
                Value = 1
            };

            discreteItem.DigIn2Polarity = new Symbol<byte>()
            {
                Name = "DigIn2Polarity",
                Title = "DigIn2Polarity",
                Value = 1
            };

            discreteItem.DigIn3Polarity = new Symbol<byte>()
            {
                Name = "DigIn3Polarity",
                Title = "DigIn3Polarity",
                Value = 1
            };

            discreteItem.DigIn4Polarity = new Symbol<byte>()
            {
                Name = "DigIn4Polarity",
                Title = "DigIn4Polarity",
                Value = 1
            };

            discreteItem.DigIn5Polarity = new Symbol<byte>()
            {
                Name = "DigIn5Polarity",
                Title = "DigIn5Polarity",
                Value = 1
            };

            // The switch bytes follow the same pattern, one per input, each starting at 1.
            discreteItem.DigIn1Switch = new Symbol<byte>()
            {
                Name = "DigIn1Switch",
                Title = "DigIn1Switch",
                Value = 1,
            };

            discreteItem.DigIn2Switch = new Symbol<byte>()
            {
                Name = "DigIn2Switch",
                Title = "DigIn2Switch",
                Value = 1,
            };

            discreteItem.DigIn3Switch = new Symbol<byte>()
            {
                Name = "DigIn3Switch",
                Title = "DigIn3Switch",
                Value = 1,
            };

            discreteItem.DigIn4Switch = new Symbol<byte>()
            {
                Name = "DigIn4Switch",
                Title = "DigIn4Switch",
                Value = 1,
            };

            discreteItem.DigIn5Switch = new Symbol<byte>()
            {
                Name = "DigIn5Switch",
                Title = "DigIn5Switch",
                Value = 1,
            };

            // DigOutPosLogic and DigOutMode both start at 0.
            discreteItem.DigOutPosLogic = new Symbol<byte>()
            {
                Name = "DigOutPosLogic",
                Title = "DigOutPosLogic",
                Value = 0
            };

            discreteItem.DigOutMode = new Symbol<byte>()
            {
                Name = "DigOutMode",
                Title = "DigOutMode",
                Value = 0
            };

            // OnSpeed (320) is above OffSpeed (300), which gives a 20-wide band between switching
            // on and switching off.
            discreteItem.OnSpeed = new Symbol<float>()
            {
                Name = "OnSpeed",
                Title = "OnSpeed",
                Value = 320,
                MinValue = 0,
                MaxValue = 4000
            };

            // OffSpeed at 300 equals RunSpeedThreshold in the control item.
            discreteItem.OffSpeed = new Symbol<float>()
            {
                Name = "OffSpeed",
                Title = "OffSpeed",
                Value = 300,
                MinValue = 0,
                MaxValue = 4000
            };

            // From here to the end of the method, each byte flag names a condition and starts at
            // 0. Several names appear again elsewhere, for example PowerUpReset as PowerUpResetAct
            // in AlarmShutdownItem and PowerUpResetStatus in the operation item.
            discreteItem.PowerUpReset = new Symbol<byte>()
            {
                Name = "PowerUpReset",
                Title = "PowerUpReset",
                Value = 0
            };

            discreteItem.WatchdogReset = new Symbol<byte>()
            {
                Name = "WatchdogReset",
                Title = "WatchdogReset",
                Value = 0
            };

            discreteItem.AnalogInpHigh = new Symbol<byte>()
            {
                Name = "AnalogInpHigh",
                Title = "AnalogInpHigh",
                Value = 0
            };

            discreteItem.AnalogInpLow = new Symbol<byte>()
            {
                Name = "AnalogInpLow",
                Title = "AnalogInpLow",
                Value = 0
            };

            discreteItem.SupplyVoltageHigh = new Symbol<byte>()
            {
                Name = "SupplyVoltageHigh",
                Title = "SupplyVoltageHigh",
                Value = 0
            };

            discreteItem.SupplyVoltageLow = new Symbol<byte>()
            {
                Name = "SupplyVoltageLow",
                Title = "SupplyVoltageLow",
                Value = 0
            };

            discreteItem.EcuTempHigh = new Symbol<byte>()
            {
                Name = "EcuTempHigh",
                Title = "EcuTempHigh",
                Value = 0
            };

            discreteItem.EcuTempLow = new Symbol<byte>()
            {
                Name = "EcuTempLow",
                Title = "EcuTempLow",
                Value = 0
            };

            discreteItem.PosSensError = new Symbol<byte>()
            {
                Name = "PosSensError",
                Title = "PosSensError",
                Value = 0
            };

            discreteItem.PosError = new Symbol<byte>()
            {
                Name = "PosError",
                Title = "PosError",
                Value = 0
            };

            // Alarm and Shutdown are plain byte flags that start at 0, like the condition flags
            // around them.
            discreteItem.Alarm = new Symbol<byte>()
            {
                Name = "Alarm",
                Title = "Alarm",
                Value = 0
            };

            discreteItem.Shutdown = new Symbol<byte>()
            {
                Name = "Shutdown",
                Title = "Shutdown",
                Value = 0
            };

            discreteItem.SpeedSensorFailed = new Symbol<byte>()
            {
                Name = "SpeedSensorFailed",
                Title = "SpeedSensorFailed",
                Value = 0
            };

            discreteItem.Overspeed = new Symbol<byte>()
            {
                Name = "Overspeed",
                Title = "Overspeed",
                Value = 0
            };

            discreteItem.GovSpeedHigh = new Symbol<byte>()
            {
                Name = "GovSpeedHigh",
                Title = "GovSpeedHigh",
                Value = 0
            };

            discreteItem.GovSpeedLow = new Symbol<byte>()
            {
                Name = "GovSpeedLow",
                Title = "GovSpeedLow",
                Value = 0
            };

            // MaxStartTimeFlt is the last flag. AlarmShutdownItem has no action symbol with this
            // stem.
            discreteItem.MaxStartTimeFlt = new Symbol<byte>()
            {
                Name = "MaxStartTimeFlt",
                Title = "MaxStartTimeFlt",
                Value = 0
            };
        }

        /// <summary>
        /// Alarm or shutdown action for each fault. Every action starts at 0 and FaultLatching
        /// starts at 1.
        /// </summary>
        public static void setupAlarmShutdownSymbols(AlarmShutdownItem alarmShutdownItem)
        {
            // Each action byte starts at 0 and sets neither a range nor RepeatedlyRead.
            alarmShutdownItem.PowerUpResetAct = new Symbol<byte>()
            {
                Name = "PowerUpResetAct",
                Title = "PowerUpResetAct",
                Value = 0,

            };

            alarmShutdownItem.AnalogInpHighAct = new Symbol<byte>()
            {
                Name = "AnalogInpHighAct",
                Title = "AnalogInpHighAct",
                Value = 0,

            };

            alarmShutdownItem.AnalogInpLowAct = new Symbol<byte>()
            {
                Name = "AnalogInpLowAct",
                Title = "AnalogInpLowAct",
                Value = 0,

            };

            alarmShutdownItem.SupplyVoltageHighAct = new Symbol<byte>()
            {
                Name = "SupplyVoltageHighAct",
                Title = "SupplyVoltageHighAct",
                Value = 0,

            };

            alarmShutdownItem.SupplyVoltageLowAct = new Symbol<byte>()
            {
                Name = "SupplyVoltageLowAct",
                Title = "SupplyVoltageLowAct",
                Value = 0,

            };

            alarmShutdownItem.EcuTempHighAct = new Symbol<byte>()
            {
                Name = "EcuTempHighAct",
                Title = "EcuTempHighAct",
                Value = 0,

            };

            alarmShutdownItem.EcuTempLowAct = new Symbol<byte>()
            {
                Name = "EcuTempLowAct",
                Title = "EcuTempLowAct",
                Value = 0,

            };

            alarmShutdownItem.PosErrorAct = new Symbol<byte>()
            {
                Name = "PosErrorAct",
                Title = "PosErrorAct",
                Value = 0,

            };

            alarmShutdownItem.GovSpeedHighAct = new Symbol<byte>()
            {
                Name = "GovSpeedHighAct",
                Title = "GovSpeedHighAct",
                Value = 0,

            };
            alarmShutdownItem.GovSpeedLowAct = new Symbol<byte>()
            {
                Name = "GovSpeedLowAct",
                Title = "GovSpeedLowAct",
                Value = 0,

            };
            // CrankSynchFaultData has no Act suffix, but it sits among the action symbols and
            // starts at 0 like them.
            alarmShutdownItem.CrankSynchFaultData = new Symbol<byte>()
            {
                Name = "CrankSynchFaultData",
                Title = "CrankSynchFaultData",
                Value = 0,

            };

            alarmShutdownItem.FaultLatching = new Symbol<byte>()
            {
                Name = "FaultLatching",
                Title = "FaultLatching",
                Value = 1
            };

            // AnalogInConfig appears here as well as in AnalogIOItem. Both default to 1 but are
            // separate symbols.
            alarmShutdownItem.AnalogInConfig = new Symbol<byte>
            {
                Name = "AnalogInConfig",
                Title = "AnalogInConfig",
                Value = 1
            };
        }

        /// <summary>
        /// Position loop defaults. All start at 0.
        /// </summary>
        public static void setupPositionSymbols(PositionItem positionItem)
        {
            #region "Position"

            // InertiaSettings is an int, and FrictionSetting and ErrorDelay are floats. None of
            // the first four position symbols sets a range.
            positionItem.InertiaSettings = new Symbol<int>()
            {
                Name = "InertiaSettings",
                Title = "InertiaSettings",
                Value = 0,

            };

            positionItem.FrictionSetting = new Symbol<float>()
            {
                Name = "FrictionSetting",
                Title = "FrictionSetting",
                Value = 0,

            };

            positionItem.ErrorDelay = new Symbol<float>()
            {
                Name = "ErrorDelay",
                Title = "ErrorDelay",
                Value = 0,

            };

            positionItem.ErrorMax = new Symbol<int>()
            {
                Name = "ErrorMax",
                Title = "ErrorMax",
                Value = 0,
            };

            // Offset1 needs Level_3 authorization and OperatingAngle needs Level_1. The other
            // position symbols set no level.
            positionItem.Offset1 = new Symbol<int>()
            {
                Name = "Offset1",
                Title = "Offset1",
                Value = 0,
                AuthorizationLevelRequired = AuthorizationLevel.Expert
            };

            positionItem.OperatingAngle = new Symbol<int>()
            {
                Name = "OperatingAngle",
                Title = "OperatingAngle",
                Value = 0,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // PGain, IGain and DGain share the symmetric range −16384..16384, and each one sets
            // UseMinMaxLimit.
            positionItem.PGain = new Symbol<int>()
            {
                Name = "PGain",
                Title = "PGain",
                Value = 0,
                MinValue = -16384,
                MaxValue = 16384,
                UseMinMaxLimit = true,
            };

            positionItem.IGain = new Symbol<int>()
            {
                Name = "IGain",
                Title = "IGain",
                Value = 0,
                MinValue = -16384,
                MaxValue = 16384,
                UseMinMaxLimit = true,
            };

            positionItem.DGain = new Symbol<int>()
            {
                Name = "DGain",
                Title = "DGain",
                Value = 0,
                MinValue = -16384,
                MaxValue = 16384,
                UseMinMaxLimit = true,
            };
           
            // The range is not symmetric: −29491..16383.
            positionItem.SpeedLimit = new Symbol<int>()
            {
                Name = "SpeedLimit",
                Title = "SpeedLimit",
                Value = 0,
                MinValue = -29491,
                MaxValue = 16383,
                UseMinMaxLimit = true
            };

            // TorqueLimit and OverCurrentTh have no range and do not set UseMinMaxLimit, unlike
            // SpeedLimit above.
            positionItem.TorqueLimit = new Symbol<int>()
            {
                Name = "TorqueLimit",
                Title = "TorqueLimit",
                Value = 0,
            };

            positionItem.OverCurrentTh = new Symbol<int>()
            {
                Name = "OverCurrentTh",
                Title = "OverCurrentTh",
                Value = 0,
            };

            #endregion
        }

        /// <summary>
        /// Calibration command and status flags. All start at 1 except BitsFrame0, which starts at
        /// 0.
        /// </summary>
        public static void setupAutoFindSymbols(AutoFindCalItem autoFindItem)
        {
            #region "AutoFindCalItem"
            
            autoFindItem.ManualModeSelected = new Symbol<byte>()
            {
                Name = "ManualModeSelected",
                Title = "ManualModeSelected",
                Value = 1
            };

            autoFindItem.BitsFrame0 = new Symbol<byte>()
            {
                Name = "BitsFrame0",
                Title = "BitsFrame0",
                Value = 0
            };

            // EnterCalMode, CalMode, StartAutoCalMode, ExitCalMode and CatchCalMode are separate
            // byte symbols, each starting at 1.
            autoFindItem.EnterCalMode = new Symbol<byte>()
            {
                Name = "EnterCalMode",
                Title = "EnterCalMode",
                Value = 1,
            };

            autoFindItem.CalMode = new Symbol<byte>()
            {
                Name = "CalMode",
                Title = "CalMode",
                Value = 1,
            };

            autoFindItem.StartAutoCalMode = new Symbol<byte>()
            {
                Name = "StartAutoCalMode",
                Title = "StartAutoCalMode",
                Value = 1,
            };

            autoFindItem.ExitCalMode = new Symbol<byte>()
            {
                Name = "ExitCalMode",
                Title = "ExitCalMode",
                Value = 1,
            };

            autoFindItem.CatchCalMode = new Symbol<byte>()
            {
                Name = "CatchCalMode",
                Title = "CatchCalMode",
                Value = 1,
            };

            // CalibStatus and ManualCalDone also start at 1, while CalibrationDone in the
            // configuration item starts at 0.
            autoFindItem.CalibStatus = new Symbol<byte>()
            {
                Name = "CalibStatus",
                Title = "CalibStatus",
                Value = 1,
            };

            autoFindItem.ManualCalDone = new Symbol<byte>
            {
                Name = "ManualCalDone",
                Title = "ManualCalDone",
                Value = 1,
            };
            #endregion
        }
        
        /// <summary>
        /// Live readings. Almost all are polled, but MpuVrms, SpeedVoltage and EstCurrent set
        /// RepeatedlyRead to false and are not polled.
        /// </summary>
        public static void setupOperationSymbols(BelteTraOperationItem operationItem)
        {
            #region "BelteTraOperationItem"

            // −25 is only the placeholder shown before the first read. BoostInput starts from the
            // same value.
            operationItem.AnalogInput = new Symbol<float>()
            {
                Name = "AnalogInput",
                Title = "AnalogInput",
                Value = (float)-25.0,
                RepeatedlyRead = true,
            };

            // The input-state bytes start at 0 and are polled.
            operationItem.RaiseInputOp = new Symbol<byte>()
            {
                Name = "RaiseInputOp",
                Title = "RaiseInputOp",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.LowerInputOp = new Symbol<byte>()
            {
                Name = "LowerInputOp",
                Title = "LowerInputOp",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.RunEnableOp = new Symbol<byte>()
            {
                Name = "RunEnableOp",
                Title = "RunEnableOp",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.IdleRatedOp = new Symbol<byte>()
            {
                Name = "IdleRatedOp",
                Title = "IdleRatedOp",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.Rated1_2 = new Symbol<byte>()
            {
                Name = "Rated1_2",
                Title = "Rated1_2",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.IsoDroop = new Symbol<byte>()
            {
                Name = "IsoDroop",
                Title = "IsoDroop",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.AltDynamics = new Symbol<byte>()
            {
                Name = "AltDynamics",
                Title = "AltDynamics",
                Value = 0,
                RepeatedlyRead = true,
            };
            
            // MpuVrms starts at 2.3 and MpuHz at 1.6. MpuHz is polled and MpuVrms is not.
            operationItem.MpuVrms = new Symbol<float>()
            {
                Name = "MpuVrms",
                Title = "MpuVrms",
                Value = (float)2.3,
                RepeatedlyRead = false,
            };

            operationItem.MpuHz = new Symbol<float>()
            {
                Name = "MpuHz",
                Title = "MpuHz",
                Value = (float)1.6,
                RepeatedlyRead = true,
            };

            // SetpointMode is an int, not a byte like the input states before it.
            operationItem.SetpointMode = new Symbol<int>
            {
                Name = "SetpointMode",
                Title = "SetpointMode",
                Value = 0,
                RepeatedlyRead = true
            };
            
            operationItem.TargetSetpoint = new Symbol<float>()
            {
                Name = "TargetSetpoint",
                Title = "TargetSetpoint",
                Value = (float)0.0,
                RepeatedlyRead = true,
            };
            
            operationItem.BoostInput = new Symbol<float>()
            {
                Name = "BoostInput",
                Title = "BoostInput",
                Value = (float)-25.0,
                RepeatedlyRead = true,
            };

            operationItem.SpeedSetpointResult = new Symbol<float>()
            {
                Name = "SpeedSetpointResult",
                Title = "SpeedSetpointResult",
                Value = (float)0.0,
                RepeatedlyRead = true,
            };

            operationItem.SpeedSpDroopResult = new Symbol<float>()
            {
                Name = "SpeedSpDroopResult",
                Title = "SpeedSpDroopResult",
                Value = (float)0.0,
                RepeatedlyRead = true,
            };

            // SpeedInputResult starts at 0.5. It is the only one of the four setpoint and droop
            // results that starts at a nonzero value.
            operationItem.SpeedInputResult = new Symbol<float>()
            {
                Name = "SpeedInputResult",
                Title = "SpeedInputResult",
                Value = (float)0.5,
                RepeatedlyRead = true,
            };

            operationItem.DroopRpm = new Symbol<float>()
            {
                Name = "DroopRpm",
                Title = "DroopRpm",
                Value = (float)0.0,
                RepeatedlyRead = true,
            };

            operationItem.SpeedInput = new Symbol<byte>()
            {
                Name = "SpeedInput",
                Title = "SpeedInput",
                Value = 0,
                RepeatedlyRead = true,
            };

            // SpeedVoltage is a byte, not a float like MpuVrms, and it is not polled.
            operationItem.SpeedVoltage = new Symbol<byte>()
            {
                Name = "SpeedVoltage",
                Title = "SpeedVoltage",
                Value = 0,
                RepeatedlyRead = false,
            };

            operationItem.DynaGain = new Symbol<float>()
            {
                Name = "DynaGain",
                Title = "DynaGain",
                Value = (float)0.05,
                RepeatedlyRead = true,
            };

            // Casting this double gives the same float as 0.1f. The digits are those of that float
            // written out in full.
            operationItem.DynaIntergral = new Symbol<float>()
            {
                Name = "DynaIntergral",
                Title = "DynaIntergral",
                Value = (float)0.10000000149011612,
                RepeatedlyRead = true,
            };

            operationItem.DynaDerivate = new Symbol<float>()
            {
                Name = "DynaDerivate",
                Title = "DynaDerivate",
                Value = (float)0.0,
                RepeatedlyRead = true,
            };

            // DynaGainWindow starts at 10 and DynaGainRatio below starts at 1.2, the same as
            // GainWindow and GainRatio in DynamicsItem, although they are separate symbols.
            operationItem.DynaGainWindow = new Symbol<float>()
            {
                Name = "DynaGainWindow",
                Title = "DynaGainWindow",
                Value = 10F,
                RepeatedlyRead = true,
            };

            operationItem.DynaGainRatio = new Symbol<float>()
            {
                Name = "DynaGainRatio",
                Title = "DynaGainRatio",
                Value = (float)1.2,
                RepeatedlyRead = true,
            };

            operationItem.StartFuel = new Symbol<float>()
            {
                Name = "StartFuel",
                Title = "StartFuel",
                Value = (float)0.0,
                RepeatedlyRead = true,
            };

            operationItem.FuelLimitFlag = new Symbol<byte>()
            {
                Name = "FuelLimitFlag",
                Title = "FuelLimitFlag",
                Value = (byte)0,
                RepeatedlyRead = true,
            };

            // FuelLimit starts at 100, the same value as the fuel limiting defaults. FuelLimitFlag
            // above starts at 0.
            operationItem.FuelLimit = new Symbol<float>()
            {
                Name = "FuelLimit",
                Title = "FuelLimit",
                Value = (float)100,
                RepeatedlyRead = true,
            };

            // (float)-0.0 is negative zero, which compares equal to 0. OPAnalogOutput starts from
            // the same value.
            operationItem.PidResult = new Symbol<float>()
            {
                Name = "PidResult",
                Title = "PidResult",
                Value = (float)-0.0,
                RepeatedlyRead = true,
            };

            // StMAMode starts at 2. It is an int, unlike the byte status flags around it.
            operationItem.StMAMode = new Symbol<int>()
            {
                Name = "StMAMode",
                Title = "StMAMode",
                Value = (int)2,
                RepeatedlyRead = true,
            };

            operationItem.StartFuelPos = new Symbol<float>()
            {
                Name = "StartFuelPos",
                Title = "StartFuelPos",
                Value = (float)0,
                RepeatedlyRead = true,
            };

            operationItem.ActualPos = new Symbol<float>()
            {
                Name = "ActualPos",
                Title = "ActualPos",
                Value = (float)0,
                RepeatedlyRead = true,
            };
            // The three Esg_Pid terms and Esg_EspdFbFiltered all start at 0 and are polled.
            operationItem.Esg_PidPropTerm = new Symbol<float>()
            {
                Name = "Esg_PidPropTerm",
                Title = "Esg_PidPropTerm",
                Value = (float)0,
                RepeatedlyRead = true,
            };

            operationItem.Esg_PidIntTerm = new Symbol<float>()
            {
                Name = "Esg_PidIntTerm",
                Title = "Esg_PidIntTerm",
                Value = (float)0,
                RepeatedlyRead = true,
            };

            operationItem.Esg_PidDiffTerm = new Symbol<float>()
            {
                Name = "Esg_PidDiffTerm",
                Title = "Esg_PidDiffTerm",
                Value = (float)0,
                RepeatedlyRead = true,
            };

            operationItem.Esg_EspdFbFiltered = new Symbol<float>()
            {
                Name = "Esg_EspdFbFiltered",
                Title = "Esg_EspdFbFiltered",
                Value = (float)0,
                RepeatedlyRead = true,
            };

            // EstCurrent starts at −0.8 and is the third of the operation symbols that are not
            // polled.
            operationItem.EstCurrent = new Symbol<float>()
            {
                Name = "EstCurrent",
                Title = "EstCurrent",
                Value = (float)-0.8,
                RepeatedlyRead = false,
            };

            // The lowercase v in Supplyvoltage is kept as written, because Name identifies the
            // symbol.
            operationItem.Supplyvoltage = new Symbol<float>()
            {
                Name = "Supplyvoltage",
                Title = "Supplyvoltage",
                Value = (float)24,
                RepeatedlyRead = true,
            };
            
            operationItem.ElecTemp = new Symbol<float>()
            {
                Name = "ElecTemp",
                Title = "ElecTemp",
                Value = (float)298.25,
                RepeatedlyRead = true,
            };

            operationItem.OPAnalogOutput = new Symbol<float>()
            {
                Name = "OPAnalogOutput",
                Title = "OPAnalogOutput",
                Value = (float)-0.0,
                RepeatedlyRead = true,
            };

            // DiscreteOutput is a polled byte that starts at 0.
            operationItem.DiscreteOutput = new Symbol<byte>()
            {
                Name = "DiscreteOutput",
                Title = "DiscreteOutput",
                Value = 0,
                RepeatedlyRead = true,
            };

            // Status flags for each fault, in the same order as the action symbols in
            // AlarmShutdownItem. The analog input has separate flags for the 4..20 and 0..5
            // ranges.
            operationItem.PowerUpResetStatus = new Symbol<byte>()
            {
                Name = "PowerUpResetStatus",
                Title = "PowerUpResetStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            // The 4_20 and 0_5 pairs line up with the current span of 4..20 and the voltage range
            // of 0..5 in the analog IO item.
            operationItem.AnalogInpHigh_4_20_Status = new Symbol<byte>()
            {
                Name = "AnalogInpHigh_4_20_Status",
                Title = "AnalogInpHigh_4_20_Status",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.AnalogInpLow_4_20_Status = new Symbol<byte>()
            {
                Name = "AnalogInpLow_4_20_Status",
                Title = "AnalogInpLow_4_20_Status",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.AnalogInpHigh_0_5_Status = new Symbol<byte>()
            {
                Name = "AnalogInpHigh_0_5_Status",
                Title = "AnalogInpHigh_0_5_Status",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.AnalogInpLow_0_5_Status = new Symbol<byte>()
            {
                Name = "AnalogInpLow_0_5_Status",
                Title = "AnalogInpLow_0_5_Status",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.SupplyVoltageHighStatus = new Symbol<byte>()
            {
                Name = "SupplyVoltageHighStatus",
                Title = "SupplyVoltageHighStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.SupplyVoltageLowStatus = new Symbol<byte>()
            {
                Name = "SupplyVoltageLowStatus",
                Title = "SupplyVoltageLowStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.EcuTempHighStatus = new Symbol<byte>()
            {
                Name = "EcuTempHighStatus",
                Title = "EcuTempHighStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.EcuTempLowStatus = new Symbol<byte>()
            {
                Name = "EcuTempLowStatus",
                Title = "EcuTempLowStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.PosErrorStatus = new Symbol<byte>()
            {
                Name = "PosErrorStatus",
                Title = "PosErrorStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.GovSpeedHighStatus = new Symbol<byte>()
            {
                Name = "GovSpeedHighStatus",
                Title = "GovSpeedHighStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.GovSpeedLowStatus = new Symbol<byte>()
            {
                Name = "GovSpeedLowStatus",
                Title = "GovSpeedLowStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            // OverspeedStatus has no matching action in AlarmShutdownItem, which holds no
            // overspeed action symbol.
            operationItem.OverspeedStatus = new Symbol<byte>()
            {
                Name = "OverspeedStatus",
                Title = "OverspeedStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            operationItem.CrankSynchFaultDataStatus = new Symbol<byte>()
            {
                Name = "CrankSynchFaultDataStatus",
                Title = "CrankSynchFaultDataStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            // StartFailedStatus is the last operation symbol and is polled like the other status
            // flags.
            operationItem.StartFailedStatus = new Symbol<byte>()
            {
                Name = "StartFailedStatus",
                Title = "StartFailedStatus",
                Value = 0,
                RepeatedlyRead = true,
            };

            #endregion
        }

        /// <summary>
        /// Fills the operation copy of AlarmShutdownItem. Every symbol here has RepeatedlyRead
        /// false, and FaultLatching is 0, unlike the 1 in the configuration copy.
        /// </summary>
        public static void setupAlarmShutdownOPSymbols(AlarmShutdownItem alarmShutdownOperationItem)
        { 
           #region "AlarmShutdownItem"
            // The names here match the configuration copy one for one. The two sets differ only in
            // the item that holds them, in FaultLatching, and in the explicit RepeatedlyRead
            // false.
            alarmShutdownOperationItem.PowerUpResetAct = new Symbol<byte>()
            {
                Name = "PowerUpResetAct",
                Title = "PowerUpResetAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.AnalogInpHighAct = new Symbol<byte>()
            {
                Name = "AnalogInpHighAct",
                Title = "AnalogInpHighAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.AnalogInpLowAct = new Symbol<byte>()
            {
                Name = "AnalogInpLowAct",
                Title = "AnalogInpLowAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.SupplyVoltageHighAct = new Symbol<byte>()
            {
                Name = "SupplyVoltageHighAct",
                Title = "SupplyVoltageHighAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.SupplyVoltageLowAct = new Symbol<byte>()
            {
                Name = "SupplyVoltageLowAct",
                Title = "SupplyVoltageLowAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.EcuTempHighAct = new Symbol<byte>()
            {
                Name = "EcuTempHighAct",
                Title = "EcuTempHighAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.EcuTempLowAct = new Symbol<byte>()
            {
                Name = "EcuTempLowAct",
                Title = "EcuTempLowAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.PosErrorAct = new Symbol<byte>()
            {
                Name = "PosErrorAct",
                Title = "PosErrorAct",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.GovSpeedHighAct = new Symbol<byte>()
            {
                Name = "GovSpeedHighAct",
                Title = "GovSpeedHighAct",
                Value = 0,
                RepeatedlyRead = false,
            };
            alarmShutdownOperationItem.GovSpeedLowAct = new Symbol<byte>()
            {
                Name = "GovSpeedLowAct",
                Title = "GovSpeedLowAct",
                Value = 0,
                RepeatedlyRead = false,
            };
            alarmShutdownOperationItem.CrankSynchFaultData = new Symbol<byte>()
            {
                Name = "CrankSynchFaultData",
                Title = "CrankSynchFaultData",
                Value = 0,
                RepeatedlyRead = false,
            };

            alarmShutdownOperationItem.FaultLatching = new Symbol<byte>()
            {
                Name = "FaultLatching",
                Title = "FaultLatching",
                Value = 0,
                RepeatedlyRead = false,
            };

            // AnalogInConfig starts at 1 in both copies, so it matches the AnalogIOItem symbol of
            // the same name as well.
            alarmShutdownOperationItem.AnalogInConfig = new Symbol<byte>
            {
                Name = "AnalogInConfig",
                Title = "AnalogInConfig",
                Value = 1,
                RepeatedlyRead = false,
            };
            #endregion
        }

        #endregion
    }
}
