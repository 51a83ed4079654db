/*
 * Five data-contract item classes (operation, measurements, internal measurements, TuneEpcc
 * measurements and test mode) each group typed Symbol properties under one Item. Each class works
 * the same way. The constructor sets Name. The OnDeserializing callback runs a matching
 * DeviceSetup routine on the item, marks every Symbol it enumerates as IsUnsafe, and clears
 * SymbolFuncList. InitFuncList rebuilds that list by appending one getter per Symbol property,
 * after whatever the base class adds. The classes share no state with each other; the only shared
 * helper is the static DeviceSetup class.
 */
using System;
using LorvoRix.Common;
using Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using System.Windows;
using LorvoRix.Modules.WPFMessageBox;
using System.Runtime.Serialization;
using System.Timers;
using LorvoRix.Modules.Communication.MfcCanCcp;
using LorvoRix.Modules.Target.GallaVan.Configuration;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Items
{
    #region Operation
    /// <summary>
    /// Carries no Symbol properties of its own, so its function list holds only what
    /// Item.InitFuncList puts there.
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
        /// Runs before any data member is read back, so the setup call and the IsUnsafe flags act
        /// on the item before stored values are filled in.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            // Passes the half-built item to DeviceSetup; each class calls its own setup method,
            // and the five methods are not interchangeable.
            DeviceSetup.setupOperationSymbols(this);
            // Relies on Item being enumerable as Symbol; every symbol it yields at this point gets
            // the flag, so one added to the item later is not covered by this loop.
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // Drops any getter list; the Add calls in InitFuncList need a list that
            // base.InitFuncList has created, so base must run first after a load.
            SymbolFuncList = null;
        }

        /// <summary>
        /// Only defers to Item; override it here to expose symbols of this class through the
        /// function list.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
        }
    }


    #endregion

    #region Run Data
    /// <summary>
    /// Holds twenty-two Symbol properties of byte, int and float type, serialized as data members
    /// and exposed in order through InitFuncList.
    /// </summary>
    [KnownType(typeof(GallaVanMeasurementsItem))]
    [DataContract]
    public class GallaVanMeasurementsItem : Item
    {
        public GallaVanMeasurementsItem()
        {
            Name = "GallaVanMeasurementsItem";
        }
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
        /// The list ends up as the base entries followed by twenty-two getters, in the same order
        /// as the properties are declared below.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            // Each lambda reads the property when it is invoked, not when it is added, so
            // assigning a new Symbol to a property later is seen through the list.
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
        /// Every property below is both a [DataMember] and an entry in InitFuncList; a new symbol
        /// needs both, or it is either not saved or not reachable through the list.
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
    /// <summary>
    /// Groups thirteen int symbols, each listed in InitFuncList in declaration order.
    /// </summary>
    [KnownType(typeof(GallaVanInternalMeasurementsItem))]
    [DataContract]
    public class GallaVanInternalMeasurementsItem : Item
    {
        public GallaVanInternalMeasurementsItem()
        {
            Name = "GallaVanInternalMeasurementsItem";
        }
        /// <summary>
        /// Same sequence as the other items, using the internal-measurements setup routine.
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

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Thirteen getters are appended here, one for each SR_ property, so the function list
            // grows by 13 beyond the base entries.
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
            SymbolFuncList.Add(() => SR_115VADiag);
            SymbolFuncList.Add(() => SR_115VBDiag);
        }

        /// <summary>
        /// All thirteen are int symbols; changing a type here changes the type of the value that is
        /// stored and read back.
        /// </summary>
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
    /// Mixes float and int symbols: three single values, two more int inputs, then five Data and
    /// Step pairs with indexes 0 to 4.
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
        /// <summary>
        /// Uses the TuneEpcc setup routine, but otherwise clears and flags exactly as the other
        /// items do.
        /// </summary>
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
        public override void InitFuncList()
        {
            base.InitFuncList();
            // Appends fifteen getters: three float values, two int inputs, then for each index the
            // float Data getter before the int Step getter.
            SymbolFuncList.Add(() => Espd_Value);
            SymbolFuncList.Add(() => Rte_FuelInjDuration_ms);
            SymbolFuncList.Add(() => Rte_FuelInjDurationB_ms);
            SymbolFuncList.Add(() => InpAnalog_4_20_1);
            SymbolFuncList.Add(() => InpAnalog_4_20_2);
            // The pairs are added as Data then Step for each index in turn, so entry positions
            // alternate between float and int from here on.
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
        /// <summary>
        /// Indexes 0 to 4 each have one float Data and one int Step member; adding an index means
        /// adding both properties and both getters.
        /// </summary>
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
    /// Holds nine byte and int symbols, all serialized and listed in declaration order.
    /// </summary>
    [KnownType(typeof(GallaVanTestModeItem))]
    [DataContract]
    public class GallaVanTestModeItem : Item
    {
        public GallaVanTestModeItem()
        {
            Name = "GallaVanTestModeItem";
        }
        /// <summary>
        /// Same pattern, using the test-mode setup routine on the item before member values are
        /// read.
        /// </summary>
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
        public override void InitFuncList()
        {
            base.InitFuncList();
            // Appends nine getters after the base entries, matching the nine properties below one
            // to one.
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
        
        /// <summary>
        /// Byte and int symbols are mixed here; the generic type of each property sets the type of
        /// value held by that symbol.
        /// </summary>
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
