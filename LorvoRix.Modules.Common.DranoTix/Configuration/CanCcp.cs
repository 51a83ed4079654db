/*
 * Builds the CAN-CCP configuration for DranoTix as soon as an instance is constructed. It points
 * the device at an A2L description file. It maps the program's own symbol keys to the ECU's target
 * symbol names, each with a converter, a display Format or both. It also fills a lookup table from
 * numeric fault codes to fault names. All of these tables are inherited from
 * CanCcpDeviceConfiguration, so this class only adds entries. Two of the fill methods are virtual,
 * which lets a subclass replace or extend the symbol and fault tables.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common.Configuration;

namespace LorvoRix.Modules.Common.DranoTix.Configuration
{
    /// <summary>
    /// Device Configuration Item for CAN-CCP DranoTix
    /// </summary>
    [DataContract]
    [KnownType(typeof(CanCcp))]
    public class CanCcp : CanCcpDeviceConfiguration
    {
        /// <summary>
        /// Runs the setup steps in a fixed order, all from the base constructor. Two of the steps
        /// are virtual, so a subclass override runs before the subclass's own constructor body.
        /// Such an override therefore must not depend on anything that body initialises. It can
        /// rely on field initialisers, which C# runs before the base constructor.
        /// </summary>
        public CanCcp()
        {
            setupDeviceDictionary();
            setupDranoTixSymbolDictionary();
            setupErrorDictionary();
            setupDranoTixFaultCodeDictionary();
        }

        /// <summary>
        /// Not virtual, so every subclass keeps this A2L entry. The doubled backslash is a C#
        /// escape, giving the relative path A2L\DranoTix.a2l. Where that path is resolved from is
        /// up to the code that reads DeviceDictionary under the "a2lFileName" key.
        /// </summary>
        private void setupDeviceDictionary()
        {
            DeviceDictionary.Add("a2lFileName", "A2L\\DranoTix.a2l");
        }

        /// <summary>
        /// Maps each key the program uses to the ECU symbol it stands for in the A2L file. An
        /// override that does not call this base method starts with none of these entries. An
        /// override that calls it and then adds one of the same keys again depends on how
        /// SymbolDictionary.Add treats a repeated key.
        /// </summary>
        protected virtual void setupDranoTixSymbolDictionary()
        {

            // The key on the left is what callers use, and TargetSymbolName is the name looked up
            // on the device. A symbol renamed in the A2L file is therefore changed here, in
            // TargetSymbolName only, and the key callers use stays the same. The first seven
            // entries set only SymbolConverter and leave Format at its default.
            SymbolDictionary.Add("NumberOfCylinders", new SymbolConfiguration() { TargetSymbolName = "EngC_NumberOfCyl_C", SymbolConverter = "converter" });
            SymbolDictionary.Add("EngineType", new SymbolConfiguration() { TargetSymbolName = "EngC_EngineCycleCfg_C", SymbolConverter = "converter" });
            SymbolDictionary.Add("PulseOffset", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_PulseOffset_us_C", SymbolConverter = "converter" });
            SymbolDictionary.Add("PulseDuration", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_PulseDuration_us_C", SymbolConverter = "converter" });
            SymbolDictionary.Add("PrePosition", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_IgnPreIntPosition_us_C", SymbolConverter = "converter" });
            SymbolDictionary.Add("PostDelay", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_IgnPostIntDelay_us_C", SymbolConverter = "converter" });
            SymbolDictionary.Add("IgnitionOrder", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_IgnOrder_C", SymbolConverter = "converter" });
            // BitstreamMap is the one entry that sets both a converter and a Format, here Decimal.
            // BitstreamMapItem handles a symbol of int, which fits a whole-number display.
            SymbolDictionary.Add("BitstreamMap", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_BitPatternMap_C", SymbolConverter = "converter", Format = SymbolConfiguration.FormatType.Decimal });
            // From this entry on, no converter is named and only Format is set, with a different
            // Fixed or Decimal choice per symbol.
            SymbolDictionary.Add("SparkVoltage", new SymbolConfiguration() { TargetSymbolName = "IgnDiag_InstantSparkSecBrkdwn_V", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("IgnitionMode", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_Mode_C", Format = SymbolConfiguration.FormatType.Fixed0 });
            SymbolDictionary.Add("IgnitionCoilCurr", new SymbolConfiguration() { TargetSymbolName = "Ign_CoilSetCurrent_dA_C", Format = SymbolConfiguration.FormatType.Fixed1 });
            SymbolDictionary.Add("IgnitionDiagSample", new SymbolConfiguration() { TargetSymbolName = "IgnDiag_BrkDownSampleIndex_C", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("IgnitionDiagCurr", new SymbolConfiguration() { TargetSymbolName = "IgnDiag_BrkDownCurr_dA", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("IgnitionFiltered", new SymbolConfiguration() { TargetSymbolName = "IgnDiag_FilteredSparkSecBrkdwn_V", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("IgnitionVariance", new SymbolConfiguration() { TargetSymbolName = "IgnDiag_SparkSecBrkdwnVariance_V", Format = SymbolConfiguration.FormatType.Fixed1 });
            SymbolDictionary.Add("IgnDiagEngAvgSparkSecBrkDwn", new SymbolConfiguration() { TargetSymbolName = "IgnDiag_EngAvgSparkSecBrkdwn_V", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("IgnDiagGlobalBitRef", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_AllCoilsBitPatternNr", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("RteCounter", new SymbolConfiguration() { TargetSymbolName = "Rte_100msCounter", Format = SymbolConfiguration.FormatType.Fixed4 });
            SymbolDictionary.Add("PosSensConfig", new SymbolConfiguration() { TargetSymbolName = "PosBus_PosSensConfig_C", Format = SymbolConfiguration.FormatType.Fixed0 });
            SymbolDictionary.Add("ControlMode100Energy1", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_CtrlMode100Energy1BitPtrn_C" , Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("ControlMode100Energy2", new SymbolConfiguration() { TargetSymbolName = "IgnCtrl_CtrlMode100Energy2BitPtrn_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("CrankRefPosStart", new SymbolConfiguration() { TargetSymbolName = "PosBus_CrankRefWinStart_ddeg_C", Format = SymbolConfiguration.FormatType.Fixed2});
            SymbolDictionary.Add("CrankRefPosEnd", new SymbolConfiguration() { TargetSymbolName = "PosBus_CrankRefWinEnd_ddeg_C" , Format = SymbolConfiguration.FormatType.Fixed2});
            SymbolDictionary.Add("CrankEdgeDetect", new SymbolConfiguration() { TargetSymbolName = "PosBus_CrankEdgeDetect_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("NumberOfGearTeeth", new SymbolConfiguration() { TargetSymbolName = "EngC_NumberOfGearTeeth_C", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("CrankNumMissing", new SymbolConfiguration() { TargetSymbolName = "EngC_CrankNumMissing_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("ResetPosition", new SymbolConfiguration() { TargetSymbolName = "EngC_ResetPos_ddeg_C", Format = SymbolConfiguration.FormatType.Fixed2 });
            SymbolDictionary.Add("CamEdgeDetect", new SymbolConfiguration() { TargetSymbolName = "PosBus_CamEdgeDetect_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("CamNrExtraPulses", new SymbolConfiguration() { TargetSymbolName = "EngC_CamNrExtraPulses_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("CamSynchCfgType", new SymbolConfiguration() { TargetSymbolName = "PosBus_CamSynchCfg_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("CrankRstEdgeDetect", new SymbolConfiguration() { TargetSymbolName = "PosBus_CrankRstEdgeDetect_C", Format = SymbolConfiguration.FormatType.Decimal });
            SymbolDictionary.Add("CylinderTdc", new SymbolConfiguration() { TargetSymbolName = "EngC_CylinderTdc_ddeg_C", Format = SymbolConfiguration.FormatType.Fixed2 });

            // These six entries target a member of a structured symbol, the part after the dot,
            // rather than a plain symbol. All of them share Format Fixed3.
            SymbolDictionary.Add("Internal1V2", new SymbolConfiguration() { TargetSymbolName = "Inp_1V2Diag.Undefault", Format = SymbolConfiguration.FormatType.Fixed3 });
            SymbolDictionary.Add("Internal3V3", new SymbolConfiguration() { TargetSymbolName = "Inp_3V3Diag.Undefault", Format = SymbolConfiguration.FormatType.Fixed3 });
            SymbolDictionary.Add("Supply28VF", new SymbolConfiguration() { TargetSymbolName = "Inp_28VFDiag.Undefault", Format = SymbolConfiguration.FormatType.Fixed3 });
            SymbolDictionary.Add("Supply5V", new SymbolConfiguration() { TargetSymbolName = "Inp_5VDiag.Undefault", Format = SymbolConfiguration.FormatType.Fixed3 });
            SymbolDictionary.Add("Supply5VA", new SymbolConfiguration() { TargetSymbolName = "Inp_5VADiag.Undefault", Format = SymbolConfiguration.FormatType.Fixed3 });
            SymbolDictionary.Add("Temperature", new SymbolConfiguration() { TargetSymbolName = "Inp_IntTemp.Undefault", Format = SymbolConfiguration.FormatType.Fixed3 });
        }

        /// <summary>
        /// Builds the fault-code table as one dictionary that is reached through index 0 of
        /// FaultDictionary. Index 0 is the new dictionary only if FaultDictionary was empty before
        /// the Add below. Otherwise these codes would go into whatever dictionary already sat at
        /// index 0. Every call is Dictionary&lt;int, string&gt;.Add, which throws ArgumentException
        /// on a code already present. A repeated code here or in an override therefore makes the
        /// whole constructor fail. An override that adds its own codes after calling
        /// base.setupDranoTixFaultCodeDictionary must pick unused numbers.
        /// </summary>
        protected virtual void setupDranoTixFaultCodeDictionary()
        {
            // Keys are the raw numeric fault codes and values are the fault names. A code read
            // from the device can therefore be turned into a name with a single lookup in
            // FaultDictionary[0].
            FaultDictionary.Add(new Dictionary<int, string>());

            // CanIf.module
            FaultDictionary[0].Add(0x0117, "CanIf_ErrorActiveFaultData");

            // Ign.module
            FaultDictionary[0].Add(0x1101, "Ign_CoilDriver1FaultData");
            // Coil driver n is reported as 0x1100 + n. For example, driver 10 is 0x110A, which is
            // 4352 + 10 = 4362 in decimal, and driver 12 is 0x110C, the last code in this block.
            FaultDictionary[0].Add(0x1102, "Ign_CoilDriver2FaultData");
            FaultDictionary[0].Add(0x1103, "Ign_CoilDriver3FaultData");
            FaultDictionary[0].Add(0x1104, "Ign_CoilDriver4FaultData");
            FaultDictionary[0].Add(0x1105, "Ign_CoilDriver5FaultData");
            FaultDictionary[0].Add(0x1106, "Ign_CoilDriver6FaultData");
            FaultDictionary[0].Add(0x1107, "Ign_CoilDriver7FaultData");
            FaultDictionary[0].Add(0x1108, "Ign_CoilDriver8FaultData");
            FaultDictionary[0].Add(0x1109, "Ign_CoilDriver9FaultData");
            FaultDictionary[0].Add(0x110A, "Ign_CoilDriver10FaultData");
            FaultDictionary[0].Add(0x110B, "Ign_CoilDriver11FaultData");
            FaultDictionary[0].Add(0x110C, "Ign_CoilDriver12FaultData");

            // Engine.Module
            FaultDictionary[0].Add(0x1201, "EngDiag_OverSpeedFaultData");

            // IgnDiag.Module
            FaultDictionary[0].Add(0x1206, "Ign_OpenPrimaryFaultData");
            // Codes within a module block run upward one at a time. Here 0x1206 to 0x120E are nine
            // consecutive codes, and 0x1201 shares the same high byte.
            FaultDictionary[0].Add(0x1207, "Ign_HiSparkDemandFaultData");
            FaultDictionary[0].Add(0x1208, "Ign_LoSparkDemandFaultData");
            FaultDictionary[0].Add(0x1209, "Ign_HiSparkVsEngAvgFaultData");
            FaultDictionary[0].Add(0x120A, "Ign_LoSparkVsEngAvgFaultData");
            FaultDictionary[0].Add(0x120B, "Ign_HiSparkVarianceFaultData");
            FaultDictionary[0].Add(0x120C, "Ign_LoPrimVoltPreLimitFaultData");
            FaultDictionary[0].Add(0x120D, "Ign_HighPrimVoltPreLimitFaultData");
            FaultDictionary[0].Add(0x120E, "Ign_HighPrimVoltDiffLimitFaultData");

            // Pos.Module
            FaultDictionary[0].Add(0x4001, "PosDiag_NoTeethSignalFaultData");
            FaultDictionary[0].Add(0x4002, "PosDiag_NoCamSignalFaultData");
            FaultDictionary[0].Add(0x4003, "PosDiag_NoCrankRstSgnlFaultData");

            // The 0x41xx codes run from 0x4100 to 0x410A without gaps. 0x4201 starts a separate
            // high byte for a different fault.
            FaultDictionary[0].Add(0x4100, "PosDiag_CrankSynchFaultData");
            FaultDictionary[0].Add(0x4101, "PosDiag_CrankRstSynchFaultData");
            FaultDictionary[0].Add(0x4102, "PosDiag_CamSynchFaultData");

            FaultDictionary[0].Add(0x4103, "PosDiag_CrankNoiseFaultData");
            FaultDictionary[0].Add(0x4104, "PosDiag_CrankRstNoiseFaultData");
            FaultDictionary[0].Add(0x4105, "PosDiag_CamNoiseFaultData");

            FaultDictionary[0].Add(0x4106, "PosDiag_NrCrkTeethWarnFaultData");
            FaultDictionary[0].Add(0x4107, "PosDiag_CrankMissingFaultData");
            FaultDictionary[0].Add(0x4108, "PosDiag_CrkRstMissingFaultData");
            FaultDictionary[0].Add(0x4109, "PosDiag_CamMissingFaultData");

            FaultDictionary[0].Add(0x410A, "PosDiag_PosBusEdgeCountFaultData");
            FaultDictionary[0].Add(0x4201, "PosDiag_NrCrankTeethFaultData");

            // IgnCtrl.Module
            FaultDictionary[0].Add(0x4304, "IgnCtrl_ResetUndefShortFaultData");
            FaultDictionary[0].Add(0x4305, "IgnCtrl_ResetUndefMidFaultData");
            FaultDictionary[0].Add(0x4306, "IgnCtrl_ResetUndefLongFaultData");
            FaultDictionary[0].Add(0x4307, "IgnCtrl_ResetShortFaultData");
            FaultDictionary[0].Add(0x4308, "IgnCtrl_ResetLongFaultData");
            FaultDictionary[0].Add(0x4309, "IgnCtrl_ResetEarlyFaultData");
            FaultDictionary[0].Add(0x430A, "IgnCtrl_IgnNotReadyFaultData");

            FaultDictionary[0].Add(0x5307, "EngDiag_SupplyLowVoltageFaultData");

            // MemMap.module
            FaultDictionary[0].Add(0xF001, "Propr_CodePresentFaultData");
            FaultDictionary[0].Add(0xF002, "Propr_MemAreaFaultData");

            // Nvm.module
            FaultDictionary[0].Add(0xF101, "NVM_ReadPeriodicDataFaultData");
            FaultDictionary[0].Add(0xF102, "NVM_WritePeriodicDataFaultData");
            FaultDictionary[0].Add(0xF103, "NVM_InitFaultData");
            FaultDictionary[0].Add(0xF104, "NVM_UpdatePeriodicDataFaultData");
            FaultDictionary[0].Add(0xF105, "NVM_SavePowerDownDataFaultData");

            // Rte.Module   
            FaultDictionary[0].Add(0xF106, "Rte_RedStackLowMemoryFaultData");
            FaultDictionary[0].Add(0xF107, "Rte_BlueStackLowMemoryFaultData");
            FaultDictionary[0].Add(0xF108, "Rte_RedKernelStatusFaultData");
            FaultDictionary[0].Add(0xF109, "Rte_EEEmulBlueTriggFaultData");
            FaultDictionary[0].Add(0xF10A, "Rte_WdEntryBlueTriggFaultData");

            // ENGC Module
            FaultDictionary[0].Add(0xF10B, "EngDiag_HwWarningFaultData");
            FaultDictionary[0].Add(0xF10C, "EngDiag_HwFailureFaultData");

            FaultDictionary[0].Add(0xF10D, "EngC_ConfigChecksumFaultData");
            FaultDictionary[0].Add(0xF10E, "EngC_ConfigNotAllowedFaultData");
            FaultDictionary[0].Add(0xF10F, "EngC_ConfigValidFaultData");
            FaultDictionary[0].Add(0xF110, "EngC_NrOfCylValidFaultData");

            // HWDIAG Module
            FaultDictionary[0].Add(0xF111, "HwDiag_EtpuInternalFaultData");

            // Inp Module
            FaultDictionary[0].Add(0xF200, "Inp_IntTempFaultData");
            // The Inp codes start at 0xF200 and run to 0xF208, and 0xF209 follows directly under a
            // different module heading.
            FaultDictionary[0].Add(0xF201, "Inp_1V2DiagFaultData");
            FaultDictionary[0].Add(0xF202, "Inp_3V3DiagFaultData");
            FaultDictionary[0].Add(0xF203, "Inp_5VDiagFaultData");
            FaultDictionary[0].Add(0xF204, "Inp_28VFDiagFaultData");
            FaultDictionary[0].Add(0xF205, "Inp_185VDiagFaultData");
            FaultDictionary[0].Add(0xF206, "Inp_5VADiagFaultData");
            FaultDictionary[0].Add(0xF207, "Inp_4_20mAFaultData");
            FaultDictionary[0].Add(0xF208, "Inp_IgnitionTimingFaultData");

            // IGNSW Module
            FaultDictionary[0].Add(0xF209, "Ign_CoilIndexFaultData");
        }
    }
}
