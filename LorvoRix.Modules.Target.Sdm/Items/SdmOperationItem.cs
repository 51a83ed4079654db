using System.Runtime.Serialization;

using LorvoRix.Common;

namespace LorvoRix.Modules.Target.Sdm.Items
{
    /// <summary>
    /// The unit's live operating symbols, as Configuration.DeviceSetup fills them.
    /// </summary>
    [KnownType(typeof(SdmOperationItem))]
    [DataContract]
    public class SdmOperationItem : Item
    {
        /// <summary>
        /// Lists the symbols in the order Configuration.DeviceSetup creates them, so reading or writing
        /// the item moves them in that order.
        /// </summary>
        public override void InitFuncList()
        {
            // Called first so whatever the base class puts in SymbolFuncList stays ahead of the
            // symbols listed here.
            base.InitFuncList();
            // Each entry is a lambda that reads the property when invoked, not when listed, so it
            // sees a Symbol assigned later, for example by deserialization, and returns null while
            // the property is unset.
            SymbolFuncList.Add(() => CrankReset_NoOfTeeth);
            SymbolFuncList.Add(() => Cam_NoOfTeeth);
            SymbolFuncList.Add(() => PrcCrankReset_NoOfTeeth);
            SymbolFuncList.Add(() => EngM_EngineState);
            SymbolFuncList.Add(() => InjD_FuelConfirm_ST);
            SymbolFuncList.Add(() => Esg_SpValueSlewed);
            SymbolFuncList.Add(() => Cam_CamIndication);
            SymbolFuncList.Add(() => Cam_CrnRstIndication);
            SymbolFuncList.Add(() => Cam_PrCrResetIndication);
            SymbolFuncList.Add(() => Rte_EngineLoad);
            SymbolFuncList.Add(() => Rte_InjSkipMask);
            SymbolFuncList.Add(() => SkpF_InjSkipMask);
            SymbolFuncList.Add(() => Modb_SkpfEnable);
            SymbolFuncList.Add(() => SkpF_FuelInjDuration);
            SymbolFuncList.Add(() => Rte_FuelInjDuration);
            SymbolFuncList.Add(() => SkpF_SkipFireLevel);
            SymbolFuncList.Add(() => HprB_BalanceActive_f);
            SymbolFuncList.Add(() => HprB_StartBalancingCmd);
            SymbolFuncList.Add(() => HprB_StartBalancing_ST);
            SymbolFuncList.Add(() => HprB_KeyCmd_0);
            SymbolFuncList.Add(() => HprB_KeyCmd_1);
            SymbolFuncList.Add(() => HprB_state);
            SymbolFuncList.Add(() => Hyperbalance2Status);
            SymbolFuncList.Add(() => Espd_Value);
            // Symbol<int>, unlike the float SkpF_FuelInjDuration and Rte_FuelInjDuration listed
            // above.
            SymbolFuncList.Add(() => InjD_FuelInjDuration_ms);
            SymbolFuncList.Add(() => InjD_FuelInjDurationB_ms);
            SymbolFuncList.Add(() => InpAnalog_4_20_uA_0);
            SymbolFuncList.Add(() => InpAnalog_4_20_uA_1);
            // Data and step alternate for each index 0 to 4; data is Symbol<float> and step
            // Symbol<int>, so moving one entry of a pair puts the other type at that position.
            SymbolFuncList.Add(() => Inp_FuelDurData_C_0);
            SymbolFuncList.Add(() => Inp_FuelDurStep_C_0);
            SymbolFuncList.Add(() => Inp_FuelDurData_C_1);
            SymbolFuncList.Add(() => Inp_FuelDurStep_C_1);
            SymbolFuncList.Add(() => Inp_FuelDurData_C_2);
            SymbolFuncList.Add(() => Inp_FuelDurStep_C_2);
            SymbolFuncList.Add(() => Inp_FuelDurData_C_3);
            SymbolFuncList.Add(() => Inp_FuelDurStep_C_3);
            SymbolFuncList.Add(() => Inp_FuelDurData_C_4);
            SymbolFuncList.Add(() => Inp_FuelDurStep_C_4);
            SymbolFuncList.Add(() => SR_Boost);
            SymbolFuncList.Add(() => SR_SnsSply);
            SymbolFuncList.Add(() => SR_TInternal);
            SymbolFuncList.Add(() => SR_12VA);
            SymbolFuncList.Add(() => SR_12VD);
            SymbolFuncList.Add(() => SR_1P24V);
            SymbolFuncList.Add(() => SR_1V8);
            SymbolFuncList.Add(() => SR_24V);
            SymbolFuncList.Add(() => SR_2P24V);
            SymbolFuncList.Add(() => SR_2V6);
            SymbolFuncList.Add(() => SR_3V3);
            SymbolFuncList.Add(() => SR_5V);
            SymbolFuncList.Add(() => SR_6V);
            SymbolFuncList.Add(() => FM_StatusMast_0);
            SymbolFuncList.Add(() => FM_StatusMast_1);
            // A new symbol goes in at its place in that order, and every later symbol moves one
            // position on; a property without an entry here is left out of SymbolFuncList.
            SymbolFuncList.Add(() => Rte_ShutdownEngine);
        }

