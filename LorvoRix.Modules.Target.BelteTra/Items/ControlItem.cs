/*
 * Stores one device's start, stop, GoverErr limit and overspeed settings as byte, float and ushort
 * symbols behind data-contract properties. A deserialized item never runs its constructor.
 * Instead, OnDeserializing calls the control setup routine to create the symbols, flags every
 * enumerated symbol unsafe and nulls SymbolFuncList. InitFuncList rebuilds the list with one
 * getter for each of the eighteen fields, in field order, for write-back code to walk.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [DataContract]
    [KnownType(typeof(ControlItem))]
    public class ControlItem : Item
    {
        #region Private members

        /// <summary>
        /// These are the ten start-phase symbols. They use byte for the mode and input, float for
        /// StartFuel1 and StartFuel2, and ushort for the speed, time and ramp settings, and each
        /// type must match the Symbol&lt;T&gt; the setup routine assigns.
        /// </summary>
        private Symbol<byte> _runEnableInput;
        private Symbol<byte> _startFuelMode;
        private Symbol<float> _startFuel1;
        private Symbol<float> _startFuel2;
        private Symbol<ushort> _startSpeed1Threshold;
        private Symbol<ushort> _startSpeedHyst;
        private Symbol<ushort> _maxStartTime;
        private Symbol<ushort> _runSpeedThreshold;
        private Symbol<ushort> _startSpeed2Threshold;
        private Symbol<ushort> _actRampRate;

        /// <summary>
        /// StopSpeedThreshold and StopStateDelay are float while the other thresholds are ushort,
        /// so code that copies a value between them must convert types.
        /// </summary>
        private Symbol<float> _stopSpeedThreshold;
        private Symbol<float> _stopStateDelay;
        private Symbol<ushort> _goverErrLowRange;
        private Symbol<ushort> _goverErrHighRange;
        private Symbol<ushort> _goverErrLowTime;
        private Symbol<ushort> _goverErrHighTime;
        private Symbol<ushort> _overspeedThreshold;

        private Symbol<byte> _deEnergizeOnStop;

        #endregion

        #region Overrides
        /// <summary>
        /// This is called before members are read and without a constructor call, so the setup call
        /// fills the fields, and the loop and the reset then operate on those symbols.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {            
            //This will ensure proper ushort || int || byte || etc. datatype pointers
            Configuration.DeviceSetup.setupControlSymbols(this);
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
            // The base call comes first so base entries precede the eighteen added here, and the
            // Adds rely on the list existing afterwards.
            base.InitFuncList();
            // Every lambda reads its property when invoked, so replacing a symbol through a
            // setter, as the serializer does on load, changes what the list returns without
            // rebuilding it, and null comes back as null.
            SymbolFuncList.Add(() => RunEnableInput);
            SymbolFuncList.Add(() => StartFuelMode);
            SymbolFuncList.Add(() => StartFuel1);
            SymbolFuncList.Add(() => StartFuel2);
            SymbolFuncList.Add(() => StartSpeed1Threshold);
            SymbolFuncList.Add(() => StartSpeedHyst);
            SymbolFuncList.Add(() => MaxStartTime);
            SymbolFuncList.Add(() => RunSpeedThreshold);
            SymbolFuncList.Add(() => StartSpeed2Threshold);
            SymbolFuncList.Add(() => ActRampRate);
            SymbolFuncList.Add(() => StopSpeedThreshold);
            SymbolFuncList.Add(() => StopStateDelay);
            SymbolFuncList.Add(() => GoverErrLowRange);
            SymbolFuncList.Add(() => GoverErrHighRange);
            SymbolFuncList.Add(() => GoverErrLowTime);
            SymbolFuncList.Add(() => GoverErrHighTime);
            SymbolFuncList.Add(() => OverspeedThreshold);
            // A new setting needs a field, a [DataMember] property and an Add here, and without
            // the Add it stays out of SymbolFuncList.
            SymbolFuncList.Add(() => DeEnergizeOnStop);
        }

        #endregion

        /// <summary>
        /// Data-contract loading skips this constructor, so only items built in code are named
        /// here.
        /// </summary>
        public ControlItem()
            : base()
        {
            Name = "ControlItem";
        }

        #region Properties

        /// <summary>
        /// These are simple properties: the setter stores whatever symbol or null it receives and
        /// raises no change notification.
        /// </summary>
        [DataMember]
        public Symbol<ushort> GoverErrLowRange { get { return _goverErrLowRange; } set { _goverErrLowRange = value; } }
        [DataMember]
        public Symbol<ushort> GoverErrHighRange { get { return _goverErrHighRange; } set { _goverErrHighRange = value; } }
        [DataMember]
        public Symbol<ushort> GoverErrLowTime { get { return _goverErrLowTime; } set { _goverErrLowTime = value; } }
        [DataMember]
        public Symbol<ushort> GoverErrHighTime { get { return _goverErrHighTime; } set { _goverErrHighTime = value; } }
        [DataMember]
        public Symbol<ushort> OverspeedThreshold { get { return _overspeedThreshold; } set { _overspeedThreshold = value; } }
        [DataMember]
        public Symbol<float> StopSpeedThreshold { get { return _stopSpeedThreshold; } set { _stopSpeedThreshold = value; } }
        [DataMember]
        public Symbol<float> StopStateDelay { get { return _stopStateDelay; } set { _stopStateDelay = value; } }
        [DataMember]
        public Symbol<ushort> StartSpeedHyst { get { return _startSpeedHyst; } set { _startSpeedHyst = value; } }
        [DataMember]
        public Symbol<ushort> MaxStartTime { get { return _maxStartTime; } set { _maxStartTime = value; } }
        [DataMember]
        public Symbol<ushort> RunSpeedThreshold { get { return _runSpeedThreshold; } set { _runSpeedThreshold = value; } }
        [DataMember]
        public Symbol<ushort> StartSpeed2Threshold { get { return _startSpeed2Threshold; } set { _startSpeed2Threshold = value; } }
        [DataMember]
        public Symbol<ushort> ActRampRate { get { return _actRampRate; } set { _actRampRate = value; } }
        [DataMember]
        public Symbol<ushort> StartSpeed1Threshold { get { return _startSpeed1Threshold; } set { _startSpeed1Threshold = value; } }
        [DataMember]
        public Symbol<float> StartFuel1 { get { return _startFuel1; } set { _startFuel1 = value; } }
        [DataMember]
        public Symbol<float> StartFuel2 { get { return _startFuel2; } set { _startFuel2 = value; } }
        [DataMember]
        public Symbol<byte> RunEnableInput { get { return _runEnableInput; } set { _runEnableInput = value; } }
        [DataMember]
        public Symbol<byte> StartFuelMode { get { return _startFuelMode; } set { _startFuelMode = value; } }
        [DataMember]
        public Symbol<byte> DeEnergizeOnStop { get { return _deEnergizeOnStop; } set { _deEnergizeOnStop = value; } }
        #endregion
    }
}
