/*
 * Builds a ready-to-use JalraNiaDevice for a given id and engine. Create makes the device and sets
 * its persistence symbols, then builds four configuration items and one operation item. Each item
 * is filled by its own setup method with new Symbol instances carrying a name, a title, a default
 * and sometimes a range. Last, it registers one CAN CCP protocol on a USB port and makes that pair
 * the device's defaults. The setup methods are public static, so they can be run again on an
 * existing item, replacing every symbol they assign.
 */
using System.IO;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Items;

namespace LorvoRix.Modules.Target.JalraNia.Configuration
{
  public class DeviceSetup
  {
    /// <summary>
    /// Configuration items go into ConfigurationItems in the order config, analog IO, position,
    /// mechanical stop, while the operation item goes into OperationItems; communication is set up
    /// only after all items are in place.
    /// </summary>
    public static JalraNiaDevice Create(string id, Engine engine)
    {
      var device = new JalraNiaDevice(id, engine);
      setupPersistSymbols(device);

      var configurationItem = new JalraNiaConfigurationItem();
      setupConfigSymbols(configurationItem);
      device.ConfigurationItems.Add(configurationItem);

      var analogIOItem = new AnalogIOItem();
      setupAnalogIOSymbols(analogIOItem);
      device.ConfigurationItems.Add(analogIOItem);

      var positionItem = new PositionItem();
      setupPositionSymbols(positionItem);
      device.ConfigurationItems.Add(positionItem);

      // setupMechanicalStopSymbols assigns nothing, so this item is added as its constructor
      // leaves it.
      var mechanicalStopItem = new MechanicalStopItem();
      setupMechanicalStopSymbols(mechanicalStopItem);
      device.ConfigurationItems.Add(mechanicalStopItem);

      var operationItem = new JalraNiaOperationItem();
      setupOperationSymbols(operationItem);
      device.OperationItems.Add(operationItem);

      setupCommunication(device);
      return device;
    }

    private static void setupCommunication(JalraNiaDevice device)
    {
      // Registers a single protocol/port pair; Path.Combine joins the relative A2L path with the
      // platform separator, giving A2L/JalraNia.a2l on Unix-like systems and A2L\JalraNia.a2l on
      // Windows.
      AddProtocol(device, new CanCcpProtocol(0x400, 0x730, 0x000, Path.Combine("A2L", "JalraNia.a2l"), "PelreVan 8/14"), new UsbPort(Baudrate.UsbFullSpeed));

      // First() throws on an empty list, and AddProtocol just above ensures one entry in each
      // list; the chosen defaults are the pair added here only if both lists held nothing before.
      device.DefaultPort = device.PortList.First();
      device.DefaultProtocol = device.ProtocolList.First();
    }

    /// <summary>
    /// Appends the protocol and the port in one call, so they sit at matching positions as long as
    /// both lists grow only through this method.
    /// </summary>
    private static void AddProtocol(Device device, Protocol protocol, Port port)
    {
      device.ProtocolList.Add(protocol);
      device.PortList.Add(port);
    }

    public static void setupConfigSymbols(JalraNiaConfigurationItem configurationItem)
    {
      configurationItem.BitsFrame0 = new Symbol<byte>() { Name = "BitsFrame0", Title = "BitsFrame0"};
    }

