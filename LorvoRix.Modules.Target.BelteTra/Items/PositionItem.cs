/*
 * Groups twelve symbols, ten Int32 and two float, as [DataMember] properties of one serializable
 * item. InitFuncList appends one accessor per symbol after the base entries, in field order. When
 * a stored copy is read, OnDeserializing runs before any member is assigned. It has
 * DeviceSetup.setupPositionSymbols prepare the instance, flags every symbol the item then
 * enumerates as unsafe, and clears SymbolFuncList.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(PositionItem))]
    [DataContract]
    public class PositionItem : Common.Item
    {
        /// <summary>
        /// The constructor assigns none of these, so on a new instance each one is null until it is
        /// assigned through its property.
        /// </summary>
        private Symbol<Int32> _inertiaSettings;
        /// <summary>
        /// FrictionSetting and ErrorDelay are the only float symbols; the other ten are Int32.
        /// </summary>
        private Symbol<float> _frictionSetting;
        private Symbol<float> _errorDelay;
        private Symbol<Int32> _errorMax;
        private Symbol<Int32> _offset1;
        private Symbol<Int32> _operatingAngle;
        private Symbol<Int32> _PGain;
        private Symbol<Int32> _IGain;
        private Symbol<Int32> _DGain;
        private Symbol<Int32> _SpeedLimit;
        private Symbol<Int32> _TorqueLimit;
        private Symbol<Int32> _OverCurrentTh;


        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Must come before the loop so the unsafe flags reach the symbols this call leaves on
            // the item. The serializer skips constructors, so this is the only setup before
            // members are assigned.
            DeviceSetup.setupPositionSymbols(this);
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // Clears the accessor list; InitFuncList relies on base.InitFuncList supplying a
            // non-null list before its Add calls.
            SymbolFuncList = null;
        }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Each lambda reads its property at call time, so later setter assignments are seen.
            SymbolFuncList.Add(() => { return InertiaSettings; });
            SymbolFuncList.Add(() => { return FrictionSetting; });
            SymbolFuncList.Add(() => { return ErrorDelay; });
            SymbolFuncList.Add(() => { return ErrorMax; });
            SymbolFuncList.Add(() => { return Offset1; });
            SymbolFuncList.Add(() => { return OperatingAngle; });
            SymbolFuncList.Add(() => { return PGain; });
            SymbolFuncList.Add(() => { return IGain; });
            SymbolFuncList.Add(() => { return DGain; });
            SymbolFuncList.Add(() => { return SpeedLimit; });
            SymbolFuncList.Add(() => { return TorqueLimit; });
            SymbolFuncList.Add(() => { return OverCurrentTh; });

        }

        /// <summary>
        /// Sets only Name; none of the twelve symbols is created here.
        /// </summary>
        public PositionItem() : base() { this.Name = "PositionItem"; }

        [DataMember]
        public Symbol<Int32> InertiaSettings { get { return _inertiaSettings; } set { _inertiaSettings = value; } }

        [DataMember]
        public Symbol<float> FrictionSetting { get { return _frictionSetting; } set { _frictionSetting = value; } }

        [DataMember]
        public Symbol<float> ErrorDelay { get { return _errorDelay; } set { _errorDelay = value; } }

        [DataMember]
        public Symbol<Int32> ErrorMax { get { return _errorMax; } set { _errorMax = value; } }

        [DataMember]
        public Symbol<Int32> Offset1 { get { return _offset1; } set { _offset1 = value; } }

        [DataMember]
        public Symbol<Int32> OperatingAngle { get { return _operatingAngle; } set { _operatingAngle = value; } }

        [DataMember]
        public Symbol<Int32> PGain { get { return _PGain; } set { _PGain = value; } }

        [DataMember]
        public Symbol<Int32> IGain { get { return _IGain; } set { _IGain = value; } }

        [DataMember]
        public Symbol<Int32> DGain { get { return _DGain; } set { _DGain = value; } }

        [DataMember]
        public Symbol<Int32> SpeedLimit { get { return _SpeedLimit; } set { _SpeedLimit = value; } }

        [DataMember]
        public Symbol<Int32> TorqueLimit { get { return _TorqueLimit; } set { _TorqueLimit = value; } }

        [DataMember]
        public Symbol<Int32> OverCurrentTh { get { return _OverCurrentTh; } set { _OverCurrentTh = value; } }

    }
}
