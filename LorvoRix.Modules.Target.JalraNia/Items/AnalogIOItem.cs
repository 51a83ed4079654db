/*
 * Defines a serializable item holding one byte symbol for the input source and thirteen float
 * symbols: a diagnostic minimum and maximum plus eleven values numbered 0 to 10. When an instance
 * is being deserialized, the device setup routine runs on it first, every symbol the item
 * enumerates is flagged unsafe, and the function list is cleared. InitFuncList then rebuilds that
 * list by calling the base version first and appending one accessor per declared symbol in a fixed
 * order.
 */
using DeviceSetup = LorvoRix.Modules.Target.JalraNia.Configuration.DeviceSetup;
using System.Runtime.Serialization;

using LorvoRix.Common;
using System.Linq.Expressions;

namespace LorvoRix.Modules.Target.JalraNia.Items
{
    [DataContract]
    [KnownType(typeof(AnalogIOItem))]
    public class AnalogIOItem : Item
    {
        /// <summary>
        /// Name is set only here in the constructor, not in the deserialization callback.
        /// </summary>
        public AnalogIOItem()
        {
            Name = "AnalogIOItem";
        }

        #region Initialisation
        /// <summary>
        /// Runs before any serialized data member is assigned, so whatever the setup routine puts
        /// in a symbol property is replaced if the stream carries a value for that member.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupAnalogIOSymbols(this);

            // Flags every symbol the item yields when enumerated at this point, before any
            // serialized member has been assigned.
            foreach (Symbol e in this)
            {
                e.IsUnsafe = true;
            }

            // Discards the accessor list. InitFuncList appends to the list only after its base
            // call, so it depends on that call to supply a list again.
            SymbolFuncList = null;
        }

        public override void InitFuncList()
        {
            base.InitFuncList();

            // Each entry reads the property when it is evaluated, so a Symbol replaced through the
            // setter is seen by the list. The position of each entry is fixed by the order of
            // these calls: 14 entries after the base ones.
            SymbolFuncList.Add(() => InputSource);

            SymbolFuncList.Add(() => CurrDiagMin);

            SymbolFuncList.Add(() => CurrDiagMax);

            SymbolFuncList.Add(() => CurrentIntPValue0);

            SymbolFuncList.Add(() => CurrentIntPValue1);

            SymbolFuncList.Add(() => CurrentIntPValue2);

            SymbolFuncList.Add(() => CurrentIntPValue3);

            SymbolFuncList.Add(() => CurrentIntPValue4);

            SymbolFuncList.Add(() => CurrentIntPValue5);

            SymbolFuncList.Add(() => CurrentIntPValue6);

            SymbolFuncList.Add(() => CurrentIntPValue7);

            SymbolFuncList.Add(() => CurrentIntPValue8);

            SymbolFuncList.Add(() => CurrentIntPValue9);

            SymbolFuncList.Add(() => CurrentIntPValue10);
        }
        #endregion

        [DataMember]
        public Symbol<byte> InputSource { get { return _inputSource; } set { _inputSource = value; } }
        Symbol<byte> _inputSource;

        [DataMember]
        public Symbol<float> CurrDiagMin { get { return _currDiagMin; } set { _currDiagMin = value; } }
        Symbol<float> _currDiagMin;

        [DataMember]
        public Symbol<float> CurrDiagMax { get { return _currDiagMax; } set { _currDiagMax = value; } }
        Symbol<float> _currDiagMax;

        [DataMember]
        public Symbol<float> CurrentIntPValue0 { get { return _currentIntPValue0; } set { _currentIntPValue0 = value; } }
        Symbol<float> _currentIntPValue0;

        [DataMember]
        public Symbol<float> CurrentIntPValue1 { get { return _currentIntPValue1; } set { _currentIntPValue1 = value; } }
        Symbol<float> _currentIntPValue1;

        [DataMember]
        public Symbol<float> CurrentIntPValue2 { get { return _currentIntPValue2; } set { _currentIntPValue2 = value; } }
        Symbol<float> _currentIntPValue2;

        [DataMember]
        public Symbol<float> CurrentIntPValue3 { get { return _currentIntPValue3; } set { _currentIntPValue3 = value; } }
        Symbol<float> _currentIntPValue3;

        [DataMember]
        public Symbol<float> CurrentIntPValue4 { get { return _currentIntPValue4; } set { _currentIntPValue4 = value; } }
        Symbol<float> _currentIntPValue4;

        [DataMember]
        public Symbol<float> CurrentIntPValue5 { get { return _currentIntPValue5; } set { _currentIntPValue5 = value; } }
        Symbol<float> _currentIntPValue5;

        [DataMember]
        public Symbol<float> CurrentIntPValue6 { get { return _currentIntPValue6; } set { _currentIntPValue6 = value; } }
        Symbol<float> _currentIntPValue6;

        [DataMember]
        public Symbol<float> CurrentIntPValue7 { get { return _currentIntPValue7; } set { _currentIntPValue7 = value; } }
        Symbol<float> _currentIntPValue7;

        [DataMember]
        public Symbol<float> CurrentIntPValue8 { get { return _currentIntPValue8; } set { _currentIntPValue8 = value; } }
        Symbol<float> _currentIntPValue8;

        [DataMember]
        public Symbol<float> CurrentIntPValue9 { get { return _currentIntPValue9; } set { _currentIntPValue9 = value; } }
        Symbol<float> _currentIntPValue9;

        [DataMember]
        public Symbol<float> CurrentIntPValue10 { get { return _currentIntPValue10; } set { _currentIntPValue10 = value; } }
        Symbol<float> _currentIntPValue10;
    }
}
