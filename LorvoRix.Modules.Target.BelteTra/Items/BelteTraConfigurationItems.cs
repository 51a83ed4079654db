/*
 * Defines data-contract configuration items, each exposing its values as Symbol objects. Four
 * classes wrap a list of sub-items and expose every symbol inside them; the other three hold a
 * fixed set of typed symbols. Every class follows the same cycle. The constructor sets Name and,
 * for list wrappers, an empty list. An OnDeserializing hook rebuilds default symbols through
 * Configuration.DeviceSetup, flags each one IsUnsafe and clears SymbolFuncList. InitFuncList then
 * rebuilds SymbolFuncList, putting this class's accessor delegates after the entries added by
 * base.InitFuncList.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism;
using System.Runtime.Serialization;
using LorvoRix.Common;
using Microsoft.Practices.Prism.Events;
using Unity;
using LorvoRix.Modules.WPFMessageBox;
namespace LorvoRix.Modules.Target.BelteTra.Items
{
    /// <summary>
    /// Exposes the symbols of a list of CurveBoostLimitItem entries as if they belonged to this
    /// item, so code walking SymbolFuncList reaches each nested symbol.
    /// </summary>
    [DataContract]
    public class CurveBoostLimitListItem : Item
    {
        /// <summary>
        /// Backing list for CurveBoostLimitListItems. The constructor and OnDeserializing both
        /// create it, so it starts out non-null. The public setter can still replace it with null.
        /// </summary>
        private List<CurveBoostLimitItem> _curveBoostLimitListItems;

        /// <summary>
        /// Runs before the serializer assigns any data member. The data contract serializer does
        /// not call the constructor, so every field that the constructor would set up has to be
        /// prepared here.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            // Recreated here because the constructor is bypassed; otherwise the setup call below
            // would see a null list.
            _curveBoostLimitListItems = new List<CurveBoostLimitItem>();

            // Lets the device setup code fill this item with its default structure before
            // serialized values are applied on top.
            Configuration.DeviceSetup.setupCurveBoostLimitList(this);
            // Marks every symbol the item currently enumerates, which here means the ones just
            // created by setup. Any symbol assigned later by deserialization is not touched by
            // this loop.
            foreach(Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // Drops any delegate list built during setup. InitFuncList has to run again before
            // SymbolFuncList is used.
            SymbolFuncList = null;
        }

        /// <summary>
        /// Ordinary creation path: starts with an empty list and a fixed Name. Deserialized
        /// instances never pass through here.
        /// </summary>
        public CurveBoostLimitListItem():base()
        {
            _curveBoostLimitListItems = new List<CurveBoostLimitItem>();

            this.Name = "CurveBoostLimitListItem";
            
        }

        /// <summary>
        /// Appends one delegate per symbol of every nested item, after whatever base.InitFuncList
        /// adds. For example, two nested items with three symbols each add six delegates. The Add
        /// calls depend on base.InitFuncList leaving SymbolFuncList non-null.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            // The list can be null if a caller or serialized data set it so. In that case only the
            // base entries are present.
            if (CurveBoostLimitListItems != null)
            {
                foreach (CurveBoostLimitItem i in CurveBoostLimitListItems)
                {
                    foreach (Symbol symbol in i)
                    {
                        // Each delegate returns the symbol object found during this pass. If the
                        // list or its items are replaced later, the delegates keep returning the
                        // old symbols until InitFuncList runs again.
                        SymbolFuncList.Add(() => symbol);
                    }
                }

            }
        }

        /// <summary>
        /// Serialized under the property name. Renaming the property would stop existing serialized
        /// data from filling it.
        /// </summary>
        [DataMember]
        public List<CurveBoostLimitItem> CurveBoostLimitListItems
        {
            get { return _curveBoostLimitListItems; }
            set { _curveBoostLimitListItems = value; }
        }

    }

    /// <summary>
    /// Same list-wrapper pattern as CurveBoostLimitListItem, applied to BoostAnalogInItem entries.
    /// </summary>
    [DataContract]
    public class BoostAnalogInListItem : Item
    {
        private List<BoostAnalogInItem> _boostAnalogInListItems;

        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            _boostAnalogInListItems = new List<BoostAnalogInItem>();

            // Builds the default contents through the setup routine specific to this list before
            // flagging the symbols.
            Configuration.DeviceSetup.setupBoostAnalogInList(this);

            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // Cleared so the delegate list is rebuilt from the deserialized state on the next
            // InitFuncList.
            SymbolFuncList = null;
        }

        public BoostAnalogInListItem()
            : base()
        {
            _boostAnalogInListItems = new List<BoostAnalogInItem>();

            this.Name = "BoostAnalogInListItem";

        }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // A null list leaves only the base entries in SymbolFuncList.
            if( BoostAnalogInListItems != null )
            {
                foreach( BoostAnalogInItem i in BoostAnalogInListItems )
                {
                    foreach( Symbol symbol in i )
                    {
                        // Captures the symbol instance itself, so the entry stays tied to the list
                        // contents at the time of this call.
                        SymbolFuncList.Add( () => symbol );
                    }
                }

            }
        }

        [DataMember]
        public List<BoostAnalogInItem> BoostAnalogInListItems
        {
            get { return _boostAnalogInListItems; }
            set { _boostAnalogInListItems = value; }
        }

    }

    /// <summary>
    /// List wrapper for CurveFuelLimitItem entries; its construction, deserialization and delegate
    /// rebuild match the other list items.
    /// </summary>
    [DataContract]
    public class CurveFuelLimitListItem : Item
    {
        private List<CurveFuelLimitItem> _curveFuelLimitListItems;

        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            _curveFuelLimitListItems = new List<CurveFuelLimitItem>();

            // Device setup fills this item's defaults before serialized members are applied.
            Configuration.DeviceSetup.setupCurveFuelLimitList(this);
            foreach( Symbol symbol in this )
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }

        public CurveFuelLimitListItem()
            : base()
        {
            _curveFuelLimitListItems = new List<CurveFuelLimitItem>();

            this.Name = "CurveFuelLimitListItem";

        }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Skips the nested walk when the list has been set to null.
            if (CurveFuelLimitListItems != null)
            {
                foreach (CurveFuelLimitItem i in CurveFuelLimitListItems)
                {
                    foreach (Symbol symbol in i)
                    {
                        SymbolFuncList.Add(() => symbol);
                    }
                }

            }
        }

        [DataMember]
        public List<CurveFuelLimitItem> CurveFuelLimitListItems
        {
            get { return _curveFuelLimitListItems; }
            set { _curveFuelLimitListItems = value; }
        }

    }

    /// <summary>
    /// List wrapper for FuelLimitEngSpeedItem entries. Its property, unlike the other wrappers', is
    /// named FuelLimitEngSpeedItems without "List", and that name is also the serialized member
    /// name.
    /// </summary>
    [DataContract]
    public class FuelLimitEngSpeedListItem : Item
    {
        private List<FuelLimitEngSpeedItem> _fuelLimitEngSpeedItems;

        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            _fuelLimitEngSpeedItems = new List<FuelLimitEngSpeedItem>();

            // Defaults come from the setup routine for this list type.
            Configuration.DeviceSetup.setupFuelLimitEngSpeedList(this);
            foreach( Symbol symbol in this )
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }

        public FuelLimitEngSpeedListItem()
            : base()
        {
            _fuelLimitEngSpeedItems = new List<FuelLimitEngSpeedItem>();

            this.Name = "FuelLimitEngSpeedListItem";

        }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Guards against a null list, as in the other wrappers.
            if (FuelLimitEngSpeedItems != null)
            {
                foreach (FuelLimitEngSpeedItem i in FuelLimitEngSpeedItems)
                {
                    foreach (Symbol symbol in i)
                    {
                        SymbolFuncList.Add(() => symbol);
                    }
                }

            }
        }

        /// <summary>
        /// The serialized element name follows this property name.
        /// </summary>
        [DataMember]
        public List<FuelLimitEngSpeedItem> FuelLimitEngSpeedItems
        {
            get { return _fuelLimitEngSpeedItems; }
            set { _fuelLimitEngSpeedItems = value; }
        }

    }

    /// <summary>
    /// Holds the typed symbols for the modifier settings: droop, bias mode, raise and lower inputs
    /// and rates, set point band and range limits, maximum analogue rate and remote set point
    /// bounds.
    /// </summary>
    [DataContract]
    [KnownType( typeof( ModifiersItem ) )]
    public class ModifiersItem : Item
    {
        /// <summary>
        /// None of these fields is assigned by the constructor. A newly constructed item holds null
        /// here until the setup code or deserialization supplies symbols.
        /// </summary>
        Symbol<byte> _droopMode;
        Symbol<byte> _droopIsochInput;
        Symbol<float> _droop;
        Symbol<float> _noLoad;
        Symbol<float> _fullLoad;
        Symbol<ushort> _biasMode;
        Symbol<ushort> _speedBiasLimitMode;

        Symbol<byte> _raiseInput;
        Symbol<byte> _lowerInput;
        Symbol<float> _lowerRate;
        Symbol<float> _raiseRate;
        Symbol<ushort> _speedSetPointBandLimit;
        Symbol<ushort> _speedSetPointRangeHigh;
        Symbol<ushort> _speedSetPointRangeLow;
        Symbol<float> _maxAnalogueRate;
        Symbol<ushort> _remoteSpeedSetpointMin;
        Symbol<ushort> _remoteSpeedSetpointMax;

        /// <summary>
        /// Lets the setup routine create every modifier symbol before deserialization, then flags
        /// all of them IsUnsafe.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            Configuration.DeviceSetup.setupModifiersSymbols( this );
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // Forces a rebuild through InitFuncList, since the delegate list is not reset by
            // anything else here.
            SymbolFuncList = null;
        }

        /// <summary>
        /// Each delegate reads its property when invoked, not when added, so a symbol replaced
        /// through a setter is still reached. The order of entries follows these Add calls:
        /// DroopIsochInput comes after FullLoad, not in field order.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(()=>DroopMode);
            SymbolFuncList.Add( () => Droop );
            SymbolFuncList.Add( () => NoLoad );
            SymbolFuncList.Add( () => FullLoad );
            SymbolFuncList.Add( () => DroopIsochInput );

            SymbolFuncList.Add( () => BiasMode );
            SymbolFuncList.Add( () => SpeedBiasLimitMode );
            
            SymbolFuncList.Add( () => RaiseInput );
            SymbolFuncList.Add( () => LowerInput );
            SymbolFuncList.Add( () => LowerRate );
            SymbolFuncList.Add( () => RaiseRate );

            SymbolFuncList.Add( () => SpeedSetPointBandLimit );
            SymbolFuncList.Add( () => SpeedSetPointRangeHigh );
            SymbolFuncList.Add( () => SpeedSetPointRangeLow );
            SymbolFuncList.Add( () => MaxAnalogueRate );
            SymbolFuncList.Add( () => RemoteSpeedSetpointMin );
            SymbolFuncList.Add( () => RemoteSpeedSetpointMax );
        }

        /// <summary>
        /// Only sets Name; the symbol fields stay null on this path.
        /// </summary>
        public ModifiersItem()
            : base()
        {
            this.Name = "ModifiersItem";

        }

        /// <summary>
        /// Each symbol property is a data member, so deserialization replaces the symbol object
        /// itself rather than writing a value into the existing one.
        /// </summary>
        [DataMember]
        public Symbol<ushort> BiasMode
        {
            get { return _biasMode; }
            set { _biasMode = value; } 
        }

        [DataMember]
        public Symbol<ushort> SpeedBiasLimitMode
        {
            get { return _speedBiasLimitMode; }
            set { _speedBiasLimitMode = value; }
        }

        [DataMember]
        public Symbol<ushort> SpeedSetPointBandLimit
        {
            get { return _speedSetPointBandLimit; }
            set { _speedSetPointBandLimit = value; }
        }

        [DataMember]
        public Symbol<ushort> SpeedSetPointRangeHigh
        {
            get { return _speedSetPointRangeHigh; }
            set { _speedSetPointRangeHigh = value; }
        }

        [DataMember]
        public Symbol<ushort> SpeedSetPointRangeLow
        {
            get { return _speedSetPointRangeLow; }
            set { _speedSetPointRangeLow = value; }
        }

        [DataMember]
        public Symbol<ushort> RemoteSpeedSetpointMin
        {
            get { return _remoteSpeedSetpointMin; }
            set { _remoteSpeedSetpointMin = value; }
        }

        [DataMember]
        public Symbol<ushort> RemoteSpeedSetpointMax
        {
            get { return _remoteSpeedSetpointMax; }
            set { _remoteSpeedSetpointMax = value; }
        }

        [DataMember]
        public Symbol<byte> LowerInput
        {
            get { return _lowerInput; }
            set { _lowerInput = value; }
        }

        [DataMember]
        public Symbol<byte> RaiseInput
        {
            get { return _raiseInput; }
            set { _raiseInput = value; }
        }

        [DataMember]
        public Symbol<float> LowerRate
        {
            get { return _lowerRate; }
            set { _lowerRate = value; }
        }

        [DataMember]
        public Symbol<float> RaiseRate
        {
            get { return _raiseRate; }
            set { _raiseRate = value; }
        }

        [DataMember]
        public Symbol<float> MaxAnalogueRate
        {
            get { return _maxAnalogueRate; }
            set { _maxAnalogueRate = value; }
        }


        [DataMember]
        public Symbol<float> Droop
        {
            get { return _droop; }
            set { _droop = value; }
        }
        [DataMember]
        public Symbol<float> NoLoad
        {
            get { return _noLoad; }
            set { _noLoad = value; }
        }
        [DataMember]
        public Symbol<float> FullLoad
        {
            get { return _fullLoad; }
            set { _fullLoad = value; }
        }
        [DataMember]
        public Symbol<byte> DroopMode
        {
            get { return _droopMode; }
            set { _droopMode = value; }
        }
        [DataMember]
        public Symbol<byte> DroopIsochInput
        {
            get { return _droopIsochInput; }
            set { _droopIsochInput = value; }
        }
    }

    /// <summary>
    /// Holds the speed-input settings: tooth counts, engine cycle type, cylinder count, crank
    /// missing-teeth count and tolerance, and a low-pass filter value for the speed input.
    /// </summary>
    [DataContract]
    [KnownType( typeof( MpuItem ) )]
    public class MpuItem : Item
    {
        /// <summary>
        /// Unassigned until setup or deserialization, as in ModifiersItem.
        /// </summary>
        Symbol<ushort> _noOfTeeth;
        Symbol<byte> _engineCycleType;
        Symbol<byte> _noOfCyls;
        Symbol<ushort> _noOfGearTeethAvg;
        Symbol<ushort> _crankNumMissing;
        Symbol<ushort> _crankTolerance;
        Symbol<float> _speedInputLowPassFilter;

        /// <summary>
        /// Setup creates the speed-input symbols first, so the IsUnsafe loop has symbols to flag.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            Configuration.DeviceSetup.setupMpuSymbols( this );
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }

        /// <summary>
        /// Adds seven property-reading delegates after the base entries, in the order written.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add( () => NoOfTeeth);
            SymbolFuncList.Add( () => EngineCycleType );
            SymbolFuncList.Add( () => NoOfCyls );
            SymbolFuncList.Add( () => NoOfGearTeethAvg );
            SymbolFuncList.Add( () => CrankNumMissing );
            SymbolFuncList.Add( () => CrankTolerance );
            SymbolFuncList.Add( () => SpeedInputLowPassFilter );
        }

        /// <summary>
        /// Sets Name only; the symbols come from setup or serialized data.
        /// </summary>
        public MpuItem()
            : base()
        {
            this.Name = "MpuItem";
        }

        /// <summary>
        /// Replaced as a whole symbol object when deserialized.
        /// </summary>
        [DataMember]
        public Symbol<ushort> NoOfTeeth
        {
            get { return _noOfTeeth; }
            set { _noOfTeeth = value; } 
        }

        [DataMember]
        public Symbol<byte> EngineCycleType
        {
            get { return _engineCycleType; }
            set { _engineCycleType = value; }
        }

        [DataMember]
        public Symbol<byte> NoOfCyls
        {
            get { return _noOfCyls; }
            set { _noOfCyls = value; }
        }

        [DataMember]
        public Symbol<ushort> NoOfGearTeethAvg
        {
            get { return _noOfGearTeethAvg; }
            set { _noOfGearTeethAvg = value; }
        }

        [DataMember]
        public Symbol<ushort> CrankNumMissing
        {
            get { return _crankNumMissing; }
            set { _crankNumMissing = value; }
        }

        [DataMember]
        public Symbol<ushort> CrankTolerance
        {
            get { return _crankTolerance; }
            set { _crankTolerance = value; }
        }

        [DataMember]
        public Symbol<float> SpeedInputLowPassFilter
        {
            get { return _speedInputLowPassFilter; }
            set { _speedInputLowPassFilter = value; }
        }

    }

    /// <summary>
    /// Holds the speed set point settings: set point mode, rated and idle set points, acceleration
    /// and deceleration ramp rates, ramp-to-idle settings and the two alternative rated set points
    /// with their selector input.
    /// </summary>
    [DataContract]
    [KnownType( typeof( SetPointItem ) )]
    public class SetPointItem : Item
    {
        /// <summary>
        /// Left null by the constructor and filled by setup or deserialization.
        /// </summary>
        Symbol<ushort> _speedSpMode;
        Symbol<ushort> _ratedSetPoint;
        Symbol<float> _accRampRate;
        Symbol<float> _decRampRate;

        Symbol<byte> _idleRatedInput;
        Symbol<byte> _rampToIdle;
        Symbol<ushort> _idleSetPoint;
        Symbol<float> _rampToIdleRate;
        Symbol<ushort> _rated1Setpoint;
        Symbol<ushort> _rated2Setpoint;
        Symbol<byte> _rated1_2Input;

        /// <summary>
        /// Rebuilds default set point symbols through device setup, flags them and clears the
        /// delegate list, the same order as the other items.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing( StreamingContext context )
        {
            Configuration.DeviceSetup.setupSetPointSymbols( this );
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }

        /// <summary>
        /// Entry order differs from field order: RampToIdleRate precedes IdleSetPoint, and
        /// Rated1_2Input precedes the two rated set points.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add( () => SpeedSpMode);
            SymbolFuncList.Add( () => RatedSetPoint );
            SymbolFuncList.Add( () => AccRampRate );
            SymbolFuncList.Add( () => DecRampRate );

            SymbolFuncList.Add( () => IdleRatedInput );
            SymbolFuncList.Add( () => RampToIdle );
            SymbolFuncList.Add( () => RampToIdleRate );
            SymbolFuncList.Add( () => IdleSetPoint );
            SymbolFuncList.Add( () => Rated1_2Input );
            SymbolFuncList.Add( () => Rated1Setpoint );
            SymbolFuncList.Add( () => Rated2Setpoint );
        }

        /// <summary>
        /// Names the item; no symbols are created here.
        /// </summary>
        public SetPointItem()
            : base()
        {
            this.Name = "SetPointItem";   
        }

        /// <summary>
        /// Serialized by property name, like every other member in this class.
        /// </summary>
        [DataMember]
        public Symbol<ushort> Rated1Setpoint
        {
            get { return _rated1Setpoint; }
            set { _rated1Setpoint = value; }
        }

        [DataMember]
        public Symbol<ushort> Rated2Setpoint
        {
            get { return _rated2Setpoint; }
            set { _rated2Setpoint = value; }
        }

        [DataMember]
        public Symbol<byte> Rated1_2Input
        {
            get { return _rated1_2Input; }
            set { _rated1_2Input = value; }
        }

        [DataMember]
        public Symbol<byte> IdleRatedInput
        {
            get { return _idleRatedInput; }
            set { _idleRatedInput = value; }
        }

        [DataMember]
        public Symbol<byte> RampToIdle
        {
            get { return _rampToIdle; }
            set { _rampToIdle = value; }
        }

        [DataMember]
        public Symbol<ushort> SpeedSpMode
        {
            get { return _speedSpMode; }
            set { _speedSpMode = value; } 
        }

        [DataMember]
        public Symbol<ushort> RatedSetPoint
        {
            get { return _ratedSetPoint; }
            set { _ratedSetPoint = value; }
        }

        [DataMember]
        public Symbol<float> AccRampRate
        {
            get { return _accRampRate; }
            set { _accRampRate = value; }
        }

        [DataMember]
        public Symbol<float> DecRampRate
        {
            get { return _decRampRate; }
            set { _decRampRate = value; }
        }

        [DataMember]
        public Symbol<float> RampToIdleRate
        {
            get { return _rampToIdleRate; }
            set { _rampToIdleRate = value; }
        }

        [DataMember]
        public Symbol<ushort> IdleSetPoint
        {
            get { return _idleSetPoint; }
            set { _idleSetPoint = value; }
        }
    }
}