    public static void setupAnalogIOSymbols(AnalogIOItem analogIOItem)
    {
      // The 0..3 range is recorded but UseMinMaxLimit is false, unlike the two current-diagnosis
      // bounds below, which turn it on.
      analogIOItem.InputSource = new Symbol<byte> { Name = "InputSource", Title = "InputSource", Value = 0, MinValue = 0, MaxValue = 3, UseMinMaxLimit = false };
      analogIOItem.CurrDiagMin = new Symbol<float> { Name = "CurrDiagMin", Title = "CurrDiagMin", Value = 0.0000f, MinValue = 0.0000f, MaxValue = 231.825f, UseMinMaxLimit = true };
      analogIOItem.CurrDiagMax = new Symbol<float> { Name = "CurrDiagMax", Title = "CurrDiagMax", Value = 204.006f, MinValue = 0.0000f, MaxValue = 231.825f, UseMinMaxLimit = true };
      analogIOItem.CurrentIntPValue0 = new Symbol<float> { Name = "CurrentIntPValue0", Title = "CurrentIntPValue0", Value = 0.0000f };
      // From point 1 on, each value passes through byteSwap, so the float stores a byte-swapped
      // 16-bit integer rather than the decimal shown: 3276.700048826635 rounds to 3277 (0x0CCD)
      // and is stored as 0xCD0C = 52492.
      analogIOItem.CurrentIntPValue1 = new Symbol<float> { Name = "CurrentIntPValue1", Title = "CurrentIntPValue1", Value = byteSwap(3276.700048826635) };
      analogIOItem.CurrentIntPValue2 = new Symbol<float> { Name = "CurrentIntPValue2", Title = "CurrentIntPValue2", Value = byteSwap(6553.40009765327) };
      analogIOItem.CurrentIntPValue3 = new Symbol<float> { Name = "CurrentIntPValue3", Title = "CurrentIntPValue3", Value = byteSwap(9830.100390613079) };
      analogIOItem.CurrentIntPValue4 = new Symbol<float> { Name = "CurrentIntPValue4", Title = "CurrentIntPValue4", Value = byteSwap(13106.80019530654) };
      analogIOItem.CurrentIntPValue5 = new Symbol<float> { Name = "CurrentIntPValue5", Title = "CurrentIntPValue5", Value = byteSwap(16383.5000) };
      analogIOItem.CurrentIntPValue6 = new Symbol<float> { Name = "CurrentIntPValue6", Title = "CurrentIntPValue6", Value = byteSwap(19660.200781226158) };
      analogIOItem.CurrentIntPValue7 = new Symbol<float> { Name = "CurrentIntPValue7", Title = "CurrentIntPValue7", Value = byteSwap(22936.89960938692) };
      analogIOItem.CurrentIntPValue8 = new Symbol<float> { Name = "CurrentIntPValue8", Title = "CurrentIntPValue8", Value = byteSwap(26213.60039061308) };
      analogIOItem.CurrentIntPValue9 = new Symbol<float> { Name = "CurrentIntPValue9", Title = "CurrentIntPValue9", Value = byteSwap(29490.299218773842) };
      analogIOItem.CurrentIntPValue10 = new Symbol<float> { Name = "CurrentIntPValue10", Title = "CurrentIntPValue10", Value = byteSwap(32768.000000000) };
    }

    /// <summary>
    /// Math.Round rounds halves to even by default, so 16383.5 becomes 16384 (0x4000) and swaps to
    /// 0x0040 = 64; 32768 (0x8000) swaps to 0x0080 = 128.
    /// </summary>
    private static ushort byteSwap(double val)
    {
      ushort x = (ushort)(System.Math.Round(val));
      // x << 8 is computed as an int, so the old high byte moves above bit 15 and the ushort cast
      // drops it, leaving the old low byte on top and x >> 8 (the old high byte) at the bottom.
      return (ushort)((x << 8) | (x >> 8));
    }

    public static void setupPositionSymbols(PositionItem positionItem)
    {
      // Offset1 is the only symbol here that sets AuthorizationLevelRequired, at
      // AuthorizationLevel.User.
      positionItem.Offset1 = new Symbol<int> { Name = "Offset1", Title = "Offset1", Value = 0, AuthorizationLevelRequired = AuthorizationLevel.User};
      positionItem.OperatingAngle = new Symbol<int> { Name = "OperatingAngle", Title = "OperatingAngle", Value = 0};
      positionItem.AutoFindDone = new Symbol<byte> { Name = "AutoFindDone", Title = "AutoFindDone"};
      positionItem.PGain = new Symbol<int> { Name = "PGain", Title = "PGain"};
      // IGain, DGain and SpeedLimit each store a range but keep UseMinMaxLimit false.
      positionItem.IGain = new Symbol<int> { Name = "IGain", Title = "IGain", Value = 0, MinValue = -26214, MaxValue = 16384, UseMinMaxLimit = false };
      positionItem.DGain = new Symbol<int> { Name = "DGain", Title = "DGain", Value = 0, MinValue = -26214, MaxValue = 16384, UseMinMaxLimit = false };
      positionItem.SpeedLimit = new Symbol<int> { Name = "SpeedLimit", Title = "SpeedLimit", Value = 0, MinValue = -29491, MaxValue = 16383, UseMinMaxLimit = false };
      positionItem.TorqueLimit = new Symbol<int> { Name = "TorqueLimit", Title = "TorqueLimit", Value = 0 };
      positionItem.OverCurrentTh = new Symbol<int> { Name = "OverCurrentTh", Title = "OverCurrentTh", Value = 0 };
      positionItem.PosMin = new Symbol<int> { Name = "PosMin", Title = "PosMin", Value = 26118, MinValue = 0, MaxValue = 5 };
      positionItem.PosMax = new Symbol<int> { Name = "PosMax", Title = "PosMax", Value = 36610, MinValue = 95, MaxValue = 100 };
    }

