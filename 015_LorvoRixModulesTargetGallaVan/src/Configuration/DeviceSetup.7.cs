using System;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces.View;
using Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using LorvoRix.Common.Infrastruct;
using LorvoRix.Common.API;
using System.Windows;
using LorvoRix.Common.Events;
using LorvoRix.Modules.WPFMessageBox;
using LorvoRix.Common.Core;
using System.Runtime.Serialization;
using System.Timers;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.Target.GallaVan.Configuration;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    /// <summary>
    /// Holds the symbol tables for one controller type. Each setup method fills an item's members
    /// with fresh symbols, giving each a controller variable name, a memory offset and a zero
    /// starting value. The items call these from OnDeserializing, so they run every time saved data
    /// is loaded.
    /// </summary>
    public class DeviceSetup
    {

        #region Operation
        /// <summary>
        /// Operation defines no symbols, so this leaves the item unchanged. Its OnDeserializing
        /// loop then marks whatever symbols the item already enumerates.
        /// </summary>
        public static void setupOperationSymbols(GallaVanOperationItem opItem) { }
        #endregion

        #region Run Data
        /// <summary>
        /// Replaces every run data member with a new Symbol instance, so earlier values and
        /// references to the old instances are dropped. Offsets are absolute and are not in
        /// ascending order. Adding a member here also needs a matching DataMember property and an
        /// entry in InitFuncList to be listed.
        /// </summary>
        public static void setupMeasurementsSymbols(GallaVanMeasurementsItem item)
        {
            // Each Type argument matches the generic argument of its Symbol. Keep the two in step
            // when changing a width, for example when changing byte to int.
            item.Cam_NoOfTeeth = new Symbol<int> { Name = "Cam_NoOfTeeth", Offset = 216, Value = 0, Type = typeof(int) };
            item.Rte_EngineLoad = new Symbol<float> { Name = "Rte_EngineLoad", Offset = 1011, Value = 0, Type = typeof(float) };
            item.Esg_SpValueSlewed = new Symbol<float> { Name = "Esg_SpValueSlewed", Offset = 5476, Value = 0, Type = typeof(float) };
            item.EngM_EngineState = new Symbol<int> { Name = "EngM_EngineState", Offset = 890, Value = 0, Type = typeof(int) };
            item.InjD_FuelConfirm_ST = new Symbol<byte> { Name = "InjD_FuelConfirm_ST", Offset = 1475, Value = 0, Type = typeof(byte) };
            item.Modb_SkpfEnable = new Symbol<int> { Name = "Modb_SkpfEnable", Offset = 2623, Value = 0, Type = typeof(int) };
            item.Rte_InjSkipMask = new Symbol<int> { Name = "Rte_InjSkipMask", Offset = 3100, Value = 0, Type = typeof(int) };
            item.SkpF_FuelInjDuration = new Symbol<float> { Name = "SkpF_FuelInjDuration", Offset = 5190, Value = 0, Type = typeof(float) };
            item.Rte_FuelInjDuration = new Symbol<float> { Name = "Rte_FuelInjDuration", Offset = 1391, Value = 0, Type = typeof(float) };
            item.SkpF_SkipFuelLevel = new Symbol<int> { Name = "SkpF_SkipFuelLevel", Offset = 5189, Value = 0, Type = typeof(int) };
            item.HprB_BalanceActive_f = new Symbol<byte> { Name = "HprB_BalanceActive_f", Offset = 5246, Value = 0, Type = typeof(byte) };
            item.HprB_state = new Symbol<byte> { Name = "HprB_state", Offset = 5226, Value = 0, Type = typeof(byte) };
            // These two symbols use offsets 6550 and 6560, away from the other HprB entries around
            // 5226 to 5246.
            item.Hyperbalance2Status = new Symbol<byte> {Name = "Hyperbalance2Status", Offset = 6550, Value = 0, Type = typeof(byte)};
            item.HyperbalanceConfig = new Symbol<byte> {Name = "HyperbalanceConfig", Offset = 6560, Value = 0, Type = typeof(byte)};
            item.HprB_StartBalancingCmd_1 = new Symbol<byte>{ Name = "HprB_StartBalancingCmd_1", Offset = 5228, Value = 0, Type = typeof(byte)};
            item.HprB_StartBalancingCmd_2 = new Symbol<byte> { Name = "HprB_StartBalancingCmd_2", Offset = 5229, Value = 0, Type = typeof(byte) };
            item.HprB_StartBalancing_ST_1 = new Symbol<byte> { Name = "HprB_StartBalancing_ST_1", Offset = 5231, Value = 0, Type = typeof(byte) };
            item.HprB_StartBalancing_ST_2 = new Symbol<byte> { Name = "HprB_StartBalancing_ST_2", Offset = 5233, Value = 0, Type = typeof(byte) };
            item.HprB_KeyCmd_0_0 = new Symbol<byte> { Name = "HprB_KeyCmd_0_0", Offset = 5235, Value = 0, Type = typeof(byte) };
            item.HprB_KeyCmd_0_1 = new Symbol<byte> { Name = "HprB_KeyCmd_0_1", Offset = 5236, Value = 0, Type = typeof(byte) };
            item.HprB_KeyCmd_1_0 = new Symbol<byte> { Name = "HprB_KeyCmd_1_0", Offset = 5237, Value = 0, Type = typeof(byte) };
            item.HprB_KeyCmd_1_1 = new Symbol<byte> { Name = "HprB_KeyCmd_1_1", Offset = 5238, Value = 0, Type = typeof(byte) };
        }
        #endregion

        #region Run Data Internal
        /// <summary>
        /// The property names differ from the controller variable names given in Name. Only Name
        /// and Offset describe the controller side, so renaming a property does not change what is
        /// read.
        /// </summary>
        public static void setupInternalMeasurementsSymbols(GallaVanInternalMeasurementsItem item)
        {
            // This symbol is named by its property as SR_TInternal, while its Name is
            // Esdd_InternalTemperature.
            item.SR_TInternal = new Symbol<int> { Name = "Esdd_InternalTemperature", Offset = 3101, Value = 0, Type = typeof(int)};
            item.SR_5VA = new Symbol<int> { Name = "Refd_VoltageChannelA", Offset = 3106, Value = 0, Type = typeof(int)};
            item.SR_12VD = new Symbol<int> { Name = "Refd_VoltageChannelD", Offset = 3118, Value = 0, Type = typeof(int)};
            item.SR_2P24V = new Symbol<int> { Name = "Refd_VoltageDualCyl2_5_24V", Offset = 3130, Value = 0, Type = typeof(int)};
            item.SR_1V2 = new Symbol<int> { Name = "Refd_VoltageDualCyl1_2V", Offset = 3124, Value = 0, Type = typeof(int)};
            item.SR_24V = new Symbol<int> { Name = "Refd_VoltageDualCyl24V", Offset = 3128, Value = 0, Type = typeof(int)};
            item.SR_2V5Ref = new Symbol<int> { Name = "Refd_VoltageDualCylSoiRef", Offset = 3132, Value = 0, Type = typeof(int)};
            item.SR_2V6 = new Symbol<int> { Name = "Refd_VoltageDualCylSOI", Offset = 3126, Value = 0, Type = typeof(int)};
            item.SR_3VA3 = new Symbol<int> { Name = "Refd_VoltageDualCylSupply", Offset = 3134, Value = 0, Type = typeof(int)};
            item.SR_5V = new Symbol<int> { Name = "Refd_VoltageDualCylTemperature", Offset = 3136, Value = 0, Type = typeof(int) };
            item.SR_6V = new Symbol<int> { Name = "Refd_VoltageDualCylVcc3_3V", Offset = 3108, Value = 0, Type = typeof(int) };
        }
        #endregion

        #region TuneEpcc
        /// <summary>
        /// Data and Step symbols that share an index are given the same Offset. This is one address
        /// seen as two types.
        /// </summary>
        public static void setupTuneEpccMeasurementsSymbols(GallaVanTuneEpccMeasurementsItem item)
        {
            item.Espd_Value = new Symbol<float> { Name = "Espd_Value", Offset = 3158, Value = 0, Type = typeof(float)};
            item.Rte_FuelInjDuration_ms = new Symbol<float> { Name = "Rte_FuelInjDuration_ms_C", Offset = 3169, Value = 0, Type = typeof(float)};
            item.Rte_FuelInjDurationB_ms = new Symbol<float> { Name = "Rte_FuelInjDurationB_ms_C", Offset = 3237, Value = 0, Type = typeof(float)};
            item.Inp_FuelDurData_C_0 = new Symbol<float> { Name = "Inp_FuelDurData_C_0", Offset = 6798, Value = 0, Type = typeof(float) };
            // This symbol has the same Offset, 6798, as Inp_FuelDurData_C_0 above, but is typed
            // int instead of float.
            item.Inp_FuelDurStep_C_0 = new Symbol<int> { Name = "Inp_FuelDurStep_C_0", Offset = 6798, Value = 0, Type = typeof(int) };
            item.Inp_FuelDurData_C_1 = new Symbol<float> { Name = "Inp_FuelDurData_C_1", Offset = 6802, Value = 0, Type = typeof(float) };
            item.Inp_FuelDurStep_C_1 = new Symbol<int> { Name = "Inp_FuelDurStep_C_1", Offset = 6802, Value = 0, Type = typeof(int) };
            item.Inp_FuelDurData_C_2 = new Symbol<float> { Name = "Inp_FuelDurData_C_2", Offset = 6806, Value = 0, Type = typeof(float) };
            item.Inp_FuelDurStep_C_2 = new Symbol<int> { Name = "Inp_FuelDurStep_C_2", Offset = 6806, Value = 0, Type = typeof(int) };
            item.Inp_FuelDurData_C_3 = new Symbol<float> { Name = "Inp_FuelDurData_C_3", Offset = 6810, Value = 0, Type = typeof(float) };
            item.Inp_FuelDurStep_C_3 = new Symbol<int> { Name = "Inp_FuelDurStep_C_3", Offset = 6810, Value = 0, Type = typeof(int) };
            item.Inp_FuelDurData_C_4 = new Symbol<float> { Name = "Inp_FuelDurData_C_4", Offset = 6813, Value = 0, Type = typeof(float) };
            item.Inp_FuelDurStep_C_4 = new Symbol<int> { Name = "Inp_FuelDurStep_C_4", Offset = 6813, Value = 0, Type = typeof(int) };

        }
        #endregion

        #region Test Mode
        /// <summary>
        /// Test mode symbols mix byte and int widths. The Symbol type argument sets the width used
        /// for each one.
        /// </summary>
        public static void setupTestModeSymbols(GallaVanTestModeItem item)
        {
            item.TstMEnable = new Symbol<byte> { Name = "TstMEnable", Offset = 3116, Value = 0, Type = typeof(byte)};
            item.TstMModbEnable = new Symbol<byte> { Name = "TstMModbEnable", Offset = 2966, Value = 0, Type = typeof(byte)};
            item.TstMSolenoidIndex = new Symbol<int> { Name = "TstMSolenoidIndex", Offset = 99685, Value = 0, Type = typeof(int)};
            item.TstMInjDur = new Symbol<int> { Name = "TstMInjDur", Offset = 4018, Value = 0, Type = typeof(int)};
            item.TstMSolActFreq = new Symbol<int> { Name = "TstMSolActFreq", Offset = 4020, Value = 0, Type = typeof(int)};
            item.TstMFuelConf = new Symbol<byte> { Name = "TstMFuelConf", Offset = 3585, Value = 0, Type = typeof(byte)};
            item.TstMSkpFActive = new Symbol<byte> { Name = "TstMSkpFActive", Offset = 4021, Value = 0, Type = typeof(byte)};
            item.TstMAlarm = new Symbol<byte> { Name = "TstMAlarm", Offset = 4105, Value = 0, Type = typeof(byte)};
            item.TstM_TDCA1_Speed = new Symbol<int> { Name = "TstM_TDCA1_Speed", Offset = 4014, Value = 0, Type = typeof(int)};
        }
        #endregion

    }
}

