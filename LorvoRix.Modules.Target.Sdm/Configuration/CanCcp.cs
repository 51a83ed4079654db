/*
 * Builds the lookup tables that turn the application's friendly names for one CAN CCP target into
 * the exact symbol names of its A2L description, each paired with the data format its value is
 * exchanged in. The constructor first puts the A2L file path into the inherited DeviceDictionary.
 * It then fills the inherited SymbolDictionary through three private methods, for scalar
 * calibration constants, flattened array elements and live RAM values. The error and fault code
 * steps run last. Each symbol entry is a SymbolConfiguration literal holding only a
 * TargetSymbolName and a Format, and nothing is computed, so changing the mapping means editing
 * those literals. Array elements are flattened to one key per index, so a table of n elements adds
 * n keys.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Configuration;


namespace LorvoRix.Modules.Target.Sdm.Configuration
{
    /// <summary>
    /// This class contains the configuration data necessary to define CAN CCP devices (SDM)
    /// </summary>
    [DataContract]
    [KnownType(typeof(CanCcp))]
    public class CanCcp : CanCcpDeviceConfiguration
    {
        /// <summary>
        /// This is the default constructor
        /// </summary>
        public CanCcp()
        {
            // The device settings are added first so that the A2L file name is in place before any
            // symbols that are resolved against that file.
            setupDeviceDictionary();
            // All friendly symbol names for this target are registered in one pass here, so every
            // name must be unique across the three setup methods.
            setupSymbolDictionary();
            // The error and fault code steps run only after all three symbol methods have
            // returned, so by the time they start every symbol key written by this class is
            // already in SymbolDictionary.
            setupErrorDictionary();
            // setupFaultCodeDictionary has an empty body, so this call changes nothing. Because it
            // runs last, anything later added to that method would see the device and symbol
            // dictionaries already complete.
            setupFaultCodeDictionary();
        }

        /// <summary>
        /// This is used to define the device settings for this target
        /// </summary>
        private void setupDeviceDictionary()
        {
            // The path is relative and uses an escaped backslash, so it resolves to the A2L folder
            // as a single Windows path segment.
            this.DeviceDictionary.Add("a2lFileName", "A2L\\ECUMain.a2l");
        }

        /// <summary>
        /// This is used to define the list of symbols that are to be exposed for this target
        /// </summary>
        private void setupSymbolDictionary()
        {
            // Setup constants, table data sets and live operating values are split into three
            // methods, but they all write into the same SymbolDictionary.
            SetupSdmSetupValues();
            // The array step comes second and adds 152 keys. These are four 5-element tables (20),
            // the 20-element bias table, 12 per-level skip-fire scalars, four 20-element skip
            // orders (80) and the 20-element fire order: 20 + 20 + 12 + 80 + 20 = 152.
            SetupSdmSetupDataSets();
            // The live values go in last. Ten of their keys, Inp_FuelDurData_C_0 to
            // Inp_FuelDurStep_C_4, reuse target names that SetupSdmSetupDataSets has already
            // registered. That works because only the keys have to differ, while the same
            // TargetSymbolName may appear under several keys.
            SetupSdmOperationValues();
        }


        /// <summary>
        /// These are used to map the generic symbol names to the project specific symbols
        /// </summary>
        private void SetupSdmSetupValues()
        {
            // CalData
            this.SymbolDictionary.Add("EndOfAdmEnable", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EngCfg_EndOfAdmEnable_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // The keys on the left are the names the rest of the application uses, and the target
            // names on the right must match symbols in the A2L file exactly, including their
            // prefix and case.
            this.SymbolDictionary.Add("FunctionMode", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EngCfg_SDM_Function_Mode_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // EngineType is the friendly key for the FiringPattern calibration, so code that asks
            // for this key gets whatever that target holds. The key and the target name are
            // separate strings, so renaming one does not rename the other.
            this.SymbolDictionary.Add("EngineType", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EngCfg_FiringPattern_C", Format = SymbolConfiguration.FormatType.BOOLEAN });

            // The unit suffixes in the target names give the scaling the controller expects:
            // _ddeg, _ms, _us and _mA. A value entered in the wrong unit is written unchanged.
            this.SymbolDictionary.Add("CogsOnCrank", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EngCfg_CogsOnCrank_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // ResetPos and MaxDur both carry the _ddeg suffix in their targets, so they share one
            // unit. CogsOnCrank, above, carries no unit suffix at all and is exchanged as a signed
            // integer.
            this.SymbolDictionary.Add("ResetPos", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EngCfg_ResetPos_ddeg_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // CrankInjDur is the only FLOAT entry in this opening group. The others are BOOLEAN or
            // SIGNED_INTEGER, so only this entry can carry a fractional value such as 2.5 ms.
            this.SymbolDictionary.Add("CrankInjDur", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_CrankInjDur_ms_C", Format = SymbolConfiguration.FormatType.FLOAT });
            // MaxDur shares the InjD_ prefix with CrankInjDur but uses the _ddeg suffix and an
            // integer format, so the two durations are in different units and formats and cannot
            // be swapped for each other.
            this.SymbolDictionary.Add("MaxDur", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_MaxDur_ddeg_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            
            // These input limits and switches come in pairs. Entries without a B suffix and
            // entries with a B suffix map to separate controller symbols, so a value set on one
            // does not change the other.
            this.SymbolDictionary.Add("EspdSpMax", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_EspdSpMax_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // EspdSpMax and EspdSpMin are two independent symbols. Nothing in this mapping relates
            // them, so whoever writes a new range has to keep the minimum below the maximum.
            this.SymbolDictionary.Add("EspdSpMin", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_EspdSpMin_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The key drops the underscore from 4_20, giving EspdSpVia420, while the target keeps
            // Inp_EspdSpVia4_20_f_C. Each _f_C entry in this group is exchanged as BOOLEAN.
            this.SymbolDictionary.Add("EspdSpVia420", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_EspdSpVia4_20_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // InjDurMax is exchanged as UNSIGNED_INTEGER, as is its B partner InjDurMaxB further
            // down. Its target carries the _us suffix, so the value is expressed in us.
            this.SymbolDictionary.Add("InjDurMax", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_InjDurMax_us_C", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER });
            this.SymbolDictionary.Add("InjDurMin", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_InjDurMin_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Disable420 has no B variant, unlike the paired entries around it. A single key
            // covers this switch, and its target name spells the input as 4_20In1.
            this.SymbolDictionary.Add("Disable420", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_Disable_4_20In1_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            this.SymbolDictionary.Add("MapFuelDur", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_MapFuelDuration_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // The B side puts the letter into the middle of the target name, before the unit or
            // flag ending. For example, MapFuelDurB maps to Inp_MapFuelDurationB_f_C and
            // InjDurMaxB maps to Inp_InjDurMaxB_us_C.
            this.SymbolDictionary.Add("MapFuelDurB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_MapFuelDurationB_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            this.SymbolDictionary.Add("InjDurMaxB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_InjDurMaxB_us_C", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER });
            // InjDurMinB mirrors InjDurMin with the same SIGNED_INTEGER format, so the A and B
            // minimums are configured the same way and differ only in their target symbol.
            this.SymbolDictionary.Add("InjDurMinB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_InjDurMinB_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // These set up the injector drive. The currents are in mA and the times are in us, as
            // the target names show.
            this.SymbolDictionary.Add("BoostCtrlCmd", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_BoostCtrlCmd_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // BoostDuration carries no unit in its key. The us unit appears only in the target
            // name, so values given under this key must already be in us.
            this.SymbolDictionary.Add("BoostDuration", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_BoostDuration_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });            
            // PullInCurrent, HoldCurrent and HystCurrent are three separate mA symbols, and
            // nothing here checks any relation between them. Each can be written on its own
            // without the others changing.
            this.SymbolDictionary.Add("PullInCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_PullInCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("HoldCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_HoldCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("HystCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_HystCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // ScTreshold keeps the spelling used in the target InjCfg_ScTreshold_mA_C, and the B
            // entry further down repeats it as ScTresholdB. Lookups have to use this spelling
            // exactly as written.
            this.SymbolDictionary.Add("ScTreshold", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_ScTreshold_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // PullInTime is the only time value among the InjCfg_ current entries here. Like
            // BoostDuration, its target carries the _us suffix and it is exchanged as a signed
            // integer.
            this.SymbolDictionary.Add("PullInTime", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_PullInTime_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // MinDurOlDiag sits with the drive values but its target uses the InjDg_ prefix, the
            // same prefix as ShtdnOnInjFault further down, rather than InjCfg_.
            this.SymbolDictionary.Add("MinDurOlDiag", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjDg_MinDurOlDiag_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});


            // The speed thresholds used for diagnostics are whole rpm values. The standstill time
            // is in ms.
            this.SymbolDictionary.Add("StartRpm", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EspdDg_Start_rpm_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});
            // StartRpm and StopRpm are separate symbols under EspdDg_, so a start threshold and a
            // stop threshold can be set to different values.
            this.SymbolDictionary.Add("StopRpm", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EspdDg_Stop_rpm_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});
            // DeltaTeeth carries no unit suffix in its target, unlike the rpm and ms entries
            // beside it. It is exchanged as a signed integer.
            this.SymbolDictionary.Add("DeltaTeeth", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EspdDg_DeltaTeeth_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});
            // The target adds the _ms suffix to EngStandStillForRst, and the key drops it, so the
            // unit is visible only on the target side.
            this.SymbolDictionary.Add("EngStandStillForRst", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.EspdDg_EngStandStillForRst_ms_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});

            // CalDataRtw
            this.SymbolDictionary.Add("RunEntrySpeed", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.EngM_RunEntrySpeed_C", Format = SymbolConfiguration.FormatType.FLOAT});
            // The CalDataRtw symbols sit under a different root than CalData.App.Data, so the
            // prefix decides which calibration structure is addressed.
            this.SymbolDictionary.Add("OverrunEntrySpeed", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.EngM_OverrunEntrySpeed_C", Format = SymbolConfiguration.FormatType.FLOAT});
            // These entry and exit speeds are FLOAT, unlike the integer rpm thresholds in the
            // group above, so they can hold fractional speeds. OverrunEntrySpeed and
            // OverrunExitSpeed are separate symbols, so the overrun entry and exit points can
            // differ.
            this.SymbolDictionary.Add("StopEntrySpeed", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.EngM_StopEntrySpeed_C", Format = SymbolConfiguration.FormatType.FLOAT});
            this.SymbolDictionary.Add("OverrunExitSpeed", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.EngM_OverrunExitSpeed_C", Format = SymbolConfiguration.FormatType.FLOAT});
            // InitEntrySpeed closes the EngM_ speed group. All five of its entries use the
            // CalDataRtw root and the FLOAT format.
            this.SymbolDictionary.Add("InitEntrySpeed", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.EngM_InitEntrySpeed_C", Format = SymbolConfiguration.FormatType.FLOAT});

            // EsgDisable lives under CalData.App.Data, while the Esg_ governor entries that follow
            // live under CalDataRtw. The governor's settings therefore span two calibration
            // structures.
            this.SymbolDictionary.Add("EsgDisable", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Esg_Disable_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // These set the speed governor limits, slew rates and PID gains. They are exchanged as
            // FLOAT, so fractional gains keep their precision.
            this.SymbolDictionary.Add("FuelActMax", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_FuelActuatorMax_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // FuelActMin is the lower partner of FuelActMax. Both are FLOAT under CalDataRtw, and
            // the mapping places no ordering rule between them.
            this.SymbolDictionary.Add("FuelActMin", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_FuelActuatorMin_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // The decrease and increase slew rates are two separate symbols, so falling and rising
            // changes can be limited at different rates.
            this.SymbolDictionary.Add("FuelSlewDecRate", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_FuelSlewDecRate_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("FuelSlewIncRate", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_FuelSlewIncRate_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // PidDiffFiltTime is exchanged as FLOAT like the gains after it, so a fractional
            // filter time is kept as given.
            this.SymbolDictionary.Add("PidDiffFiltTime", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_PidDiffFiltTime_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // PidKd, PidKi and PidKp map to the CalDataRtw gains. The droop gains further down are
            // distinct symbols, so setting one set leaves the other unchanged.
            this.SymbolDictionary.Add("PidKd", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_PidKd_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("PidKi", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_PidKi_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("PidKp", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_PidKp_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // SpMax and SpMin bound the governor setpoint as two FLOAT symbols. As with the other
            // limit pairs, nothing here checks their order.
            this.SymbolDictionary.Add("SpMax", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_SpMax_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("SpMin", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_SpMin_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // SpSlewDecRate and SpSlewIncRate mirror the fuel slew pair above but act on the
            // setpoint, giving four independent slew rates in total.
            this.SymbolDictionary.Add("SpSlewDecRate", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_SpSlewDecRate_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("SpSlewIncRate", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.Esg_SpSlewIncRate_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // These droop symbols have no structure prefix. They are looked up by their bare names
            // in the A2L file.
            this.SymbolDictionary.Add("Droop", new SymbolConfiguration() { TargetSymbolName = "Esg_Droop_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            // DroopEnable's target ends in _F_C with a capital F, unlike the _f_C used elsewhere.
            // The target must be kept in this exact case to match.
            this.SymbolDictionary.Add("DroopEnable", new SymbolConfiguration() { TargetSymbolName = "Esg_DroopEnable_F_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // PidKdDroop maps to Esg_PidKd_Droop_C, which puts Droop after the gain name. It is a
            // different symbol from CalDataRtw.Esg_PidKd_C, so the normal and droop Kd are stored
            // apart.
            this.SymbolDictionary.Add("PidKdDroop", new SymbolConfiguration() { TargetSymbolName = "Esg_PidKd_Droop_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("PidKiDroop", new SymbolConfiguration() { TargetSymbolName = "Esg_PidKi_Droop_C", Format = SymbolConfiguration.FormatType.FLOAT});            
            this.SymbolDictionary.Add("PidKpDroop", new SymbolConfiguration() { TargetSymbolName = "Esg_PidKp_Droop_C", Format = SymbolConfiguration.FormatType.FLOAT});            


            // These load-input symbols use the Data.App prefix, not CalData.App.Data, and so
            // resolve to a different structure than the other inputs.
            this.SymbolDictionary.Add("MapEngLoad", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_MapEngLoad_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // EngLoadMin and EngLoadMax are signed integers under Data.App, the same root as the
            // EngLoadData and EngLoadStep tables registered in SetupSdmSetupDataSets.
            this.SymbolDictionary.Add("EngLoadMin", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadMin_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("EngLoadMax", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadMax_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // These set the actuator drive: activation time in ms and currents in mA.
            this.SymbolDictionary.Add("AstkActivationTime", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Astk_ActivationTime_ms_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The Astk_ entries follow the InjCfg_ drive pattern of pull-in, hold and hysteresis
            // currents in mA, with AstkMaxCurrent added, but they map to their own symbols.
            this.SymbolDictionary.Add("AstkPullInCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Astk_PullInCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("AstkHoldCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Astk_HoldCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("AstkHystCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Astk_HystCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("AstkMaxCurrent", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Astk_MaxCurrent_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // AstkInjDurCmd is in ms by its target suffix and exchanged as a signed integer, so it
            // holds only whole milliseconds.
            this.SymbolDictionary.Add("AstkInjDurCmd", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Astk_InjDurCmd_ms_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});

            // HyperBalanceConfig is the one HprB_ calibration entry. The other HprB_ keys are live
            // values registered in SetupSdmOperationValues.
            this.SymbolDictionary.Add("HyperBalanceConfig", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.HprB_HyperBalanceConfig_C", Format = SymbolConfiguration.FormatType.BOOLEAN });

            // Each Modbus channel has its own baud rate, parity and node id, so channel 1 and
            // channel 2 are set independently.
            this.SymbolDictionary.Add("ModbCh1Baud", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Modb_Ch1BaudRate_C", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER });
            // Each channel has its own Ch1 or Ch2 target, so a lookup under ModbCh1Parity never
            // reaches ModbCh2Parity. The baud entries are UNSIGNED_INTEGER, and the parity and
            // node id entries are BOOLEAN.
            this.SymbolDictionary.Add("ModbCh1Parity", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Modb_Ch1Parity_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            this.SymbolDictionary.Add("ModbCh1NodeId", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Modb_Ch1NodeId_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // ModbCh2Baud mirrors ModbCh1Baud with the same UNSIGNED_INTEGER format. Only the Ch2
            // in the target name separates the two.
            this.SymbolDictionary.Add("ModbCh2Baud", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Modb_Ch2BaudRate_C", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER });
            this.SymbolDictionary.Add("ModbCh2Parity", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Modb_Ch2Parity_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            this.SymbolDictionary.Add("ModbCh2NodeId", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Modb_Ch2NodeId_C", Format = SymbolConfiguration.FormatType.BOOLEAN });

            // These switches and values belong to test mode.
            this.SymbolDictionary.Add("TstMEnable", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.TstM_Enable_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // TstMSolActFreq and TstMInjDur share the BOOLEAN format with TstMEnable. TstMInjDur's
            // target carries the _us suffix.
            this.SymbolDictionary.Add("TstMSolActFreq", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.TstM_SolActFreq_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            this.SymbolDictionary.Add("TstMInjDur", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.TstM_InjDur_us_C", Format = SymbolConfiguration.FormatType.BOOLEAN });



            // These give the B-side injector drive values. Each one mirrors the non-B entry of the
            // same name but maps to a separate controller symbol.
            this.SymbolDictionary.Add("BoostDurationB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_BoostDurationB_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The B entries keep the same formats as their non-B partners: SIGNED_INTEGER for each
            // duration, current and time. A caller can switch sides by appending B to the key.
            this.SymbolDictionary.Add("PullInCurrentB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_PullInCurrentB_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("HoldCurrentB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_HoldCurrentB_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("HystCurrentB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_HystCurrentB_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // ScTresholdB repeats the ScTreshold spelling with B before the _mA suffix, giving
            // InjCfg_ScTresholdB_mA_C.
            this.SymbolDictionary.Add("ScTresholdB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_ScTresholdB_mA_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("PullInTimeB", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjCfg_PullInTimeB_us_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // These flags choose whether an injector fault, a 4-20 input fault or an open input
            // leads to shutdown.
            this.SymbolDictionary.Add("ShtdnOnInjFault", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjDg_ShtdnOnInjFault_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // ShtdnOn420 maps to Inp_ShtdnOn4_20InFault_C. Like EspdSpVia420, the key drops the
            // underscore in 4_20.
            this.SymbolDictionary.Add("ShtdnOn420", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_ShtdnOn4_20InFault_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // ConfShutOnOpen's target is spelled ConfShutdOnOpen, so key and target differ by one
            // letter. Lookups use the key as written here.
            this.SymbolDictionary.Add("ConfShutOnOpen", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_ConfShutdOnOpen_f_C", Format = SymbolConfiguration.FormatType.BOOLEAN });
        }

        

        /// <summary>
        /// Each table element is registered as its own symbol. The number on the end of the
        /// friendly name is the array index in the target. For example, FuelDurStep3 maps to
        /// Inp_FuelDurStep_C[3].
        /// </summary>
        private void SetupSdmSetupDataSets()
        {
            // CalData Datasets
            this.SymbolDictionary.Add("FuelDurStep0", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // FuelDurStep1 shows the pattern: the trailing digit 1 becomes the bracketed index, so
            // it maps to Inp_FuelDurStep_C[1]. The five step keys cover indexes 0 to 4.
            this.SymbolDictionary.Add("FuelDurStep1", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("FuelDurStep2", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("FuelDurStep3", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("FuelDurStep4", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // FuelDurData uses the same indexes 0 to 4 as FuelDurStep but is exchanged as FLOAT,
            // while the steps are signed integers.
            this.SymbolDictionary.Add("FuelDurData0", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[0]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("FuelDurData1", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[1]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("FuelDurData2", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[2]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("FuelDurData3", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[3]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("FuelDurData4", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[4]", Format = SymbolConfiguration.FormatType.FLOAT });

            // The engine-load table also has five pairs, indexes 0 to 4, under the Data.App
            // prefix.
            this.SymbolDictionary.Add("EngLoadData0", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadData_C[0]", Format = SymbolConfiguration.FormatType.FLOAT });
            // EngLoadData1 maps to Data.App.Inp_EngLoadData_C[1]. The trailing digit gives the
            // index here as in the FuelDur tables, only under the Data.App root.
            this.SymbolDictionary.Add("EngLoadData1", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadData_C[1]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("EngLoadData2", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadData_C[2]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("EngLoadData3", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadData_C[3]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("EngLoadData4", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadData_C[4]", Format = SymbolConfiguration.FormatType.FLOAT });

            // EngLoadStep mirrors FuelDurStep in format, SIGNED_INTEGER, and in range, 0 to 4,
            // while EngLoadData above is FLOAT like FuelDurData.
            this.SymbolDictionary.Add("EngLoadStep0", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadStep_C[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("EngLoadStep1", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadStep_C[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("EngLoadStep2", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadStep_C[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("EngLoadStep3", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadStep_C[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("EngLoadStep4", new SymbolConfiguration() { TargetSymbolName = "Data.App.Inp_EngLoadStep_C[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // The bias table has twenty elements, indexes 0 to 19. Adding an element needs both a
            // new key and a matching index in the target name.
            this.SymbolDictionary.Add("Bias0", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The bias indexes carry no zero padding, so Bias10 maps to InjD_Bias_C[10]. Any code
            // that sorts these keys as strings would place Bias10 before Bias2.
            this.SymbolDictionary.Add("Bias1", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias2", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias3", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias4", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias5", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[5]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias6", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[6]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias7", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[7]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias8", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[8]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias9", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[9]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Bias10 is the first two-digit key. From here to Bias19 the key suffix and the
            // bracketed index still match digit for digit.
            this.SymbolDictionary.Add("Bias10", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[10]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias11", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[11]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias12", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[12]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias13", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[13]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias14", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[14]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias15", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[15]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias16", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[16]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias17", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[17]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias18", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[18]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Bias19", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.InjD_Bias_C[19]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // CalDataRtw Datasets
            this.SymbolDictionary.Add("ActiveLimitLvl1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev1ActiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            // ActiveLimitLvl2 maps to SkpF_Lev2ActiveLimit_C. The key puts Lvl last, while the
            // target puts Lev first, so the level number moves position between key and target.
            this.SymbolDictionary.Add("ActiveLimitLvl2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev2ActiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            this.SymbolDictionary.Add("ActiveLimitLvl3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev3ActiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            this.SymbolDictionary.Add("ActiveLimitLvl4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev4ActiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            // The passive limits follow the same four-level pattern as the active limits. Each
            // level is a single FLOAT symbol, not an array element.
            this.SymbolDictionary.Add("PassiveLimitLvl1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev1PassiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            this.SymbolDictionary.Add("PassiveLimitLvl2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev2PassiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            this.SymbolDictionary.Add("PassiveLimitLvl3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev3PassiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT});
            this.SymbolDictionary.Add("PassiveLimitLvl4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_Lev4PassiveLimit_C", Format = SymbolConfiguration.FormatType.FLOAT });
            // These keys are spelled SkipSylShiftCycle while the targets read
            // SkpF_SkipCylShiftCyclesLev1_C. Lookups must use the Syl spelling exactly as written
            // here.
            this.SymbolDictionary.Add("SkipSylShiftCycleLvl1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_SkipCylShiftCyclesLev1_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SkipSylShiftCycleLvl2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_SkipCylShiftCyclesLev2_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SkipSylShiftCycleLvl3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_SkipCylShiftCyclesLev3_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SkipSylShiftCycleLvl4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_SkipCylShiftCyclesLev4_C", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // Each skip order has twenty elements, indexes 0 to 19. The level number and the index
            // are both encoded in the key. For example, CylSkipOrderLvl2_5 maps to
            // SkpF_CylSkipOrderLev2_CA[5].
            this.SymbolDictionary.Add("CylSkipOrderLvl1_0", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // CylSkipOrderLvl1_13 would map to SkpF_CylSkipOrderLev1_CA[13]. The digit after Lvl
            // picks the array, and the number after the underscore picks the element.
            this.SymbolDictionary.Add("CylSkipOrderLvl1_1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_5", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[5]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_6", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[6]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_7", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[7]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_8", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[8]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_9", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[9]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // At index 10 the key suffix becomes two digits, CylSkipOrderLvl1_10, and the
            // underscore keeps it apart from the level digit, so Lvl1_10 cannot be confused with
            // Lvl11.
            this.SymbolDictionary.Add("CylSkipOrderLvl1_10", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[10]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_11", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[11]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_12", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[12]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_13", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[13]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_14", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[14]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_15", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[15]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_16", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[16]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_17", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[17]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_18", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[18]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl1_19", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev1_CA[19]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // The level-2 order uses its own array, SkpF_CylSkipOrderLev2_CA. Writing
            // CylSkipOrderLvl2_0 leaves CylSkipOrderLvl1_0 unchanged.
            this.SymbolDictionary.Add("CylSkipOrderLvl2_0", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_5", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[5]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_6", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[6]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_7", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[7]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_8", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[8]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_9", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[9]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_10", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[10]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_11", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[11]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_12", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[12]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_13", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[13]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_14", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[14]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_15", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[15]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_16", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[16]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_17", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[17]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_18", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[18]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl2_19", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev2_CA[19]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // The level-3 order repeats the same twenty-element layout under
            // SkpF_CylSkipOrderLev3_CA, with keys CylSkipOrderLvl3_0 to CylSkipOrderLvl3_19.
            this.SymbolDictionary.Add("CylSkipOrderLvl3_0", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_5", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[5]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_6", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[6]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_7", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[7]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_8", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[8]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_9", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[9]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_10", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[10]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_11", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[11]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_12", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[12]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_13", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[13]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_14", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[14]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_15", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[15]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_16", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[16]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_17", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[17]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_18", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[18]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl3_19", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev3_CA[19]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // The level-4 order elements are registered with the same integer format used for
            // levels 1 to 3.
            this.SymbolDictionary.Add("CylSkipOrderLvl4_0", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // CylSkipOrderLvl4_1 maps to SkpF_CylSkipOrderLev4_CA[1]. Together the four levels add
            // 80 keys.
            this.SymbolDictionary.Add("CylSkipOrderLvl4_1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_5", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[5]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_6", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[6]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_7", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[7]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_8", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[8]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_9", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[9]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_10", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[10]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_11", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[11]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_12", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[12]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_13", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[13]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_14", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[14]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_15", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[15]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_16", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[16]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_17", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[17]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_18", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[18]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylSkipOrderLvl4_19", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylSkipOrderLev4_CA[19]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // The fire order also has twenty elements, indexes 0 to 19. It is shared by all
            // skip-fire levels, since it carries no level number.
            this.SymbolDictionary.Add("CylFireOrder0", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // CylFireOrder keys have no underscore before the index, unlike the skip order keys,
            // so CylFireOrder1 maps to SkpF_CylFireOrder_CA[1].
            this.SymbolDictionary.Add("CylFireOrder1", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder2", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder3", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder4", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder5", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[5]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder6", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[6]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder7", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[7]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder8", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[8]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder9", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[9]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder10", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[10]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder11", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[11]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder12", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[12]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder13", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[13]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder14", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[14]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder15", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[15]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder16", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[16]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder17", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[17]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("CylFireOrder18", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[18]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // CylFireOrder19 is the last array element registered. It gives the fire order the
            // same twenty-index range, 0 to 19, as each skip order level.
            this.SymbolDictionary.Add("CylFireOrder19", new SymbolConfiguration() { TargetSymbolName = "CalDataRtw.SkpF_CylFireOrder_CA[19]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            

        }

        /// <summary>
        /// These are live operating readings and commands, not calibration constants. They map to
        /// plain RAM symbols rather than the CalData or CalDataRtw structures.
        /// </summary>
        private void SetupSdmOperationValues()
        {
            // Tooth counts are read from the nCrTooth member of three separate objects: the crank
            // reset, the cam and the prc crank reset.
            this.SymbolDictionary.Add("CrankReset_NoOfTeeth", new SymbolConfiguration() { TargetSymbolName = "crankReset.nCrTooth", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Cam_NoOfTeeth reads cam.nCrTooth, the same member name as the crank reset entries
            // but on the cam object, so each of the three keys reaches a different value.
            this.SymbolDictionary.Add("Cam_NoOfTeeth", new SymbolConfiguration() { TargetSymbolName = "cam.nCrTooth", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("PrcCrankReset_NoOfTeeth", new SymbolConfiguration() { TargetSymbolName = "prcCrankReset.nCrTooth", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // For many live values the key is the target name unchanged, as with EngM_EngineState.
            // The exceptions are the entries whose keys differ, noted where they occur.
            this.SymbolDictionary.Add("EngM_EngineState", new SymbolConfiguration() { TargetSymbolName = "EngM_EngineState", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // InjD_FuelConfirm_ST is a signed integer status value, and its key is identical to
            // its target name.
            this.SymbolDictionary.Add("InjD_FuelConfirm_ST", new SymbolConfiguration() { TargetSymbolName = "InjD_FuelConfirm_ST", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Esg_SpValueSlewed is exchanged as a signed integer, while the Esg_ setpoint limits
            // and slew rates among the calibration entries are FLOAT.
            this.SymbolDictionary.Add("Esg_SpValueSlewed", new SymbolConfiguration() { TargetSymbolName = "Esg_SpValueSlewed", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The friendly names use the Cam_ prefix, but the target symbols use CAM_. The target
            // side must keep the case given in the A2L file.
            this.SymbolDictionary.Add("Cam_CamIndication", new SymbolConfiguration() { TargetSymbolName = "CAM_CamIndication", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // Cam_CrnRstIndication maps to CAM_CrnRstIndication. Only the case of the prefix
            // differs between key and target.
            this.SymbolDictionary.Add("Cam_CrnRstIndication", new SymbolConfiguration() { TargetSymbolName = "CAM_CrnRstIndication", Format = SymbolConfiguration.FormatType.BOOLEAN });
            this.SymbolDictionary.Add("Cam_PrCrResetIndication", new SymbolConfiguration() { TargetSymbolName = "CAM_PrCrResetIndication", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // Rte_EngineLoad is FLOAT, unlike the integer EngLoadMin and EngLoadMax calibration
            // limits.
            this.SymbolDictionary.Add("Rte_EngineLoad", new SymbolConfiguration() { TargetSymbolName = "Rte_EngineLoad", Format = SymbolConfiguration.FormatType.FLOAT });
            // Rte_InjSkipMask and SkpF_InjSkipMask are two different symbols with different
            // formats, UNSIGNED_INTEGER here and SIGNED_INTEGER under the SkpF_ key.
            this.SymbolDictionary.Add("Rte_InjSkipMask", new SymbolConfiguration() { TargetSymbolName = "Rte_InjSkipMask", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER });
            this.SymbolDictionary.Add("SkpF_InjSkipMask", new SymbolConfiguration() { TargetSymbolName = "SkpF_InjSkipMask", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Modb_SkpfEnable writes the skip-fire abbreviation as Skpf, with a lowercase f, both
            // in the key and in the target.
            this.SymbolDictionary.Add("Modb_SkpfEnable", new SymbolConfiguration() { TargetSymbolName = "Modb_SkpfEnable", Format = SymbolConfiguration.FormatType.BOOLEAN });
            // This friendly name differs from its target, which is SkpF_FuelInjDurComp. Callers
            // must use the key on the left, not the symbol name.
            this.SymbolDictionary.Add("SkpF_FuelInjDuration", new SymbolConfiguration() { TargetSymbolName = "SkpF_FuelInjDurComp", Format = SymbolConfiguration.FormatType.FLOAT });
            // Rte_FuelInjDuration is FLOAT. InjD_FuelInjDuration_ms, further down, is a separate
            // signed integer symbol, so the two durations are not the same value in two formats.
            this.SymbolDictionary.Add("Rte_FuelInjDuration", new SymbolConfiguration() { TargetSymbolName = "Rte_FuelInjDuration", Format = SymbolConfiguration.FormatType.FLOAT });
            // SkpF_SkipFireLevel is a signed integer. The skip-fire calibration is set up for four
            // levels, Lvl1 to Lvl4.
            this.SymbolDictionary.Add("SkpF_SkipFireLevel", new SymbolConfiguration() { TargetSymbolName = "SkpF_SkipFireLevel", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The key says BalanceActive, while the target symbol is HprB_BalancingActive_f.
            this.SymbolDictionary.Add("HprB_BalanceActive_f", new SymbolConfiguration() { TargetSymbolName = "HprB_BalancingActive_f", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // HprB_StartBalancingCmd and HprB_StartBalancing_ST are separate symbols, one carrying
            // a command and one a status. Both keys match their targets exactly.
            this.SymbolDictionary.Add("HprB_StartBalancingCmd", new SymbolConfiguration() { TargetSymbolName = "HprB_StartBalancingCmd", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("HprB_StartBalancing_ST", new SymbolConfiguration() { TargetSymbolName = "HprB_StartBalancing_ST", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The two key command words are indexes 0 and 1 of a single target array.
            this.SymbolDictionary.Add("HprB_KeyCmd_0", new SymbolConfiguration() { TargetSymbolName = "HprB_KeyCmd[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // HprB_KeyCmd_1 maps to HprB_KeyCmd[1]. The underscore suffix in the key stands for
            // the bracketed index, the same rule used by the FM_ and InpAnalog_ keys.
            this.SymbolDictionary.Add("HprB_KeyCmd_1", new SymbolConfiguration() { TargetSymbolName = "HprB_KeyCmd[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // HprB_state uses a lowercase state, and key and target match exactly in that case.
            this.SymbolDictionary.Add("HprB_state", new SymbolConfiguration() { TargetSymbolName = "HprB_state", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Hyperbalance2Status", new SymbolConfiguration() { TargetSymbolName = "Hyperbalance2Status", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Espd_Value is a signed integer live reading, distinct from the EspdDg_ and Inp_Espd
            // calibration entries.
            this.SymbolDictionary.Add("Espd_Value", new SymbolConfiguration() { TargetSymbolName = "Espd_Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("InjD_FuelInjDuration_ms", new SymbolConfiguration() { TargetSymbolName = "InjD_FuelInjDuration_ms", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // InjD_FuelInjDurationB_ms is the B-side counterpart of InjD_FuelInjDuration_ms. Both
            // are signed integers in ms by their suffix.
            this.SymbolDictionary.Add("InjD_FuelInjDurationB_ms", new SymbolConfiguration() { TargetSymbolName = "InjD_FuelInjDurationB_ms", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // These are the two 4-20 input readings in uA, indexes 0 and 1.
            this.SymbolDictionary.Add("InpAnalog_4_20_uA_0", new SymbolConfiguration() { TargetSymbolName = "InpAnalog_4_20_uA[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // InpAnalog_4_20_uA_1 reads index 1 of the same array as InpAnalog_4_20_uA_0.
            this.SymbolDictionary.Add("InpAnalog_4_20_uA_1", new SymbolConfiguration() { TargetSymbolName = "InpAnalog_4_20_uA[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // These keys point to the same controller elements as FuelDurData0 to 4 and
            // FuelDurStep0 to 4 above. A write under one name is seen when reading the other.
            this.SymbolDictionary.Add("Inp_FuelDurData_C_0", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[0]", Format = SymbolConfiguration.FormatType.FLOAT });
            // Inp_FuelDurStep_C_0 uses the same SIGNED_INTEGER format as FuelDurStep0, so the two
            // keys for that element are configured identically.
            this.SymbolDictionary.Add("Inp_FuelDurStep_C_0", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[0]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Data and step keys alternate by index here. Each Inp_FuelDurData_C_n stays FLOAT,
            // matching FuelDurDatan.
            this.SymbolDictionary.Add("Inp_FuelDurData_C_1", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[1]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("Inp_FuelDurStep_C_1", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[1]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Inp_FuelDurData_C_2", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[2]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("Inp_FuelDurStep_C_2", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[2]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Inp_FuelDurData_C_3", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[3]", Format = SymbolConfiguration.FormatType.FLOAT });
            this.SymbolDictionary.Add("Inp_FuelDurStep_C_3", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[3]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("Inp_FuelDurData_C_4", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurData_C[4]", Format = SymbolConfiguration.FormatType.FLOAT });
            // Inp_FuelDurStep_C_4 is the last of the ten alias keys and covers the highest index,
            // 4, of the table.
            this.SymbolDictionary.Add("Inp_FuelDurStep_C_4", new SymbolConfiguration() { TargetSymbolName = "CalData.App.Data.Inp_FuelDurStep_C[4]", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // Each supply and temperature reading is taken from the Value member of its SR_
            // object.
            this.SymbolDictionary.Add("SR_Boost", new SymbolConfiguration() { TargetSymbolName = "SR_Boost.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // Each SR_ key is the object name without the .Value member, so SR_SnsSply reads
            // SR_SnsSply.Value.
            this.SymbolDictionary.Add("SR_SnsSply", new SymbolConfiguration() { TargetSymbolName = "SR_SnsSply.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_TInternal", new SymbolConfiguration() { TargetSymbolName = "SR_TInternal.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_12VA", new SymbolConfiguration() { TargetSymbolName = "SR_12VA.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_12VD", new SymbolConfiguration() { TargetSymbolName = "SR_12VD.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // The SR_ keys and objects keep their names as given, such as SR_1P24V and SR_2P24V.
            // All thirteen SR_ readings are signed integers.
            this.SymbolDictionary.Add("SR_1P24V", new SymbolConfiguration() { TargetSymbolName = "SR_1P24V.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_1V8", new SymbolConfiguration() { TargetSymbolName = "SR_1V8.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_24V", new SymbolConfiguration() { TargetSymbolName = "SR_24V.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_2P24V", new SymbolConfiguration() { TargetSymbolName = "SR_2P24V.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_2V6", new SymbolConfiguration() { TargetSymbolName = "SR_2V6.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_3V3", new SymbolConfiguration() { TargetSymbolName = "SR_3V3.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            this.SymbolDictionary.Add("SR_5V", new SymbolConfiguration() { TargetSymbolName = "SR_5V.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });
            // SR_6V is the last of the thirteen SR_ readings, SR_Boost through SR_6V, and each
            // reads the Value member of its own object.
            this.SymbolDictionary.Add("SR_6V", new SymbolConfiguration() { TargetSymbolName = "SR_6V.Value", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER });

            // The two status mask words are indexes 0 and 1 of FM_StatusMask and are read as
            // unsigned values.
            this.SymbolDictionary.Add("FM_StatusMast_0", new SymbolConfiguration() { TargetSymbolName = "FM_StatusMask[0]", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER});
            // The keys are spelled FM_StatusMast while the target array is FM_StatusMask. Lookups
            // must use the StatusMast spelling as written here.
            this.SymbolDictionary.Add("FM_StatusMast_1", new SymbolConfiguration() { TargetSymbolName = "FM_StatusMask[1]", Format = SymbolConfiguration.FormatType.UNSIGNED_INTEGER});

            // Rte_ShutdownEngine is the last symbol registered. It is a signed integer live value
            // with a key identical to its target.
            this.SymbolDictionary.Add("Rte_ShutdownEngine", new SymbolConfiguration() { TargetSymbolName = "Rte_ShutdownEngine", Format = SymbolConfiguration.FormatType.SIGNED_INTEGER});
            
        }

        /// <summary>
        /// No fault codes are registered for this target, so the fault code dictionary stays as the
        /// base class leaves it.
        /// </summary>
        private void setupFaultCodeDictionary()
        {
        }
    }
}
