/*
 * Holds one device's alarm and shutdown action settings as byte symbols that a data contract can
 * save and restore. Items built in code only get a Name from the constructor. A loaded item skips
 * the constructor, so OnDeserializing has the device setup routine build its symbols, flags the
 * enumerated ones unsafe and clears SymbolFuncList. InitFuncList then refills that list with
 * getter lambdas that give write-back code access to the symbols.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    /// <summary>
    /// Under a data contract only [DataMember] properties are serialized, so these private fields
    /// are saved and restored solely through their properties.
    /// </summary>
    [DataContract]
    [KnownType(typeof(AlarmShutdownItem))]
    public class AlarmShutdownItem : Item
    {
        #region Private members

        /// <summary>
        /// The byte argument fixes which Symbol&lt;T&gt; the setup routine can place here, so
        /// changing it has to match that routine.
        /// </summary>
        private Symbol<byte> _powerUpResetAct;
        private Symbol<byte> _analogInpHighAct;
        private Symbol<byte> _analogInpLowAct;
        private Symbol<byte> _supplyVoltageHighAct;
        private Symbol<byte> _supplyVoltageLowAct;
        private Symbol<byte> _ecuTempHighAct;
        private Symbol<byte> _ecuTempLowAct;
        private Symbol<byte> _posErrorAct;
        private Symbol<byte> _govSpeedHighAct;
        private Symbol<byte> _govSpeedLowAct;
        private Symbol<byte> _crankSynchFaultData;
        private Symbol<byte> _faultLatching;
        private Symbol<byte> _analogInConfig;

        #endregion

        #region Overrides
        /// <summary>
        /// The serializer calls this before any data member is read and without running the
        /// constructor, so the setup call is what first fills the fields. The loop and the reset
        /// then work on those symbols.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {           
            //This will ensure proper ushort || int || byte || etc. datatype pointers
            Configuration.DeviceSetup.setupAlarmShutdownSymbols(this);
            foreach (Symbol symbol in this) // For some reason, deserialization ignores IsUnsafe.
                symbol.IsUnsafe = true;
            SymbolFuncList = null; // Causes the function list to be regenerated.
        }
        /// <summary>
        /// Generates SymbolFuncList - a list of lambdas (anonymous inline functions) that take no arguments
        /// and return a Symbol object. DiffItem uses this mechanism to get ahold of specific symbols when
        /// it needs to process them. Only Symbols that need to be written back to the ECU should be
        /// included, so for instance Channel does not need to do anything here.
        /// </summary>
        public override void InitFuncList()
        {
            // This runs ahead of the Adds, so base entries lead the list, and the Adds below need
            // the list to exist once it returns.
            base.InitFuncList();
            // Each lambda reads the property when invoked, so a symbol replaced later through its
            // setter is the one returned, and a null property returns null.
            SymbolFuncList.Add(() => FaultLatching);
            SymbolFuncList.Add(() => AnalogInConfig);
            SymbolFuncList.Add(() => AnalogInConfig);
            SymbolFuncList.Add(() => PowerUpResetAct);
            SymbolFuncList.Add(() => AnalogInpHighAct);
            SymbolFuncList.Add(() => AnalogInpLowAct);
            SymbolFuncList.Add(() => SupplyVoltageHighAct);
            SymbolFuncList.Add(() => SupplyVoltageLowAct);
            SymbolFuncList.Add(() => EcuTempHighAct);
            SymbolFuncList.Add(() => EcuTempLowAct);
            SymbolFuncList.Add(() => PosErrorAct);
            SymbolFuncList.Add(() => GovSpeedHighAct);
            SymbolFuncList.Add(() => GovSpeedLowAct);
            SymbolFuncList.Add(() => CrankSynchFaultData);
        }
        #endregion

        /// <summary>
        /// A data-contract load bypasses constructors, so this Name assignment happens only for
        /// items built in code.
        /// </summary>
        public AlarmShutdownItem()
            : base()
        {
            Name = "AlarmShutdownItem";
        }

        #region Properties
        /// <summary>
        /// These are plain properties: a new symbol or null is stored as given and no change is
        /// announced.
        /// </summary>
        [DataMember]
        public Symbol<byte> AnalogInpHighAct { get { return _analogInpHighAct; } set { _analogInpHighAct = value; } }
        [DataMember]
        public Symbol<byte> AnalogInpLowAct { get { return _analogInpLowAct; } set { _analogInpLowAct = value; } }
        [DataMember]
        public Symbol<byte> SupplyVoltageHighAct { get { return _supplyVoltageHighAct; } set { _supplyVoltageHighAct = value; } }
        [DataMember]
        public Symbol<byte> SupplyVoltageLowAct { get { return _supplyVoltageLowAct; } set { _supplyVoltageLowAct = value; } }
        [DataMember]
        public Symbol<byte> EcuTempHighAct { get { return _ecuTempHighAct; } set { _ecuTempHighAct = value; } }
        [DataMember]
        public Symbol<byte> EcuTempLowAct { get { return _ecuTempLowAct; } set { _ecuTempLowAct = value; } }
        [DataMember]
        public Symbol<byte> PosErrorAct { get { return _posErrorAct; } set { _posErrorAct = value; } }
        [DataMember]
        public Symbol<byte> GovSpeedHighAct { get { return _govSpeedHighAct; } set { _govSpeedHighAct = value; } }
        [DataMember]
        public Symbol<byte> GovSpeedLowAct { get { return _govSpeedLowAct; } set { _govSpeedLowAct = value; } }
        [DataMember]
        public Symbol<byte> PowerUpResetAct { get { return _powerUpResetAct; } set { _powerUpResetAct = value; } }

        [DataMember]
        public Symbol<byte> FaultLatching { get { return _faultLatching; } set { _faultLatching = value; } }
        
        [DataMember]
        public Symbol<byte> AnalogInConfig { get { return _analogInConfig; } set { _analogInConfig = value; } }

        [DataMember]
        public Symbol<byte> CrankSynchFaultData { get { return _crankSynchFaultData; } set { _crankSynchFaultData = value; } }
        #endregion
    }
}
