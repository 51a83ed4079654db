using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    /// <summary>
    /// Holds the calibration-mode control and status bytes. Property names are the stored member
    /// names, so renaming a property breaks loading of existing files.
    /// </summary>
    [DataContract]
    [KnownType(typeof(AutoFindCalItem))]
    public class AutoFindCalItem : Item
    {
        #region Private members

        /// <summary>
        /// The field names here differ in case from the other items. CalMode is backed by
        /// _CalibrationMode, so the stored member follows the property name, CalMode.
        /// </summary>
        private Symbol<byte> _ManualModeSelected;
        private Symbol<byte> _BitsFrame0;
        private Symbol<byte> _EnterCalMode;
        private Symbol<byte> _CalibrationMode;
        private Symbol<byte> _StartAutoCalMode;
        private Symbol<byte> _ExitCalMode;
        private Symbol<byte> _CatchCalMode;
        private Symbol<byte> _CalibStatus;
        private Symbol<byte> _ManualCalDone;



        #endregion
        #region Overrides
        /// <summary>
        /// The constructor is skipped on deserialization, so the symbols are created here, before
        /// member values are applied.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            //This will ensure proper ushort || int || byte || etc. datatype pointers
            Configuration.DeviceSetup.setupAutoFindSymbols(this);
            // This has to come after the setup call, since it walks the symbols that call
            // supplies.
            foreach (Symbol symbol in this) // For some reason, deserialization ignores IsUnsafe.
                symbol.IsUnsafe = true;
            // Setting this to null has InitFuncList rebuild the list against the loaded symbols.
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
            // Every calibration symbol is listed, including the status values, so all of them are
            // included in write-back.
            base.InitFuncList();
            SymbolFuncList.Add(() => ManualModeSelected);
            SymbolFuncList.Add(() => BitsFrame0);
            SymbolFuncList.Add(() => EnterCalMode);
            SymbolFuncList.Add(() => CalMode);
            SymbolFuncList.Add(() => StartAutoCalMode);
            SymbolFuncList.Add(() => ExitCalMode);
            SymbolFuncList.Add(() => CatchCalMode);
            SymbolFuncList.Add(() => CalibStatus);
            SymbolFuncList.Add(() => ManualCalDone);
        }
        #endregion

        /// <summary>
        /// Deserialization does not call this constructor, so Name is only assigned here for items
        /// created in code.
        /// </summary>
        public AutoFindCalItem()
            : base()
        {
            Name = "AutoFindCalItem";
        }

        #region Properties

        [DataMember]
        public Symbol<byte> ManualModeSelected { get { return _ManualModeSelected; } set { _ManualModeSelected = value; } }
        [DataMember]
        public Symbol<byte> BitsFrame0 { get { return _BitsFrame0; } set { _BitsFrame0 = value; } }
        [DataMember]
        public Symbol<byte> CalibStatus { get { return _CalibStatus; } set { _CalibStatus = value; } }
        [DataMember]
        public Symbol<byte> EnterCalMode { get { return _EnterCalMode; } set { _EnterCalMode = value; } }
        /// <summary>
        /// The property name CalMode, not the field name, is what gets serialized.
        /// </summary>
        [DataMember]
        public Symbol<byte> CalMode { get { return _CalibrationMode; } set { _CalibrationMode = value; } }
        [DataMember]
        public Symbol<byte> StartAutoCalMode { get { return _StartAutoCalMode; } set { _StartAutoCalMode = value; } }
        [DataMember]
        public Symbol<byte> ExitCalMode { get { return _ExitCalMode; } set { _ExitCalMode = value; } }
        [DataMember]
        public Symbol<byte> CatchCalMode { get { return _CatchCalMode; } set { _CatchCalMode = value; } }
        [DataMember]
        public Symbol<byte> ManualCalDone { get { return _ManualCalDone; } set { _ManualCalDone = value; } }

        #endregion

        
    }
}