    public static void setupMechanicalStopSymbols(MechanicalStopItem mechanicalStopItem)
    {
    }

    public static void setupOperationSymbols(JalraNiaOperationItem operationItem)
    {
      operationItem.RunControl = new Symbol<int> { Name = "RunControl", Title = "RunControl", Value = 0};
      // Name and Title differ for StartStop and Autofind, and MeasCurrent is named "Current"
      // rather than after its property, so anything keyed on Name sees these strings.
      operationItem.StartStop = new Symbol<int> { Name = "StartStop", Title = "Start", Value = 0 };
      operationItem.Autofind = new Symbol<int> { Name = "Autofind", Title = "Auto Find", Value = 0 };
      operationItem.StMaMode = new Symbol<int> { Name = "StMaMode", Title = "StMaMode", Value = 0 };
      operationItem.DeviceErrors = new Symbol<ushort> { Name = "DeviceErrors", Title = "DeviceErrors", Value = 0 };
      operationItem.DeviceWarnings = new Symbol<ushort> { Name = "DeviceWarnings", Title = "DeviceWarnings", Value = 0 };
      operationItem.LabEngineMode = new Symbol<int> { Name = "LabEngineMode", Title = "LabEngineMode", Value = 0 };
      operationItem.Torque = new Symbol<int> { Name = "Torque", Title = "Torque", Value = 0 };
      operationItem.Voltage = new Symbol<float> { Name = "Voltage", Title = "Voltage", Value = 0.0000f, MinValue = 0.0000f, MaxValue = 0.0000f, UseMinMaxLimit = false };
      operationItem.MeasCurrent = new Symbol<int> { Name = "Current", Title = "Current", Value = 0, MinValue = 0, MaxValue = 0, UseMinMaxLimit = false };
      operationItem.TemperatureOfPCB = new Symbol<float> { Name = "TemperatureOfPCB", Title = "TemperatureOfPCB", Value = 0.0000f, MinValue = 0.0000f, MaxValue = 0.0000f, UseMinMaxLimit = false };
      operationItem.TargetPosition = new Symbol<float> { Name = "TargetPosition", Title = "TargetPosition", Value = 0.0000f, MinValue = 0.0000f, MaxValue = 0.0000f, UseMinMaxLimit = false };
      operationItem.SetPosition = new Symbol<int> { Name = "SetPosition", Title = "SetPosition", Value = 0, MinValue = 0, MaxValue = 0, UseMinMaxLimit = false };
      operationItem.CcpPosition = new Symbol<float> { Name = "CcpPosition", Title = "CcpPosition", Value = 0.0000f };
    }

    public static void setupPersistSymbols(JalraNiaDevice device)
    {
      // These three symbols belong to the device itself rather than to an item, and Create sets
      // them before any item is built.
      device.PersistSymbol = new Symbol<int> { Name = "PersistSymbol", Title = "PersistSymbol", Value = 3 };
      device.WriteCnfgData = new Symbol<int> { Name = "WriteCnfgData", Title = "WriteCnfgData", Value = 1 };
      device.ForceDspData = new Symbol<int> { Name = "ForceDspData", Title = "ForceDspData", Value = 1 };
    }
  }
}
