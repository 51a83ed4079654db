/*
 * Holds one serializable group of 31 symbols, 29 byte and two float, each behind a [DataMember]
 * property that DataContractSerializer reads and writes. InitFuncList appends one accessor lambda
 * per symbol to SymbolFuncList, after the base entries and in a fixed order. When a stored copy is
 * read, OnDeserializing runs before any member is assigned. It has
 * DeviceSetup.setupDiscreteIOSymbols prepare the instance, flags every symbol the item then
 * enumerates as unsafe, and clears SymbolFuncList. The serializer then assigns the stored symbols
 * through the property setters.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    /// <summary>
    /// Registers this class as a known type with the data contract serializer, alongside the
    /// [DataContract] that limits serialization to the [DataMember] properties.
    /// </summary>
    [KnownType(typeof(DiscreteIOItem))]
    [DataContract]
    public class DiscreteIOItem : Common.Item
    {
        /// <summary>
        /// Backing fields for the properties below; the constructor assigns none of them, so on a
        /// new instance each one is null until it is assigned through its property.
        /// </summary>
        private Symbol<byte> _digIn1Polarity;
        private Symbol<byte> _digIn2Polarity;
        private Symbol<byte> _digIn3Polarity;
        private Symbol<byte> _digIn4Polarity;
        private Symbol<byte> _digIn5Polarity;
        private Symbol<byte> _digIn1Switch;
        private Symbol<byte> _digIn2Switch;
        private Symbol<byte> _digIn3Switch;
        private Symbol<byte> _digIn4Switch;
        private Symbol<byte> _digIn5Switch;
        private Symbol<byte> _digOutMode;
        private Symbol<byte> _digOutPosLogic;
        /// <summary>
        /// OnSpeed and OffSpeed are the only float symbols in this class; every other field is
        /// Symbol&lt;byte&gt;.
        /// </summary>
        private Symbol<float> _onSpeed;
        private Symbol<float> _offSpeed;
        private Symbol<byte> _powerUpReset;
        private Symbol<byte> _watchdogReset;
        private Symbol<byte> _analogInpHigh;
        private Symbol<byte> _analogInpLow;
        private Symbol<byte> _supplyVoltageHigh;
        private Symbol<byte> _supplyVoltageLow;
        private Symbol<byte> _ecuTempHigh;
        private Symbol<byte> _ecuTempLow;
        private Symbol<byte> _posSensError;
        private Symbol<byte> _posError;
        private Symbol<byte> _alarm;
        private Symbol<byte> _shutdown;
        private Symbol<byte> _speedSensorFailed;
        private Symbol<byte> _overspeed;
        private Symbol<byte> _govSpeedHigh;
        private Symbol<byte> _govSpeedLow;
        private Symbol<byte> _maxStartTimeFlt;

        /// <summary>
        /// The [OnDeserializing] attribute makes the serializer call this before any data member is
        /// read. DataContractSerializer does not run constructors, so this is the only setup a
        /// deserialized instance receives before its members are assigned.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Runs before the loop, so the unsafe flags below reach whatever symbols this call
            // leaves on the item.
            DeviceSetup.setupDiscreteIOSymbols(this);
            // Marks each symbol the item enumerates at this point as unsafe.
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // Clears the accessor list; the Add calls in InitFuncList then depend on
            // base.InitFuncList providing a non-null list before they run.
            SymbolFuncList = null;
        }

        /// <summary>
        /// Appends after the base entries, so the list holds the base accessors followed by these
        /// 31 in exactly this order, which follows the field declarations rather than the property
        /// declarations below. Each lambda reads its property when invoked, not when added, so a
        /// symbol replaced through a setter after registration is still the one returned.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => { return DigIn1Polarity; });
            SymbolFuncList.Add(() => { return DigIn2Polarity; });
            SymbolFuncList.Add(() => { return DigIn3Polarity; });
            SymbolFuncList.Add(() => { return DigIn4Polarity; });
            SymbolFuncList.Add(() => { return DigIn5Polarity; });
            SymbolFuncList.Add(() => { return DigIn1Switch; });
            SymbolFuncList.Add(() => { return DigIn2Switch; });
            SymbolFuncList.Add(() => { return DigIn3Switch; });
            SymbolFuncList.Add(() => { return DigIn4Switch; });
            SymbolFuncList.Add(() => { return DigIn5Switch; });
            SymbolFuncList.Add(() => { return DigOutMode; });
            SymbolFuncList.Add(() => { return DigOutPosLogic; });
            SymbolFuncList.Add(() => { return OnSpeed; });
            SymbolFuncList.Add(() => { return OffSpeed; });
            SymbolFuncList.Add(() => { return PowerUpReset; });
            SymbolFuncList.Add(() => { return WatchdogReset; });
            SymbolFuncList.Add(() => { return AnalogInpHigh; });
            SymbolFuncList.Add(() => { return AnalogInpLow; });
            SymbolFuncList.Add(() => { return SupplyVoltageHigh; });
            SymbolFuncList.Add(() => { return SupplyVoltageLow; });
            SymbolFuncList.Add(() => { return EcuTempHigh; });
            SymbolFuncList.Add(() => { return EcuTempLow; });
            SymbolFuncList.Add(() => { return PosSensError; });
            SymbolFuncList.Add(() => { return PosError; });
            SymbolFuncList.Add(() => { return Alarm; });
            SymbolFuncList.Add(() => { return Shutdown; });
            SymbolFuncList.Add(() => { return SpeedSensorFailed; });
            SymbolFuncList.Add(() => { return Overspeed; });
            SymbolFuncList.Add(() => { return GovSpeedHigh; });
            SymbolFuncList.Add(() => { return GovSpeedLow; });
            SymbolFuncList.Add(() => { return MaxStartTimeFlt; });
        }

        /// <summary>
        /// Sets only Name. The serializer skips this constructor when reading, so Name is not set
        /// here for deserialized instances.
        /// </summary>
        public DiscreteIOItem() : base() { this.Name = "DiscreteIOItem"; }


        /// <summary>
        /// These [DataMember] attributes carry no Order, so DataContractSerializer writes the
        /// members alphabetically by name after the inherited ones, not in this declaration order.
        /// </summary>
        [DataMember]
        public Symbol<byte> WatchdogReset { get { return _watchdogReset; } set { _watchdogReset = value; } }
        [DataMember]
        public Symbol<byte> AnalogInpHigh { get { return _analogInpHigh; } set { _analogInpHigh = value; } }
        [DataMember]
        public Symbol<byte> AnalogInpLow { get { return _analogInpLow; } set { _analogInpLow = value; } }
        [DataMember]
        public Symbol<byte> SupplyVoltageHigh { get { return _supplyVoltageHigh; } set { _supplyVoltageHigh = value; } }
        [DataMember]
        public Symbol<byte> SupplyVoltageLow { get { return _supplyVoltageLow; } set { _supplyVoltageLow = value; } }
        [DataMember]
        public Symbol<byte> EcuTempHigh { get { return _ecuTempHigh; } set { _ecuTempHigh = value; } }
        [DataMember]
        public Symbol<byte> EcuTempLow { get { return _ecuTempLow; } set { _ecuTempLow = value; } }
        [DataMember]
        public Symbol<byte> PosSensError { get { return _posSensError; } set { _posSensError = value; } }
        [DataMember]
        public Symbol<byte> PosError { get { return _posError; } set { _posError = value; } }
        [DataMember]
        public Symbol<byte> Alarm { get { return _alarm; } set { _alarm = value; } }
        [DataMember]
        public Symbol<byte> Shutdown { get { return _shutdown; } set { _shutdown = value; } }
        [DataMember]
        public Symbol<byte> SpeedSensorFailed { get { return _speedSensorFailed; } set { _speedSensorFailed = value; } }
        [DataMember]
        public Symbol<byte> Overspeed { get { return _overspeed; } set { _overspeed = value; } }
        [DataMember]
        public Symbol<byte> GovSpeedHigh { get { return _govSpeedHigh; } set { _govSpeedHigh = value; } }
        [DataMember]
        public Symbol<byte> GovSpeedLow { get { return _govSpeedLow; } set { _govSpeedLow = value; } }
        [DataMember]
        public Symbol<byte> MaxStartTimeFlt { get { return _maxStartTimeFlt; } set { _maxStartTimeFlt = value; } }

        [DataMember]
        public Symbol<byte> PowerUpReset { get { return _powerUpReset; } set { _powerUpReset = value; } }
        /// <summary>
        /// Float-typed, unlike the byte symbols around it, so any replacement assigned here must be
        /// a Symbol&lt;float&gt;.
        /// </summary>
        [DataMember]
        public Symbol<float> OnSpeed { get { return _onSpeed; } set { _onSpeed = value; } }
        [DataMember]
        public Symbol<float> OffSpeed { get { return _offSpeed; } set { _offSpeed = value; } }

        [DataMember]
        public Symbol<byte> DigOutPosLogic { get { return _digOutPosLogic; } set { _digOutPosLogic = value; } }
        [DataMember]
        public Symbol<byte> DigOutMode { get { return _digOutMode; } set { _digOutMode = value; } }

        [DataMember]
        public Symbol<byte> DigIn1Switch { get { return _digIn1Switch; } set { _digIn1Switch = value; } }
        [DataMember]
        public Symbol<byte> DigIn2Switch { get { return _digIn2Switch; } set { _digIn2Switch = value; } }
        [DataMember]
        public Symbol<byte> DigIn3Switch { get { return _digIn3Switch; } set { _digIn3Switch = value; } }
        [DataMember]
        public Symbol<byte> DigIn4Switch { get { return _digIn4Switch; } set { _digIn4Switch = value; } }
        [DataMember]
        public Symbol<byte> DigIn5Switch { get { return _digIn5Switch; } set { _digIn5Switch = value; } }

        /// <summary>
        /// The polarity properties close the class, yet they are the first five accessors that
        /// InitFuncList registers after the base entries.
        /// </summary>
        [DataMember]
        public Symbol<byte> DigIn1Polarity { get { return _digIn1Polarity; } set { _digIn1Polarity = value; } }
        [DataMember]
        public Symbol<byte> DigIn2Polarity { get { return _digIn2Polarity; } set { _digIn2Polarity = value; } }
        [DataMember]
        public Symbol<byte> DigIn3Polarity { get { return _digIn3Polarity; } set { _digIn3Polarity = value; } }
        [DataMember]
        public Symbol<byte> DigIn4Polarity { get { return _digIn4Polarity; } set { _digIn4Polarity = value; } }
        [DataMember]
        public Symbol<byte> DigIn5Polarity { get { return _digIn5Polarity; } set { _digIn5Polarity = value; } }
    }
}
