/*
 * Builds a fully described SdmDevice in one call. Create makes the device from an id and an Engine
 * and gives it one configuration item and one operation item. It fills each item with named Symbol
 * objects, then attaches one CAN CCP protocol and one USB port and makes them the defaults. The
 * two symbol methods only assign properties on the item they are given, and setupCommunication
 * only appends to the device's lists and picks defaults. Nothing is kept between calls, so the
 * only state they share is the device being built. Each symbol's Name and Title are the same
 * string, matching the property it is stored in, and its generic argument types the symbol as
 * Int32 or float.
 */
using System;
using System.Linq;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.Sdm.Items;
using LorvoRix.Common;
using LorvoRix.Common.Entities;

namespace LorvoRix.Modules.Target.Sdm.Configuration
{
    /// <summary>
    /// Has only static members and no fields, so there is nothing to construct and nothing shared
    /// between calls. Each Create call returns an independent device with its own fresh items and
    /// Symbol instances. Being internal, it is reachable only from within its own assembly.
    /// </summary>
    internal class DeviceSetup
    {
        /// <summary>
        /// Returns a new device for the given id and engine, which go to the SdmDevice constructor
        /// unchanged; neither is checked here. The steps run in a fixed order: each item is filled
        /// before it is added, and communication is set up last. After this call, each of the
        /// device's two item lists has gained exactly one entry, and its default port and protocol
        /// are set.
        /// </summary>
        public static SdmDevice Create(string id, Engine engine )
        {
            // Every later step calls Add or First on this device's lists without a null check, so
            // the constructor must leave ConfigurationItems, OperationItems, ProtocolList and
            // PortList non-null.
            SdmDevice device = new SdmDevice(id, engine);

            /********** Setup Device Item ***********************************/
            SdmConfigurationItem configurationItem = new SdmConfigurationItem();
            // Both items are new on every call, so two devices built here never share an item or
            // any Symbol object. Changing a symbol on one device cannot affect another.
            SdmOperationItem operationItem = new SdmOperationItem();

            // The item is filled before Add, so it is complete by the time it joins the list,
            // whichever way the list keeps it. If the order were reversed, the listed item would
            // only see these symbols if the list held the same instance.
            setupConfigSymbols( configurationItem );
            // Appends after anything the SdmDevice constructor may already have placed in
            // ConfigurationItems. Code that reads this item by position must allow for such
            // earlier entries.
            device.ConfigurationItems.Add(configurationItem);

            // Same fill-then-add order as the configuration item above, and for the same reason.
            setupOperationSymbols( operationItem );
            device.OperationItems.Add(operationItem);

            // Runs after both items are added. It touches only ProtocolList, PortList, DefaultPort
            // and DefaultProtocol, never the items, so moving it earlier in Create would not
            // change the returned device.
            setupCommunication(device);

            // DeviceSetup keeps no reference to the device. From here on, the caller alone owns it
            // and its items.
            return device;
        }
        /// <summary>
        /// Appends one protocol and one port, then points each default at the first entry of its
        /// list. It is private, so only Create reaches it. A second call on the same device would
        /// append a second protocol and port, but the defaults would stay on the earlier first
        /// entries.
        /// </summary>
        private static void setupCommunication(SdmDevice device)
        {
            // All four constructor arguments are fixed literals, so every device from Create gets
            // an identical protocol setup. Editing them here changes every device this class
            // builds.
            CanCcpProtocol canCcpProtocol = new CanCcpProtocol(0x500, 0x750, 0, "");
            // The baud rate is fixed to the Baudrate.b_115200 member. No caller can choose another
            // rate through Create.
            UsbPort usbPort = new UsbPort(Baudrate.b_115200);

            // The protocol and port go into separate lists, so the order of these two Add calls
            // does not matter to either default below.
            device.ProtocolList.Add(canCcpProtocol);
            // Like the items, the port is added after it is fully constructed, and nothing later
            // in this method changes it.
            device.PortList.Add(usbPort);

            // First comes from System.Linq and returns the element at the start of the sequence.
            // It throws InvalidOperationException on an empty sequence, which cannot happen right
            // after the Add above. If the constructor had already put a port in PortList, that
            // earlier port becomes the default instead of usbPort.
            device.DefaultPort = device.PortList.First();
            // Same rule as the port: the first protocol in ProtocolList becomes the default. That
            // is canCcpProtocol only if the list was empty before the Add.
            device.DefaultProtocol = device.ProtocolList.First();
        }
        /// <summary>
        /// Public, so it can also fill an operation item made outside Create. Each call overwrites
        /// every property it lists with a new Symbol, discarding whatever was there before. The
        /// item is not checked for null. Apart from the generic argument, the only state given to
        /// each symbol is its Name and Title; anything else on Symbol keeps the default the type
        /// itself provides.
        /// </summary>
        public static void setupOperationSymbols(SdmOperationItem operationItem)
        {
            // Every line uses one pattern: the generic argument picks the value type, and Name and
            // Title both repeat the property name verbatim. A new symbol should follow the same
            // pattern. Renaming a property does not update its strings, so both edits have to be
            // made by hand.
            operationItem.CrankReset_NoOfTeeth = new Symbol<Int32> { Name = "CrankReset_NoOfTeeth", Title = "CrankReset_NoOfTeeth" };
            operationItem.Cam_NoOfTeeth = new Symbol<Int32> { Name = "Cam_NoOfTeeth", Title = "Cam_NoOfTeeth" };
            operationItem.PrcCrankReset_NoOfTeeth = new Symbol<Int32> { Name = "PrcCrankReset_NoOfTeeth", Title = "PrcCrankReset_NoOfTeeth" };
            // Engine state and the three Cam indication entries below are Int32, like most symbols
            // in this method. Only a handful of operation symbols use float.
            operationItem.EngM_EngineState = new Symbol<Int32> { Name = "EngM_EngineState", Title = "EngM_EngineState" };
            operationItem.InjD_FuelConfirm_ST = new Symbol<Int32> { Name = "InjD_FuelConfirm_ST", Title = "InjD_FuelConfirm_ST" };
            operationItem.Esg_SpValueSlewed = new Symbol<Int32> { Name = "Esg_SpValueSlewed", Title = "Esg_SpValueSlewed" };
            operationItem.Cam_CamIndication = new Symbol<Int32> { Name = "Cam_CamIndication", Title = "Cam_CamIndication" };
            operationItem.Cam_CrnRstIndication = new Symbol<Int32> { Name = "Cam_CrnRstIndication", Title = "Cam_CrnRstIndication" };
            operationItem.Cam_PrCrResetIndication = new Symbol<Int32> { Name = "Cam_PrCrResetIndication", Title = "Cam_PrCrResetIndication" };
            // One of eight float symbols in this method: this one, the two FuelInjDuration entries
            // below, and the five Inp_FuelDurData_C_n entries. All the others are Int32.
            operationItem.Rte_EngineLoad = new Symbol<float> { Name = "Rte_EngineLoad", Title = "Rte_EngineLoad" };
            // InjSkipMask appears under two prefixes here as two independent Symbol objects, both
            // Int32. Assigning one does not touch the other.
            operationItem.Rte_InjSkipMask = new Symbol<Int32> { Name = "Rte_InjSkipMask", Title = "Rte_InjSkipMask" };
            operationItem.SkpF_InjSkipMask = new Symbol<Int32> { Name = "SkpF_InjSkipMask", Title = "SkpF_InjSkipMask" };
            operationItem.Modb_SkpfEnable = new Symbol<Int32> { Name = "Modb_SkpfEnable", Title = "Modb_SkpfEnable" };
            // SkpF_FuelInjDuration and Rte_FuelInjDuration are float, while
            // InjD_FuelInjDuration_ms further down is Int32. Check the generic argument before
            // moving a value between symbols with similar names.
            operationItem.SkpF_FuelInjDuration = new Symbol<float> { Name = "SkpF_FuelInjDuration", Title = "SkpF_FuelInjDuration" };
            operationItem.Rte_FuelInjDuration = new Symbol<float> { Name = "Rte_FuelInjDuration", Title = "Rte_FuelInjDuration" };
            operationItem.SkpF_SkipFireLevel = new Symbol<Int32> { Name = "SkpF_SkipFireLevel", Title = "SkpF_SkipFireLevel" };
            // The HprB entries are all Int32 and independent. The indexed pair HprB_KeyCmd_0 and
            // HprB_KeyCmd_1 below are two separate properties, not elements of one collection.
            operationItem.HprB_BalanceActive_f = new Symbol<Int32> { Name = "HprB_BalanceActive_f", Title = "HprB_BalanceActive_f" };
            operationItem.HprB_StartBalancingCmd = new Symbol<Int32> { Name = "HprB_StartBalancingCmd", Title = "HprB_StartBalancingCmd" };
            operationItem.HprB_StartBalancing_ST = new Symbol<Int32> { Name = "HprB_StartBalancing_ST", Title = "HprB_StartBalancing_ST" };
            operationItem.HprB_KeyCmd_0 = new Symbol<Int32> { Name = "HprB_KeyCmd_0", Title = "HprB_KeyCmd_0" };
            operationItem.HprB_KeyCmd_1 = new Symbol<Int32> { Name = "HprB_KeyCmd_1", Title = "HprB_KeyCmd_1" };
            operationItem.HprB_state = new Symbol<Int32> { Name = "HprB_state", Title = "HprB_state" };
            // Unlike its neighbours this name has no underscore prefix, but it still follows the
            // rule that Name and Title equal the property name.
            operationItem.Hyperbalance2Status = new Symbol<Int32> { Name = "Hyperbalance2Status", Title = "Hyperbalance2Status" };
            operationItem.Espd_Value = new Symbol<Int32> { Name = "Espd_Value", Title = "Espd_Value" };
            // The two InjD duration entries differ only by the B before the suffix. Both are Int32
            // and set the same way.
            operationItem.InjD_FuelInjDuration_ms = new Symbol<Int32> { Name = "InjD_FuelInjDuration_ms", Title = "InjD_FuelInjDuration_ms" };
            operationItem.InjD_FuelInjDurationB_ms = new Symbol<Int32> { Name = "InjD_FuelInjDurationB_ms", Title = "InjD_FuelInjDurationB_ms" };
            // Two indexed Int32 entries, _0 and _1, each a property of its own. Adding a third
            // index needs a new property on SdmOperationItem and a line here.
            operationItem.InpAnalog_4_20_uA_0 = new Symbol<Int32> { Name = "InpAnalog_4_20_uA_0", Title = "InpAnalog_4_20_uA_0" };
            operationItem.InpAnalog_4_20_uA_1 = new Symbol<Int32> { Name = "InpAnalog_4_20_uA_1", Title = "InpAnalog_4_20_uA_1" };
            // Five Data/Step pairs for indices C_0 through C_4, written interleaved by index. Data
            // is always float and Step always Int32, so each index n has one float and one Int32
            // symbol.
            operationItem.Inp_FuelDurData_C_0 = new Symbol<float> { Name = "Inp_FuelDurData_C_0", Title = "Inp_FuelDurData_C_0" };
            operationItem.Inp_FuelDurStep_C_0 = new Symbol<Int32> { Name = "Inp_FuelDurStep_C_0", Title = "Inp_FuelDurStep_C_0" };
            operationItem.Inp_FuelDurData_C_1 = new Symbol<float> { Name = "Inp_FuelDurData_C_1", Title = "Inp_FuelDurData_C_1" };
            operationItem.Inp_FuelDurStep_C_1 = new Symbol<Int32> { Name = "Inp_FuelDurStep_C_1", Title = "Inp_FuelDurStep_C_1" };
            operationItem.Inp_FuelDurData_C_2 = new Symbol<float> { Name = "Inp_FuelDurData_C_2", Title = "Inp_FuelDurData_C_2" };
            operationItem.Inp_FuelDurStep_C_2 = new Symbol<Int32> { Name = "Inp_FuelDurStep_C_2", Title = "Inp_FuelDurStep_C_2" };
            operationItem.Inp_FuelDurData_C_3 = new Symbol<float> { Name = "Inp_FuelDurData_C_3", Title = "Inp_FuelDurData_C_3" };
            operationItem.Inp_FuelDurStep_C_3 = new Symbol<Int32> { Name = "Inp_FuelDurStep_C_3", Title = "Inp_FuelDurStep_C_3" };
            operationItem.Inp_FuelDurData_C_4 = new Symbol<float> { Name = "Inp_FuelDurData_C_4", Title = "Inp_FuelDurData_C_4" };
            operationItem.Inp_FuelDurStep_C_4 = new Symbol<Int32> { Name = "Inp_FuelDurStep_C_4", Title = "Inp_FuelDurStep_C_4" };
            // Thirteen SR_ entries follow, all Int32. Their order here has no effect, because each
            // line assigns a different property.
            operationItem.SR_Boost = new Symbol<Int32> { Name = "SR_Boost", Title = "SR_Boost" };
            operationItem.SR_SnsSply = new Symbol<Int32> { Name = "SR_SnsSply", Title = "SR_SnsSply" };
            operationItem.SR_TInternal = new Symbol<Int32> { Name = "SR_TInternal", Title = "SR_TInternal" };
            operationItem.SR_12VA = new Symbol<Int32> { Name = "SR_12VA", Title = "SR_12VA" };
            operationItem.SR_12VD = new Symbol<Int32> { Name = "SR_12VD", Title = "SR_12VD" };
            operationItem.SR_1P24V = new Symbol<Int32> { Name = "SR_1P24V", Title = "SR_1P24V" };
            operationItem.SR_1V8 = new Symbol<Int32> { Name = "SR_1V8", Title = "SR_1V8" };
            operationItem.SR_24V = new Symbol<Int32> { Name = "SR_24V", Title = "SR_24V" };
            operationItem.SR_2P24V = new Symbol<Int32> { Name = "SR_2P24V", Title = "SR_2P24V" };
            operationItem.SR_2V6 = new Symbol<Int32> { Name = "SR_2V6", Title = "SR_2V6" };
            operationItem.SR_3V3 = new Symbol<Int32> { Name = "SR_3V3", Title = "SR_3V3" };
            operationItem.SR_5V = new Symbol<Int32> { Name = "SR_5V", Title = "SR_5V" };
            operationItem.SR_6V = new Symbol<Int32> { Name = "SR_6V", Title = "SR_6V" };
            // Two indexed Int32 status entries, _0 and _1, set independently like the other
            // indexed pairs.
            operationItem.FM_StatusMast_0 = new Symbol<Int32> { Name = "FM_StatusMast_0", Title = "FM_StatusMast_0" };
            operationItem.FM_StatusMast_1 = new Symbol<Int32> { Name = "FM_StatusMast_1", Title = "FM_StatusMast_1" };
            // The last operation symbol. After this line every property listed in this method
            // holds a fresh Symbol.
            operationItem.Rte_ShutdownEngine = new Symbol<Int32> { Name = "Rte_ShutdownEngine", Title = "Rte_ShutdownEngine" };
        }
        /// <summary>
        /// Public, and like the operation method it overwrites each listed property with a new
        /// Symbol and does not check the item for null. Indexed sets are written as separately
        /// numbered properties rather than collections. For example, Bias0 through Bias19 are
        /// twenty distinct properties, so a twenty-first would need a new property on
        /// SdmConfigurationItem as well as a line here.
        /// </summary>
        public static void setupConfigSymbols(SdmConfigurationItem configurationItem)
        {
            // The opening block is all Int32 apart from CrankInjDur. MaxDur, InjDurMax and
            // InjDurMin stay Int32 even though CrankInjDur is float.
            configurationItem.EndOfAdmEnable = new Symbol<Int32> { Name = "EndOfAdmEnable", Title = "EndOfAdmEnable" };
            configurationItem.FunctionMode = new Symbol<Int32> { Name = "FunctionMode", Title = "FunctionMode" };
            configurationItem.EngineType = new Symbol<Int32> { Name = "EngineType", Title = "EngineType" };
            configurationItem.CogsOnCrank = new Symbol<Int32> { Name = "CogsOnCrank", Title = "CogsOnCrank" };
            configurationItem.ResetPos = new Symbol<Int32> { Name = "ResetPos", Title = "ResetPos" };
            configurationItem.CrankInjDur = new Symbol<float> { Name = "CrankInjDur", Title = "CrankInjDur" };
            configurationItem.MaxDur = new Symbol<Int32> { Name = "MaxDur", Title = "MaxDur" };
            // EspdSpMax and EspdSpMin are Int32, while SpMax and SpMin further down are float.
            // They are distinct symbols with similar names, not aliases.
            configurationItem.EspdSpMax = new Symbol<Int32> { Name = "EspdSpMax", Title = "EspdSpMax" };
            configurationItem.EspdSpMin = new Symbol<Int32> { Name = "EspdSpMin", Title = "EspdSpMin" };
            configurationItem.EspdSpVia420 = new Symbol<Int32> { Name = "EspdSpVia420", Title = "EspdSpVia420" };
            configurationItem.InjDurMax = new Symbol<Int32> { Name = "InjDurMax", Title = "InjDurMax" };
            configurationItem.InjDurMin = new Symbol<Int32> { Name = "InjDurMin", Title = "InjDurMin" };
            configurationItem.Disable420 = new Symbol<Int32> { Name = "Disable420", Title = "Disable420" };
            configurationItem.ShtdnOn420 = new Symbol<Int32> { Name = "ShtdnOn420", Title = "ShtdnOn420" };
            configurationItem.ConfShutOnOpen = new Symbol<Int32> { Name = "ConfShutOnOpen", Title = "ConfShutOnOpen" };
            configurationItem.MapFuelDur = new Symbol<Int32> { Name = "MapFuelDur", Title = "MapFuelDur" };
            // These current and timing entries are Int32. The block at BoostDurationB mirrors
            // BoostDuration through PullInTime with the same types.
            configurationItem.BoostCtrlCmd = new Symbol<Int32> { Name = "BoostCtrlCmd", Title = "BoostCtrlCmd" };
            configurationItem.BoostDuration = new Symbol<Int32> { Name = "BoostDuration", Title = "BoostDuration" };
            configurationItem.PullInCurrent = new Symbol<Int32> { Name = "PullInCurrent", Title = "PullInCurrent" };
            configurationItem.HoldCurrent = new Symbol<Int32> { Name = "HoldCurrent", Title = "HoldCurrent" };
            configurationItem.HystCurrent = new Symbol<Int32> { Name = "HystCurrent", Title = "HystCurrent" };
            configurationItem.ScTreshold = new Symbol<Int32> { Name = "ScTreshold", Title = "ScTreshold" };
            configurationItem.PullInTime = new Symbol<Int32> { Name = "PullInTime", Title = "PullInTime" };
            configurationItem.MinDurOlDiag = new Symbol<Int32> { Name = "MinDurOlDiag", Title = "MinDurOlDiag" };
            configurationItem.ShtdnOnInjFault = new Symbol<Int32> { Name = "ShtdnOnInjFault", Title = "ShtdnOnInjFault" };
            // StartRpm and StopRpm are Int32, whereas the five entry/exit speed thresholds right
            // after them are float.
            configurationItem.StartRpm = new Symbol<Int32> { Name = "StartRpm", Title = "StartRpm" };
            configurationItem.StopRpm = new Symbol<Int32> { Name = "StopRpm", Title = "StopRpm" };
            configurationItem.DeltaTeeth = new Symbol<Int32> { Name = "DeltaTeeth", Title = "DeltaTeeth" };
            configurationItem.EngStandStillForRst = new Symbol<Int32> { Name = "EngStandStillForRst", Title = "EngStandStillForRst" };
            // Five speed thresholds, all float. Each is independent, and no ordering between them
            // is enforced here.
            configurationItem.RunEntrySpeed = new Symbol<float> { Name = "RunEntrySpeed", Title = "RunEntrySpeed" };
            configurationItem.OverrunEntrySpeed = new Symbol<float> { Name = "OverrunEntrySpeed", Title = "OverrunEntrySpeed" };
            configurationItem.StopEntrySpeed = new Symbol<float> { Name = "StopEntrySpeed", Title = "StopEntrySpeed" };
            configurationItem.OverrunExitSpeed = new Symbol<float> { Name = "OverrunExitSpeed", Title = "OverrunExitSpeed" };
            configurationItem.InitEntrySpeed = new Symbol<float> { Name = "InitEntrySpeed", Title = "InitEntrySpeed" };
            configurationItem.EsgDisable = new Symbol<Int32> { Name = "EsgDisable", Title = "EsgDisable" };
            // The FuelAct limits and FuelSlew rates are float, like the Sp limits and slew rates
            // below.
            configurationItem.FuelActMax = new Symbol<float> { Name = "FuelActMax", Title = "FuelActMax" };
            configurationItem.FuelActMin = new Symbol<float> { Name = "FuelActMin", Title = "FuelActMin" };
            configurationItem.FuelSlewDecRate = new Symbol<float> { Name = "FuelSlewDecRate", Title = "FuelSlewDecRate" };
            configurationItem.FuelSlewIncRate = new Symbol<float> { Name = "FuelSlewIncRate", Title = "FuelSlewIncRate" };
            // The three gains are float and are written in the order Kd, Ki, Kp. The Droop
            // variants a few lines down use the same order and type, which keeps the two sets easy
            // to compare line by line.
            configurationItem.PidKd = new Symbol<float> { Name = "PidKd", Title = "PidKd" };
            configurationItem.PidKi = new Symbol<float> { Name = "PidKi", Title = "PidKi" };
            configurationItem.PidKp = new Symbol<float> { Name = "PidKp", Title = "PidKp" };
            configurationItem.SpMax = new Symbol<float> { Name = "SpMax", Title = "SpMax" };
            configurationItem.SpMin = new Symbol<float> { Name = "SpMin", Title = "SpMin" };
            configurationItem.SpSlewDecRate = new Symbol<float> { Name = "SpSlewDecRate", Title = "SpSlewDecRate" };
            configurationItem.SpSlewIncRate = new Symbol<float> { Name = "SpSlewIncRate", Title = "SpSlewIncRate" };
            // Droop is float, while its DroopEnable companion is Int32. Only the gain-like values
            // in this area use float.
            configurationItem.Droop = new Symbol<float> { Name = "Droop", Title = "Droop" };
            configurationItem.DroopEnable = new Symbol<Int32> { Name = "DroopEnable", Title = "DroopEnable" };
            configurationItem.PidKdDroop = new Symbol<float> { Name = "PidKdDroop", Title = "PidKdDroop" };
            configurationItem.PidKiDroop = new Symbol<float> { Name = "PidKiDroop", Title = "PidKiDroop" };
            configurationItem.PidKpDroop = new Symbol<float> { Name = "PidKpDroop", Title = "PidKpDroop" };
            // MapEngLoad, EngLoadMin and EngLoadMax are Int32, while the EngLoadData entries
            // further down are float.
            configurationItem.MapEngLoad = new Symbol<Int32> { Name = "MapEngLoad", Title = "MapEngLoad" };
            configurationItem.EngLoadMin = new Symbol<Int32> { Name = "EngLoadMin", Title = "EngLoadMin" };
            configurationItem.EngLoadMax = new Symbol<Int32> { Name = "EngLoadMax", Title = "EngLoadMax" };
            // Six Astk entries, all Int32, assigned one per line.
            configurationItem.AstkActivationTime = new Symbol<Int32> { Name = "AstkActivationTime", Title = "AstkActivationTime" };
            configurationItem.AstkPullInCurrent = new Symbol<Int32> { Name = "AstkPullInCurrent", Title = "AstkPullInCurrent" };
            configurationItem.AstkHoldCurrent = new Symbol<Int32> { Name = "AstkHoldCurrent", Title = "AstkHoldCurrent" };
            configurationItem.AstkHystCurrent = new Symbol<Int32> { Name = "AstkHystCurrent", Title = "AstkHystCurrent" };
            configurationItem.AstkMaxCurrent = new Symbol<Int32> { Name = "AstkMaxCurrent", Title = "AstkMaxCurrent" };
            configurationItem.AstkInjDurCmd = new Symbol<Int32> { Name = "AstkInjDurCmd", Title = "AstkInjDurCmd" };
            configurationItem.HyperBalanceConfig = new Symbol<Int32> { Name = "HyperBalanceConfig", Title = "HyperBalanceConfig" };
            // Two Modb channels with three Int32 entries each: Baud, Parity and NodeId. Ch1 and
            // Ch2 are written in the same order.
            configurationItem.ModbCh1Baud = new Symbol<Int32> { Name = "ModbCh1Baud", Title = "ModbCh1Baud" };
            configurationItem.ModbCh1Parity = new Symbol<Int32> { Name = "ModbCh1Parity", Title = "ModbCh1Parity" };
            configurationItem.ModbCh1NodeId = new Symbol<Int32> { Name = "ModbCh1NodeId", Title = "ModbCh1NodeId" };
            configurationItem.ModbCh2Baud = new Symbol<Int32> { Name = "ModbCh2Baud", Title = "ModbCh2Baud" };
            configurationItem.ModbCh2Parity = new Symbol<Int32> { Name = "ModbCh2Parity", Title = "ModbCh2Parity" };
            configurationItem.ModbCh2NodeId = new Symbol<Int32> { Name = "ModbCh2NodeId", Title = "ModbCh2NodeId" };
            // Three TstM entries, all Int32.
            configurationItem.TstMEnable = new Symbol<Int32> { Name = "TstMEnable", Title = "TstMEnable" };
            configurationItem.TstMSolActFreq = new Symbol<Int32> { Name = "TstMSolActFreq", Title = "TstMSolActFreq" };
            configurationItem.TstMInjDur = new Symbol<Int32> { Name = "TstMInjDur", Title = "TstMInjDur" };
            // Nine B-suffixed entries, from BoostDurationB through MapFuelDurB. Each has the same
            // Int32 type as its unsuffixed counterpart earlier in this method, so the two sets
            // line up one for one.
            configurationItem.BoostDurationB = new Symbol<Int32> { Name = "BoostDurationB", Title = "BoostDurationB" };
            configurationItem.PullInCurrentB = new Symbol<Int32> { Name = "PullInCurrentB", Title = "PullInCurrentB" };
            configurationItem.HoldCurrentB = new Symbol<Int32> { Name = "HoldCurrentB", Title = "HoldCurrentB" };
            configurationItem.HystCurrentB = new Symbol<Int32> { Name = "HystCurrentB", Title = "HystCurrentB" };
            configurationItem.ScTresholdB = new Symbol<Int32> { Name = "ScTresholdB", Title = "ScTresholdB" };
            configurationItem.PullInTimeB = new Symbol<Int32> { Name = "PullInTimeB", Title = "PullInTimeB" };
            configurationItem.InjDurMaxB = new Symbol<Int32> { Name = "InjDurMaxB", Title = "InjDurMaxB" };
            configurationItem.InjDurMinB = new Symbol<Int32> { Name = "InjDurMinB", Title = "InjDurMinB" };
            configurationItem.MapFuelDurB = new Symbol<Int32> { Name = "MapFuelDurB", Title = "MapFuelDurB" };
            // Indices 0 through 4 again, but grouped by kind: all five FuelDurStep entries (Int32)
            // come first, then all five FuelDurData entries (float). This differs from the
            // interleaved Inp_ pairs in the operation method.
            configurationItem.FuelDurStep0 = new Symbol<Int32> { Name = "FuelDurStep0", Title = "FuelDurStep0" };
            configurationItem.FuelDurStep1 = new Symbol<Int32> { Name = "FuelDurStep1", Title = "FuelDurStep1" };
            configurationItem.FuelDurStep2 = new Symbol<Int32> { Name = "FuelDurStep2", Title = "FuelDurStep2" };
            configurationItem.FuelDurStep3 = new Symbol<Int32> { Name = "FuelDurStep3", Title = "FuelDurStep3" };
            configurationItem.FuelDurStep4 = new Symbol<Int32> { Name = "FuelDurStep4", Title = "FuelDurStep4" };
            configurationItem.FuelDurData0 = new Symbol<float> { Name = "FuelDurData0", Title = "FuelDurData0" };
            configurationItem.FuelDurData1 = new Symbol<float> { Name = "FuelDurData1", Title = "FuelDurData1" };
            configurationItem.FuelDurData2 = new Symbol<float> { Name = "FuelDurData2", Title = "FuelDurData2" };
            configurationItem.FuelDurData3 = new Symbol<float> { Name = "FuelDurData3", Title = "FuelDurData3" };
            configurationItem.FuelDurData4 = new Symbol<float> { Name = "FuelDurData4", Title = "FuelDurData4" };
            // The EngLoad block lists Data (float) before Step (Int32), the reverse of the fuel
            // block. Every line sets a different property, so this order does not affect the
            // result.
            configurationItem.EngLoadData0 = new Symbol<float> { Name = "EngLoadData0", Title = "EngLoadData0" };
            configurationItem.EngLoadData1 = new Symbol<float> { Name = "EngLoadData1", Title = "EngLoadData1" };
            configurationItem.EngLoadData2 = new Symbol<float> { Name = "EngLoadData2", Title = "EngLoadData2" };
            configurationItem.EngLoadData3 = new Symbol<float> { Name = "EngLoadData3", Title = "EngLoadData3" };
            configurationItem.EngLoadData4 = new Symbol<float> { Name = "EngLoadData4", Title = "EngLoadData4" };
            configurationItem.EngLoadStep0 = new Symbol<Int32> { Name = "EngLoadStep0", Title = "EngLoadStep0" };
            configurationItem.EngLoadStep1 = new Symbol<Int32> { Name = "EngLoadStep1", Title = "EngLoadStep1" };
            configurationItem.EngLoadStep2 = new Symbol<Int32> { Name = "EngLoadStep2", Title = "EngLoadStep2" };
            configurationItem.EngLoadStep3 = new Symbol<Int32> { Name = "EngLoadStep3", Title = "EngLoadStep3" };
            configurationItem.EngLoadStep4 = new Symbol<Int32> { Name = "EngLoadStep4", Title = "EngLoadStep4" };
            // Twenty Bias entries, Bias0 through Bias19, all Int32. Indices run from 0, like
            // CylFireOrder and the second index of CylSkipOrder below.
            configurationItem.Bias0 = new Symbol<Int32> { Name = "Bias0", Title = "Bias0" };
            configurationItem.Bias1 = new Symbol<Int32> { Name = "Bias1", Title = "Bias1" };
            configurationItem.Bias2 = new Symbol<Int32> { Name = "Bias2", Title = "Bias2" };
            configurationItem.Bias3 = new Symbol<Int32> { Name = "Bias3", Title = "Bias3" };
            configurationItem.Bias4 = new Symbol<Int32> { Name = "Bias4", Title = "Bias4" };
            configurationItem.Bias5 = new Symbol<Int32> { Name = "Bias5", Title = "Bias5" };
            configurationItem.Bias6 = new Symbol<Int32> { Name = "Bias6", Title = "Bias6" };
            configurationItem.Bias7 = new Symbol<Int32> { Name = "Bias7", Title = "Bias7" };
            configurationItem.Bias8 = new Symbol<Int32> { Name = "Bias8", Title = "Bias8" };
            configurationItem.Bias9 = new Symbol<Int32> { Name = "Bias9", Title = "Bias9" };
            configurationItem.Bias10 = new Symbol<Int32> { Name = "Bias10", Title = "Bias10" };
            configurationItem.Bias11 = new Symbol<Int32> { Name = "Bias11", Title = "Bias11" };
            configurationItem.Bias12 = new Symbol<Int32> { Name = "Bias12", Title = "Bias12" };
            configurationItem.Bias13 = new Symbol<Int32> { Name = "Bias13", Title = "Bias13" };
            configurationItem.Bias14 = new Symbol<Int32> { Name = "Bias14", Title = "Bias14" };
            configurationItem.Bias15 = new Symbol<Int32> { Name = "Bias15", Title = "Bias15" };
            configurationItem.Bias16 = new Symbol<Int32> { Name = "Bias16", Title = "Bias16" };
            configurationItem.Bias17 = new Symbol<Int32> { Name = "Bias17", Title = "Bias17" };
            configurationItem.Bias18 = new Symbol<Int32> { Name = "Bias18", Title = "Bias18" };
            configurationItem.Bias19 = new Symbol<Int32> { Name = "Bias19", Title = "Bias19" };
            // Four Active and four Passive limit levels, all float and numbered Lvl1 through Lvl4.
            // Level numbers start at 1 while element indices elsewhere start at 0.
            configurationItem.ActiveLimitLvl1 = new Symbol<float> { Name = "ActiveLimitLvl1", Title = "ActiveLimitLvl1" };
            configurationItem.ActiveLimitLvl2 = new Symbol<float> { Name = "ActiveLimitLvl2", Title = "ActiveLimitLvl2" };
            configurationItem.ActiveLimitLvl3 = new Symbol<float> { Name = "ActiveLimitLvl3", Title = "ActiveLimitLvl3" };
            configurationItem.ActiveLimitLvl4 = new Symbol<float> { Name = "ActiveLimitLvl4", Title = "ActiveLimitLvl4" };
            configurationItem.PassiveLimitLvl1 = new Symbol<float> { Name = "PassiveLimitLvl1", Title = "PassiveLimitLvl1" };
            configurationItem.PassiveLimitLvl2 = new Symbol<float> { Name = "PassiveLimitLvl2", Title = "PassiveLimitLvl2" };
            configurationItem.PassiveLimitLvl3 = new Symbol<float> { Name = "PassiveLimitLvl3", Title = "PassiveLimitLvl3" };
            configurationItem.PassiveLimitLvl4 = new Symbol<float> { Name = "PassiveLimitLvl4", Title = "PassiveLimitLvl4" };
            // Four Int32 entries, one per level 1 through 4. The name is used exactly as spelled
            // in the property.
            configurationItem.SkipSylShiftCycleLvl1 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl1", Title = "SkipSylShiftCycleLvl1" };
            configurationItem.SkipSylShiftCycleLvl2 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl2", Title = "SkipSylShiftCycleLvl2" };
            configurationItem.SkipSylShiftCycleLvl3 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl3", Title = "SkipSylShiftCycleLvl3" };
            configurationItem.SkipSylShiftCycleLvl4 = new Symbol<Int32> { Name = "SkipSylShiftCycleLvl4", Title = "SkipSylShiftCycleLvl4" };
            // CylSkipOrderLvlL_i covers four levels L from 1 to 4 and twenty indices i from 0 to
            // 19, giving 80 Int32 properties. For example, CylSkipOrderLvl3_7 is level 3, index 7.
            configurationItem.CylSkipOrderLvl1_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_0", Title = "CylSkipOrderLvl1_0" };
            configurationItem.CylSkipOrderLvl1_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_1", Title = "CylSkipOrderLvl1_1" };
            configurationItem.CylSkipOrderLvl1_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_2", Title = "CylSkipOrderLvl1_2" };
            configurationItem.CylSkipOrderLvl1_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_3", Title = "CylSkipOrderLvl1_3" };
            configurationItem.CylSkipOrderLvl1_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_4", Title = "CylSkipOrderLvl1_4" };
            configurationItem.CylSkipOrderLvl1_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_5", Title = "CylSkipOrderLvl1_5" };
            configurationItem.CylSkipOrderLvl1_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_6", Title = "CylSkipOrderLvl1_6" };
            configurationItem.CylSkipOrderLvl1_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_7", Title = "CylSkipOrderLvl1_7" };
            configurationItem.CylSkipOrderLvl1_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_8", Title = "CylSkipOrderLvl1_8" };
            configurationItem.CylSkipOrderLvl1_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_9", Title = "CylSkipOrderLvl1_9" };
            configurationItem.CylSkipOrderLvl1_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_10", Title = "CylSkipOrderLvl1_10" };
            configurationItem.CylSkipOrderLvl1_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_11", Title = "CylSkipOrderLvl1_11" };
            configurationItem.CylSkipOrderLvl1_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_12", Title = "CylSkipOrderLvl1_12" };
            configurationItem.CylSkipOrderLvl1_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_13", Title = "CylSkipOrderLvl1_13" };
            configurationItem.CylSkipOrderLvl1_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_14", Title = "CylSkipOrderLvl1_14" };
            configurationItem.CylSkipOrderLvl1_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_15", Title = "CylSkipOrderLvl1_15" };
            configurationItem.CylSkipOrderLvl1_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_16", Title = "CylSkipOrderLvl1_16" };
            configurationItem.CylSkipOrderLvl1_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_17", Title = "CylSkipOrderLvl1_17" };
            configurationItem.CylSkipOrderLvl1_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_18", Title = "CylSkipOrderLvl1_18" };
            configurationItem.CylSkipOrderLvl1_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl1_19", Title = "CylSkipOrderLvl1_19" };
            // Level 2 of the skip-order grid, indices 0 through 19, built exactly like level 1.
            configurationItem.CylSkipOrderLvl2_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_0", Title = "CylSkipOrderLvl2_0" };
            configurationItem.CylSkipOrderLvl2_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_1", Title = "CylSkipOrderLvl2_1" };
            configurationItem.CylSkipOrderLvl2_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_2", Title = "CylSkipOrderLvl2_2" };
            configurationItem.CylSkipOrderLvl2_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_3", Title = "CylSkipOrderLvl2_3" };
            configurationItem.CylSkipOrderLvl2_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_4", Title = "CylSkipOrderLvl2_4" };
            configurationItem.CylSkipOrderLvl2_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_5", Title = "CylSkipOrderLvl2_5" };
            configurationItem.CylSkipOrderLvl2_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_6", Title = "CylSkipOrderLvl2_6" };
            configurationItem.CylSkipOrderLvl2_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_7", Title = "CylSkipOrderLvl2_7" };
            configurationItem.CylSkipOrderLvl2_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_8", Title = "CylSkipOrderLvl2_8" };
            configurationItem.CylSkipOrderLvl2_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_9", Title = "CylSkipOrderLvl2_9" };
            configurationItem.CylSkipOrderLvl2_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_10", Title = "CylSkipOrderLvl2_10" };
            configurationItem.CylSkipOrderLvl2_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_11", Title = "CylSkipOrderLvl2_11" };
            configurationItem.CylSkipOrderLvl2_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_12", Title = "CylSkipOrderLvl2_12" };
            configurationItem.CylSkipOrderLvl2_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_13", Title = "CylSkipOrderLvl2_13" };
            configurationItem.CylSkipOrderLvl2_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_14", Title = "CylSkipOrderLvl2_14" };
            configurationItem.CylSkipOrderLvl2_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_15", Title = "CylSkipOrderLvl2_15" };
            configurationItem.CylSkipOrderLvl2_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_16", Title = "CylSkipOrderLvl2_16" };
            configurationItem.CylSkipOrderLvl2_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_17", Title = "CylSkipOrderLvl2_17" };
            configurationItem.CylSkipOrderLvl2_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_18", Title = "CylSkipOrderLvl2_18" };
            configurationItem.CylSkipOrderLvl2_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl2_19", Title = "CylSkipOrderLvl2_19" };
            // Level 3 of the skip-order grid, again twenty entries indexed from 0.
            configurationItem.CylSkipOrderLvl3_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_0", Title = "CylSkipOrderLvl3_0" };
            configurationItem.CylSkipOrderLvl3_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_1", Title = "CylSkipOrderLvl3_1" };
            configurationItem.CylSkipOrderLvl3_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_2", Title = "CylSkipOrderLvl3_2" };
            configurationItem.CylSkipOrderLvl3_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_3", Title = "CylSkipOrderLvl3_3" };
            configurationItem.CylSkipOrderLvl3_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_4", Title = "CylSkipOrderLvl3_4" };
            configurationItem.CylSkipOrderLvl3_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_5", Title = "CylSkipOrderLvl3_5" };
            configurationItem.CylSkipOrderLvl3_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_6", Title = "CylSkipOrderLvl3_6" };
            configurationItem.CylSkipOrderLvl3_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_7", Title = "CylSkipOrderLvl3_7" };
            configurationItem.CylSkipOrderLvl3_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_8", Title = "CylSkipOrderLvl3_8" };
            configurationItem.CylSkipOrderLvl3_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_9", Title = "CylSkipOrderLvl3_9" };
            configurationItem.CylSkipOrderLvl3_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_10", Title = "CylSkipOrderLvl3_10" };
            configurationItem.CylSkipOrderLvl3_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_11", Title = "CylSkipOrderLvl3_11" };
            configurationItem.CylSkipOrderLvl3_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_12", Title = "CylSkipOrderLvl3_12" };
            configurationItem.CylSkipOrderLvl3_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_13", Title = "CylSkipOrderLvl3_13" };
            configurationItem.CylSkipOrderLvl3_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_14", Title = "CylSkipOrderLvl3_14" };
            configurationItem.CylSkipOrderLvl3_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_15", Title = "CylSkipOrderLvl3_15" };
            configurationItem.CylSkipOrderLvl3_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_16", Title = "CylSkipOrderLvl3_16" };
            configurationItem.CylSkipOrderLvl3_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_17", Title = "CylSkipOrderLvl3_17" };
            configurationItem.CylSkipOrderLvl3_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_18", Title = "CylSkipOrderLvl3_18" };
            configurationItem.CylSkipOrderLvl3_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl3_19", Title = "CylSkipOrderLvl3_19" };
            // Level 4, the last level of the grid, with twenty entries indexed from 0 through 19.
            configurationItem.CylSkipOrderLvl4_0 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_0", Title = "CylSkipOrderLvl4_0" };
            configurationItem.CylSkipOrderLvl4_1 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_1", Title = "CylSkipOrderLvl4_1" };
            configurationItem.CylSkipOrderLvl4_2 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_2", Title = "CylSkipOrderLvl4_2" };
            configurationItem.CylSkipOrderLvl4_3 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_3", Title = "CylSkipOrderLvl4_3" };
            configurationItem.CylSkipOrderLvl4_4 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_4", Title = "CylSkipOrderLvl4_4" };
            configurationItem.CylSkipOrderLvl4_5 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_5", Title = "CylSkipOrderLvl4_5" };
            configurationItem.CylSkipOrderLvl4_6 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_6", Title = "CylSkipOrderLvl4_6" };
            configurationItem.CylSkipOrderLvl4_7 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_7", Title = "CylSkipOrderLvl4_7" };
            configurationItem.CylSkipOrderLvl4_8 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_8", Title = "CylSkipOrderLvl4_8" };
            configurationItem.CylSkipOrderLvl4_9 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_9", Title = "CylSkipOrderLvl4_9" };
            configurationItem.CylSkipOrderLvl4_10 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_10", Title = "CylSkipOrderLvl4_10" };
            configurationItem.CylSkipOrderLvl4_11 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_11", Title = "CylSkipOrderLvl4_11" };
            configurationItem.CylSkipOrderLvl4_12 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_12", Title = "CylSkipOrderLvl4_12" };
            configurationItem.CylSkipOrderLvl4_13 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_13", Title = "CylSkipOrderLvl4_13" };
            configurationItem.CylSkipOrderLvl4_14 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_14", Title = "CylSkipOrderLvl4_14" };
            configurationItem.CylSkipOrderLvl4_15 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_15", Title = "CylSkipOrderLvl4_15" };
            configurationItem.CylSkipOrderLvl4_16 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_16", Title = "CylSkipOrderLvl4_16" };
            configurationItem.CylSkipOrderLvl4_17 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_17", Title = "CylSkipOrderLvl4_17" };
            configurationItem.CylSkipOrderLvl4_18 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_18", Title = "CylSkipOrderLvl4_18" };
            configurationItem.CylSkipOrderLvl4_19 = new Symbol<Int32> { Name = "CylSkipOrderLvl4_19", Title = "CylSkipOrderLvl4_19" };
            // Twenty CylFireOrder entries, indices 0 through 19 and all Int32, matching the index
            // range used by Bias and each CylSkipOrder level.
            configurationItem.CylFireOrder0 = new Symbol<Int32> { Name = "CylFireOrder0", Title = "CylFireOrder0" };
            configurationItem.CylFireOrder1 = new Symbol<Int32> { Name = "CylFireOrder1", Title = "CylFireOrder1" };
            configurationItem.CylFireOrder2 = new Symbol<Int32> { Name = "CylFireOrder2", Title = "CylFireOrder2" };
            configurationItem.CylFireOrder3 = new Symbol<Int32> { Name = "CylFireOrder3", Title = "CylFireOrder3" };
            configurationItem.CylFireOrder4 = new Symbol<Int32> { Name = "CylFireOrder4", Title = "CylFireOrder4" };
            configurationItem.CylFireOrder5 = new Symbol<Int32> { Name = "CylFireOrder5", Title = "CylFireOrder5" };
            configurationItem.CylFireOrder6 = new Symbol<Int32> { Name = "CylFireOrder6", Title = "CylFireOrder6" };
            configurationItem.CylFireOrder7 = new Symbol<Int32> { Name = "CylFireOrder7", Title = "CylFireOrder7" };
            configurationItem.CylFireOrder8 = new Symbol<Int32> { Name = "CylFireOrder8", Title = "CylFireOrder8" };
            configurationItem.CylFireOrder9 = new Symbol<Int32> { Name = "CylFireOrder9", Title = "CylFireOrder9" };
            configurationItem.CylFireOrder10 = new Symbol<Int32> { Name = "CylFireOrder10", Title = "CylFireOrder10" };
            configurationItem.CylFireOrder11 = new Symbol<Int32> { Name = "CylFireOrder11", Title = "CylFireOrder11" };
            configurationItem.CylFireOrder12 = new Symbol<Int32> { Name = "CylFireOrder12", Title = "CylFireOrder12" };
            configurationItem.CylFireOrder13 = new Symbol<Int32> { Name = "CylFireOrder13", Title = "CylFireOrder13" };
            configurationItem.CylFireOrder14 = new Symbol<Int32> { Name = "CylFireOrder14", Title = "CylFireOrder14" };
            configurationItem.CylFireOrder15 = new Symbol<Int32> { Name = "CylFireOrder15", Title = "CylFireOrder15" };
            configurationItem.CylFireOrder16 = new Symbol<Int32> { Name = "CylFireOrder16", Title = "CylFireOrder16" };
            configurationItem.CylFireOrder17 = new Symbol<Int32> { Name = "CylFireOrder17", Title = "CylFireOrder17" };
            configurationItem.CylFireOrder18 = new Symbol<Int32> { Name = "CylFireOrder18", Title = "CylFireOrder18" };
            // The final assignment. After it, every property this method lists on the
            // configuration item holds its own new Symbol.
            configurationItem.CylFireOrder19 = new Symbol<Int32> { Name = "CylFireOrder19", Title = "CylFireOrder19" };
        }
    }
}