        /// <summary>
        /// With no Name or Order given, DataContractSerializer writes each symbol under its
        /// property name and in alphabetical order, not the list order above, so a renamed property
        /// no longer receives data saved under the old name. The serializer runs no constructor, so
        /// a symbol absent from the data stays null.
        /// </summary>
        [DataMember]
        public Symbol<int> CrankReset_NoOfTeeth
        { get; set; }
        [DataMember]
        public Symbol<int> Cam_NoOfTeeth
        { get; set; }
        [DataMember]
        public Symbol<int> PrcCrankReset_NoOfTeeth
        { get; set; }
        [DataMember]
        public Symbol<int> EngM_EngineState
        { get; set; }
        [DataMember]
        public Symbol<int> InjD_FuelConfirm_ST
        { get; set; }
        [DataMember]
        public Symbol<int> Esg_SpValueSlewed
        { get; set; }
        [DataMember]
        public Symbol<int> Cam_CamIndication
        { get; set; }
        [DataMember]
        public Symbol<int> Cam_CrnRstIndication
        { get; set; }
        [DataMember]
        public Symbol<int> Cam_PrCrResetIndication
        { get; set; }
        /// <summary>
        /// One of the eight Symbol&lt;float&gt; members, with SkpF_FuelInjDuration,
        /// Rte_FuelInjDuration and the five Inp_FuelDurData_C values; every other symbol is
        /// Symbol&lt;int&gt;.
        /// </summary>
        [DataMember]
        public Symbol<float> Rte_EngineLoad
        { get; set; }
        [DataMember]
        public Symbol<int> Rte_InjSkipMask
        { get; set; }
        [DataMember]
        public Symbol<int> SkpF_InjSkipMask
        { get; set; }
        [DataMember]
        public Symbol<int> Modb_SkpfEnable
        { get; set; }
        [DataMember]
        public Symbol<float> SkpF_FuelInjDuration
        { get; set; }
        [DataMember]
        public Symbol<float> Rte_FuelInjDuration
        { get; set; }
        [DataMember]
        public Symbol<int> SkpF_SkipFireLevel
        { get; set; }
        [DataMember]
        public Symbol<int> HprB_BalanceActive_f
        { get; set; }
        [DataMember]
        public Symbol<int> HprB_StartBalancingCmd
        { get; set; }
        [DataMember]
        public Symbol<int> HprB_StartBalancing_ST
        { get; set; }
        [DataMember]
        public Symbol<int> HprB_KeyCmd_0
        { get; set; }
        [DataMember]
        public Symbol<int> HprB_KeyCmd_1
        { get; set; }
        [DataMember]
        public Symbol<int> HprB_state
        { get; set; }
        [DataMember]
        public Symbol<int> Hyperbalance2Status
        { get; set; }
        [DataMember]
        public Symbol<int> Espd_Value
        { get; set; }
        [DataMember]
        public Symbol<int> InjD_FuelInjDuration_ms
        { get; set; }
        [DataMember]
        public Symbol<int> InjD_FuelInjDurationB_ms
        { get; set; }
        [DataMember]
        public Symbol<int> InpAnalog_4_20_uA_0
        { get; set; }
        [DataMember]
        public Symbol<int> InpAnalog_4_20_uA_1
        { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_0
        { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_0
        { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_1
        { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_1
        { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_2
        { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_2
        { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_3
        { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_3
        { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_4
        { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_4
        { get; set; }
        [DataMember]
        public Symbol<int> SR_Boost
        { get; set; }
        [DataMember]
        public Symbol<int> SR_SnsSply
        { get; set; }
        [DataMember]
        public Symbol<int> SR_TInternal
        { get; set; }
        [DataMember]
        public Symbol<int> SR_12VA
        { get; set; }
        [DataMember]
        public Symbol<int> SR_12VD
        { get; set; }
        [DataMember]
        public Symbol<int> SR_1P24V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_1V8
        { get; set; }
        [DataMember]
        public Symbol<int> SR_24V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_2P24V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_2V6
        { get; set; }
        [DataMember]
        public Symbol<int> SR_3V3
        { get; set; }
        [DataMember]
        public Symbol<int> SR_5V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_6V
        { get; set; }
        [DataMember]
        public Symbol<int> FM_StatusMast_0
        { get; set; }
        [DataMember]
        public Symbol<int> FM_StatusMast_1
        { get; set; }
        [DataMember]
        public Symbol<int> Rte_ShutdownEngine
        { get; set; }
    }
}
