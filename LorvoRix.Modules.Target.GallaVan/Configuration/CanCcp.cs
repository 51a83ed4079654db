/*
 * Builds a fixed configuration for one target device when an instance is constructed. It fills
 * three collections inherited from CanCcpDeviceConfiguration: DeviceDictionary gets the path of an
 * A2L description file, SymbolDictionary maps caller-facing keys to target symbol paths with a
 * display format, and FaultDictionary receives three tables mapping integer codes to fault names.
 * There is no logic beyond these inserts. The base constructor runs first, so the collections
 * already exist when the setup methods add to them. The fault tables are reached by position 0, 1
 * and 2, which is correct only if FaultDictionary is empty when they are appended.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Configuration;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    /// <summary>
    /// With DataContract, DataContractSerializer writes only members marked DataMember. This class
    /// declares none, so anything serialized comes from the base contract. KnownType registers
    /// CanCcp itself as a type the serializer may meet for this contract. DataContractSerializer
    /// does not run constructors when it reads an object back, so a deserialized instance is not
    /// refilled by the setup calls below and holds only what the stream supplied.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CanCcp))]
    public class CanCcp : CanCcpDeviceConfiguration
    {
        #region Constructor

        /// <summary>
        /// The explicit base() call runs the CanCcpDeviceConfiguration constructor before this
        /// body. That is what lets the setup calls below add to DeviceDictionary, SymbolDictionary
        /// and FaultDictionary without creating them first. Every new instance repeats all of the
        /// inserts, several hundred symbol entries plus three fault tables, so constructing many
        /// instances repeats that work each time.
        /// </summary>
        public CanCcp() : base()
        {
            // This runs first and touches only DeviceDictionary, so nothing else in the sequence
            // depends on it.
            setupDeviceDictionary();
            // setupSymbolDictionary fills SymbolDictionary through three helpers, and all of them
            // share one key space. If SymbolDictionary rejects duplicate keys the way a Dictionary
            // does, a key used in one helper cannot be added again in another.
            setupSymbolDictionary();
            setupErrorDictionary();
            // This runs last and appends three tables to FaultDictionary, reaching each one as
            // [0], [1] or [2] right after appending it. Anything appended to FaultDictionary
            // before this call would shift those positions, and the fault entries would land in
            // the wrong table.
            setupFaultCodeDictionary();
        }

        #endregion

        /// <summary>
        /// Records the A2L file location under the single key a2lFileName. The value is a relative
        /// path with no drive or root, so whatever opens it has to supply the directory it is
        /// relative to.
        /// </summary>
        void setupDeviceDictionary()
        {
            // In this C# literal the doubled backslash is an escape. The stored string is
            // A2L\ECUMain.a2l with one backslash, a Windows-style separator between the folder and
            // the file name.
            DeviceDictionary.Add("a2lFileName", "A2L\\ECUMain.a2l");
        }

        /// <summary>
        /// Splits the symbol setup into scalar configuration values, looped array data sets and
        /// operation values, called in that order. All three write into the same SymbolDictionary,
        /// so their order matters only if two helpers add the same key.
        /// </summary>
        void setupSymbolDictionary()
        {
            // This runs first, so the scalar configuration keys and the CamOffsetPos array keys
            // are in SymbolDictionary before any data-set key is added.
            SetupConfigValues();
            // Adds the looped array entries and the skip-level scalars. Its FuelDurData and
            // FuelDurStep keys use different names from the Inp_..._C_n keys added by the next
            // call, so the two sets exist side by side even though they reach the same elements.
            SetupConfigDataSets();
            // This runs last. Its entries include the hundred per-channel hardware fault flags,
            // the position-diagnostic flags and the test-mode settings.
            SetupOperationValues();
        }

        #region SystemGeneratedPart

        /// <summary>
        /// Adds the scalar configuration symbols plus one ten-element array. Each entry pairs a
        /// caller-facing key with a SymbolConfiguration holding the target symbol path in
        /// TargetSymbolName and one FormatType value in Format. Keys need not resemble their
        /// targets: CogsOnCrank stands for EngC_NumberOfGearTeeth_C. Code that holds only a target
        /// name cannot use it as a key here.
        /// </summary>
        void SetupConfigValues()
        {
            // The object initializer sets TargetSymbolName and Format after the parameterless
            // SymbolConfiguration constructor has run. Every other property keeps whatever that
            // constructor gives it, so an entry needing a further property must set it here as
            // well.
            SymbolDictionary.Add("CogsOnCrank", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_NumberOfGearTeeth_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("ResetPos", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_ResetPos_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // PosSensConfig uses Unsigned where the entries around it use Integer or Boolean.
            // Format is chosen entry by entry, and nothing in this class compares it with the type
            // of the target symbol.
            SymbolDictionary.Add("PosSensConfig", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_PosSensConfig_C",
            		Format=SymbolConfiguration.FormatType.Unsigned
            	});
            // CamInputType, CamEdgeDetect and CamExtraPulses all use Boolean format while their
            // targets carry different prefixes, EngC_ and PosBus_. The prefix is only part of the
            // literal symbol string and is never parsed or checked here.
            SymbolDictionary.Add("CamInputType", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_CamInputType_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CamEdgeDetect", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CamEdgeDetect_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CamExtraPulses", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_CamNrExtraPulses_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // Generates ten keys from one pattern, with i running from 0 to 9. For i = 3 the key
            // is CamOffsetPos3 and the target is EngC_CamOffset_ddeg_C[3]. The index is written
            // into the target string as text, so raising the bound 10 creates names for elements
            // beyond 9 whether or not the target array has them.
            for (int i=0; i<10; i++)
            {
                // Concatenating an int with a string calls its ToString. For these small
                // non-negative values that gives plain decimal digits, so the keys run from
                // CamOffsetPos0 to CamOffsetPos9 with no padding and no separator.
                SymbolDictionary.Add("CamOffsetPos" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_CamOffset_ddeg_C[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            }
            // These cam settings are added after the loop, so in insertion order the ten offset
            // entries sit between CamExtraPulses and CamSynchConfig. Lookup by key does not depend
            // on that order.
            SymbolDictionary.Add("CamSynchConfig", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CamSynchCfg_C",
            		Format=SymbolConfiguration.FormatType.Unsigned
            	});
            SymbolDictionary.Add("CamTolerance", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CamTolerance_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("CamNrAllowedMissed", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CamNrAllowedMissed_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // CrankResetInputType and CrankInputType point at Outp_ symbols rather than PosBus_ or
            // EngC_ ones. The key names the setting as callers see it, and only the target string
            // says which symbol holds it.
            SymbolDictionary.Add("CrankResetInputType", new SymbolConfiguration()
            	{
            		TargetSymbolName="Outp_CrankResetVrEnable_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // CrankRefWindowStart and CrankRefWindowEnd are separate entries. Nothing here
            // compares them, so this class imposes no ordering between the two values.
            SymbolDictionary.Add("CrankRefWindowStart", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankRefWinStart_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("CrankRefWindowEnd", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankRefWinEnd_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("CrankResetEdgeDetect", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankRstEdgeDetect_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankResetTolerance", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankRstTolerance_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("CrankResetNoOfAllowMissed", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankRstNrAllowedMissed_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("CrankEdgeDetect", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankEdgeDetect_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankInputType", new SymbolConfiguration()
            	{
            		TargetSymbolName="Outp_CrankVrEnable_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankNumMissing", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_CrankNumMissing_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankTolerance", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankTolerance_perc_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TeethDiffFaultTreshold", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_TeethDiffFaultThreshold_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TeethDiffWarnTreshold", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_TeethDiffWarnThreshold_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The key StrokeType targets EngC_EngineCycleCfg_C, and the two share no wording. Only
            // this entry links the key to that symbol, so a text search for one name will not find
            // the other.
            SymbolDictionary.Add("StrokeType", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngC_EngineCycleCfg_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("PosbusCfgMaster", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CfgAsMaster_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("PosOutMult", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_PosOutMult_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // OutpHallSupply is the first Float entry in this method. From here on Float, Integer,
            // Long and Boolean all appear among the configuration values.
            SymbolDictionary.Add("OutpHallSupply", new SymbolConfiguration()
            	{
            		TargetSymbolName="Outp_HallSupply_V_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // From here many targets start with CalData.App.Data. and others with CalDataRtw. The
            // dots belong to the TargetSymbolName string itself, so nested member paths are
            // written out in full rather than assembled from parts.
            SymbolDictionary.Add("EngLoadVia420", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EngLoadVia4_20_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // StOverride points at ST_OverRideAA, a bare name with no CalData prefix and no _C
            // suffix. Target names are stored exactly as written, and no naming convention is
            // applied or checked.
            SymbolDictionary.Add("StOverride", new SymbolConfiguration()
            	{
            		TargetSymbolName="ST_OverRideAA",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // InjectionTiming and InjStartBTdc, added further down, both target
            // CalData.App.Data.EngCfg_InjStartBeforeTdc_ddeg_C with Integer format. Two distinct
            // keys therefore resolve to one symbol path.
            SymbolDictionary.Add("InjectionTiming", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EngCfg_InjStartBeforeTdc_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // InjectionTimingB targets the B counterpart of the timing symbol. The A/B pairs, such
            // as InjDurMax/InjDurMaxB and MapFuelDur/MapFuelDurB, are independent entries: editing
            // one side leaves the other untouched.
            SymbolDictionary.Add("InjectionTimingB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EngCfg_InjStartBBeforeTdc_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // StallEntrySpeed belongs to a set of CalDataRtw.EngM_ Float entries, with
            // RunEntrySpeed, OverrunEntrySpeed, StopEntrySpeed, OverrunExitSpeed and
            // InitEntrySpeed further down. The set is not contiguous, so adding a related
            // threshold means searching for the EngM_ prefix rather than looking in one spot.
            SymbolDictionary.Add("StallEntrySpeed", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.EngM_StallEntrySpeed_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // The key AntiStickEnabled targets Modb_SkipAntistick_f, and the two use different
            // words. The target name, not the key, identifies which symbol this entry addresses.
            SymbolDictionary.Add("AntiStickEnabled", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_SkipAntistick_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("EndOfAdmEnable", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EngCfg_EndOfAdmEnable_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("FunctionMode", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EngCfg_SDM_Function_Mode_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // EngineType targets EngCfg_FiringPattern_C, another key whose wording does not follow
            // its target. Renaming either side breaks the only link between them.
            SymbolDictionary.Add("EngineType", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EngCfg_FiringPattern_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("InjStartBTdc", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EngCfg_InjStartBeforeTdc_ddeg_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("CrankInjDur", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjD_CrankInjDur_ms_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("EspdSpMax", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EspdSpMax_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("EspdSpMin", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EspdSpMin_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("EspdSpVia420", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EspdSpVia4_20_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // In SetupConfigValues exactly six entries use Long: InjDurMax, InjDurMin, their B
            // variants and the two baud rates. The other duration and time entries in this method
            // use Integer.
            SymbolDictionary.Add("InjDurMax", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_InjDurMax_us_C",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            SymbolDictionary.Add("InjDurMin", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_InjDurMin_us_C",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            // Key names write 420 where the target names write 4_20, for example Disable420
            // against Inp_Disable_4_20In1_f_C. A search by one spelling misses the other, so both
            // spellings need checking when the 4-20 settings change.
            SymbolDictionary.Add("Disable420", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_Disable_4_20In1_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("MapFuelDur", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_MapFuelDuration_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("MapFuelDurB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_MapFuelDurationB_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("InjDurMaxB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_InjDurMaxB_us_C",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            SymbolDictionary.Add("InjDurMinB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_InjDurMinB_us_C",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            // BoostDuration through PullInTime are six InjCfg_ entries in Integer format. The
            // minimum and maximum current pairs are stored as separate keys, and nothing here
            // checks that a minimum stays below its maximum.
            SymbolDictionary.Add("BoostDuration", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_BoostDuration_us_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MinPullInCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MinPullInCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MinHoldCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MinHoldCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MaxPullInCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MaxPullInCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MaxHoldCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MaxHoldCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("PullInTime", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_PullInTime_us_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("DeltaTeeth", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.EspdDg_DeltaTeeth_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("RunEntrySpeed", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.EngM_RunEntrySpeed_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("OverrunEntrySpeed", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.EngM_OverrunEntrySpeed_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("StopEntrySpeed", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.EngM_StopEntrySpeed_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("OverrunExitSpeed", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.EngM_OverrunExitSpeed_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("InitEntrySpeed", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.EngM_InitEntrySpeed_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // EsgDisable targets CalData.App.Data.Esg_Disable_f_C, while the Esg_ entries after it
            // target CalDataRtw.Esg_ symbols. All of those later entries are Float except
            // DroopEnable, which is Boolean.
            SymbolDictionary.Add("EsgDisable", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Esg_Disable_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("FuelActMax", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_FuelActuatorMax_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("FuelActMin", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_FuelActuatorMin_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("FuelSlewDecRate", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_FuelSlewDecRate_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("FuelSlewIncRate", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_FuelSlewIncRate_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PidDiffFiltTime", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidDiffFiltTime_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // The three gains are registered in the order Kd, Ki, Kp, and the droop set below
            // repeats that order. The letter after Pid in each key matches the one in its target,
            // so PidKi maps to Esg_PidKi_C.
            SymbolDictionary.Add("PidKd", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidKd_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PidKi", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidKi_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PidKp", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidKp_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("SpMax", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_SpMax_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("SpMin", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_SpMin_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("SpSlewDecRate", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_SpSlewDecRate_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("SpSlewIncRate", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_SpSlewIncRate_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // Droop, DroopEnable and the three droop gains form a second set. The gain targets
            // insert _Droop before _C, so PidKpDroop maps to Esg_PidKp_Droop_C, never to the plain
            // Esg_PidKp_C.
            SymbolDictionary.Add("Droop", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_Droop_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("DroopEnable", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_DroopEnable_F_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("PidKdDroop", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidKd_Droop_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PidKiDroop", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidKi_Droop_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PidKpDroop", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.Esg_PidKp_Droop_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // MapEngLoad, EngLoadMin and EngLoadMax share the Inp_EngLoad naming with the
            // EngLoadData and EngLoadStep arrays. Those scalars live here, while the five-element
            // arrays are added in SetupConfigDataSets.
            SymbolDictionary.Add("MapEngLoad", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_MapEngLoad_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("EngLoadMin", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EngLoadMin_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("EngLoadMax", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EngLoadMax_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The six Astk_ entries have their own targets for pull-in and hold current limits, an
            // activation time and an injection duration command. All six use Integer format.
            SymbolDictionary.Add("AstkActivationTime", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Astk_ActivationTime_ms_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("AstkMinPullInCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Astk_MinPullInCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("AstkMinHoldCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Astk_MinHoldCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("AstkMaxPullInCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Astk_MaxPullInCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("AstkMaxHoldCurrent", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Astk_MaxHoldCurrent_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("AstkInjDurCmd", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Astk_InjDurCmd_ms_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // Each Modb channel has a baud rate, a parity and a node id. Channel 2's node id key
            // and target both end in 1 (ModbCh2NodeId1, Modb_Ch2NodeId1_C). Both baud rates use
            // Long.
            SymbolDictionary.Add("ModbCh1Baud", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Modb_Ch1BaudRate_C",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            SymbolDictionary.Add("ModbCh1Parity", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Modb_Ch1Parity_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("ModbCh1NodeId", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Modb_Ch1NodeId_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("ModbCh2Baud", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Modb_Ch2BaudRate_C",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            SymbolDictionary.Add("ModbCh2Parity", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Modb_Ch2Parity_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("ModbCh2NodeId1", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Modb_Ch2NodeId1_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The B block repeats the six InjCfg_ entries from BoostDuration to PullInTime. Each
            // key appends B, and each target inserts B before the unit part, so PullInTimeB maps
            // to InjCfg_PullInTimeB_us_C.
            SymbolDictionary.Add("BoostDurationB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_BoostDurationB_us_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MinPullInCurrentB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MinPullInCurrentB_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MinHoldCurrentB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MinHoldCurrentB_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MaxPullInCurrentB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MaxPullInCurrentB_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("MaxHoldCurrentB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_MaxHoldCurrentB_mA_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("PullInTimeB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_PullInTimeB_us_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // ShtdnOnInjFault and ShtdnOn420 are Boolean flags under InjDg_ and Inp_. Their keys
            // shorten the target names in different ways, so each mapping has to be read from its
            // own entry.
            SymbolDictionary.Add("ShtdnOnInjFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjDg_ShtdnOnInjFault_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("ShtdnOn420", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_ShtdnOn4_20InFault_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // ValveType and ValveTypeB target names lack the _C suffix their InjCfg_ neighbours
            // carry. The suffix is simply part of each stored string and is never added
            // automatically.
            SymbolDictionary.Add("ValveType", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_ValveType",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("ValveTypeB", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.InjCfg_ValveTypeB",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
        }

        /// <summary>
        /// Adds array-backed entries by looping over element indices. One pass of the first loop
        /// adds four keys for the same index: i = 2 gives FuelDurStep2, FuelDurData2, EngLoadData2
        /// and EngLoadStep2, each pointing at element [2] of its Inp_ array. The second loop adds
        /// six keys per index over twenty indices. The skip-level limits and shift counts then
        /// follow as scalars.
        /// </summary>
        void SetupConfigDataSets()
        {
            // The bound 5 gives indices 0 to 4, and four keys per pass make 20 entries in total.
            for (int i=0; i<5; i++)
            {
                // The target element is written as Inp_FuelDurStep_C[i], with the index in square
                // brackets inside the string. The key FuelDurStep4 therefore resolves to the fifth
                // element, Inp_FuelDurStep_C[4].
                SymbolDictionary.Add("FuelDurStep" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurStep_C[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
                SymbolDictionary.Add("FuelDurData" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurData_C[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
                // EngLoadData is added before EngLoadStep, the reverse of the fuel pair above. The
                // order within one pass has no effect on lookup by key.
                SymbolDictionary.Add("EngLoadData" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EngLoadData_C[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
                SymbolDictionary.Add("EngLoadStep" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_EngLoadStep_C[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            }
            // The bound 20 gives indices 0 to 19, and six keys per pass make 120 entries. Bias
            // targets CalDataRtw.InjD_Bias_C[i], while the skip-order and fire-order targets end
            // in _CA[i]; each suffix is copied as written.
            for (int i=0; i<20; i++)
            {
                SymbolDictionary.Add("Bias" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.InjD_Bias_C[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
                // The underscore keeps the level digit apart from the index. Without it, level 1
                // at i = 10 would become CylSkipOrderLvl110, which reads the same as a level-11
                // name at index 0.
                SymbolDictionary.Add("CylSkipOrderLvl1_" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_CylSkipOrderLev1_CA[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
                SymbolDictionary.Add("CylSkipOrderLvl2_" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_CylSkipOrderLev2_CA[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
                SymbolDictionary.Add("CylSkipOrderLvl3_" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_CylSkipOrderLev3_CA[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
                SymbolDictionary.Add("CylSkipOrderLvl4_" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_CylSkipOrderLev4_CA[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
                // CylFireOrder shares this loop with Bias and the four skip-order levels, so all
                // six arrays expose the same twenty indices. Changing the bound changes all six at
                // once.
                SymbolDictionary.Add("CylFireOrder" + i, new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_CylFireOrder_CA[" + i + "]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            }
            // The four ActiveLimitLvl and four PassiveLimitLvl entries are Float scalars, one for
            // each skip level from 1 to 4. The key's level number matches LevN in the target, with
            // the words reordered: ActiveLimitLvl3 maps to SkpF_Lev3ActiveLimit_C.
            SymbolDictionary.Add("ActiveLimitLvl1", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev1ActiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("ActiveLimitLvl2", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev2ActiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("ActiveLimitLvl3", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev3ActiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("ActiveLimitLvl4", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev4ActiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PassiveLimitLvl1", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev1PassiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PassiveLimitLvl2", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev2PassiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PassiveLimitLvl3", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev3PassiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("PassiveLimitLvl4", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_Lev4PassiveLimit_C",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // These four keys map to SkpF_SkipCylShiftCyclesLevN_C, with N equal to the key's
            // level digit. Key and target differ in wording, so a text search for one will not
            // find the other.
            SymbolDictionary.Add("SkipSylShiftCycleLvl1", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_SkipCylShiftCyclesLev1_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SkipSylShiftCycleLvl2", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_SkipCylShiftCyclesLev2_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SkipSylShiftCycleLvl3", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_SkipCylShiftCyclesLev3_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SkipSylShiftCycleLvl4", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalDataRtw.SkpF_SkipCylShiftCyclesLev4_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
        }

        /// <summary>
        /// Adds run-time and status symbols: live values, commands, analog readings, per-channel
        /// fault flags, sensor activity flags and test-mode settings. Most keys repeat their target
        /// names. Where they differ, as with SkpF_FuelInjDuration mapping to SkpF_FuelInjDurComp,
        /// callers must use the key. Some entries here still target CalData.App.Data symbols, so
        /// this method does not separate symbols by prefix.
        /// </summary>
        void SetupOperationValues()
        {
            // ValidProprInstalled is the only entry in the whole class with Hex format.
            SymbolDictionary.Add("ValidProprInstalled", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_ValidProprInstalled",
            		Format=SymbolConfiguration.FormatType.Hex
            	});
            // These three tooth-count entries read member nCrTooth from three different roots:
            // crankReset, cam and prcCrankReset. The dot selects a member, so the same member name
            // under different roots gives three distinct symbols.
            SymbolDictionary.Add("CrankReset_NoOfTeeth", new SymbolConfiguration()
            	{
            		TargetSymbolName="crankReset.nCrTooth",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("Cam_NoOfTeeth", new SymbolConfiguration()
            	{
            		TargetSymbolName="cam.nCrTooth",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("PrcCrankReset_NoOfTeeth", new SymbolConfiguration()
            	{
            		TargetSymbolName="prcCrankReset.nCrTooth",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // EngM_EngineState and InjD_FuelConfirm_ST use the target name unchanged as the key,
            // which is the most common pattern in this method.
            SymbolDictionary.Add("EngM_EngineState", new SymbolConfiguration()
            	{
            		TargetSymbolName="EngM_EngineState",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("InjD_FuelConfirm_ST", new SymbolConfiguration()
            	{
            		TargetSymbolName="InjD_FuelConfirm_ST",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("Esg_SpValueSlewed", new SymbolConfiguration()
            	{
            		TargetSymbolName="Esg_SpValueSlewed",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Rte_EngineLoad", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_EngineLoad",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // Rte_InjSkipMask is the only entry in SetupOperationValues with Long format.
            SymbolDictionary.Add("Rte_InjSkipMask", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_InjSkipMask",
            		Format=SymbolConfiguration.FormatType.Long
            	});
            SymbolDictionary.Add("Modb_SkpfEnable", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_SkpfEnable",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The key SkpF_FuelInjDuration maps to SkpF_FuelInjDurComp, not to a symbol of the
            // same name. It sits next to Rte_FuelInjDuration, whose key and target do match.
            SymbolDictionary.Add("SkpF_FuelInjDuration", new SymbolConfiguration()
            	{
            		TargetSymbolName="SkpF_FuelInjDurComp",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Rte_FuelInjDuration", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_FuelInjDuration",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("SkpF_SkipFuelLevel", new SymbolConfiguration()
            	{
            		TargetSymbolName="SkpF_SkipFuelLevel",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The key HprB_BalanceActive_f maps to HprB_BalancingActive_f. Key and target differ
            // by one word, so copying one into the other's place will not find the symbol.
            SymbolDictionary.Add("HprB_BalanceActive_f", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_BalancingActive_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // Start-balancing keys count from 1 while the array index counts from 0:
            // HprB_StartBalancingCmd_1 maps to HprB_StartBalancingCmd[0] and _2 to [1]. The _ST_1
            // and _ST_2 keys follow the same offset.
            SymbolDictionary.Add("HprB_StartBalancingCmd_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_StartBalancingCmd[0]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_StartBalancingCmd_2", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_StartBalancingCmd[1]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_StartBalancing_ST_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_StartBalancing_ST[0]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_StartBalancing_ST_2", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_StartBalancing_ST[1]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // KeyCmd keys keep zero-based indices in both dimensions, so HprB_KeyCmd_1_0 maps to
            // HprB_KeyCmd[1][0]. Unlike the start-balancing keys above there is no offset, so the
            // digits in neighbouring keys follow different conventions.
            SymbolDictionary.Add("HprB_KeyCmd_0_0", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_KeyCmd[0][0]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_KeyCmd_0_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_KeyCmd[0][1]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_KeyCmd_1_0", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_KeyCmd[1][0]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_KeyCmd_1_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_KeyCmd[1][1]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("HprB_state", new SymbolConfiguration()
            	{
            		TargetSymbolName="HprB_state",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("Hyperbalance2Status", new SymbolConfiguration()
            	{
            		TargetSymbolName="Hyperbalance2Status",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // HyperbalanceConfig targets the calibration symbol
            // CalData.App.Data.HprB_HyperBalanceConfig_C even though it is added among the
            // operation values. Which method adds an entry says nothing about its target prefix.
            SymbolDictionary.Add("HyperbalanceConfig", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.HprB_HyperBalanceConfig_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("Espd_Value", new SymbolConfiguration()
            	{
            		TargetSymbolName="Espd_Value",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // Rte_FuelInjDuration and Rte_FuelInjDuration_ms are separate symbols with separate
            // keys. Rte_FuelInjDurationB_ms adds the B variant of the _ms one.
            SymbolDictionary.Add("Rte_FuelInjDuration_ms", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_FuelInjDuration_ms",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Rte_FuelInjDurationB_ms", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_FuelInjDurationB_ms",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            // Both 4-20 inputs read member Undefault of SR_4_20In1 and SR_4_20In2 with Integer
            // format. The keys use the InpAnalog_ prefix rather than the SR_ names.
            SymbolDictionary.Add("InpAnalog_4_20_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_4_20In1.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("InpAnalog_4_20_2", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_4_20In2.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // The Inp_FuelDurData_C_n and Inp_FuelDurStep_C_n entries are written out for n from 0
            // to 4 instead of being looped. Each reaches an element that FuelDurDatan or
            // FuelDurStepn already covers. For the data elements the Format here is Float, while
            // the looped entries carry Integer, so the key a caller picks decides which Format
            // comes with the value.
            SymbolDictionary.Add("Inp_FuelDurData_C_0", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurData_C[0]",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Inp_FuelDurStep_C_0", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurStep_C[0]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("Inp_FuelDurData_C_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurData_C[1]",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Inp_FuelDurStep_C_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurStep_C[1]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("Inp_FuelDurData_C_2", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurData_C[2]",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Inp_FuelDurStep_C_2", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurStep_C[2]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("Inp_FuelDurData_C_3", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurData_C[3]",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Inp_FuelDurStep_C_3", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurStep_C[3]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("Inp_FuelDurData_C_4", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurData_C[4]",
            		Format=SymbolConfiguration.FormatType.Float
            	});
            SymbolDictionary.Add("Inp_FuelDurStep_C_4", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.Inp_FuelDurStep_C[4]",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // Thirteen SR_ entries each read member Undefault of a structure named after the key,
            // all with Integer format. The same names with Fault appended appear among codes
            // 0xF000 to 0xF00F in fault table 0: key SR_24V corresponds by name to code 0xF002,
            // SR_24VFault.
            SymbolDictionary.Add("SR_TInternal", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_TInternal.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_1V2", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_1V2.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_2V5Ref", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_2V5Ref.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_2V6", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_2V6.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_3VA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_3VA3.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_5VA", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_5VA.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_5V", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_5V.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_6V", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_6V.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_12VD", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_12VD.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_2P24V", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_2P24V.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_24V", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_24V.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_115VADiag", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_115VADiag.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("SR_115VBDiag", new SymbolConfiguration()
            	{
            		TargetSymbolName="SR_115VBDiag.Undefault",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            // FltM_StatusMask_0 and _1 map to elements [0] and [1], with zero-based digits like
            // the KeyCmd keys and unlike the start-balancing keys.
            SymbolDictionary.Add("FltM_StatusMask_0", new SymbolConfiguration()
            	{
            		TargetSymbolName="FltM_StatusMask[0]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("FltM_StatusMask_1", new SymbolConfiguration()
            	{
            		TargetSymbolName="FltM_StatusMask[1]",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The key Rte_ShutdownEngine drops the _f suffix that its target Rte_ShutdownEngine_f
            // keeps.
            SymbolDictionary.Add("Rte_ShutdownEngine", new SymbolConfiguration()
            	{
            		TargetSymbolName="Rte_ShutdownEngine_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The next hundred entries are per-channel hardware fault flags in five groups of
            // twenty. Each group covers channels AA1–AA4, AB1–AB3, AC1–AC3, BA1–BA4, BB1–BB3 and
            // BC1–BC3 in that order, and each entry reads member ST_Hard of a DIAG_..._Fault
            // structure. In this group DiagOverCurrentCylXXn maps to DIAG_OC_XXnFault.ST_Hard.
            SymbolDictionary.Add("DiagOverCurrentCylAA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylAC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_AC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagOverCurrentCylBC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_OC_BC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // In this group, Grnd in the key corresponds to SCG in the target and High to HSD.
            // DiagShrtCutToGrndHighCylBA4 maps to DIAG_SCG_HSD_BA4Fault.ST_Hard.
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylAC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_AC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndHighCylBC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_HSD_BC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // Low in the key corresponds to LSD in the target: DiagShrtCutToGrndLowCylAB2 maps to
            // DIAG_SCG_LSD_AB2Fault.ST_Hard.
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylAC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_AC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToGrndLowCylBC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCG_LSD_BC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // Bat in the key corresponds to SCB in the target and High to HSD, so
            // DiagShrtCutToBatHighCylBC1 maps to DIAG_SCB_HSD_BC1Fault.ST_Hard.
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylAC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_AC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatHighCylBC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_HSD_BC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // The last group pairs Bat with SCB and Low with LSD. DiagShrtCutToBatLowCylAC2 maps
            // to DIAG_SCB_LSD_AC2Fault.ST_Hard, and that structure name without .ST_Hard is code
            // 0xF064 in fault table 0.
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylAC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_AC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBA1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BA1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBA2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BA2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBA3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BA3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBA4", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BA4Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBB1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BB1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBB2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BB2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBB3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BB3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBC1", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BC1Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBC2", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BC2Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("DiagShrtCutToBatLowCylBC3", new SymbolConfiguration()
            	{
            		TargetSymbolName="DIAG_SCB_LSD_BC3Fault.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // Eleven keys read ST_Hard from PosDiag_...FaultData structures. Their names match
            // entries in fault table 2: codes 0x4103 to 0x410C plus 0x4201. For example,
            // CamLostFault corresponds to 0x410C, PosDiag_CamLostFaultData.
            SymbolDictionary.Add("CrankWarningFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CrankWarningFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankRstWarningFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CrankRstWarningFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CamWarningFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CamWarningFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("NrCrankTeethFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_NrCrankTeethFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("NrCrkTeethWarnFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_NrCrkTeethWarnFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankMissingFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CrankMissingFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrkRstMissingFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CrkRstMissingFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CamMissingFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CamMissingFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankSensorLostFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CrankSensorLostFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrkRstLostFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CrkRstLostFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CamLostFault", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosDiag_CamLostFaultData.ST_Hard",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // There are three activity flags from PosBus_, one each for crank, crank reset and
            // cam. Each matches one sensor covered by the warning, missing and lost flags just
            // above.
            SymbolDictionary.Add("CrankInpActive", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankInpActive_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CrankResetInpActive", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CrankResetInpActive_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("CamInpActive", new SymbolConfiguration()
            	{
            		TargetSymbolName="PosBus_CamInpActive_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // Test mode mixes two kinds of targets. TstMEnable, TstMInjDur and TstMSolActFreq
            // target CalData.App.Data.TstM_ symbols, while the other TstM keys target
            // Modb_TestMode symbols. All are registered the same way.
            SymbolDictionary.Add("TstMEnable", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.TstM_Enable_f_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TstMModbEnable", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_TestModeEnable_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TstMSolenoidIndex", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_TestModeSolenoidIndex",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TstMInjDur", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.TstM_InjDur_us_C",
            		Format=SymbolConfiguration.FormatType.Integer
            	});
            SymbolDictionary.Add("TstMSolActFreq", new SymbolConfiguration()
            	{
            		TargetSymbolName="CalData.App.Data.TstM_SolActFreq_C",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TstMFuelConf", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_TestModeFuelConf_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TstMSkpFActive", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_TestModeSkpFActive_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            SymbolDictionary.Add("TstMAlarm", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_TestModeAlarm_f",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
            // This is the last symbol entry. Because every helper writes into the one
            // SymbolDictionary, a new key added here that repeats a key from any of the three
            // helpers would collide with it.
            SymbolDictionary.Add("TstM_TDCA1_Speed", new SymbolConfiguration()
            	{
            		TargetSymbolName="Modb_TestModeTDCA1Speed_rpm",
            		Format=SymbolConfiguration.FormatType.Boolean
            	});
        }

        #endregion
        /// <summary>
        /// Builds three independent tables mapping codes to names and appends them to
        /// FaultDictionary. Each table is a new Dictionary&lt;int, string&gt;, so Add throws
        /// ArgumentException if a code repeats within one table. The same code may still appear in
        /// different tables under different names: 0xF001 is SR_4_20In2Fault in table 0 but
        /// Propr_CodePresentFaultData in tables 1 and 2. A caller must pick the table before
        /// looking up a code.
        /// </summary>
        void setupFaultCodeDictionary()
        {
            // Appends table 0 and fills it through FaultDictionary[0]. That index points at this
            // table only if FaultDictionary held nothing before this line, because a zero-based
            // indexer counts from the first element ever added.
            FaultDictionary.Add(new System.Collections.Generic.Dictionary<int, string>());
            // Table 0 uses one contiguous run of codes, 0xF000 to 0xF0C7, added in ascending order
            // for 200 entries. The first sixteen, 0xF000 to 0xF00F, carry SR_ names.
            FaultDictionary[0].Add(0xF000, "SR_4_20In1Fault");
            FaultDictionary[0].Add(0xF001, "SR_4_20In2Fault");
            FaultDictionary[0].Add(0xF002, "SR_24VFault");
            FaultDictionary[0].Add(0xF003, "SR_2P24VFault");
            FaultDictionary[0].Add(0xF004, "SR_12VDFault");
            FaultDictionary[0].Add(0xF005, "SR_115VADiagFault");
            FaultDictionary[0].Add(0xF006, "SR_115VBDiagFault");
            FaultDictionary[0].Add(0xF007, "SR_5VAFault");
            FaultDictionary[0].Add(0xF008, "SR_6VFault");
            FaultDictionary[0].Add(0xF009, "SR_5VFault");
            FaultDictionary[0].Add(0xF00A, "SR_2V5RefFault");
            FaultDictionary[0].Add(0xF00B, "SR_3V3Fault");
            FaultDictionary[0].Add(0xF00C, "SR_3VA3Fault");
            FaultDictionary[0].Add(0xF00D, "SR_2V6Fault");
            FaultDictionary[0].Add(0xF00E, "SR_TInternalFault");
            FaultDictionary[0].Add(0xF00F, "SR_1V2Fault");
            // Codes 0xF010 to 0xF021 hold single faults under the DIAG_, NVM_, Diag_, EcuS_ and
            // ICan_ prefixes, one code each, before the per-channel block begins.
            FaultDictionary[0].Add(0xF010, "DIAG_CrankFault");
            FaultDictionary[0].Add(0xF011, "DIAG_CrResetFault");
            FaultDictionary[0].Add(0xF012, "DIAG_CamFault");
            FaultDictionary[0].Add(0xF013, "NVM_SpiFlashFault");
            FaultDictionary[0].Add(0xF014, "Diag_InjIndexOutOfRangeFault");
            FaultDictionary[0].Add(0xF015, "Diag_OverspeedFault");
            FaultDictionary[0].Add(0xF016, "DIAG_PrcCrResetFault");
            FaultDictionary[0].Add(0xF017, "DIAG_CrnkRstModeFault");
            FaultDictionary[0].Add(0xF018, "Diag_FpgaWdFault");
            FaultDictionary[0].Add(0xF019, "Diag_FpgaPBat18VFault");
            FaultDictionary[0].Add(0xF01A, "Diag_FpgaPBat24VFault");
            FaultDictionary[0].Add(0xF01B, "Diag_EngTypeCfgFault");
            FaultDictionary[0].Add(0xF01C, "EcuS_CalibCrcFault");
            FaultDictionary[0].Add(0xF01D, "EcuS_ConfigFault");
            FaultDictionary[0].Add(0xF01E, "EcuS_FpgaCrcFault");
            FaultDictionary[0].Add(0xF01F, "EcuS_FpgaVersionFault");
            FaultDictionary[0].Add(0xF020, "ICan_Run1LRFault");
            FaultDictionary[0].Add(0xF021, "ICan_Run2LRFault");
            // From 0xF022 each channel takes eight consecutive codes in a fixed order: Boost,
            // Timeout, SCB_LSD, SCB_HSD, SCG_LSD, SCG_HSD, OC, DurLimited. Channels follow the
            // order AA1–AA4, AB1–AB3, AC1–AC3, BA1–BA4, BB1–BB3, BC1–BC3. So a code equals 0xF022
            // + 8 × channel position + fault position. For BA1, at position 10, Boost is 0xF022 +
            // 0x50 = 0xF072 and OC is 0xF078.
            FaultDictionary[0].Add(0xF022, "DIAG_Boost_AA1Fault");
            FaultDictionary[0].Add(0xF023, "DIAG_Timeout_AA1Fault");
            FaultDictionary[0].Add(0xF024, "DIAG_SCB_LSD_AA1Fault");
            FaultDictionary[0].Add(0xF025, "DIAG_SCB_HSD_AA1Fault");
            FaultDictionary[0].Add(0xF026, "DIAG_SCG_LSD_AA1Fault");
            FaultDictionary[0].Add(0xF027, "DIAG_SCG_HSD_AA1Fault");
            FaultDictionary[0].Add(0xF028, "DIAG_OC_AA1Fault");
            FaultDictionary[0].Add(0xF029, "DIAG_DurLimitedAA1Fault");
            FaultDictionary[0].Add(0xF02A, "DIAG_Boost_AA2Fault");
            FaultDictionary[0].Add(0xF02B, "DIAG_Timeout_AA2Fault");
            FaultDictionary[0].Add(0xF02C, "DIAG_SCB_LSD_AA2Fault");
            FaultDictionary[0].Add(0xF02D, "DIAG_SCB_HSD_AA2Fault");
            FaultDictionary[0].Add(0xF02E, "DIAG_SCG_LSD_AA2Fault");
            FaultDictionary[0].Add(0xF02F, "DIAG_SCG_HSD_AA2Fault");
            FaultDictionary[0].Add(0xF030, "DIAG_OC_AA2Fault");
            FaultDictionary[0].Add(0xF031, "DIAG_DurLimitedAA2Fault");
            FaultDictionary[0].Add(0xF032, "DIAG_Boost_AA3Fault");
            FaultDictionary[0].Add(0xF033, "DIAG_Timeout_AA3Fault");
            FaultDictionary[0].Add(0xF034, "DIAG_SCB_LSD_AA3Fault");
            FaultDictionary[0].Add(0xF035, "DIAG_SCB_HSD_AA3Fault");
            FaultDictionary[0].Add(0xF036, "DIAG_SCG_LSD_AA3Fault");
            FaultDictionary[0].Add(0xF037, "DIAG_SCG_HSD_AA3Fault");
            FaultDictionary[0].Add(0xF038, "DIAG_OC_AA3Fault");
            FaultDictionary[0].Add(0xF039, "DIAG_DurLimitedAA3Fault");
            FaultDictionary[0].Add(0xF03A, "DIAG_Boost_AA4Fault");
            FaultDictionary[0].Add(0xF03B, "DIAG_Timeout_AA4Fault");
            FaultDictionary[0].Add(0xF03C, "DIAG_SCB_LSD_AA4Fault");
            FaultDictionary[0].Add(0xF03D, "DIAG_SCB_HSD_AA4Fault");
            FaultDictionary[0].Add(0xF03E, "DIAG_SCG_LSD_AA4Fault");
            FaultDictionary[0].Add(0xF03F, "DIAG_SCG_HSD_AA4Fault");
            FaultDictionary[0].Add(0xF040, "DIAG_OC_AA4Fault");
            FaultDictionary[0].Add(0xF041, "DIAG_DurLimitedAA4Fault");
            FaultDictionary[0].Add(0xF042, "DIAG_Boost_AB1Fault");
            FaultDictionary[0].Add(0xF043, "DIAG_Timeout_AB1Fault");
            FaultDictionary[0].Add(0xF044, "DIAG_SCB_LSD_AB1Fault");
            FaultDictionary[0].Add(0xF045, "DIAG_SCB_HSD_AB1Fault");
            FaultDictionary[0].Add(0xF046, "DIAG_SCG_LSD_AB1Fault");
            FaultDictionary[0].Add(0xF047, "DIAG_SCG_HSD_AB1Fault");
            FaultDictionary[0].Add(0xF048, "DIAG_OC_AB1Fault");
            FaultDictionary[0].Add(0xF049, "DIAG_DurLimitedAB1Fault");
            FaultDictionary[0].Add(0xF04A, "DIAG_Boost_AB2Fault");
            FaultDictionary[0].Add(0xF04B, "DIAG_Timeout_AB2Fault");
            FaultDictionary[0].Add(0xF04C, "DIAG_SCB_LSD_AB2Fault");
            FaultDictionary[0].Add(0xF04D, "DIAG_SCB_HSD_AB2Fault");
            FaultDictionary[0].Add(0xF04E, "DIAG_SCG_LSD_AB2Fault");
            FaultDictionary[0].Add(0xF04F, "DIAG_SCG_HSD_AB2Fault");
            FaultDictionary[0].Add(0xF050, "DIAG_OC_AB2Fault");
            FaultDictionary[0].Add(0xF051, "DIAG_DurLimitedAB2Fault");
            FaultDictionary[0].Add(0xF052, "DIAG_Boost_AB3Fault");
            FaultDictionary[0].Add(0xF053, "DIAG_Timeout_AB3Fault");
            FaultDictionary[0].Add(0xF054, "DIAG_SCB_LSD_AB3Fault");
            FaultDictionary[0].Add(0xF055, "DIAG_SCB_HSD_AB3Fault");
            FaultDictionary[0].Add(0xF056, "DIAG_SCG_LSD_AB3Fault");
            FaultDictionary[0].Add(0xF057, "DIAG_SCG_HSD_AB3Fault");
            FaultDictionary[0].Add(0xF058, "DIAG_OC_AB3Fault");
            FaultDictionary[0].Add(0xF059, "DIAG_DurLimitedAB3Fault");
            FaultDictionary[0].Add(0xF05A, "DIAG_Boost_AC1Fault");
            FaultDictionary[0].Add(0xF05B, "DIAG_Timeout_AC1Fault");
            FaultDictionary[0].Add(0xF05C, "DIAG_SCB_LSD_AC1Fault");
            FaultDictionary[0].Add(0xF05D, "DIAG_SCB_HSD_AC1Fault");
            FaultDictionary[0].Add(0xF05E, "DIAG_SCG_LSD_AC1Fault");
            FaultDictionary[0].Add(0xF05F, "DIAG_SCG_HSD_AC1Fault");
            FaultDictionary[0].Add(0xF060, "DIAG_OC_AC1Fault");
            FaultDictionary[0].Add(0xF061, "DIAG_DurLimitedAC1Fault");
            FaultDictionary[0].Add(0xF062, "DIAG_Boost_AC2Fault");
            FaultDictionary[0].Add(0xF063, "DIAG_Timeout_AC2Fault");
            FaultDictionary[0].Add(0xF064, "DIAG_SCB_LSD_AC2Fault");
            FaultDictionary[0].Add(0xF065, "DIAG_SCB_HSD_AC2Fault");
            FaultDictionary[0].Add(0xF066, "DIAG_SCG_LSD_AC2Fault");
            FaultDictionary[0].Add(0xF067, "DIAG_SCG_HSD_AC2Fault");
            FaultDictionary[0].Add(0xF068, "DIAG_OC_AC2Fault");
            FaultDictionary[0].Add(0xF069, "DIAG_DurLimitedAC2Fault");
            FaultDictionary[0].Add(0xF06A, "DIAG_Boost_AC3Fault");
            FaultDictionary[0].Add(0xF06B, "DIAG_Timeout_AC3Fault");
            FaultDictionary[0].Add(0xF06C, "DIAG_SCB_LSD_AC3Fault");
            FaultDictionary[0].Add(0xF06D, "DIAG_SCB_HSD_AC3Fault");
            FaultDictionary[0].Add(0xF06E, "DIAG_SCG_LSD_AC3Fault");
            FaultDictionary[0].Add(0xF06F, "DIAG_SCG_HSD_AC3Fault");
            FaultDictionary[0].Add(0xF070, "DIAG_OC_AC3Fault");
            FaultDictionary[0].Add(0xF071, "DIAG_DurLimitedAC3Fault");
            FaultDictionary[0].Add(0xF072, "DIAG_Boost_BA1Fault");
            FaultDictionary[0].Add(0xF073, "DIAG_Timeout_BA1Fault");
            FaultDictionary[0].Add(0xF074, "DIAG_SCB_LSD_BA1Fault");
            FaultDictionary[0].Add(0xF075, "DIAG_SCB_HSD_BA1Fault");
            FaultDictionary[0].Add(0xF076, "DIAG_SCG_LSD_BA1Fault");
            FaultDictionary[0].Add(0xF077, "DIAG_SCG_HSD_BA1Fault");
            FaultDictionary[0].Add(0xF078, "DIAG_OC_BA1Fault");
            FaultDictionary[0].Add(0xF079, "DIAG_DurLimitedBA1Fault");
            FaultDictionary[0].Add(0xF07A, "DIAG_Boost_BA2Fault");
            FaultDictionary[0].Add(0xF07B, "DIAG_Timeout_BA2Fault");
            FaultDictionary[0].Add(0xF07C, "DIAG_SCB_LSD_BA2Fault");
            FaultDictionary[0].Add(0xF07D, "DIAG_SCB_HSD_BA2Fault");
            FaultDictionary[0].Add(0xF07E, "DIAG_SCG_LSD_BA2Fault");
            FaultDictionary[0].Add(0xF07F, "DIAG_SCG_HSD_BA2Fault");
            FaultDictionary[0].Add(0xF080, "DIAG_OC_BA2Fault");
            FaultDictionary[0].Add(0xF081, "DIAG_DurLimitedBA2Fault");
            FaultDictionary[0].Add(0xF082, "DIAG_Boost_BA3Fault");
            FaultDictionary[0].Add(0xF083, "DIAG_Timeout_BA3Fault");
            FaultDictionary[0].Add(0xF084, "DIAG_SCB_LSD_BA3Fault");
            FaultDictionary[0].Add(0xF085, "DIAG_SCB_HSD_BA3Fault");
            FaultDictionary[0].Add(0xF086, "DIAG_SCG_LSD_BA3Fault");
            FaultDictionary[0].Add(0xF087, "DIAG_SCG_HSD_BA3Fault");
            FaultDictionary[0].Add(0xF088, "DIAG_OC_BA3Fault");
            FaultDictionary[0].Add(0xF089, "DIAG_DurLimitedBA3Fault");
            FaultDictionary[0].Add(0xF08A, "DIAG_Boost_BA4Fault");
            FaultDictionary[0].Add(0xF08B, "DIAG_Timeout_BA4Fault");
            FaultDictionary[0].Add(0xF08C, "DIAG_SCB_LSD_BA4Fault");
            FaultDictionary[0].Add(0xF08D, "DIAG_SCB_HSD_BA4Fault");
            FaultDictionary[0].Add(0xF08E, "DIAG_SCG_LSD_BA4Fault");
            FaultDictionary[0].Add(0xF08F, "DIAG_SCG_HSD_BA4Fault");
            FaultDictionary[0].Add(0xF090, "DIAG_OC_BA4Fault");
            FaultDictionary[0].Add(0xF091, "DIAG_DurLimitedBA4Fault");
            FaultDictionary[0].Add(0xF092, "DIAG_Boost_BB1Fault");
            FaultDictionary[0].Add(0xF093, "DIAG_Timeout_BB1Fault");
            FaultDictionary[0].Add(0xF094, "DIAG_SCB_LSD_BB1Fault");
            FaultDictionary[0].Add(0xF095, "DIAG_SCB_HSD_BB1Fault");
            FaultDictionary[0].Add(0xF096, "DIAG_SCG_LSD_BB1Fault");
            FaultDictionary[0].Add(0xF097, "DIAG_SCG_HSD_BB1Fault");
            FaultDictionary[0].Add(0xF098, "DIAG_OC_BB1Fault");
            FaultDictionary[0].Add(0xF099, "DIAG_DurLimitedBB1Fault");
            FaultDictionary[0].Add(0xF09A, "DIAG_Boost_BB2Fault");
            FaultDictionary[0].Add(0xF09B, "DIAG_Timeout_BB2Fault");
            FaultDictionary[0].Add(0xF09C, "DIAG_SCB_LSD_BB2Fault");
            FaultDictionary[0].Add(0xF09D, "DIAG_SCB_HSD_BB2Fault");
            FaultDictionary[0].Add(0xF09E, "DIAG_SCG_LSD_BB2Fault");
            FaultDictionary[0].Add(0xF09F, "DIAG_SCG_HSD_BB2Fault");
            FaultDictionary[0].Add(0xF0A0, "DIAG_OC_BB2Fault");
            FaultDictionary[0].Add(0xF0A1, "DIAG_DurLimitedBB2Fault");
            FaultDictionary[0].Add(0xF0A2, "DIAG_Boost_BB3Fault");
            FaultDictionary[0].Add(0xF0A3, "DIAG_Timeout_BB3Fault");
            FaultDictionary[0].Add(0xF0A4, "DIAG_SCB_LSD_BB3Fault");
            FaultDictionary[0].Add(0xF0A5, "DIAG_SCB_HSD_BB3Fault");
            FaultDictionary[0].Add(0xF0A6, "DIAG_SCG_LSD_BB3Fault");
            FaultDictionary[0].Add(0xF0A7, "DIAG_SCG_HSD_BB3Fault");
            FaultDictionary[0].Add(0xF0A8, "DIAG_OC_BB3Fault");
            FaultDictionary[0].Add(0xF0A9, "DIAG_DurLimitedBB3Fault");
            FaultDictionary[0].Add(0xF0AA, "DIAG_Boost_BC1Fault");
            FaultDictionary[0].Add(0xF0AB, "DIAG_Timeout_BC1Fault");
            FaultDictionary[0].Add(0xF0AC, "DIAG_SCB_LSD_BC1Fault");
            FaultDictionary[0].Add(0xF0AD, "DIAG_SCB_HSD_BC1Fault");
            FaultDictionary[0].Add(0xF0AE, "DIAG_SCG_LSD_BC1Fault");
            FaultDictionary[0].Add(0xF0AF, "DIAG_SCG_HSD_BC1Fault");
            FaultDictionary[0].Add(0xF0B0, "DIAG_OC_BC1Fault");
            FaultDictionary[0].Add(0xF0B1, "DIAG_DurLimitedBC1Fault");
            FaultDictionary[0].Add(0xF0B2, "DIAG_Boost_BC2Fault");
            FaultDictionary[0].Add(0xF0B3, "DIAG_Timeout_BC2Fault");
            FaultDictionary[0].Add(0xF0B4, "DIAG_SCB_LSD_BC2Fault");
            FaultDictionary[0].Add(0xF0B5, "DIAG_SCB_HSD_BC2Fault");
            FaultDictionary[0].Add(0xF0B6, "DIAG_SCG_LSD_BC2Fault");
            FaultDictionary[0].Add(0xF0B7, "DIAG_SCG_HSD_BC2Fault");
            FaultDictionary[0].Add(0xF0B8, "DIAG_OC_BC2Fault");
            FaultDictionary[0].Add(0xF0B9, "DIAG_DurLimitedBC2Fault");
            FaultDictionary[0].Add(0xF0BA, "DIAG_Boost_BC3Fault");
            FaultDictionary[0].Add(0xF0BB, "DIAG_Timeout_BC3Fault");
            FaultDictionary[0].Add(0xF0BC, "DIAG_SCB_LSD_BC3Fault");
            FaultDictionary[0].Add(0xF0BD, "DIAG_SCB_HSD_BC3Fault");
            FaultDictionary[0].Add(0xF0BE, "DIAG_SCG_LSD_BC3Fault");
            FaultDictionary[0].Add(0xF0BF, "DIAG_SCG_HSD_BC3Fault");
            FaultDictionary[0].Add(0xF0C0, "DIAG_OC_BC3Fault");
            FaultDictionary[0].Add(0xF0C1, "DIAG_DurLimitedBC3Fault");
            // Twenty channels of eight codes end at 0xF0C1, and 0xF0C2 to 0xF0C7 hold six general
            // faults. The codes are literal constants, so the eight-per-channel formula stops
            // holding past 0xF0C1, and a new channel's codes must be chosen by hand.
            FaultDictionary[0].Add(0xF0C2, "DIAG_StepUp_Start_Fault");
            FaultDictionary[0].Add(0xF0C3, "DIAG_IntTempWarning_Fault");
            FaultDictionary[0].Add(0xF0C4, "DIAG_BoostVoltWarning_Fault");
            FaultDictionary[0].Add(0xF0C5, "Diag_BB2PosSensFault");
            FaultDictionary[0].Add(0xF0C6, "EngData_EngTypeInvalidFault");
            FaultDictionary[0].Add(0xF0C7, "ICan_EspdLRFault");
            // Table 1 is appended second and reached as FaultDictionary[1]. Its codes are neither
            // contiguous nor in ascending order. That does not affect key lookup, but a new code
            // must be checked against the whole table, not just its neighbours, to avoid a
            // duplicate-key exception.
            FaultDictionary.Add(new System.Collections.Generic.Dictionary<int, string>());
            FaultDictionary[1].Add(0x0100, "Bpc_EspdLRFaultData");
            FaultDictionary[1].Add(0x0101, "Bpc_SDDxLRFaultData");
            FaultDictionary[1].Add(0x0102, "Bpc_KnockDetLRFaultData");
            // 0x5101 to 0x5118 is a contiguous run of 24 Inp_ entries, one code per input or
            // output. Inp_Current_Out1FaultData, for example, sits at 0x510F.
            FaultDictionary[1].Add(0x5101, "Inp_Voltage_In1FaultData");
            FaultDictionary[1].Add(0x5102, "Inp_Voltage_In2FaultData");
            FaultDictionary[1].Add(0x5103, "Inp_Voltage_In3FaultData");
            FaultDictionary[1].Add(0x5104, "Inp_Voltage_In4FaultData");
            FaultDictionary[1].Add(0x5105, "Inp_Voltage_In5FaultData");
            FaultDictionary[1].Add(0x5106, "Inp_Voltage_In6FaultData");
            FaultDictionary[1].Add(0x5107, "Inp_TC_In1FaultData");
            FaultDictionary[1].Add(0x5108, "Inp_TC_In2FaultData");
            FaultDictionary[1].Add(0x5109, "Inp_EGO_In1FaultData");
            FaultDictionary[1].Add(0x510A, "Inp_EGO_In2FaultData");
            FaultDictionary[1].Add(0x510B, "Inp_Current_In1FaultData");
            FaultDictionary[1].Add(0x510C, "Inp_Current_In2FaultData");
            FaultDictionary[1].Add(0x510D, "Inp_Current_In3FaultData");
            FaultDictionary[1].Add(0x510E, "Inp_Current_In4FaultData");
            FaultDictionary[1].Add(0x510F, "Inp_Current_Out1FaultData");
            FaultDictionary[1].Add(0x5110, "Inp_Current_Out2FaultData");
            FaultDictionary[1].Add(0x5111, "Inp_RTD_InFaultData");
            FaultDictionary[1].Add(0x5112, "Inp_Thermistor_In1FaultData");
            FaultDictionary[1].Add(0x5113, "Inp_Thermistor_In2FaultData");
            FaultDictionary[1].Add(0x5114, "Inp_Thermistor_In3FaultData");
            FaultDictionary[1].Add(0x5115, "Inp_Thermistor_In4FaultData");
            FaultDictionary[1].Add(0x5116, "Inp_SnsSupply_Out1FaultData");
            FaultDictionary[1].Add(0x5117, "Inp_SnsSupply_Out2FaultData");
            FaultDictionary[1].Add(0x5118, "Inp_SnsSupply_Out3FaultData");
            // 0xF001 and 0xF002 reuse table 0 codes for different names. Separate Dictionary
            // instances keep the two meanings apart.
            FaultDictionary[1].Add(0xF001, "Propr_CodePresentFaultData");
            FaultDictionary[1].Add(0xF002, "Propr_MemAreaFaultData");
            FaultDictionary[1].Add(0xF101, "NVM_ReadPeriodicDataFaultData");
            FaultDictionary[1].Add(0xF102, "NVM_WritePeriodicDataFaultData");
            FaultDictionary[1].Add(0xF103, "NVM_InitFaultData");
            FaultDictionary[1].Add(0xF104, "NVM_UpdatePeriodicDataFaultData");
            FaultDictionary[1].Add(0xF105, "NVM_SavePowerDownDataFaultData");
            // 0x0117 and 0x6110 are added among the 0xF1xx codes. Where an Add call sits has no
            // effect on Dictionary lookup; it only decides which call throws if a code repeats.
            FaultDictionary[1].Add(0x0117, "CanIf_ErrorActiveFaultData");
            FaultDictionary[1].Add(0x6110, "EngDiag_PosBusEdgeCountFaultData");
            // In this table 0xF106 to 0xF10A name Rte_ checks. Table 2 gives 0xF106 to
            // EngDiag_HwWarningFaultData and 0xF10B to Rte_RedStackLowMemoryFaultData, so the same
            // fault name can carry a different code in each table.
            FaultDictionary[1].Add(0xF106, "Rte_RedStackLowMemoryFaultData");
            FaultDictionary[1].Add(0xF107, "Rte_BlueStackLowMemoryFaultData");
            FaultDictionary[1].Add(0xF108, "Rte_RedKernelStatusFaultData");
            FaultDictionary[1].Add(0xF109, "Rte_EEEmulationBlueTriggFaultData");
            FaultDictionary[1].Add(0xF10A, "Rte_WdEntryBlueTriggFaultData");
            // Six ADC queue entries, one for each queue from 0 to 5, use code 0x612A plus the
            // queue number. Queue 3 is 0x612D.
            FaultDictionary[1].Add(0x612A, "ADC_Queue0FifoErrFaultData");
            FaultDictionary[1].Add(0x612B, "ADC_Queue1FifoErrFaultData");
            FaultDictionary[1].Add(0x612C, "ADC_Queue2FifoErrFaultData");
            FaultDictionary[1].Add(0x612D, "ADC_Queue3FifoErrFaultData");
            FaultDictionary[1].Add(0x612E, "ADC_Queue4FifoErrFaultData");
            FaultDictionary[1].Add(0x612F, "ADC_Queue5FifoErrFaultData");
            // Table 2 is appended third and reached as FaultDictionary[2], under the same rule
            // that FaultDictionary started empty.
            FaultDictionary.Add(new System.Collections.Generic.Dictionary<int, string>());
            // Table 2 repeats several table 1 entries with identical codes and names (0x0117,
            // 0xF001, 0xF002, 0xF101 to 0xF105). The tables are separate instances, so editing one
            // leaves the other unchanged.
            FaultDictionary[2].Add(0x0117, "CanIf_ErrorActiveFaultData");
            FaultDictionary[2].Add(0x1201, "EngDiag_OverSpeedFaultData");
            FaultDictionary[2].Add(0xF106, "EngDiag_HwWarningFaultData");
            FaultDictionary[2].Add(0xF001, "Propr_CodePresentFaultData");
            FaultDictionary[2].Add(0xF002, "Propr_MemAreaFaultData");
            FaultDictionary[2].Add(0xF101, "NVM_ReadPeriodicDataFaultData");
            FaultDictionary[2].Add(0xF102, "NVM_WritePeriodicDataFaultData");
            FaultDictionary[2].Add(0xF103, "NVM_InitFaultData");
            FaultDictionary[2].Add(0xF104, "NVM_UpdatePeriodicDataFaultData");
            FaultDictionary[2].Add(0xF105, "NVM_SavePowerDownDataFaultData");
            // 0xF202 to 0xF20E is a contiguous run of thirteen Inp_ voltage and supply entries.
            // 0xF201 and 0xF20F are not used in this table.
            FaultDictionary[2].Add(0xF202, "Inp_Crank_VoltageFaultData");
            FaultDictionary[2].Add(0xF203, "Inp_Internal_1V2_DiagFaultData");
            FaultDictionary[2].Add(0xF204, "Inp_Internal_3V3_DiagFaultData");
            FaultDictionary[2].Add(0xF205, "Inp_Supply_3V3E_DiagFaultData");
            FaultDictionary[2].Add(0xF206, "Inp_Supply_5V_DiagFaultData");
            FaultDictionary[2].Add(0xF207, "Inp_Supply_24VP_DiagFaultData");
            FaultDictionary[2].Add(0xF208, "Inp_Supply_10Vneg_DiagFaultData");
            FaultDictionary[2].Add(0xF209, "Inp_Supply_5Vneg_DiagFaultData");
            FaultDictionary[2].Add(0xF20A, "Inp_Supply_5VA_DiagFaultData");
            FaultDictionary[2].Add(0xF20B, "Inp_Supply_6V_DiagFaultData");
            FaultDictionary[2].Add(0xF20C, "Inp_Supply_24V_DiagFaultData");
            FaultDictionary[2].Add(0xF20D, "Inp_Crank_Reset_VoltageFaultData");
            FaultDictionary[2].Add(0xF20E, "Inp_Cam_VoltageFaultData");
            // The PosDiag codes occupy 0x4103 to 0x410D, with NrCrankTeeth alone at 0x4201. They
            // are added out of numeric order, which has no effect on key lookup.
            FaultDictionary[2].Add(0x4103, "PosDiag_CrankWarningFaultData");
            FaultDictionary[2].Add(0x4104, "PosDiag_CrankRstWarningFaultData");
            FaultDictionary[2].Add(0x4105, "PosDiag_CamWarningFaultData");
            // The Rte_ entries are added in the order 0xF107, 0xF109, 0xF108, 0xF10B, 0xF10A. Only
            // the codes matter, so new ones need checking against all five.
            FaultDictionary[2].Add(0xF107, "Rte_BlueStackLowMemoryFaultData");
            FaultDictionary[2].Add(0xF109, "Rte_EEEmulationBlueTriggFaultData");
            FaultDictionary[2].Add(0xF108, "Rte_RedKernelStatusFaultData");
            FaultDictionary[2].Add(0xF10B, "Rte_RedStackLowMemoryFaultData");
            FaultDictionary[2].Add(0xF10A, "Rte_WdEntryBlueTriggFaultData");
            FaultDictionary[2].Add(0x410D, "PosDiag_PosBusEdgeCountFaultData");
            FaultDictionary[2].Add(0x4201, "PosDiag_NrCrankTeethFaultData");
            FaultDictionary[2].Add(0x4106, "PosDiag_NrCrkTeethWarnFaultData");
            FaultDictionary[2].Add(0x4107, "PosDiag_CrankMissingFaultData");
            FaultDictionary[2].Add(0x4108, "PosDiag_CrkRstMissingFaultData");
            FaultDictionary[2].Add(0x4109, "PosDiag_CamMissingFaultData");
            // 0xF401 lies outside both the 0xF2xx supply run and the 41xx PosDiag range, even
            // though it is added between the missing and lost PosDiag entries.
            FaultDictionary[2].Add(0xF401, "Inp_EP_Hall_Supply_DiagFaultData");
            FaultDictionary[2].Add(0x410A, "PosDiag_CrankSensorLostFaultData");
            FaultDictionary[2].Add(0x410B, "PosDiag_CrkRstLostFaultData");
            FaultDictionary[2].Add(0x410C, "PosDiag_CamLostFaultData");
        }
    }
}