namespace LorvoRix.Modules.Target.GallaVan.Items
{
    #region Operation
    /// <summary>
    /// DataContractSerializer does not run constructors when it loads an object. For that reason
    /// the symbols are rebuilt in OnDeserializing and not in the constructor.
    /// </summary>
    [KnownType(typeof(GallaVanOperationItem))]
    [DataContract]
    public class GallaVanOperationItem : Item
    {
        public GallaVanOperationItem()
        {
            Name = "GallaVanOperationItem";
        }
        /// <summary>
        /// This runs before the saved members are applied. Members present in the saved data then
        /// replace the fresh symbols, and members absent from it keep the ones built here.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupOperationSymbols(this);
            // Every symbol the item enumerates at this point is flagged IsUnsafe, whether or not
            // the setup call just created it.
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // The list is cleared so that no entries built against earlier symbol instances
            // survive the load.
            SymbolFuncList = null;
        }

        /// <summary>
        /// Nothing is added beyond the base list, because Operation has no symbols of its own.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
        }
    }


    #endregion

    #region Run Data
    [KnownType(typeof(GallaVanMeasurementsItem))]
    [DataContract]
    public class GallaVanMeasurementsItem : Item
    {
        public GallaVanMeasurementsItem()
        {
            Name = "GallaVanMeasurementsItem";
        }
        /// <summary>
        /// The setup call must come before the loop so that the loop flags the newly created
        /// symbols.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupMeasurementsSymbols(this);
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }
        /// <summary>
        /// The base list is built first, and then one getter per symbol is added in this order. The
        /// getters read the property each time they run, so they always reach the current instance
        /// after a load.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => Cam_NoOfTeeth);
            SymbolFuncList.Add(() => Rte_EngineLoad);
            SymbolFuncList.Add(() => Esg_SpValueSlewed);
            SymbolFuncList.Add(() => EngM_EngineState);
            SymbolFuncList.Add(() => InjD_FuelConfirm_ST);
            SymbolFuncList.Add(() => Modb_SkpfEnable);
            SymbolFuncList.Add(() => Rte_InjSkipMask);
            SymbolFuncList.Add(() => SkpF_FuelInjDuration);
            SymbolFuncList.Add(() => Rte_FuelInjDuration);
            SymbolFuncList.Add(() => SkpF_SkipFuelLevel);
            SymbolFuncList.Add(() => HprB_BalanceActive_f);
            SymbolFuncList.Add(() => HprB_state);
            SymbolFuncList.Add(() => Hyperbalance2Status);
            SymbolFuncList.Add(() => HyperbalanceConfig);
            SymbolFuncList.Add(() => HprB_StartBalancingCmd_1);
            SymbolFuncList.Add(() => HprB_StartBalancingCmd_2);
            SymbolFuncList.Add(() => HprB_StartBalancing_ST_1);
            SymbolFuncList.Add(() => HprB_StartBalancing_ST_2);
            SymbolFuncList.Add(() => HprB_KeyCmd_0_0);
            SymbolFuncList.Add(() => HprB_KeyCmd_0_1);
            SymbolFuncList.Add(() => HprB_KeyCmd_1_0);
            SymbolFuncList.Add(() => HprB_KeyCmd_1_1);
        }

        /// <summary>
        /// Each DataMember property is stored under its property name. Renaming one breaks loading
        /// of existing saved data for that member.
        /// </summary>
        [DataMember]
        public Symbol<int> Cam_NoOfTeeth
        { get; set; }
        [DataMember]
        public Symbol<float> Rte_EngineLoad
        { get; set; }
        [DataMember]
        public Symbol<float> Esg_SpValueSlewed
        { get; set; }
        [DataMember]
        public Symbol<int> EngM_EngineState
        { get; set; }
        [DataMember]
        public Symbol<byte> InjD_FuelConfirm_ST
        { get; set; }
        [DataMember]
        public Symbol<int> Modb_SkpfEnable
        { get; set; }
        [DataMember]
        public Symbol<int> Rte_InjSkipMask
        { get; set; }
        [DataMember]
        public Symbol<float> SkpF_FuelInjDuration
        { get; set; }
        [DataMember]
        public Symbol<float> Rte_FuelInjDuration
        { get; set; }
        [DataMember]
        public Symbol<int> SkpF_SkipFuelLevel
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_BalanceActive_f
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_state
        { get; set; }
        [DataMember]
        public Symbol<byte> Hyperbalance2Status
        { get; set; }
        [DataMember]
        public Symbol<byte> HyperbalanceConfig
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_StartBalancingCmd_1
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_StartBalancingCmd_2
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_StartBalancing_ST_1
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_StartBalancing_ST_2
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_KeyCmd_0_0
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_KeyCmd_0_1
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_KeyCmd_1_0
        { get; set; }
        [DataMember]
        public Symbol<byte> HprB_KeyCmd_1_1
        { get; set; }
    }
    #endregion
    
    #region Run Data Internal
    [KnownType(typeof(GallaVanInternalMeasurementsItem))]
    [DataContract]
    public class GallaVanInternalMeasurementsItem : Item
    {
        public GallaVanInternalMeasurementsItem()
        {
            Name = "GallaVanInternalMeasurementsItem";
        }
        /// <summary>
        /// Symbols that the setup method does not assign are only filled if they appear in the
        /// saved data.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupInternalMeasurementsSymbols(this);
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }

        /// <summary>
        /// This list has thirteen entries, while the setup method assigns eleven symbols.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => SR_TInternal);
            SymbolFuncList.Add(() => SR_5VA);
            SymbolFuncList.Add(() => SR_12VD);
            SymbolFuncList.Add(() => SR_2P24V);
            SymbolFuncList.Add(() => SR_1V2);
            SymbolFuncList.Add(() => SR_24V);
            SymbolFuncList.Add(() => SR_2V5Ref);
            SymbolFuncList.Add(() => SR_2V6);
            SymbolFuncList.Add(() => SR_3VA3);
            SymbolFuncList.Add(() => SR_5V);
            SymbolFuncList.Add(() => SR_6V);
            // SR_115VADiag and SR_115VBDiag get no symbol from setupInternalMeasurementsSymbols.
            // After a load they hold only what the saved data supplies.
            SymbolFuncList.Add(() => SR_115VADiag);
            SymbolFuncList.Add(() => SR_115VBDiag);
        }

        [DataMember]
        public Symbol<int> SR_TInternal
        { get; set; }
        [DataMember]
        public Symbol<int> SR_5VA
        { get; set; }
        [DataMember]
        public Symbol<int> SR_12VD
        { get; set; }
        [DataMember]
        public Symbol<int> SR_2P24V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_1V2
        { get; set; }
        [DataMember]
        public Symbol<int> SR_24V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_2V5Ref
        { get; set; }
        [DataMember]
        public Symbol<int> SR_2V6
        { get; set; }
        [DataMember]
        public Symbol<int> SR_3VA3
        { get; set; }
        [DataMember]
        public Symbol<int> SR_5V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_6V
        { get; set; }
        [DataMember]
        public Symbol<int> SR_115VADiag
        { get; set; }
        [DataMember]
        public Symbol<int> SR_115VBDiag
        { get; set; }
    }
    #endregion

    #region TuneEpcc
    /// <summary>
    /// The attribute order differs from the other items. This has no effect on serialization.
    /// </summary>
    [DataContract]
    [KnownType(typeof(GallaVanTuneEpccMeasurementsItem))]
    public class GallaVanTuneEpccMeasurementsItem : Item
    {
        public GallaVanTuneEpccMeasurementsItem()
        {
            // The Name set here is the same string GallaVanMeasurementsItem uses.
            Name = "GallaVanMeasurementsItem";
        }
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupTuneEpccMeasurementsSymbols(this);
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }
        /// <summary>
        /// Data and Step entries alternate in pairs per index. The list has fifteen entries and the
        /// setup method assigns thirteen symbols.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => Espd_Value);
            SymbolFuncList.Add(() => Rte_FuelInjDuration_ms);
            SymbolFuncList.Add(() => Rte_FuelInjDurationB_ms);
            // The two InpAnalog_4_20 symbols are not assigned in setupTuneEpccMeasurementsSymbols.
            SymbolFuncList.Add(() => InpAnalog_4_20_1);
            SymbolFuncList.Add(() => InpAnalog_4_20_2);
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

        }

        [DataMember]
        public Symbol<float> Espd_Value { get; set; }
        [DataMember]
        public Symbol<float> Rte_FuelInjDuration_ms { get; set; }
        [DataMember]
        public Symbol<float> Rte_FuelInjDurationB_ms { get; set; }
        [DataMember]
        public Symbol<int> InpAnalog_4_20_1 { get; set; }
        [DataMember]
        public Symbol<int> InpAnalog_4_20_2 { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_0 { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_0 { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_1 { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_1 { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_2 { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_2 { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_3 { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_3 { get; set; }
        [DataMember]
        public Symbol<float> Inp_FuelDurData_C_4 { get; set; }
        [DataMember]
        public Symbol<int> Inp_FuelDurStep_C_4 { get; set; }




    }
#endregion
    
    #region Test Mode
    /// <summary>
    /// Test mode symbols are rebuilt and flagged the same way as the other items on load.
    /// </summary>
    [KnownType(typeof(GallaVanTestModeItem))]
    [DataContract]
    public class GallaVanTestModeItem : Item
    {
        public GallaVanTestModeItem()
        {
            Name = "GallaVanTestModeItem";
        }
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupTestModeSymbols(this);
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }
        /// <summary>
        /// The list order here follows the order the symbols are assigned in setupTestModeSymbols.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => TstMEnable);
            SymbolFuncList.Add(() => TstMModbEnable);
            SymbolFuncList.Add(() => TstMSolenoidIndex);
            SymbolFuncList.Add(() => TstMInjDur);
            SymbolFuncList.Add(() => TstMSolActFreq);
            SymbolFuncList.Add(() => TstMFuelConf);
            SymbolFuncList.Add(() => TstMSkpFActive);
            SymbolFuncList.Add(() => TstMAlarm);
            SymbolFuncList.Add(() => TstM_TDCA1_Speed);
        }
        
        [DataMember]
        public Symbol<byte> TstMEnable
        { get; set; }
        [DataMember]
        public Symbol<byte> TstMModbEnable
        { get; set; }
        [DataMember]
        public Symbol<int> TstMSolenoidIndex
        { get; set; }
        [DataMember]
        public Symbol<int> TstMInjDur
        { get; set; }
        [DataMember]
        public Symbol<int> TstMSolActFreq
        { get; set; }
        [DataMember]
        public Symbol<byte> TstMFuelConf
        { get; set; }
        [DataMember]
        public Symbol<byte> TstMSkpFActive
        { get; set; }
        [DataMember]
        public Symbol<byte> TstMAlarm
        { get; set; }
        [DataMember]
        public Symbol<int> TstM_TDCA1_Speed
        { get; set; }
    }
    #endregion

}
