/*
 * Defines a serializable item with ten integer symbols and one byte symbol, covering offsets,
 * gains, limits, a current threshold and a position range. Deserialization first runs the position
 * setup routine, then flags every enumerated symbol unsafe and clears the function list.
 * InitFuncList rebuilds the list with the base entries followed by eleven accessors in declaration
 * order.
 */
using DeviceSetup = LorvoRix.Modules.Target.JalraNia.Configuration.DeviceSetup;
using System.Runtime.Serialization;

using LorvoRix.Common;
using System.Linq.Expressions;

namespace LorvoRix.Modules.Target.JalraNia.Items
{
    [KnownType(typeof(PositionItem))]
    [DataContract]
    public class PositionItem : Item
    {
        public PositionItem()
        {
            Name = "PositionItem";
        }

        #region Initialisation
        /// <summary>
        /// Runs before any data member is assigned, so a symbol set by the setup routine is
        /// overwritten when the stream carries that member.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupPositionSymbols(this);

            foreach (Symbol e in this)
            {
                e.IsUnsafe = true;
            }

            // Cleared after the symbols are flagged, so the list holds entries again only after a
            // later InitFuncList call.
            SymbolFuncList = null;
        }

        public override void InitFuncList()
        {
            base.InitFuncList();

            // Entries follow the order in which the properties are declared, after whatever the
            // base call added.
            SymbolFuncList.Add(() => Offset1);

            SymbolFuncList.Add(() => OperatingAngle);

            SymbolFuncList.Add(() => AutoFindDone);

            SymbolFuncList.Add(() => PGain);

            SymbolFuncList.Add(() => IGain);

            SymbolFuncList.Add(() => DGain);

            SymbolFuncList.Add(() => SpeedLimit);

            SymbolFuncList.Add(() => TorqueLimit);

            SymbolFuncList.Add(() => OverCurrentTh);

            SymbolFuncList.Add(() => PosMin);

            SymbolFuncList.Add(() => PosMax);
        }
        #endregion

        [DataMember]
        public Symbol<int> Offset1 { get { return _offset1; } set { _offset1 = value; } }
        Symbol<int> _offset1;

        [DataMember]
        public Symbol<int> OperatingAngle { get { return _operatingAngle; } set { _operatingAngle = value; } }
        Symbol<int> _operatingAngle;

        /// <summary>
        /// AutoFindDone is the one byte-typed symbol in this item. All the others hold int.
        /// </summary>
        [DataMember]
        public Symbol<byte> AutoFindDone { get { return _autoFindDone; } set { _autoFindDone = value; } }
        Symbol<byte> _autoFindDone;

        [DataMember]
        public Symbol<int> PGain { get { return _PGain; } set { _PGain = value; } }
        Symbol<int> _PGain;

        [DataMember]
        public Symbol<int> IGain { get { return _IGain; } set { _IGain = value; } }
        Symbol<int> _IGain;

        [DataMember]
        public Symbol<int> DGain { get { return _DGain; } set { _DGain = value; } }
        Symbol<int> _DGain;

        [DataMember]
        public Symbol<int> SpeedLimit { get { return _SpeedLimit; } set { _SpeedLimit = value; } }
        Symbol<int> _SpeedLimit;

        [DataMember]
        public Symbol<int> TorqueLimit { get { return _TorqueLimit; } set { _TorqueLimit = value; } }
        Symbol<int> _TorqueLimit;

        [DataMember]
        public Symbol<int> OverCurrentTh { get { return _OverCurrentTh; } set { _OverCurrentTh = value; } }
        Symbol<int> _OverCurrentTh;

        [DataMember]
        public Symbol<int> PosMin { get { return _posMin; } set { _posMin = value; } }
        Symbol<int> _posMin;

        [DataMember]
        public Symbol<int> PosMax { get { return _posMax; } set { _posMax = value; } }
        Symbol<int> _posMax;
    }
}
