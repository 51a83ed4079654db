/*
 * Builds the JalraNia CAN CCP device configuration by filling inherited lookup tables in its
 * constructor. DeviceDictionary gets the A2L file path. SymbolDictionary gets application keys,
 * each paired with a SymbolConfiguration that holds the target-side symbol name and the data
 * format for that value. Symbol entries are split into configuration parameters and live operation
 * values, which two helpers add one after the other. ConfigCreator wraps a new instance in a
 * TargetConfiguration and saves it, so these dictionary contents become the stored symbol
 * configuration.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Configuration;

namespace LorvoRix.Modules.Target.JalraNia.Configuration
{
    /// <summary>
    /// DataContract and KnownType are the serialization attributes for this type; CanCcp is also
    /// appended to the module's shared known-types list in JalraNiaModule.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CanCcp))]
    public class CanCcp : LorvoRix.Common.Configuration.CanCcpDeviceConfiguration
    {
       
        /// <summary>
        /// All entries are added at construction, so callers such as ConfigCreator only need to
        /// create the object before passing it on to be saved.
        /// </summary>
        public CanCcp()
        {
            setupDeviceDictionary();
            setupSymbolDictionary();
            setupErrorDictionary();
            setupFaultCodeDictionary();
        }

        /// <summary>
        /// The value is a relative path with an escaped backslash, so at run time the stored string
        /// reads A2L\JalraNia.a2l.
        /// </summary>
        private void setupDeviceDictionary()
        {
            //Project specific device names and values
            DeviceDictionary.Add("a2lFileName", "A2L\\JalraNia.a2l");
        }

        private void setupSymbolDictionary()
        {

            //add symbols to map from A2l name to address:
            //very setup specific, because they might be target configuration specific as well as project specific
            SetupConfigValues();
            // Operation values are added after configuration values into the same
            // SymbolDictionary, so a key reused across the two helpers would collide in one table.
            SetupOperationValues();
        }

        private void setupFaultCodeDictionary()
        {
        }

        /// <summary>
        /// Most per-actuator names here end in the array index [1], the same hard-coded first
        /// actuator noted for Offset1. Flags such as ForceDspData, PersistSymbol and WriteCnfgData
        /// address scalar symbols without an index.
        /// </summary>
        private void SetupConfigValues()
        {
            SymbolDictionary.Add("ForceDspData",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_ForceDataToDsp",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("PersistSymbol",
            new SymbolConfiguration
            {
                TargetSymbolName = "NvM_CalibAction",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("WriteCnfgData",
            new SymbolConfiguration
            {
                TargetSymbolName = "Rte_WriteCnfgData_F",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("Offset1",
            new SymbolConfiguration
            {
                //first: hard-coded to 1st actuator
                TargetSymbolName = "cnfg_OffsetAngle_C[1]",
                Format = SymbolConfiguration.FormatType.Float
            });
            SymbolDictionary.Add("OperatingAngle",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_Nominalstroke_C[1]",
                Format = SymbolConfiguration.FormatType.Float
            });
            SymbolDictionary.Add("AutoFindDone",
            new SymbolConfiguration
            {
                TargetSymbolName = "StMa_AutoFindDone_ST",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });

            // The three controller gains and SpeedLimit use UnsignedByte, while TorqueLimit and
            // OverCurrentTh use Float; the Format set here is the only place in this class where a
            // symbol's data format is chosen.
            SymbolDictionary.Add("PGain",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_PGain_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedByte
            });
            SymbolDictionary.Add("IGain",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_IGain_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedByte
            });
            SymbolDictionary.Add("DGain",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_DGain_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedByte
            });
            SymbolDictionary.Add("BitsFrame0",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_BitsFrame0_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("SpeedLimit",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_SpeedLimit_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedByte
            });
            SymbolDictionary.Add("TorqueLimit",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_TorqueLimit_C[1]",
                Format = SymbolConfiguration.FormatType.Float
            });
            SymbolDictionary.Add("OverCurrentTh",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_OCTh_C[1]",
                Format = SymbolConfiguration.FormatType.Float
            });

            // DspErrorState reads cnfg_DspErrorState as Float, while DeviceErrors in
            // SetupOperationValues reads the same target symbol as UnsignedByte, so the two keys
            // can report that value in different forms.
            SymbolDictionary.Add("DspErrorState",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_DspErrorState",
                Format = SymbolConfiguration.FormatType.Float
            });
            SymbolDictionary.Add("InputSource",
            new SymbolConfiguration
            {
                TargetSymbolName = "CanJ_Source",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });

            SymbolDictionary.Add("CurrDiagMin",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_InCurrentMinFaultTh_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("CurrDiagMax",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_InCurrentMaxFaultTh_C[1]",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });

            SymbolDictionary.Add("PosMin",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_MinControlPos_per_C[1]",
                Format = SymbolConfiguration.FormatType.Float
            });
            SymbolDictionary.Add("PosMax",
            new SymbolConfiguration
            {
                TargetSymbolName = "cnfg_MaxControlPos_per_C[1]",
                Format = SymbolConfiguration.FormatType.Float
            });
            // Adds eleven entries, for index 0 through 10 inclusive. For index 3 the key is
            // CurrentIntPValue3 and the target symbol is cnfg_InCurrentIntPValue3_C[1]; a lookup
            // of CurrentIntPValue11 finds no entry.
            for (int index = 0; index < 11; index++)
            {
                SymbolDictionary.Add("CurrentIntPValue" + index,
                new SymbolConfiguration
                {
                    TargetSymbolName = ("cnfg_InCurrentIntPValue" + index + "_C[1]"),
                    Format = SymbolConfiguration.FormatType.Float
                });
            }
        }

        /// <summary>
        /// Live values, grouped by the screen areas named in the comments below: status bar, lab
        /// engine, input overview and position.
        /// </summary>
        private void SetupOperationValues()
        {
            
            //Status Bar
            SymbolDictionary.Add("RunControl", 
            new SymbolConfiguration
            {
                TargetSymbolName = "StMa_ExternRunControl", 
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("StartStop", 
            new SymbolConfiguration 
            { 
                TargetSymbolName = "StMa_ExternStartStop",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            SymbolDictionary.Add("Autofind", 
            new SymbolConfiguration 
            { 
                TargetSymbolName = "StMa_ExternForceAutofind",
                Format = SymbolConfiguration.FormatType.UnsignedInt
            });
            // StMaMode is read as Float, even though the StMa control symbols next to it use
            // UnsignedInt.
            SymbolDictionary.Add("StMaMode", 
            new SymbolConfiguration 
            { 
                TargetSymbolName = "StMa_Mode",
                Format = SymbolConfiguration.FormatType.Float
            });
            SymbolDictionary.Add("DeviceWarnings", 
            new SymbolConfiguration 
            { 
                TargetSymbolName = "cnfg_DspWarningState",
                Format = SymbolConfiguration.FormatType.UnsignedByte
            });
            SymbolDictionary.Add("DeviceErrors", 
            new SymbolConfiguration 
            { 
                TargetSymbolName = "cnfg_DspErrorState",
                Format = SymbolConfiguration.FormatType.UnsignedByte
            });

            //Lab Engine
            SymbolDictionary.Add("LabEngineMode",
            new SymbolConfiguration { TargetSymbolName = "cgtw_modeSwitch", Format = SymbolConfiguration.FormatType.UnsignedInt });
            SymbolDictionary.Add("Torque",
            new SymbolConfiguration { TargetSymbolName = "cgtw_measTorque", Format = SymbolConfiguration.FormatType.UnsignedByte });


            //Input Overview
            SymbolDictionary.Add("Voltage", 
            new SymbolConfiguration { TargetSymbolName = "Inp_24VDC_10_1.Value", Format = SymbolConfiguration.FormatType.Double });
            // Voltage and TemperatureOfPCB address the .Value member of a structured symbol and
            // are read as Double, while Current reads a plain cnfg symbol as a byte.
            SymbolDictionary.Add("Current", 
            new SymbolConfiguration { TargetSymbolName = "cnfg_PCBCurrentConsumption", Format = SymbolConfiguration.FormatType.UnsignedByte });
            SymbolDictionary.Add("TemperatureOfPCB", 
            new SymbolConfiguration { TargetSymbolName = "Inp_IntEcuTemp.Value", Format = SymbolConfiguration.FormatType.Double });



            //Position
            SymbolDictionary.Add("TargetPosition", 
            new SymbolConfiguration { TargetSymbolName = "Rte_TargetPosition", Format = SymbolConfiguration.FormatType.Double });
            // SetPosition reads cnfg_CurrentPostion, spelled as written, as a byte, while
            // TargetPosition and CcpPosition read Rte symbols as Double.
            SymbolDictionary.Add("SetPosition", 
            new SymbolConfiguration { TargetSymbolName = "cnfg_CurrentPostion", Format = SymbolConfiguration.FormatType.UnsignedByte });
            SymbolDictionary.Add("CcpPosition", 
            new SymbolConfiguration { TargetSymbolName = "Rte_CanCCP_Position", Format = SymbolConfiguration.FormatType.Double });


        }
    }
}
