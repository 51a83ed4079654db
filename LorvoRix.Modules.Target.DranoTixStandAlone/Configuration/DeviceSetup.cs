/*
 * Builds a DranoTixStandAloneDevice with default symbols, engine and diagnostic settings,
 * bitstreams, per-cylinder lists and a communication setup. Create makes the device and two empty
 * items, then hands them to the private setup methods, which fill them and add them to the
 * device's collections. setupConfigSymbols also fills most of the device's other lists. It ends by
 * adding six cylinders and then calling AssignDefaultOutputChannels and UpdateCylinders, so those
 * calls run after the twelve output channels exist. setupCommunication runs last and attaches one
 * protocol and one port, and then selects them as the defaults.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Items;
using LorvoRix.Common.Validation;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Configuration
{
  public class DeviceSetup
{
  /// <summary>
  /// Returns the device after all three setup steps have changed it in place. No setup method
  /// returns a value, and each writes straight into the device's collections and properties.
  /// </summary>
  public static DranoTixStandAloneDevice Create(string id, Engine engine)
  {
    var newDevice = new DranoTixStandAloneDevice(id, engine);
    
    
    // Both items start empty. The setup methods set their symbols and add them to the device's
    // ConfigurationItems and OperationItems lists.
    var configurationItem = new ConfigurationItem();
  	var operationItem = new OperationItem();
  	
  	
  	setupConfigSymbols(configurationItem, newDevice);
  	setupOperationSymbols(operationItem, newDevice);
    setupCommunication(newDevice);
 
    return newDevice;
  }

	private static void setupCommunication(DranoTixStandAloneDevice device)
	{
    // The constructor arguments are passed through exactly as written, with no other
    // configuration.
    var ccpProtocol = new CanCcpProtocol(0x400, 0x700, 0, "");
    var usbPort = new UsbPort(Baudrate.B115200);
    device.ProtocolList.Add(ccpProtocol);
    device.PortList.Add(usbPort);
    // First() takes the earliest entry in each list. That entry is the one just added only if the
    // list was empty beforehand. The Add calls above ensure that First cannot throw for an empty
    // list.
    device.DefaultPort = device.PortList.First();
    device.DefaultProtocol = device.ProtocolList.First();
	}	
	
	private static void setupConfigSymbols(ConfigurationItem configurationItem, DranoTixStandAloneDevice device)
	{
	  // Sets the cylinder-count validator bounds to 1 and 24. The default cylinder count of 6, set
	  // further down, lies between them.
	  device.NumberOfCylindersValidator = new IntValidator { MinValue = 1, MaxValue = 24 };
	  
	  
  	// These are double symbols set from integer hex literals. 0x04 converts implicitly to 4.0
  	// here, and 0x05 on the next line becomes 5.0.
  	configurationItem.PrePosition = new Symbol<double> {Name = "PrePosition", Title = "PrePosition", Value = 0x04};
  	configurationItem.PostDelay = new Symbol<double> {Name = "PostDelay", Title = "PostDelay", Value = 0x05};
  	configurationItem.ControlMode100Energy1 = new Symbol<int> {Name = "ControlMode100Energy1", Title = "ControlMode100Energy1", Value = 0};
  	configurationItem.ControlMode100Energy2 = new Symbol<int> {Name = "ControlMode100Energy2", Title = "ControlMode100Energy2", Value = 0x05};
  	
  	device.ConfigurationItems.Add(configurationItem);
  	
  	
	  // Every engine-configuration symbol starts at 0. The TDC list that follows is the only
	  // collection filled inside this item.
	  var engineConfigItem = new EngineConfigItem();
  	engineConfigItem.PosSensConfig = new Symbol<int> {Name = "PosSensConfig", Title = "PosSensConfig", Value = 0};
  	engineConfigItem.CrankRefPosStart = new Symbol<int> {Name = "CrankRefPosStart", Title = "CrankRefPosStart", Value = 0};
  	engineConfigItem.CrankRefPosEnd = new Symbol<int> {Name = "CrankRefPosEnd", Title = "CrankRefPosEnd", Value = 0};
  	engineConfigItem.CrankEdgeDetect = new Symbol<int> {Name = "CrankEdgeDetect", Title = "CrankEdgeDetect", Value = 0};
  	engineConfigItem.NumberOfGearTeeth = new Symbol<int> {Name = "NumberOfGearTeeth", Title = "NumberOfGearTeeth", Value = 0};
  	engineConfigItem.CrankNumMissing = new Symbol<int> {Name = "CrankNumMissing", Title = "CrankNumMissing", Value = 0};
  	engineConfigItem.ResetPosition = new Symbol<int> {Name = "ResetPosition", Title = "ResetPosition", Value = 0};
  	engineConfigItem.CamEdgeDetect = new Symbol<int> {Name = "CamEdgeDetect", Title = "CamEdgeDetect", Value = 0};
  	engineConfigItem.CamNrExtraPulses = new Symbol<int> {Name = "CamNrExtraPulses", Title = "CamNrExtraPulses", Value = 0};
  	engineConfigItem.CamSynchCfgType = new Symbol<int> {Name = "CamSynchCfgType", Title = "CamSynchCfgType", Value = 0};
  	engineConfigItem.CrankRstEdgeDetect = new Symbol<int> {Name = "CrankRstEdgeDetect", Title = "CrankRstEdgeDetect", Value = 0};
  	// Runs for i = 0 to 11 and creates twelve entries. They all share the Name "CylinderTdc", so
  	// only the Title tells them apart, from "CylinderTdc(0)" to "CylinderTdc(11)".
  	for(int i = 0; i < 12; i++)
  	{
      engineConfigItem.CylinderTdcList.CylinderTdcItems.Add(new CylinderTdcItem { 
        CylinderTdc = new Symbol<int> { Name = "CylinderTdc", Title = string.Format("CylinderTdc({0})", i), Value = 0}
        } );
    }
  	device.EngineConfigItems.Add(engineConfigItem);
  	
  	// The current value ("Four Stroke", 0x00) is set as its own pair, and the Options dictionary
  	// holds the single entry "Two Stroke" → 0x01.
  	device.EngineTypeItem.ConfigurationItems.Add(new CalibrationItem<string>
    { 
    	TargetSymbol = new ListSymbol<string> { 
    		Name = "EngineType", Title = "Type of Engine", 
    		Value = new KeyValuePair<string, int>("Four Stroke", 0x00), 
    		Options = new Dictionary<string, int> { { "Two Stroke", 0x01 }
    	} }
    } );
  	
  	// The EngineType and NumberOfCylinders calibration symbols both start at 0x06, which is 6. The
  	// cylinder count matches the six Cylinder entries added below and the operation symbol
  	// NumberOfCylinders = 6.
  	device.EngineTypeItem.EngineType = new CalibrationItem<int> { TargetSymbol = new Symbol<int> { Name = "EngineType", Title = "Type of Engine", Value = 0x06 } };
  	device.EngineTypeItem.NumberOfCylinders = new CalibrationItem<int>{ TargetSymbol = new Symbol<int> { Name = "NumberOfCylinders", Title = "Number of Cylinders", Value = 0x6 } };
  	// The current selection is "V-Engine" (0x01); the option list holds it and "L-Engine" (0x00).
  	device.EngineTypeItem.CylinderAlignment = new SelectionItem { 
  		Name = "CylinderAlignment", Title = "Cylinder Alignment",
  		Value = new KeyValuePair<string, int>("V-Engine", 0x01),
    	Options = new Dictionary<string,int> { {"L-Engine", 0x00}, {"V-Engine", 0x01} }
  	};
  	
  	// Adds one default-constructed Item to each of the information list and the functionality
  	// list.
  	device.InformationItems.Add(new Item());
		device.FunctionalityItems.Add(new Item());
		
		// All six diagnostic readings are float symbols that start at 0.
		var diagnosticItem = new DiagnosticItem();
    diagnosticItem.Internal1V2 = new Symbol<float> { Name = "Internal1V2", Title = "Internal1V2", Value = 0 };
    diagnosticItem.Internal3V3 = new Symbol<float> { Name = "Internal3V3", Title = "Internal3V3", Value = 0 };
    diagnosticItem.Supply28VF = new Symbol<float> { Name = "Supply28VF", Title = "Supply28VF", Value = 0 };
    diagnosticItem.Supply5V = new Symbol<float> { Name = "Supply5V", Title = "Supply5V", Value = 0 };
    diagnosticItem.Supply5VA = new Symbol<float> { Name = "Supply5VA", Title = "Supply5VA", Value = 0 };
    diagnosticItem.Temperature = new Symbol<float> { Name = "Temperature", Title = "Temperature", Value = 0 };
    device.DiagnosticsItems.Add(diagnosticItem);
    
    // Replaces BitstreamList with a new instance before filling it, so anything the device
    // constructor put there is dropped. Eight bitstreams follow, with Ids 1 to 8 and the same
    // timing values: DefaultDuration 100, MinDuration 10, MinOffset 5, XMax 2000.
    // CreateSparkPulseItemList is called separately for each one.
    device.BitstreamList = new BitstreamListItem();
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 1", Id = 1, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 2", Id = 2, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 3", Id = 3, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 4", Id = 4, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 5", Id = 5, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 6", Id = 6, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 7", Id = 7, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    device.BitstreamList.BitstreamItems.Add(
      new BitstreamItem { Name = "Bitstream 8", Id = 8, Patterns = SparkPulseItem.CreateSparkPulseItemList(),
        DefaultDuration = 100, MinDuration = 10, MinOffset = 5, XMax = 2000 } );
    
    // For each cylinder
    for(int i = 0; i < 12; i++)
    {
      // Each of the twelve map slots starts at Value 1, which is the Id given to "Bitstream 1"
      // above.
      device.BitstreamMapList.BitstreamMapItems.Add(
        new BitstreamMapItem { BitstreamMap = new Symbol<int> { Name = "BitstreamMap", Title = string.Format("BitstreamMap({0})", i), Value = 1 }} );
      // Ignition order is 1 + i, so slot 0 gets 1 and slot 11 gets 12.
      device.IgnitionOrderList.IgnitionOrderItems.Add( new IgnitionOrderItem
        { IgnitionOrder = new Symbol<int> { Name = "IgnitionOrder", Title = string.Format("IgnitionOrder({0})", i), Value = 1 + i }} );
      // The channel number and the firing order both come from i + 1. The loop therefore creates
      // channels 1 to 12, each with a firing order equal to its own number.
      device.OutputChannels.Add(new OutputChannelItem(i+1) { FiringOrder = 1 + i });
    }
    
    
    // Initialize available cylinders
    device.Cylinders.Add(new Cylinder { Name = "1a" });
    // The six cylinders are named in a/b pairs for positions 1 to 3, which gives 1a, 1b, 2a, 2b,
    // 3a and 3b.
    device.Cylinders.Add(new Cylinder { Name = "1b" });
    device.Cylinders.Add(new Cylinder { Name = "2a" });
    device.Cylinders.Add(new Cylinder { Name = "2b" });
    device.Cylinders.Add(new Cylinder { Name = "3a" });
    device.Cylinders.Add(new Cylinder { Name = "3b" });
    // Runs only after both the twelve output channels and the six cylinders have been added, and
    // UpdateCylinders is called after it.
    device.AssignDefaultOutputChannels();
    device.UpdateCylinders();
	}

	/// <summary>
	/// Sets four scalar operation symbols and registers the item. It then adds twelve zero-valued
	/// runtime slots to each of seven per-cylinder lists.
	/// </summary>
	private static void setupOperationSymbols(OperationItem operationItem, DranoTixStandAloneDevice device)
	{
  	operationItem.IgnDiagEngAvgSparkSecBrkDwn = new Symbol<int> { Name = "IgnDiagEngAvgSparkSecBrkDwn", Title = "IgnDiagEngAvgSparkSecBrkDwn", Value = 0 };
  	// Starts at 6, which matches the six cylinders and the NumberOfCylinders calibration value set
  	// in setupConfigSymbols.
  	operationItem.NumberOfCylinders = new Symbol<int> { Name = "NumberOfCylinders", Title = "NumberOfCylinders", Value = 6 };
  	operationItem.IgnDiagGlobalBitRef = new Symbol<int> { Name = "IgnDiagGlobalBitRef", Title = "IgnDiagGlobalBitRef", Value = 0 };
  	// RteCounter is the only long symbol in the item, and it starts at 0.
  	operationItem.RteCounter = new Symbol<long> { Name = "RteCounter", Title = "RteCounter", Value = 0 };
    device.OperationItems.Add(operationItem);
  	
    // Uses the same 0 to 11 range as the configuration lists. Each list gets entries titled "(0)"
    // to "(11)" under one shared Name.
    for(int i = 0; i < 12; i++)
    {
      // IgnitionMode is declared as sbyte, while the other per-cylinder runtime values use int.
      device.IgnitionModeList.IgnitionModeItems.Add(
        new IgnitionModeItem {
          IgnitionMode = new Symbol<sbyte> { Name = "IgnitionMode", Title = string.Format("IgnitionMode({0})", i), Value = 0 } } );
      device.IgnitionCoilCurrList.IgnitionCoilCurrItems.Add(
        new IgnitionCoilCurrItem {
          IgnitionCoilCurr = new Symbol<int> { Name = "IgnitionCoilCurr", Title = string.Format("IgnitionCoilCurr({0})", i), Value = 0 } } );
      device.IgnitionDiagSampleList.IgnitionDiagSampleItems.Add(
        new IgnitionDiagSampleItem {
          IgnitionDiagSample = new Symbol<int> { Name = "IgnitionDiagSample", Title = string.Format("IgnitionDiagSample({0})", i), Value = 0 } } );
      device.IgnitionDiagCurrList.IgnitionDiagCurrItems.Add(
        new IgnitionDiagCurrItem {
          IgnitionDiagCurr = new Symbol<int> { Name = "IgnitionDiagCurr", Title = string.Format("IgnitionDiagCurr({0})", i), Value = 0 } } );
      device.SparkVoltageList.SparkVoltageItems.Add(
        new SparkVoltageItem {
          SparkVoltage = new Symbol<int> { Name = "SparkVoltage", Title = string.Format("SparkVoltage({0})", i), Value = 0 } } );
      device.IgnitionFilteredList.IgnitionFilteredItems.Add(
        new IgnitionFilteredItem {
          IgnitionFiltered = new Symbol<int> { Name = "IgnitionFiltered", Title = string.Format("IgnitionFiltered({0})", i), Value = 0 } } );
      
      device.IgnitionVarianceList.IgnitionVarianceItems.Add(
        new IgnitionVarianceItem {
          IgnitionVariance = new Symbol<int> { Name = "IgnitionVariance", Title = string.Format("IgnitionVariance({0})", i), Value = 0 } } );
    }
	}
  
}
}
