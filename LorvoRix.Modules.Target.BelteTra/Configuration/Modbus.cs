using System.Runtime.Serialization;
using System;

namespace LorvoRix.Modules.Target.BelteTra.Configuration
{
    /// <summary>
    /// The contract attributes let this map be serialized with DataContractSerializer. That
    /// serializer creates objects without running constructors, so a deserialized instance is not
    /// refilled by the constructor below.
    /// </summary>
    [DataContractAttribute()]
    [KnownType(typeof(Modbus))]
    public class Modbus : LorvoRix.Common.Configuration.ModbusDeviceConfiguration
    {
        /// <summary>
        /// Building the map in the constructor means every instance created with new carries the
        /// full symbol table before any caller can look a name up.
        /// </summary>
        public Modbus()
        {
      
                // The symbol map is filled first, then the error and fault-code tables. Keep this
                // order if a later setup step comes to read symbols.
                this.setupSymbolDictionary();
                this.setupErrorDictionary();
                this.setupFaultCodeDictionary();
        }

        private void setupDeviceDictionary()
        {  
        }

        /// <summary>
        /// Each entry links a tool-side name to a device variable, a data format, a
        /// holding-register address, and a list flag. A tool name may appear only once. Several
        /// tool names deliberately point at the same device variable and address so that different
        /// screens can use their own key.
        /// </summary>
        private void setupSymbolDictionary()
        {
            // These four entries drive saving and calibration on the device rather than holding
            // tuning values. They sit apart from the parameter block so they are easy to find.
            this.AddSymbol("PersistSymbol", "NvM_CalibAction", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40265, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // WriteCnfgData at 40284 directly follows Offset1 at 40283 and comes just before the
            // live input states, which start at 40285.
            this.AddSymbol("WriteCnfgData", "Rte_WriteCnfgData_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40284, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // ForceDspData at 40377 opens a run of single registers that lasts through
            // CrankTolerance at 40382, with no gap.
            this.AddSymbol("ForceDspData", "cnfg_ForceDataToDsp", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40377, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);            
            // CalibrationDone at 40364 lies inside the calibration run, between CalMode at 40363
            // and ExitCalMode at 40365.
            this.AddSymbol("CalibrationDone", "StMa_ValidCalibDone_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40364, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);

            // PelreVanMode opens the mode and input-channel settings. Every register from 40030 to
            // 40047 holds one of them, added at scattered places in this method.
            this.AddSymbol("PelreVanMode", "ActuC_Mode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40030, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // Uint8 and Uint16 entries both take one register, so the mode settings step by one
            // whatever their format.
            this.AddSymbol("SpeedSpMode", "ActuC_SpeedSP_Mode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40031, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // RatedSetPoint at 40141 belongs to the single-register run from GoverErrLowRange at
            // 40136 to Rated2Setpoint at 40144.
            this.AddSymbol("RatedSetPoint", "ActuC_setPointRated_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40141, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The two-register Float fills 40145–40146, so the next value must start at 40147. A
            // new entry placed between these addresses would overlap a float half.
            this.AddSymbol("AccRampRate", "ActuC_rampRateAcceleration_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40145, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // DecRampRate fills 40147–40148, so RampToIdleRate starts at 40149.
            this.AddSymbol("DecRampRate", "ActuC_rampRateDeceleration_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40147, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // IdleSetPoint is added after the ramp rates but sits at 40142, between RatedSetPoint
            // and Rated1Setpoint.
            this.AddSymbol("IdleSetPoint", "ActuC_setPointIdle_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40142, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RampToIdleRate", "ActuC_rampRateToIdle_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40149, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("IdleRatedInput", "ActuC_Idle_RatedInput_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40042, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // RampToIdle at 40151 fills the one register between RampToIdleRate, which ends at
            // 40150, and LowerRate at 40152.
            this.AddSymbol("RampToIdle", "ActuC_doRampToIdle_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40151, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Rated1Setpoint", "ActuC_setPointRatedOne_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40143, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Rated2Setpoint", "ActuC_setPointRatedTwo_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40144, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Rated1_2Input", "ActuC_Rated_1_2Input_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40043, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RunEnableInput", "ActuC_RunEnableInput_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40041, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("StartFuelMode", "ActuC_StartFuelDemandMode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40035, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The start settings run without gaps from 40218 to 40227. They mix one-register
            // Uint16 values with two-register Floats.
            this.AddSymbol("StartSpeed1Threshold", "ActuC_StartSpeed1_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40218, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("StartSpeedHyst", "ActuC_StartSpeedHyst_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40219, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // StartFuel1 fills 40220–40221, so MaxStartTime starts at 40222.
            this.AddSymbol("StartFuel1", "ActuC_StartFuel1_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40220, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("MaxStartTime", "ActuC_MaxStartingTime_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40222, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RunSpeedThreshold", "ActuC_StartToRunSpeed_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40223, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("StartSpeed2Threshold", "ActuC_StartSpeed2_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40224, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // StartFuel2 fills 40225–40226, so ActRampRate starts at 40227.
            this.AddSymbol("StartFuel2", "ActuC_StartFuel2_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40225, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // ActRampRate closes the start run. The fault outputs begin directly after it at
            // 40228.
            this.AddSymbol("ActRampRate", "ActuC_ActRampRate_perc_per_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40227, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // StopSpeedThreshold fills 40261–40262 and StopStateDelay fills 40263–40264. That
            // leaves 40265 for PersistSymbol at the top of the method.
            this.AddSymbol("StopSpeedThreshold", "StMa_StopSpeedLimit_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40261, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("StopStateDelay", "StMa_StoppedStateDelay_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40263, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The four governor-error limits take 40136 to 40139, one Uint16 each.
            this.AddSymbol("GoverErrLowRange", "ActuC_GovErrorLowRange_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40136, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GoverErrHighRange", "ActuC_GovErrorHighRange_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40137, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GoverErrLowTime", "ActuC_GovErrorLowTime_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40138, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GoverErrHighTime", "ActuC_GovErrorHighTime_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40139, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("OverspeedThreshold", "ActuC_OverspeedThreshold_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40140, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // From 40018 to 40047 every register is taken. The occupants are AnalogInConfig, four
            // input-diagnostic Floats, these three engine settings and the mode settings.
            this.AddSymbol("EngineCycleType", "EngC_EngineCycleCfg_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40027, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("NoOfCyls", "EngC_NumberOfCyl_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40028, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // NoOfGearTeethAvg and NoOfTeeth are separate device variables at separate addresses,
            // 40393 and 40029. Do not merge them because their names are close.
            this.AddSymbol("NoOfGearTeethAvg", "Espd_ConfNumGearTeeth_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40393, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("NoOfTeeth", "EngC_NumberOfGearTeeth_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40029, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // CrankNumMissing and CrankTolerance, at 40381 and 40382, lie directly before the
            // Float run that starts at 40383.
            this.AddSymbol("CrankNumMissing", "EngC_CrankNumMissing_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40381, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CrankTolerance", "PosBus_CrankTolerance_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40382, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The four-value run from 40383 to 40391 is contiguous Float data. Each entry starts
            // two registers after the one before it.
            this.AddSymbol("SpeedInputLowPassFilter", "Esg_EspdFbLpFilterK_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40383, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Esg_PidPropTerm", "Esg_PidPropTerm", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40385, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Esg_PidIntTerm", "Esg_PidIntTerm", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40387, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Esg_PidDiffTerm", "Esg_PidDiffTerm", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40389, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // Esg_EspdFbFiltered fills 40391–40392, so NoOfGearTeethAvg at 40393 follows it
            // without a gap.
            this.AddSymbol("Esg_EspdFbFiltered", "Esg_EspdFbFiltered", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40391, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DroopMode", "ActuC_Droop_Mode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40032, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // Droop, NoLoad and FullLoad are three Floats filling 40163 to 40168. MaxFuelLimit
            // starts right after them at 40169.
            this.AddSymbol("Droop", "ActuC_Droop_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40163, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("NoLoad", "ActuC_Droop_NoLoadPoint_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40165, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("FullLoad", "ActuC_Droop_FullLoadPoint_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40167, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DroopIsochInput", "ActuC_Isochr_DroopInput_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40046, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("BiasMode", "ActuC_speedBias_Mode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40036, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedBiasLimitMode", "ActuC_biasLimit_Mode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40037, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RaiseInput", "ActuC_RaiseInput_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40044, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("LowerInput", "ActuC_LowerInput_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40045, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // LowerRate fills 40152–40153 and RaiseRate fills 40154–40155, so
            // SpeedSetPointBandLimit lands at 40156.
            this.AddSymbol("LowerRate", "ActuC_biasLowerRate_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40152, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RaiseRate", "ActuC_biasRaiseRate_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40154, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedSetPointBandLimit", "ActuC_biasBandLimit_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40156, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedSetPointRangeHigh", "ActuC_biasLimitHigh_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40157, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedSetPointRangeLow", "ActuC_biasLimitLow_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40158, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // MaxAnalogueRate fills 40159–40160. The two remote set-point limits take 40161 and
            // 40162, just before Droop at 40163.
            this.AddSymbol("MaxAnalogueRate", "ActuC_biasAnalogSlew_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40159, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RemoteSpeedSetpointMax", "ActuC_biasAnalogMax_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40161, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RemoteSpeedSetpointMin", "ActuC_biasAnalogMin_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40162, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RunFuelLimitMode", "ActuC_RunFuelLimMode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40034, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("BoostFuelLimitMode", "ActuC_BoostFuelLimMode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40040, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // MaxFuelLimit fills 40169–40170. Registers 40171 and 40172 carry no entry in this
            // map.
            this.AddSymbol("MaxFuelLimit", "ActuC_MaximumFuelLimit_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40169, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // TransientFuelLimit fills 40173–40174, the single-register time sits at 40175, and
            // SteadyStateFuelLimit takes 40176–40177. The addresses are deliberately out of line
            // order.
            this.AddSymbol("TransientFuelLimit", "ActuC_TransientFuelLimit_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40173, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SteadyStateFuelLimit", "ActuC_SteadyStateFuelLim_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40176, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("TransientFuelLimitTime", "ActuC_TransientFuelLimTime_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40175, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The trailing true marks a list symbol. Its block runs up to the next entry: 40178 to
            // 40187 is 10 registers, room for five two-register Float points.
            this.AddSymbol("FuelLimitEngSpeed", "ActuC_RunFuelLimit_EngSpeed_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40178, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // This list runs from 40188 to 40197, the same 10-register span as its engine-speed
            // axis at 40178. Point counts on the two must stay in step.
            this.AddSymbol("CurveFuelLimit", "ActuC_CurveRunFuelLimit_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40188, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);            
            // This list runs from 40198 to 40207.
            this.AddSymbol("BoostAnalogIn", "ActuC_BoostAnalogueIn_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40198, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // This list runs from 40208 to 40217 and ends just before StartSpeed1Threshold at
            // 40218. Lengthening it would run into that register.
            this.AddSymbol("CurveBoostLimit", "ActuC_CurveBoostFuelLimit_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40208, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // DynamicsType at 40033 and AltDynamicsInput at 40047 both belong to the
            // single-register mode run.
            this.AddSymbol("DynamicsType", "ActuC_DynamicsMultiplMode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40033, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AltDynamicsInput", "ActuC_AltDynamicsInput_ch_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40047, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // As a Uint32, this value takes 40069–40070. That is exactly the gap between the
            // GainPosition1 list ending at 40068 and IdleGain at 40071.
            this.AddSymbol("DelaySw1To2", "ActuC_DelaySwitch_Dyn1_Dyn2_ms_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint32, 40069, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // This Uint32 takes 40093–40094. It sits after the GainIdle1 list, which ends at
            // 40092, and before Integral2 at 40095.
            this.AddSymbol("DelaySw2To1", "ActuC_DelaySwitch_Dyn2_Dyn1_ms_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint32, 40093, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The Dynamics 1 block runs from 40050 to 40058, then the gain lists follow. Set 2
            // repeats the same layout from 40095.
            this.AddSymbol("Integral", "ActuC_IntegralGain1_1_per_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40050, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Derivative", "ActuC_DerivativeGain1_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40052, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GainWindow", "ActuC_GainWindow1_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40054, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // GainRatio is a Float at 40055–40056, right after the one-register GainWindow at
            // 40054. Floats in this map can therefore start at odd addresses.
            this.AddSymbol("GainRatio", "ActuC_GainRatio1_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40055, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RatedGain", "ActuC_RatedGain1_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40057, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // IdleGain fills 40071–40072, between DelaySw1To2, which ends at 40070, and GainRated1
            // at 40073.
            this.AddSymbol("IdleGain", "ActuC_IdleGain1_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40071, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Integral2", "ActuC_IntegralGain2_1_per_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40095, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Derivative2", "ActuC_DerivativeGain2_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40097, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GainWindow2", "ActuC_GainWindow2_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40099, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GainRatio2", "ActuC_GainRatio2_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40100, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RatedGain2", "ActuC_RatedGain2_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40102, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // In set 2, IdleGain2 fills 40104–40105 right after RatedGain2, and GainRated2 follows
            // at 40106. In set 1 the position list and a delay value lie between the matching
            // entries.
            this.AddSymbol("IdleGain2", "ActuC_IdleGain2_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40104, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The two dynamics configuration flags take 40038 and 40039 within the mode run.
            this.AddSymbol("Dynamcis1Config", "ActuC_Dynamics1Config_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40038, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Dynamcis2Config", "ActuC_Dynamics2Config_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40039, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // This list takes 40059–40068, ten registers or five Float points, and ends just
            // before DelaySw1To2 at 40069.
            this.AddSymbol("GainPosition1", "ActuC_GPos1_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40059, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // This list takes 40073–40082 and ends exactly where GainIdle1 begins.
            this.AddSymbol("GainRated1", "ActuC_GRated1_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40073, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // This list takes 40083–40092 and ends just before DelaySw2To1 at 40093.
            this.AddSymbol("GainIdle1", "ActuC_GIdle1_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40083, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // The Set 2 position list sits at 40126–40135, after the Set 2 rated and idle lists,
            // unlike Set 1 where position comes first. Its end meets GoverErrLowRange at 40136.
            this.AddSymbol("GainPosition2", "ActuC_GPos2_perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40126, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // This list takes 40106–40115 and ends where GainIdle2 starts.
            this.AddSymbol("GainRated2", "ActuC_GRated2_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40106, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // This list takes 40116–40125 and ends where GainPosition2 starts.
            this.AddSymbol("GainIdle2", "ActuC_GIdle2_perc_per_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40116, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding,true);
            // AnalogInConfig at 40018 comes directly before the four diagnostic Floats, which fill
            // 40019 to 40026.
            this.AddSymbol("AnalogInConfig", "Inp_AnalogInConfig_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40018, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The dotted device names refer to fields of a device-side structure. The string is
            // passed through unchanged as the target symbol name.
            this.AddSymbol("VoltDiagMin", "Inp_0_5InData_C.MIN_VALUE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40019, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("VoltDiagMax", "Inp_0_5InData_C.MAX_VALUE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40021, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CurrDiagMin", "Inp_4_20InData_C.MIN_VALUE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40023, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CurrDiagMax", "Inp_4_20InData_C.MAX_VALUE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40025, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The four valid-range Floats fill 40270 to 40277 without a gap. They sit between
            // CommonGain2, which ends at 40269, and SpeedMax at 40278.
            this.AddSymbol("VoltageMin", "Inp_5VInMinValidData_V_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40270, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("VoltageMax", "Inp_5VInMaxValidData_V_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40272, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CurrentMin", "Inp_4_20InMinValidData_mA_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40274, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CurrentMax", "Inp_4_20InMaxValidData_mA_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40276, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // As a Uint32, this value takes 40280–40281.
            this.AddSymbol("AnalogOutput", "Outp_AnalogOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint32, 40280, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // CurrOutpMin and CurrOutpMax fill 40321 to 40324, inside the live-value block that
            // runs from 40315 to 40336.
            this.AddSymbol("CurrOutpMin", "Inp_AnalogInMin_Perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40321, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CurrOutpMax", "Inp_AnalogInMax_Perc_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40323, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The bracketed index is part of the device symbol name and is stored verbatim. These
            // Uint16 entries step by 2, 40310 and 40312, even though each needs only one register.
            this.AddSymbol("PosMin", "cnfg_MinControlPos_per_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40310, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // PosMax at 40312 is followed by 40313 and 40314, which carry no entry, and then
            // SpeedSpDroopResult at 40315.
            this.AddSymbol("PosMax", "cnfg_MaxControlPos_per_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint16, 40312, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // SpeedMin is at 40279 and SpeedMax at 40278, so the higher address holds the minimum.
            this.AddSymbol("SpeedMin", "ActuC_minSpeed_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40279, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // Both speed limits are Int16, so they hold values from −32768 to 32767.
            this.AddSymbol("SpeedMax", "ActuC_maxSpeed_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40278, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);

            // Polarity and switch type for digital inputs 1 to 5 take one register each, 40001 to
            // 40010. The input number maps in order onto the register.
            this.AddSymbol("DigIn1Polarity", "Inp_DigIn1Data_C.POLARITY_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40001, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // In the 4xxxx numbering used here, 40001 is the first holding register, so
            // DigIn2Polarity is the second.
            this.AddSymbol("DigIn2Polarity", "Inp_DigIn2Data_C.POLARITY_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40002, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn3Polarity", "Inp_DigIn3Data_C.POLARITY_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40003, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn4Polarity", "Inp_DigIn4Data_C.POLARITY_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40004, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn5Polarity", "Inp_DigIn5Data_C.POLARITY_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40005, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn1Switch", "Inp_DigIn1Data_C.SWITCH_TYPE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40006, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn2Switch", "Inp_DigIn2Data_C.SWITCH_TYPE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40007, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn3Switch", "Inp_DigIn3Data_C.SWITCH_TYPE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40008, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn4Switch", "Inp_DigIn4Data_C.SWITCH_TYPE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40009, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigIn5Switch", "Inp_DigIn5Data_C.SWITCH_TYPE", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40010, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The digital output settings take 40011 and 40012. Register 40013 carries no entry,
            // and OnSpeed starts at 40014.
            this.AddSymbol("DigOutPosLogic", "Outp_DigOutPositiveLogic_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40011, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DigOutMode", "Outp_DigOutMode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40012, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // OnSpeed and OffSpeed fill 40014 to 40017 and end just before AnalogInConfig at
            // 40018.
            this.AddSymbol("OnSpeed", "Outp_DigOutOnSpeed_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40014, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("OffSpeed", "Outp_DigOutOffSpeed_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40016, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // The fault outputs take one register each from 40228 to 40244, directly after
            // ActRampRate at 40227.
            this.AddSymbol("PowerUpReset", "ActuC_PowerUpRstFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40228, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("WatchdogReset", "ActuC_WatchdogRstFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40229, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpHigh", "ActuC_AnaInpHiFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40230, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpLow", "ActuC_AnaInpLoFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40231, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SupplyVoltageHigh", "ActuC_SuppVoltHiFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40232, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SupplyVoltageLow", "ActuC_SuppVoltLoFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40233, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("EcuTempHigh", "ActuC_IntTempHiFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40234, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("EcuTempLow", "ActuC_IntTempLoFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40235, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("PosSensError", "ActuC_PosSensorErrorFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40236, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("PosError", "ActuC_PositionErrorFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40237, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Alarm", "ActuC_AlarmOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40238, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Shutdown", "ActuC_ShutdownOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40239, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedSensorFailed", "ActuC_SpeedSensorFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40240, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Overspeed", "ActuC_OverspeedOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40241, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GovSpeedHigh", "ActuC_GovSpeedHiFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40242, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GovSpeedLow", "ActuC_GovSpeedLoFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40243, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // MaxStartTimeFlt at 40244 closes the fault outputs. The fault actions start at 40245.
            this.AddSymbol("MaxStartTimeFlt", "ActuC_MaxStartTimeFltOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40244, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            
            // Fault actions follow the fault outputs from 40245. Not every output has a matching
            // action, so the two runs do not pair by offset.
            this.AddSymbol("PowerUpResetAct", "ActuC_PowerUpRstFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40245, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpHighAct", "ActuC_AnaInpHiFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40246, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpLowAct", "ActuC_AnaInpLoFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40247, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SupplyVoltageHighAct", "ActuC_SuppVoltHiFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40248, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SupplyVoltageLowAct", "ActuC_SuppVoltLoFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40249, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("EcuTempHighAct", "ActuC_IntTempHiFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40250, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("EcuTempLowAct", "ActuC_IntTempLoFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40251, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("PosErrorAct", "ActuC_PositionErrorFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40252, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GovSpeedHighAct", "ActuC_GovSpeedHiFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40253, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // GovSpeedLowAct at 40254 closes the action run. Registers 40255 to 40260 carry no
            // entry before StopSpeedThreshold at 40261.
            this.AddSymbol("GovSpeedLowAct", "ActuC_GovSpeedLoFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40254, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // This action sits at 40378, outside the 40245–40254 action run.
            this.AddSymbol("CrankSynchFaultData", "ActuC_CrancSynchFltAction_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40378, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);

            // CommonGain fills 40266–40267 and CommonGain2 fills 40268–40269, directly after
            // PersistSymbol at 40265.
            this.AddSymbol("CommonGain", "ActuC_CommonGain1_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40266, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CommonGain2", "ActuC_CommonGain2_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40268, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // Offset1 at 40283 sits between AnalogOutput, ending at 40281, and WriteCnfgData at
            // 40284.
            this.AddSymbol("Offset1", "cnfg_OffsetAngle_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40283, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // OperatingAngle at 40308 lies two registers before PosMin at 40310. Register 40309
            // carries no entry.
            this.AddSymbol("OperatingAngle", "cnfg_Nominalstroke_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40308, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // Fract16 is a fixed-point format, so the tool scales these values rather than showing
            // the raw register integer. The three gains step by 2 from 40338.
            this.AddSymbol("PGain", "PGain_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Fract16, 40338, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("IGain", "IGain_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Fract16, 40340, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // DGain at 40342 is followed directly by StMAMode at 40343 and FaultLatching at 40344.
            this.AddSymbol("DGain", "DGain_C[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Fract16, 40342, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // SpeedLimit, TorqueLimit and OverCurrentTh step by 2 from 40371 and mix the Fract16
            // and Int16 formats.
            this.AddSymbol("SpeedLimit", "SpeedLimit[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Fract16, 40371, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // TorqueLimit and OverCurrentTh are Int16, so register values of 32768 and above read
            // as negative through them.
            this.AddSymbol("TorqueLimit", "TorqueLimit[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40373, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("OverCurrentTh", "OCTh[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40375, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // BitsFrame0 is added last but lies at 40369, below SpeedLimit at 40371. Registers
            // 40368 and 40370 carry no entry.
            this.AddSymbol("BitsFrame0", "BitsFrame0[1]", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40369, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);


            // The calibration state registers run from 40361 to 40367. ManualCalDone, at 40379,
            // and CalibrationDone, at 40364, belong to the same flow.
            this.AddSymbol("EnterCalMode", "StMa_EnterCalibration_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40362, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CalMode", "StMa_CalibrationMode", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40363, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("StartAutoCalMode", "StMa_StartAutoCalib_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40366, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("ExitCalMode", "cnfg_ExitCalMode_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40365, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // CatchCalMode at 40361 is the lowest address of the calibration run, though it is
            // added after the others.
            this.AddSymbol("CatchCalMode", "StMa_CapturePos_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40361, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // CalibStatus at 40367 closes the calibration run. BitsFrame0 follows at 40369.
            this.AddSymbol("CalibStatus", "StMa_CalibrationSucceded_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40367, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("ManualCalDone", "StMa_ManualCalDone_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40379, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // AnalogInput is added among the calibration entries, but its address, 40294–40295,
            // lies after the live input states.
            this.AddSymbol("AnalogInput", "analogInputPercent", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40294, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);

            // Live input states take one register each from 40285 to 40291. IdleRatedOp, IsoDroop
            // and Rated1_2 are not in address order here: 40288, 40289, 40290.
            this.AddSymbol("RaiseInputOp", "ActuC_RaiseInput_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40285, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("LowerInputOp", "ActuC_LowerInput_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40286, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("RunEnableOp", "ActuC_RunEnableInput_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40287, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("IdleRatedOp", "ActuC_Idle_RatedInput_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40288, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
              this.AddSymbol("Rated1_2", "ActuC_Rated_1_2Input_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40290, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("IsoDroop", "ActuC_Isochr_DroopInput_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40289, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);        
            // AltDynamics at 40291 closes the input-state run. Registers 40292 and 40293 carry no
            // entry before AnalogInput at 40294.
            this.AddSymbol("AltDynamics", "ActuC_AltDynamicsInput_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40291, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // MpuHz fills 40319–40320, between TargetSetpoint, which ends at 40318, and
            // CurrOutpMin at 40321.
            this.AddSymbol("MpuHz", "Rte_Espd_Hz", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40319, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
          
            // SetpointMode reads the same device variable and register as SpeedSpMode at 40031,
            // but as Int16 instead of Uint16. Values at or above 32768 come out negative through
            // this name.
            this.AddSymbol("SetpointMode", "ActuC_SpeedSP_Mode_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40031, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // TargetSetpoint and SpeedSetpointResult are two names for ActuC_BasicSetPoint at
            // 40317. A write through either changes what both read.
            this.AddSymbol("TargetSetpoint", "ActuC_BasicSetPoint", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40317, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // BoostInput fills 40332–40333, between the one-register FuelLimitFlag at 40331 and
            // OPAnalogOutput at 40334.
            this.AddSymbol("BoostInput", "ActuC_BoostInput_perc", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40332, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedSetpointResult", "ActuC_BasicSetPoint", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40317, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // From 40315 to 40336 every register is taken, by two-register Floats and by the
            // one-register FuelLimitFlag and SpeedInput. SpeedSpDroopResult opens that block.
            this.AddSymbol("SpeedSpDroopResult", "ActuC_SpeedSetpoint_rpm", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40315, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SpeedInputResult", "Rte_Espd", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40329, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // DroopRpm is the same variable and register as Droop at 40163.
            this.AddSymbol("DroopRpm", "ActuC_Droop_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40163, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // SpeedInput at 40336 closes the live-value block. Register 40337 carries no entry
            // before PGain at 40338.
            this.AddSymbol("SpeedInput", "ActuC_SpeedInput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40336, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DynaGain", "ActuC_PropGain_perc_per_rpm", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40057, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // These Dyna entries reuse the Dynamics 1 registers: Integral at 40050, Derivative at
            // 40052, GainWindow at 40054 and GainRatio at 40055.
            this.AddSymbol("DynaIntergral", "ActuC_IntegralGain1_1_per_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40050, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DynaDerivate", "ActuC_DerivativeGain1_s_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40052, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // DynaGainWindow reads register 40054 as Int16, while GainWindow reads it as Uint16.
            // The two agree only for values below 32768.
            this.AddSymbol("DynaGainWindow", "ActuC_GainWindow1_rpm_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40054, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DynaGainRatio", "ActuC_GainRatio1_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40055, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
          
            // FuelLimit, StartFuel and PidResult are three Floats filling 40298 to 40303.
            // DiscreteOutput follows them at 40304.
            this.AddSymbol("StartFuel", "ActuC_StartActuatorDemand_perc", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40300, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("FuelLimitFlag", "ActuC_FuelLimiting_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40331, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("FuelLimit", "ActuC_RunDemandMax_perc", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40298, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("PidResult", "ActuC_ActuatorDemand_perc", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40302, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // StMAMode is Int16, so a register value of 32768 or more reads as negative.
            this.AddSymbol("StMAMode", "StMa_Mode", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Int16, 40343, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // StartFuelPos and PidResult are one variable, ActuC_ActuatorDemand_perc at 40302,
            // kept under two names.
            this.AddSymbol("StartFuelPos", "ActuC_ActuatorDemand_perc", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40302, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);         
            this.AddSymbol("ActualPos", "ActuC_valvePos_perc", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40327, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("Supplyvoltage", "Inp_24VDC_10_1.Value", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40325, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // ElecTemp fills 40305–40306, directly after DiscreteOutput at 40304.
            this.AddSymbol("ElecTemp", "Inp_IntEcuTemp.Value", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40305, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("OPAnalogOutput", "ActuC_AnalogOutput_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Float, 40334, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("DiscreteOutput", "DigOut_Output_ST", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40304, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // FaultLatching at 40344 sits directly before the hard fault status run, which starts
            // at 40345.
            this.AddSymbol("FaultLatching", "ActuC_FaultLatching_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40344, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            // DeEnergizeOnStop at 40380 fills the register between ManualCalDone at 40379 and
            // CrankNumMissing at 40381.
            this.AddSymbol("DeEnergizeOnStop", "StMa_DeEnergizeOnStop_C", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40380, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);

            // Hard fault status flags take one register each from 40345 to 40359. Each holds a
            // Uint8 flag.
            this.AddSymbol("AnalogInpHigh_4_20_Status", "Inp_4_20InHiFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40345, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpLow_4_20_Status", "Inp_4_20InLoFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40346, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpHigh_0_5_Status", "Inp_0_5InHiFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40347, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("AnalogInpLow_0_5_Status", "Inp_0_5InLoFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40348, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SupplyVoltageHighStatus", "Inp_24VDC_10_1HiFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40349, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("SupplyVoltageLowStatus", "Inp_24VDC_10_1LoFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40350, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("EcuTempHighStatus", "Inp_IntEcuTempHiFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40351, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("EcuTempLowStatus", "Inp_IntEcuTempLoFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40352, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("PosErrorStatus", "ActuC_PositionError_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40353, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GovSpeedHighStatus", "ActuC_GovSpeedHiFlt_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40354, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("GovSpeedLowStatus", "ActuC_GovSpeedLoFlt_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40355, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("OverspeedStatus", "ActuC_Overspeed_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40356, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
            this.AddSymbol("CrankSynchFaultDataStatus", "PosDiag_CrankSynchFaultData.ST_Hard", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40357, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);            
            this.AddSymbol("StartFailedStatus", "ActuC_StartFailed_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40358, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);           
            // PowerUpResetStatus at 40359 closes the status run. Register 40360 carries no entry
            // before CatchCalMode at 40361.
            this.AddSymbol("PowerUpResetStatus", "ActuC_PowerUpRstFlt_F", LorvoRix.Common.Configuration.ModbusSymbolConfiguration.FormatType.Uint8, 40359, Common.Configuration.ModbusSymbolConfiguration.RegisterType.Holding);
        }

        /// <summary>
        /// Every symbol is stored with the same register type, which the caller passes. The list
        /// flag defaults to false, so only the calls that pass true mark list symbols.
        /// </summary>
        private void AddSymbol(String symbolName, String targetSymbolName, Common.Configuration.ModbusSymbolConfiguration.FormatType formatType, ushort registerAddress, Common.Configuration.ModbusSymbolConfiguration.RegisterType regType, bool isSymbolInList=false)
        {
            // A new configuration object is created per call, so entries that share a device
            // variable still carry their own format. That is how the Uint16 and Int16 readings of
            // 40031 exist side by side.
            this.SymbolDictionary.Add(symbolName, new Common.Configuration.ModbusSymbolConfiguration { TargetSymbolName = targetSymbolName, Format = formatType, RegisterAddress = registerAddress, RegType = regType, isSymbolList = isSymbolInList });
        }

        private void setupFaultCodeDictionary()
        {
        }
    }
}
