/*
 * Groups one device's analog input and output settings: diagnostic and range limits as float
 * symbols, an input configuration byte, an output and position limits as int, and speed limits as
 * ushort. Loading through the data contract skips the constructor, so OnDeserializing gets the
 * symbols from the analog I/O setup routine, flags them unsafe and drops SymbolFuncList.
 * InitFuncList later rebuilds that list with one getter per field. Properties from CurrOutpMin on
 * announce replacement of their symbol, and the earlier ones do not.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    /// <summary>
    /// Serialization goes through the [DataMember] properties rather than the fields, so each
    /// setter also runs on load, and the notifying ones raise a change notification for every
    /// restored symbol.
    /// </summary>
    [DataContract]
    [KnownType(typeof(AnalogIOItem))]
    public class AnalogIOItem : Item
    {
        #region Private members
        /// <summary>
        /// The generic argument of each field decides which Symbol&lt;T&gt; the setup routine can
        /// store, so the float, byte, int and ushort types here must stay in step with it.
        /// </summary>
        private Symbol<float> _currDiagMin;
        private Symbol<float> _currDiagMax;
        private Symbol<float> _voltDiagMin;
        private Symbol<float> _voltDiagMax;
        private Symbol<byte> _analogInConfig;
        private Symbol<float> _voltageMin;
        private Symbol<float> _voltageMax;
        private Symbol<float> _currentMin;
        private Symbol<float> _currentMax;
        private Symbol<float> _currOutpMin;
        private Symbol<float> _currOutpMax;
        private Symbol<int> _analogOutput;
        private Symbol<int> _posMin;
        private Symbol<int> _posMax;
        private Symbol<float> _outpCurrMin;
        private Symbol<float> _outpCurrMax;
        private Symbol<ushort> _speedMin;
        private Symbol<ushort> _speedMax;

        #endregion

        #region Overrides
        /// <summary>
        /// This is invoked ahead of member deserialization with no constructor run, so the setup
        /// call is what puts symbols in the fields before the loop flags them.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {

            //This will ensure proper ushort || int || byte || etc. datatype pointers
            Configuration.DeviceSetup.setupAnalogIOSymbols(this);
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
            // Base entries come before this item's entries, and the list must exist once the base
            // call returns.
            base.InitFuncList();
            // Lambdas read the property at call time, so they always yield the symbol currently
            // stored, including null.
            SymbolFuncList.Add(() => AnalogInConfig);
            SymbolFuncList.Add(() => VoltageMin);
            SymbolFuncList.Add(() => VoltageMax);
            // Entries go in call order, which differs from field order here: CurrentMax precedes
            // CurrentMin and VoltDiagMax precedes VoltDiagMin, so any consumer relying on position
            // sees that order.
            SymbolFuncList.Add(() => CurrentMax);
            SymbolFuncList.Add(() => CurrentMin);
            SymbolFuncList.Add(() => VoltDiagMax);
            SymbolFuncList.Add(() => VoltDiagMin);
            SymbolFuncList.Add(() => CurrDiagMin);
            SymbolFuncList.Add(() => CurrDiagMax);
            SymbolFuncList.Add(() => CurrOutpMin);
            SymbolFuncList.Add(() => CurrOutpMax);
            SymbolFuncList.Add(() => AnalogOutput);
            SymbolFuncList.Add(() => PosMin);
            SymbolFuncList.Add(() => PosMax);
            SymbolFuncList.Add(() => OutpCurrMin);
            SymbolFuncList.Add(() => OutpCurrMax);
            SymbolFuncList.Add(() => SpeedMin);
            SymbolFuncList.Add(() => SpeedMax);
        }
        #endregion

        /// <summary>
        /// Only code-built items get this Name, because deserialization does not run constructors.
        /// </summary>
        public AnalogIOItem()
            : base()
        {
            Name = "AnalogIOItem";
        }

        #region Properties
        /// <summary>
        /// The four diagnostic limits and the range properties up to CurrentMax store their value
        /// without any notification.
        /// </summary>
        [DataMember]
        public Symbol<float> CurrDiagMin { get { return _currDiagMin; } set { _currDiagMin = value; } }
        [DataMember]
        public Symbol<float> CurrDiagMax { get { return _currDiagMax; } set { _currDiagMax = value; } }
        [DataMember]
        public Symbol<float> VoltDiagMin { get { return _voltDiagMin; } set { _voltDiagMin = value; } }
        [DataMember]
        public Symbol<float> VoltDiagMax { get { return _voltDiagMax; } set { _voltDiagMax = value; } }

        [DataMember]
        public Symbol<byte> AnalogInConfig { get { return _analogInConfig; } set { _analogInConfig = value; } }

        [DataMember]
        public Symbol<float> VoltageMin { get { return _voltageMin; } set { _voltageMin = value; } }
        [DataMember]
        public Symbol<float> VoltageMax { get { return _voltageMax; } set { _voltageMax = value; } }
        [DataMember]
        public Symbol<float> CurrentMin { get { return _currentMin; } set { _currentMin = value; } }
        [DataMember]
        public Symbol<float> CurrentMax { get { return _currentMax; } set { _currentMax = value; } }
        /// <summary>
        /// Notifying setters pass their own property name as a string, so renaming a property
        /// requires renaming that string, or listeners will not match it.
        /// </summary>
        [DataMember]
        public Symbol<float> CurrOutpMin { get { return _currOutpMin; } set { _currOutpMin = value; OnPropertyChanged("CurrOutpMin"); } }
        [DataMember]
        public Symbol<float> CurrOutpMax { get { return _currOutpMax; } set { _currOutpMax = value; OnPropertyChanged("CurrOutpMax"); } }
        [DataMember]
        public Symbol<int> AnalogOutput { get { return _analogOutput; } set { _analogOutput = value; OnPropertyChanged("AnalogOutput"); } }
        [DataMember]
        public Symbol<int> PosMin { get { return _posMin; } set { _posMin = value; OnPropertyChanged("PosMin"); } }
        [DataMember]
        public Symbol<int> PosMax { get { return _posMax; } set { _posMax = value; OnPropertyChanged("PosMax"); } }
        [DataMember]
        public Symbol<float> OutpCurrMin { get { return _outpCurrMin; } set { _outpCurrMin = value; OnPropertyChanged("OutpCurrMin"); } }
        [DataMember]
        public Symbol<float> OutpCurrMax { get { return _outpCurrMax; } set { _outpCurrMax = value; OnPropertyChanged("OutpCurrMax"); } }
        [DataMember]
        public Symbol<ushort> SpeedMin { get { return _speedMin; } set { _speedMin = value; OnPropertyChanged("SpeedMin"); } }
        [DataMember]
        public Symbol<ushort> SpeedMax { get { return _speedMax; } set { _speedMax = value; OnPropertyChanged("SpeedMax"); } }
        #endregion
    }
}
