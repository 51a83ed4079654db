/*
 * Builds a ready-to-use EvtaVexDevice with default symbol values and one serial link. Create makes
 * the device from the given id and engine, then creates a configuration item and an operation
 * item. setupConfigSymbols and setupOperationSymbols assign a new Symbol to each of their
 * properties, and each item is added to the device's matching list. setupCommunication then
 * appends one protocol and one UART port and sets the defaults from those lists. The helpers are
 * public and static and keep no state of their own, so each writes only into the object passed to
 * it and can also be called apart from Create.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Items;

namespace LorvoRix.Modules.Target.EvtaVex.Configuration
{
    /// <summary>
    /// The class has no fields and every member is static, so all state lives in the objects the
    /// methods build or receive.
    /// </summary>
    public class DeviceSetup
    {
        /// <summary>
        /// Builds a device with one configuration item, one operation item and one serial link.
        /// Each item's symbols are filled before the item is added to its list. The communication
        /// setup comes last and sets DefaultPort and DefaultProtocol from the first entries of the
        /// lists.
        /// </summary>
        public static EvtaVexDevice Create(string id, Engine engine)
        {
            // The engine is handed to the device constructor and not touched again here, so
            // whatever the constructor does with it is the only link between the two.
            EvtaVexDevice device = new EvtaVexDevice(id, engine);

            // Both items start empty here; every symbol property they expose is assigned later by
            // the two setup methods, one new Symbol per property.
            EvtaVexConfigurationItem configurationItem = new EvtaVexConfigurationItem();
            EvtaVexOperationItem operationItem = new EvtaVexOperationItem();

            /**********************************
             * Setup parameter symbols
             **********************************/
            setupConfigSymbols(configurationItem);
            // Each Create call adds exactly one configuration item, so a fresh device ends with a
            // single entry in ConfigurationItems unless its constructor already put something
            // there.
            device.ConfigurationItems.Add(configurationItem);
            // The operation symbols are set up only after the configuration item is already in its
            // list; the two setup calls share nothing, so swapping their order would change
            // nothing.
            setupOperationSymbols(operationItem);
            // The operation item also goes in as a single entry, mirroring the configuration item
            // two lines up.
            device.OperationItems.Add(operationItem);

            /**********************************
             * Communication Setup 
            **********************************/
            setupCommunication(device);


            // Every call builds new items, symbols, protocol and port, so devices from separate
            // calls share no symbol objects and editing one device's defaults never reaches
            // another.
            return device;
        }

        /// <summary>
        /// The parameter is the base type Device, so any device can be passed. The method appends
        /// and never clears: calling it twice leaves two protocols and two ports, while the
        /// defaults still point at the first pair.
        /// </summary>
        public static void setupCommunication(Device device)
        {
            // Both timeouts are 300. TargetId 1 and the UART driver match the single serial port
            // added below.
            MtaSmcSerialASCIIProtocol newMtaProtocol = new MtaSmcSerialASCIIProtocol()
            {
                ReadTimeout = 300,
                WriteTimeout = 300,
                ProtocolDriver = ProtocolDriver.UART,
                TargetId = 1,
                EndOfCommandLine = "\\r"
            };

            // Eight data bits, no parity, one stop bit and no flow control are set here. The port
            // name is fixed to COM7 and the baud rate is given as the string "115200", not a
            // number, so a machine with another port name needs this value changed.
            UartPort newPort = new UartPort()
            {
                DataBit = DataBit.Eight,
                Parity = Parity.None,
                PortName = "COM7",
                StopBit = StopBit.One,
                UartBaudrate = "115200",
                ParityReplace = "0",
                FlowControl = FlowControl.None
            };

            // The protocol and the port sit in separate lists, and nothing else here ties this
            // protocol to this port.
            device.ProtocolList.Add(newMtaProtocol);
            // Adding the port after the protocol has no effect on the result, because each default
            // is read from its own list.
            device.PortList.Add(newPort);
            // The default port and protocol are taken with First(), which throws on an empty list.
            // Both lists must therefore be filled before these two lines run. If another port or
            // protocol was added earlier, First() would pick that one, not the one created here.
            device.DefaultPort = device.PortList.First();
            device.DefaultProtocol = device.ProtocolList.First();
        }

        /// <summary>
        /// Fills every configuration symbol with its default. Symbols with UseMinMaxLimit set carry
        /// MinValue and MaxValue. Those without it, such as SetPosInput, DebounceTime and
        /// LpFilterCF, have no limits set. Symbols without AuthorizationLevelRequired keep that
        /// property's default.
        /// </summary>
        public static void setupConfigSymbols(EvtaVexConfigurationItem configurationItem)
        {
            // Name is the key the symbol is known by, and Title is the text shown for it. Most
            // symbols in this method use the same string for both.
            configurationItem.IsConfigurationMode = new Symbol<int>()
            {
                Name = "IsConfigurationMode",
                Title = "IsConfigurationMode",
                Value = 0
            };

            // Stop holds an empty string. The configuration item and the operation item each get
            // their own Stop symbol with the same name.
            configurationItem.Stop = new Symbol<string>()
            {
                Name = "Stop",
                Title = "Stop Btn",
                Value = string.Empty
            };

            // SelectedLayer starts at 1, the top of its 0 to 1 range, while most other limited
            // byte symbols in this method start at their minimum.
            configurationItem.SelectedLayer = new Symbol<byte>()
            {
                Name = "SelectedLayer",
                Title = "SelectedLayer",
                Value = 1,
                MinValue = 0,
                MaxValue = 1,
                UseMinMaxLimit = true
            };

            // Only 0 and 1 pass the limit here, so the choice is between two values.
            configurationItem.SelectedCanProtocol = new Symbol<byte>()
            {
                Name = "SelectedCanProtocol",
                Title = "SelectedCanProtocol",
                Value = 0,
                MinValue = 0,
                MaxValue = 1,
                UseMinMaxLimit = true
            };

            // The current CAN address starts at 0, but NewCanCommAdress below starts at 1, so the
            // current and new address differ from the start. Both allow 0 to 100.
            configurationItem.CanCommAdress = new Symbol<int>()
            {
                Name = "CanCommAdress",
                Title = "CanCommAdress",
                Value = 0,
                MinValue = 0,
                MaxValue = 100,
                UseMinMaxLimit = true
            };

            // A byte range of 0 to 255 takes in every value the type can hold, so with
            // UseMinMaxLimit set the limit itself excludes nothing. The same holds for every byte
            // symbol below that uses 0 to 255.
            configurationItem.CanCommBaudrate = new Symbol<byte>()
            {
                Name = "CanCommBaudrate",
                Title = "CanCommBaudrate",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // The default of 1 lies inside the 0 to 100 range shared with CanCommAdress.
            configurationItem.NewCanCommAdress = new Symbol<int>()
            {
                Name = "NewCanCommAdress",
                Title = "NewCanCommAdress",
                Value = 1,
                MinValue = 0,
                MaxValue = 100,
                UseMinMaxLimit = true
            };

            // SelectedRS485Protocol has the full byte range, while SelectedCanProtocol above is
            // held to 0 and 1.
            configurationItem.SelectedRS485Protocol = new Symbol<byte>()
            {
                Name = "SelectedRS485Protocol",
                Title = "SelectedRS485Protocol",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // Unlike CanCommAdress, the current RS485 address starts at 1, so here the current and
            // new addresses begin equal.
            configurationItem.RS485CommAdress = new Symbol<int>()
            {
                Name = "RS485CommAdress",
                Title = "RS485CommAdress",
                Value = 1,
                MinValue = 0,
                MaxValue = 100,
                UseMinMaxLimit = true
            };

            // This uses the full byte range, the same as CanCommBaudrate.
            configurationItem.RS485CommBaudrate = new Symbol<byte>()
            {
                Name = "RS485CommBaudrate",
                Title = "RS485CommBaudrate",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // Starts at 1, equal to RS485CommAdress, and shares its 0 to 100 range.
            configurationItem.NewRS485CommAdress = new Symbol<int>()
            {
                Name = "NewRS485CommAdress",
                Title = "NewRS485CommAdress",
                Value = 1,
                MinValue = 0,
                MaxValue = 100,
                UseMinMaxLimit = true
            };

            // Three values, 0, 1 and 2, pass the limit.
            configurationItem.ControllingType = new Symbol<byte>()
            {
                Name = "ControllingType",
                Title = "ControllingType",
                Value = 0,
                MinValue = 0,
                MaxValue = 2,
                UseMinMaxLimit = true
            };

            // Title has a trailing space, "IsCurrentControlling ", so it differs from Name; any
            // match on Title must include that space.
            configurationItem.IsCurrentControlling = new Symbol<byte>()
            {
                Name = "IsCurrentControlling",
                Title = "IsCurrentControlling ",
                Value = 0,
                MinValue = 0,
                MaxValue = 1,
                UseMinMaxLimit = true
            };

            // With no limits set, the byte type alone bounds this value to 0 to 255.
            configurationItem.SetPosInput = new Symbol<byte>()
            {
                Name = "SetPosInput",
                Title = "SetPosInput",
                Value = 0
            };

            // No limits are set, so the byte type bounds it, as with SetPosInput.
            configurationItem.DI2PWMDir = new Symbol<byte>()
            {
                Name = "DI2PWMDir",
                Title = "DI2PWMDir",
                Value = 0
            };

            // Also unbounded apart from its byte type.
            configurationItem.PWMType = new Symbol<byte>()
            {
                Name = "PWMType",
                Title = "PWMType",
                Value = 0
            };

            // UpperVoltLimit starts at the top of its range (200), and LowerVoltLimit below starts
            // at the bottom (0), so the default window covers the whole allowed span.
            configurationItem.UpperVoltLimit = new Symbol<int>()
            {
                Name = "UpperVoltLimit",
                Title = "UpperVoltLimit",
                Value = 200,
                MinValue = 0,
                MaxValue = 200,
                UseMinMaxLimit = true
            };

            // The lower limit shares the 0 to 200 range of the upper one, and nothing set here
            // keeps it below UpperVoltLimit.
            configurationItem.LowerVoltLimit = new Symbol<int>()
            {
                Name = "LowerVoltLimit",
                Title = "LowerVoltLimit",
                Value = 0,
                MinValue = 0,
                MaxValue = 200,
                UseMinMaxLimit = true
            };

            // The warning and error thresholds below all allow 0 to 600 and all require
            // CustomerService access. This range is wider than the 0 to 200 used by UpperVoltLimit
            // and LowerVoltLimit. The upper and lower warning defaults are both 300, while the
            // error defaults are 550 and 50.
            configurationItem.UpperVWarningLimit = new Symbol<int>()
            {
                Name = "UpperVWarningLimit",
                Title = "UpperVWarningLimit",
                Value = 300,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // The default of 300 equals UpperVWarningLimit, so at start there is no gap between
            // the upper and lower warning thresholds.
            configurationItem.LowerVWarningLimit = new Symbol<int>()
            {
                Name = "LowerVWarningLimit",
                Title = "LowerVWarningLimit",
                Value = 300,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Traced in order, the voltage defaults run 50 (lower error), 300 (lower warning), 300
            // (upper warning) and 550 (upper error), so each error threshold starts outside its
            // warning threshold.
            configurationItem.UpperVErrorLimit = new Symbol<int>()
            {
                Name = "UpperVErrorLimit",
                Title = "UpperVErrorLimit",
                Value = 550,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Each of these four symbols carries only its own 0 to 600 range, and no rule between
            // them is set up here.
            configurationItem.LowerVErrorLimit = new Symbol<int>()
            {
                Name = "LowerVErrorLimit",
                Title = "LowerVErrorLimit",
                Value = 50,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Is420Controlling is held to 0 and 1 but, unlike the limit symbols around it, sets no
            // authorization level.
            configurationItem.Is420Controlling = new Symbol<byte>()
            {
                Name = "Is420Controlling",
                Title = "Is420Controlling",
                Value = 0,
                MinValue = 0,
                MaxValue = 1,
                UseMinMaxLimit = true
            };

            // The upper and lower current warning and error defaults are all 300, so no limit is
            // set above or below another by default.
            configurationItem.UpperCWarningLimit = new Symbol<int>()
            {
                Name = "UpperCWarningLimit",
                Title = "UpperCWarningLimit",
                Value = 300,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Same range, type and authorization as the voltage group, differing only in its
            // defaults.
            configurationItem.LowerCWarningLimit = new Symbol<int>()
            {
                Name = "LowerCWarningLimit",
                Title = "LowerCWarningLimit",
                Value = 300,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // The error thresholds use the same 0 to 600 range as the warning thresholds.
            configurationItem.UpperCErrorLimit = new Symbol<int>()
            {
                Name = "UpperCErrorLimit",
                Title = "UpperCErrorLimit",
                Value = 300,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // This is the last symbol of the current group; every symbol in the voltage and
            // current threshold groups requires AuthorizationLevel.Customer.
            configurationItem.LowerCErrorLimit = new Symbol<int>()
            {
                Name = "LowerCErrorLimit",
                Title = "LowerCErrorLimit",
                Value = 300,
                MinValue = 0,
                MaxValue = 600,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Has no limits, so the byte type alone bounds it.
            configurationItem.StartSource = new Symbol<byte>()
            {
                Name = "StartSource",
                Title = "StartSource",
                Value = 0
            };

            // DI1RS is one of the few unbounded symbols whose default is not 0; it starts at 1.
            configurationItem.DI1RS = new Symbol<byte>()
            {
                Name = "DI1RS",
                Title = "DI1RS",
                Value = 1
            };

            // DebounceTime is the only AuthorizationLevel.Customer symbol in this method with no
            // Min or Max, so it is an int open to any value.
            configurationItem.DebounceTime = new Symbol<int>()
            {
                Name = "DebounceTime",
                Title = "DebounceTime",
                Value = 0,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // The curve has exactly 11 points. Each point's value is a list of two ints, { i * 10,
            // i * 10 }, so the default curve runs along the diagonal from { 0, 0 } through { 50,
            // 50 } to { 100, 100 }. Code that indexes this array relies on the length of 11.
            configurationItem.CurveValueArr = new Symbol<List<int>>[11];
            // The loop runs i from 0 to 10, which fills all 11 slots; a loop bound that does not
            // match the array size would either leave null slots or throw
            // IndexOutOfRangeException.
            for (int i = 0; i < 11; i++)
            {
                // Name and Title carry the index in brackets, so each slot gets its own name. For
                // i = 3 the Name is "CurveValueArr[3]" and the Value is { 30, 30 }.
                configurationItem.CurveValueArr[i] = new Symbol<List<int>>()
                {
                    Name = string.Format("CurveValueArr[{0}]", i),
                    Title = string.Format("CurveValueArr[{0}]", i),
                    Value = new List<int>() { i * 10, i * 10 }
                };
            }

            // All three digital output symbols use the full byte range and start at 0.
            configurationItem.DO1Error = new Symbol<byte>()
            {
                Name = "DO1Error",
                Title = "DO1Error",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // The same settings as DO1Error apply here.
            configurationItem.DO2Warning = new Symbol<byte>()
            {
                Name = "DO2Warning",
                Title = "DO2Warning",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // This is the same pattern as the other two DO symbols.
            configurationItem.DO3Ready = new Symbol<byte>()
            {
                Name = "DO3Ready",
                Title = "DO3Ready",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // The full byte range applies again, so the limit rejects no byte value.
            configurationItem.AnalogOutType = new Symbol<byte>()
            {
                Name = "AnalogOutType",
                Title = "AnalogOutType",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // MotorSettMotion is an int and MotorSettIdle is a byte, but both allow only 1 to 8
            // and start at the top of that range.
            configurationItem.MotorSettMotion = new Symbol<int>()
            {
                Name = "MotorSettMotion",
                Title = "MotorSettMotion",
                Value = 8,
                MinValue = 1,
                MaxValue = 8,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Being a byte, this symbol's 1 to 8 range also sits well inside what the type can
            // hold.
            configurationItem.MotorSettIdle = new Symbol<byte>()
            {
                Name = "MotorSettIdle",
                Title = "MotorSettIdle",
                Value = 8,
                MinValue = 1,
                MaxValue = 8,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // Default 4 inside 0 to 64; the limit here is on the value range only, and nothing
            // here restricts it to particular steps inside that range.
            configurationItem.MSStepMode = new Symbol<int>()
            {
                Name = "MSStepMode",
                Title = "MSStepMode",
                Value = 4,
                MinValue = 0,
                MaxValue = 64,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // The range starts at 1, so 0 is rejected when the limit is applied, and the default
            // sits at that minimum.
            configurationItem.MotorSpeed = new Symbol<int>()
            {
                Name = "MotorSpeed",
                Title = "MotorSpeed",
                Value = 1,
                MinValue = 1,
                MaxValue = 1500,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // The range, default and authorization match MotorSpeed.
            configurationItem.MotorAcc = new Symbol<int>()
            {
                Name = "MotorAcc",
                Title = "MotorAcc",
                Value = 1,
                MinValue = 1,
                MaxValue = 1500,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // The pair is copied from MotorSpeed and MotorAcc as they stand at this point, so
            // MotorSpeedAcc starts as { 1, 1 }. It does not follow later edits to either symbol,
            // and moving this block above their creation would throw a NullReferenceException.
            configurationItem.MotorSpeedAcc = new Symbol<List<int>>()
            {
                Name = "MotorSpeedAcc",
                Title = "MotorSpeedAcc",
                Value = new List<int>() { configurationItem.MotorSpeed.Value, configurationItem.MotorAcc.Value }
            };

            // MSRevBacklash requires AuthorizationLevel.Customer, while InpFilterDeadRange below
            // has the same 0 to 500 range and no authorization set.
            configurationItem.MSRevBacklash = new Symbol<int>()
            {
                Name = "MSRevBacklash",
                Title = "MSRevBacklash",
                Value = 0,
                MinValue = 0,
                MaxValue = 500,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Customer
            };

            // No authorization is set, so this symbol keeps the property's default level.
            configurationItem.InpFilterDeadRange = new Symbol<int>()
            {
                Name = "InpFilterDeadRange",
                Title = "InpFilterDeadRange",
                Value = 0,
                MinValue = 0,
                MaxValue = 500,
                UseMinMaxLimit = true
            };

            // This uses the full byte range with no authorization set.
            configurationItem.FilterType = new Symbol<byte>()
            {
                Name = "FilterType",
                Title = "FilterType",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // LpFilterCF is an int with no Min or Max, so any int is allowed.
            configurationItem.LpFilterCF = new Symbol<int>()
            {
                Name = "LpFilterCF",
                Title = "LpFilterCF",
                Value = 0
            };

            // AutoStart uses the full byte range and starts at 0.
            configurationItem.AutoStart = new Symbol<byte>()
            {
                Name = "AutoStart",
                Title = "AutoStart",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true
            };

            // The Name here is "DeviceProductId" with a lowercase "d", while the property is
            // DeviceProductID. Lookups by name must use the string as written.
            configurationItem.DeviceProductID = new Symbol<string>()
            {
                Name = "DeviceProductId",
                Title = "DeviceProductId",
                Value = "N/A"
            };

            // The initializer omits the parentheses, which in C# is the same as calling the
            // parameterless constructor. Like the other text readbacks here, it starts as "N/A"
            // rather than empty.
            configurationItem.DeviceSerialNumber = new Symbol<string>
            {
                Name = "DeviceSerialNumber",
                Title = "DeviceSerialNumber",
                Value = "N/A"
            };

            // This string also starts as "N/A", not string.Empty.
            configurationItem.HWVersion = new Symbol<string>()
            {
                Name = "HWVersion",
                Title = "HWVersion",
                Value = "N/A"
            };

            // The same "N/A" default applies, with no limits or authorization.
            configurationItem.SWVersion = new Symbol<string>()
            {
                Name = "SWVersion",
                Title = "SWVersion",
                Value = "N/A"
            };

            // SNDriverCard sets no authorization, while SNDevice below requires
            // AuthorizationLevel.Service.
            configurationItem.SNDriverCard = new Symbol<int>()
            {
                Name = "SNDriverCard",
                Title = "SNDriverCard",
                Value = 0
            };

            // The symbols from here to the end of the method require TechnicalSupport access, not
            // CustomerService.
            configurationItem.EncType = new Symbol<byte>()
            {
                Name = "EncType",
                Title = "EncType",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // This uses the full byte range at service level, like EncType above.
            configurationItem.PosFeedSource = new Symbol<byte>()
            {
                Name = "PosFeedSource",
                Title = "PosFeedSource",
                Value = 0,
                MinValue = 0,
                MaxValue = 255,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // PNDevice has an authorization level but no limits, so any int passes.
            configurationItem.PNDevice = new Symbol<int>()
            {
                Name = "PNDevice",
                Title = "PNDevice",
                Value = 0,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // This follows the same pattern as PNDevice: service level, no limits.
            configurationItem.SNDevice = new Symbol<int>()
            {
                Name = "SNDevice",
                Title = "SNDevice",
                Value = 0,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // Three values, 0, 1 and 2, pass the limit, matching ControllingType's range.
            configurationItem.StepMotorType = new Symbol<byte>()
            {
                Name = "StepMotorType",
                Title = "StepMotorType",
                Value = 0,
                MinValue = 0,
                MaxValue = 2,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // Only 0 and 1 pass here.
            configurationItem.RefRunType = new Symbol<byte>()
            {
                Name = "RefRunType",
                Title = "RefRunType",
                Value = 0,
                MinValue = 0,
                MaxValue = 1,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // This shares RefRunType's 0 to 1 range.
            configurationItem.RefRunDir = new Symbol<byte>()
            {
                Name = "RefRunDir",
                Title = "RefRunDir",
                Value = 0,
                MinValue = 0,
                MaxValue = 1,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // The range and default mirror MotorSpeed, 1 to 1500 starting at 1, but the level is
            // AuthorizationLevel.Service instead of Customer.
            configurationItem.MotorSpdRefRun = new Symbol<int>()
            {
                Name = "MotorSpdRefRun",
                Title = "MotorSpdRefRun",
                Value = 1,
                MinValue = 1,
                MaxValue = 1500,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // The range and default mirror MotorAcc, at service level.
            configurationItem.MotorAccRefRun = new Symbol<int>()
            {
                Name = "MotorAccRefRun",
                Title = "MotorAccRefRun",
                Value = 1,
                MinValue = 1,
                MaxValue = 1500,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };

            // The same snapshot rule applies here: the list is built from MotorSpdRefRun and
            // MotorAccRefRun when this line runs, giving { 1, 1 }, and it must stay after both are
            // created.
            configurationItem.MotorSpeedAccRefRun = new Symbol<List<int>>()
            {
                Name = "MotorSpeedAccRefRun",
                Title = "MotorSpeedAccRefRun",
                Value = new List<int>() { configurationItem.MotorSpdRefRun.Value, configurationItem.MotorAccRefRun.Value }
            };

            // MaxValue is 64255, which is not a power-of-two boundary. The default is 200 steps.
            configurationItem.MaxTravelDistSteps = new Symbol<int>()
            {
                Name = "MaxTravelDistSteps",
                Title = "MaxTravelDistSteps",
                Value = 200,
                MinValue = 0,
                MaxValue = 64255,
                UseMinMaxLimit = true,
                AuthorizationLevelRequired = AuthorizationLevel.Service
            };
        }

        /// <summary>
        /// Fills the operation item. The button symbols come first and hold an empty string. Most
        /// value symbols that follow start at 0. Warnings and Errors set no Value, so they keep
        /// whatever Symbol&lt;string&gt; gives by default.
        /// </summary>
        public static void setupOperationSymbols(EvtaVexOperationItem operationItem)
        {
            // Each button symbol gets a Title ending in " Btn" and starts with string.Empty, so
            // for example Name "Start" is shown as "Start Btn".
            operationItem.Start = new Symbol<string>()
            {
                Name = "Start",
                Title = "Start Btn",
                Value = string.Empty
            };

            // This follows the same button pattern as Start.
            operationItem.StartWRefRun = new Symbol<string>()
            {
                Name = "StartWRefRun",
                Title = "StartWRefRun Btn",
                Value = string.Empty
            };

            // The Title is "RefRun Btn" and the Value is string.Empty.
            operationItem.RefRun = new Symbol<string>()
            {
                Name = "RefRun",
                Title = "RefRun Btn",
                Value = string.Empty
            };

            // This Stop belongs to the operation item and is a separate object from the
            // configuration item's Stop, even though both use the Name "Stop" and the Title "Stop
            // Btn".
            operationItem.Stop = new Symbol<string>()
            {
                Name = "Stop",
                Title = "Stop Btn",
                Value = string.Empty
            };

            // This follows the same button pattern.
            operationItem.StopMotion = new Symbol<string>()
            {
                Name = "StopMotion",
                Title = "StopMotion Btn",
                Value = string.Empty
            };

            // This follows the same button pattern.
            operationItem.StartTestMode = new Symbol<string>()
            {
                Name = "StartTestMode",
                Title = "StartTestMode Btn",
                Value = string.Empty
            };

            // Release is the last button symbol; the value symbols follow.
            operationItem.Release = new Symbol<string>()
            {
                Name = "Release",
                Title = "Release Btn",
                Value = string.Empty
            };

            

            // MasterEnabled has no limits and starts at 0.
            operationItem.MasterEnabled = new Symbol<byte>()
            {
                Name = "MasterEnabled",
                Title = "MasterEnabled",
                Value = 0
            };

            // Only SetPosition is limited, to 0 through 200. SetPositionWRelease and the position
            // readbacks below have no limits set.
            operationItem.SetPosition = new Symbol<int>()
            {
                Name = "SetPosition",
                Title = "Set Position",
                Value = 0,
                MinValue = 0,
                MaxValue = 200,
                UseMinMaxLimit = true
            };

            // Unlike SetPosition, any int is allowed here.
            operationItem.SetPositionWRelease = new Symbol<int>()
            {
                Name = "SetPositionWRelease",
                Title = "Set Position With Release",
                Value = 0
            };

            // From here on, Titles are spaced display text, such as "Target Position", while Names
            // stay joined, so a lookup must use the right one of the two.
            operationItem.TargetPosition = new Symbol<int>()
            {
                Name = "TargetPosition",
                Title = "Target Position",
                Value = 0
            };

            // This is an unbounded int that starts at 0.
            operationItem.ActualPosition = new Symbol<int>()
            {
                Name = "ActualPosition",
                Title = "Actual Position",
                Value = 0
            };

            // The Title adds the text in parentheses, "Actual Position (Motor Controller)", which
            // does not appear in the Name.
            operationItem.ActualPositionMotorController = new Symbol<int>()
            {
                Name = "ActualPositionMotorController",
                Title = "Actual Position (Motor Controller)",
                Value = 0
            };

            // This is an unbounded int that starts at 0.
            operationItem.TargetPositionUnreleased = new Symbol<int>()
            {
                Name = "TargetPositionUnreleased",
                Title = "Target Position Unreleased",
                Value = 0
            };

            // TestMode is a byte with no limits, so the type bounds it to 0 to 255.
            operationItem.TestMode = new Symbol<byte>()
            {
                Name = "TestMode",
                Title = "TestMode",
                Value = 0
            };

            // This is an unbounded int that starts at 0.
            operationItem.SupplyVoltage = new Symbol<int>()
            {
                Name = "SupplyVoltage",
                Title = "Supply Voltage",
                Value = 0
            };

            // This is an unbounded int that starts at 0.
            operationItem.SupplyCurrent = new Symbol<int>()
            {
                Name = "SupplyCurrent",
                Title = "Supply Current",
                Value = 0
            };

            // The Title spells "PCB" in capitals while the Name uses "Pcb", so case-sensitive
            // matching tells them apart.
            operationItem.TemperatureOfPcb = new Symbol<int>()
            {
                Name = "TemperatureOfPcb",
                Title = "Temperature Of PCB",
                Value = 0
            };

            // This is an unbounded int that starts at 0.
            operationItem.SystemMode = new Symbol<int>()
            {
                Name = "SystemMode",
                Title = "System Mode",
                Value = 0
            };

            // This is an unbounded int that starts at 0.
            operationItem.SystemStatus = new Symbol<int>()
            {
                Name = "SystemStatus",
                Title = "System Status",
                Value = 0
            };

            // HomingStatus is the last int readback; the two string symbols that follow set no
            // Value.
            operationItem.HomingStatus = new Symbol<int>()
            {
                Name = "HomingStatus",
                Title = "Homing Status",
                Value = 0
            };

            // No Value is set here, unlike the button symbols, which are given string.Empty.
            operationItem.Warnings = new Symbol<string>()
            {
                Name = "Warnings",
                Title = "System Warnings"
            };

            // Like Warnings, this sets only Name and Title.
            operationItem.Errors = new Symbol<string>()
            {
                Name = "Errors",
                Title = "System Errors"
            };

        }
    }
}
