/*
 * Holds one device configuration as a data contract. Each setting is a Symbol<int>, Symbol<float>
 * or Symbol<byte> behind a plain get/set property, and the DataMember attribute on that property
 * decides what the data contract serializer writes and reads. No code in this class creates a
 * Symbol; the constructor only sets Name. During deserialization, OnDeserializing passes the
 * not-yet-filled object to Configuration.DeviceSetup.setupConfigSymbols, marks every symbol the
 * item enumerates as unsafe, and clears SymbolFuncList, all before the stream's member values are
 * assigned. InitFuncList appends one accessor delegate per listed property to the base class's
 * SymbolFuncList, in an order of its own.
 */
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Reflection;

using LorvoRix.Common;

using LorvoRix.Modules.Communication.MfcCanCcp;

namespace LorvoRix.Modules.Target.GallaVan.Items {
	/// <summary>
	/// KnownType registers this class with the data contract serializer as a type it may meet when
	/// reading an Item graph. DataContract switches the class to opt-in serialization: only members
	/// carrying DataMember are written or read. The backing fields have no attribute, so the
	/// properties alone carry the data.
	/// </summary>
	[KnownType(typeof(GallaVanConfigurationItem))]
	[DataContract]
	public class GallaVanConfigurationItem : Item {
		/// <summary>
		/// Every setting below follows one pattern: a private Symbol field and a public property
		/// with the same name minus the underscore. The getter and setter pass the reference
		/// through unchanged. They do no validation, no conversion and no change notification. A
		/// caller can therefore store null, or share one Symbol object between two properties, and
		/// nothing here will notice.
		/// </summary>
		Symbol<int> _EndOfAdmEnable;
		/// <summary>
		/// With no Name given, the DataMember element name is the property name. Renaming a
		/// property here therefore changes the serialized format, and configurations written before
		/// the rename no longer fill the renamed member when read back. The type argument of each
		/// Symbol is also part of what the serializer expects to find.
		/// </summary>
		[DataMember]
		public Symbol<int> EndOfAdmEnable {
			get { return _EndOfAdmEnable; }
			// Assigning here replaces the whole Symbol object rather than its value. Delegates
			// built by InitFuncList read the property each time they run, so they see the new
			// object.
			set { _EndOfAdmEnable = value; }
		}
		
		/// <summary>
		/// FunctionMode and EngineType are whole-number settings, stored as Symbol&lt;int&gt; like
		/// most settings in this class.
		/// </summary>
		Symbol<int> _FunctionMode;
		[DataMember]
		public Symbol<int> FunctionMode {
			get { return _FunctionMode; }
			set { _FunctionMode = value; }
		}
		
		Symbol<int> _EngineType;
		[DataMember]
		public Symbol<int> EngineType {
			get { return _EngineType; }
			set { _EngineType = value; }
		}
		
		/// <summary>
		/// CrankInjDur is one of the few early settings typed Symbol&lt;float&gt;. Its int-typed
		/// neighbours, such as InjDurMax and InjDurMin, do not share its type, so code that copies
		/// values between them has to convert explicitly.
		/// </summary>
		Symbol<float> _CrankInjDur;
		[DataMember]
		public Symbol<float> CrankInjDur {
			get { return _CrankInjDur; }
			set { _CrankInjDur = value; }
		}
		
		/// <summary>
		/// InjStartBTdc and the following InjStartBBTdc are a pair of Symbol&lt;int&gt; settings.
		/// Each is a DataMember and so travels with every serialized configuration.
		/// </summary>
		Symbol<int> _injStartBTdc;
		[DataMember]
		public Symbol<int> InjStartBTdc {
			get { return _injStartBTdc; }
			set { _injStartBTdc = value; }
		}
		
		Symbol<int> _injStartBBTdc;
		[DataMember]
		public Symbol<int> InjStartBBTdc {
			get { return _injStartBBTdc; }
			set { _injStartBBTdc = value; }
		}
		
		/// <summary>
		/// EspdSpMax, EspdSpMin and EspdSpVia420 form a group of three Symbol&lt;int&gt; settings.
		/// InitFuncList adds them in this same order.
		/// </summary>
		Symbol<int> _EspdSpMax;
		[DataMember]
		public Symbol<int> EspdSpMax {
			get { return _EspdSpMax; }
			set { _EspdSpMax = value; }
		}
		
		Symbol<int> _EspdSpMin;
		[DataMember]
		public Symbol<int> EspdSpMin {
			get { return _EspdSpMin; }
			set { _EspdSpMin = value; }
		}
		
		Symbol<int> _EspdSpVia420;
		[DataMember]
		public Symbol<int> EspdSpVia420 {
			get { return _EspdSpVia420; }
			set { _EspdSpVia420 = value; }
		}
		
		/// <summary>
		/// InjDurMax and InjDurMin are int-typed, unlike CrankInjDur above. A second int pair with
		/// a B suffix, InjDurMaxB and InjDurMinB, is declared further down.
		/// </summary>
		Symbol<int> _InjDurMax;
		[DataMember]
		public Symbol<int> InjDurMax {
			get { return _InjDurMax; }
			set { _InjDurMax = value; }
		}
		
		Symbol<int> _InjDurMin;
		[DataMember]
		public Symbol<int> InjDurMin {
			get { return _InjDurMin; }
			set { _InjDurMin = value; }
		}
		
		/// <summary>
		/// Disable420 is stored as Symbol&lt;int&gt;, not as a boolean. Any int value can be
		/// assigned, and nothing in this class limits it to zero or one.
		/// </summary>
		Symbol<int> _Disable420;
		[DataMember]
		public Symbol<int> Disable420 {
			get { return _Disable420; }
			set { _Disable420 = value; }
		}
		
		/// <summary>
		/// MapFuelDur has a B-suffixed counterpart, MapFuelDurB, of the same int type. InitFuncList
		/// places the two far apart, each at the end of its own group.
		/// </summary>
		Symbol<int> _MapFuelDur;
		[DataMember]
		public Symbol<int> MapFuelDur {
			get { return _MapFuelDur; }
			set { _MapFuelDur = value; }
		}
		
		/// <summary>
		/// BoostCtrlCmd is a single Symbol&lt;int&gt;. It has no B-suffixed counterpart among the
		/// declarations.
		/// </summary>
		Symbol<int> _BoostCtrlCmd;
		[DataMember]
		public Symbol<int> BoostCtrlCmd {
			get { return _BoostCtrlCmd; }
			set { _BoostCtrlCmd = value; }
		}
		
		/// <summary>
		/// BoostDuration, MinPullInCurrent, MinHoldCurrent, MaxPullInCurrent, MaxHoldCurrent and
		/// PullInTime are six Symbol&lt;int&gt; settings. They are mirrored one for one, in the
		/// same order and with the same types, by the B-suffixed group that follows. Nothing here
		/// checks that a Min value stays below its Max value.
		/// </summary>
		Symbol<int> _BoostDuration;
		[DataMember]
		public Symbol<int> BoostDuration {
			get { return _BoostDuration; }
			set { _BoostDuration = value; }
		}
		
		Symbol<int> _MinPullInCurrent;
		[DataMember]
		public Symbol<int> MinPullInCurrent {
			get { return _MinPullInCurrent; }
			set { _MinPullInCurrent = value; }
		}
		
		Symbol<int> _MinHoldCurrent;
		[DataMember]
		public Symbol<int> MinHoldCurrent {
			get { return _MinHoldCurrent; }
			set { _MinHoldCurrent = value; }
		}
		
		Symbol<int> _MaxPullInCurrent;
		[DataMember]
		public Symbol<int> MaxPullInCurrent {
			get { return _MaxPullInCurrent; }
			set { _MaxPullInCurrent = value; }
		}
		
		Symbol<int> _MaxHoldCurrent;
		[DataMember]
		public Symbol<int> MaxHoldCurrent {
			get { return _MaxHoldCurrent; }
			set { _MaxHoldCurrent = value; }
		}
		
		Symbol<int> _PullInTime;
		[DataMember]
		public Symbol<int> PullInTime {
			get { return _PullInTime; }
			set { _PullInTime = value; }
		}
		
		/// <summary>
		/// This B-suffixed group repeats the six settings above with identical int types.
		/// InitFuncList adds it directly after the unsuffixed group, keeping the pairing visible in
		/// list order.
		/// </summary>
		Symbol<int> _BoostDurationB;
		[DataMember]
		public Symbol<int> BoostDurationB {
			get { return _BoostDurationB; }
			set { _BoostDurationB = value; }
		}
		
		Symbol<int> _MinPullInCurrentB;
		[DataMember]
		public Symbol<int> MinPullInCurrentB {
			get { return _MinPullInCurrentB; }
			set { _MinPullInCurrentB = value; }
		}
		
		Symbol<int> _MinHoldCurrentB;
		[DataMember]
		public Symbol<int> MinHoldCurrentB {
			get { return _MinHoldCurrentB; }
			set { _MinHoldCurrentB = value; }
		}
		
		Symbol<int> _MaxPullInCurrentB;
		[DataMember]
		public Symbol<int> MaxPullInCurrentB {
			get { return _MaxPullInCurrentB; }
			set { _MaxPullInCurrentB = value; }
		}
		
		Symbol<int> _MaxHoldCurrentB;
		[DataMember]
		public Symbol<int> MaxHoldCurrentB {
			get { return _MaxHoldCurrentB; }
			set { _MaxHoldCurrentB = value; }
		}
		
		Symbol<int> _PullInTimeB;
		[DataMember]
		public Symbol<int> PullInTimeB {
			get { return _PullInTimeB; }
			set { _PullInTimeB = value; }
		}
		
		/// <summary>
		/// InjDurMaxB, InjDurMinB and MapFuelDurB close the B-suffixed run. InitFuncList adds them
		/// right after PullInTimeB, which matches their declaration order.
		/// </summary>
		Symbol<int> _InjDurMaxB;
		[DataMember]
		public Symbol<int> InjDurMaxB {
			get { return _InjDurMaxB; }
			set { _InjDurMaxB = value; }
		}
		
		Symbol<int> _InjDurMinB;
		[DataMember]
		public Symbol<int> InjDurMinB {
			get { return _InjDurMinB; }
			set { _InjDurMinB = value; }
		}
		
		Symbol<int> _MapFuelDurB;
		[DataMember]
		public Symbol<int> MapFuelDurB {
			get { return _MapFuelDurB; }
			set { _MapFuelDurB = value; }
		}
		
		/// <summary>
		/// ValveType and ValveTypeB are declared beside the other B-paired settings. In
		/// InitFuncList, however, they come after ShtdnOn420 and before ShtdnOnInjFault, so list
		/// position does not follow declaration position here.
		/// </summary>
		Symbol<int> _ValveType;
		[DataMember]
		public Symbol<int> ValveType {
			get { return _ValveType; }
			set { _ValveType = value; }
		}
		
		Symbol<int> _ValveTypeB;
		[DataMember]
		public Symbol<int> ValveTypeB {
			get { return _ValveTypeB; }
			set { _ValveTypeB = value; }
		}
		
		/// <summary>
		/// DeltaTeeth is a Symbol&lt;int&gt;. In InitFuncList it follows MapFuelDurB directly,
		/// because the ValveType pair declared in between is added later.
		/// </summary>
		Symbol<int> _DeltaTeeth;
		[DataMember]
		public Symbol<int> DeltaTeeth {
			get { return _DeltaTeeth; }
			set { _DeltaTeeth = value; }
		}
		
		/// <summary>
		/// RunEntrySpeed, OverrunEntrySpeed, StopEntrySpeed, OverrunExitSpeed and InitEntrySpeed
		/// are five float settings declared and listed together. StallEntrySpeed, also a float of
		/// the same kind, is declared much later and appended near the very end of InitFuncList.
		/// </summary>
		Symbol<float> _RunEntrySpeed;
		[DataMember]
		public Symbol<float> RunEntrySpeed {
			get { return _RunEntrySpeed; }
			set { _RunEntrySpeed = value; }
		}
		
		Symbol<float> _OverrunEntrySpeed;
		[DataMember]
		public Symbol<float> OverrunEntrySpeed {
			get { return _OverrunEntrySpeed; }
			set { _OverrunEntrySpeed = value; }
		}
		
		Symbol<float> _StopEntrySpeed;
		[DataMember]
		public Symbol<float> StopEntrySpeed {
			get { return _StopEntrySpeed; }
			set { _StopEntrySpeed = value; }
		}
		
		Symbol<float> _OverrunExitSpeed;
		[DataMember]
		public Symbol<float> OverrunExitSpeed {
			get { return _OverrunExitSpeed; }
			set { _OverrunExitSpeed = value; }
		}
		
		Symbol<float> _InitEntrySpeed;
		[DataMember]
		public Symbol<float> InitEntrySpeed {
			get { return _InitEntrySpeed; }
			set { _InitEntrySpeed = value; }
		}
		
		/// <summary>
		/// EsgDisable is int-typed like Disable420, and any int can be stored in it.
		/// </summary>
		Symbol<int> _EsgDisable;
		[DataMember]
		public Symbol<int> EsgDisable {
			get { return _EsgDisable; }
			set { _EsgDisable = value; }
		}
		
		/// <summary>
		/// FuelActMax, FuelActMin, FuelSlewDecRate and FuelSlewIncRate are four floats. Nothing in
		/// this class enforces FuelActMin &lt;= FuelActMax or a sign on the rates.
		/// </summary>
		Symbol<float> _FuelActMax;
		[DataMember]
		public Symbol<float> FuelActMax {
			get { return _FuelActMax; }
			set { _FuelActMax = value; }
		}
		
		Symbol<float> _FuelActMin;
		[DataMember]
		public Symbol<float> FuelActMin {
			get { return _FuelActMin; }
			set { _FuelActMin = value; }
		}
		
		Symbol<float> _FuelSlewDecRate;
		[DataMember]
		public Symbol<float> FuelSlewDecRate {
			get { return _FuelSlewDecRate; }
			set { _FuelSlewDecRate = value; }
		}
		
		Symbol<float> _FuelSlewIncRate;
		[DataMember]
		public Symbol<float> FuelSlewIncRate {
			get { return _FuelSlewIncRate; }
			set { _FuelSlewIncRate = value; }
		}
		
		/// <summary>
		/// PidKd, PidKi and PidKp are declared and listed in derivative, integral, proportional
		/// order. Code that maps these entries by list position must follow that order rather than
		/// the usual P, I, D order.
		/// </summary>
		Symbol<float> _PidKd;
		[DataMember]
		public Symbol<float> PidKd {
			get { return _PidKd; }
			set { _PidKd = value; }
		}
		
		Symbol<float> _PidKi;
		[DataMember]
		public Symbol<float> PidKi {
			get { return _PidKi; }
			set { _PidKi = value; }
		}
		
		Symbol<float> _PidKp;
		[DataMember]
		public Symbol<float> PidKp {
			get { return _PidKp; }
			set { _PidKp = value; }
		}
		
		/// <summary>
		/// SpMax, SpMin, SpSlewDecRate and SpSlewIncRate are float settings that follow the same
		/// Max, Min, Dec, Inc layout as the Fuel group above.
		/// </summary>
		Symbol<float> _SpMax;
		[DataMember]
		public Symbol<float> SpMax {
			get { return _SpMax; }
			set { _SpMax = value; }
		}
		
		Symbol<float> _SpMin;
		[DataMember]
		public Symbol<float> SpMin {
			get { return _SpMin; }
			set { _SpMin = value; }
		}
		
		Symbol<float> _SpSlewDecRate;
		[DataMember]
		public Symbol<float> SpSlewDecRate {
			get { return _SpSlewDecRate; }
			set { _SpSlewDecRate = value; }
		}
		
		Symbol<float> _SpSlewIncRate;
		[DataMember]
		public Symbol<float> SpSlewIncRate {
			get { return _SpSlewIncRate; }
			set { _SpSlewIncRate = value; }
		}
		
		/// <summary>
		/// Droop is a float and DroopEnable an int. The second gain set, PidKdDroop, PidKiDroop and
		/// PidKpDroop, follows them and keeps the same Kd, Ki, Kp order as the first set.
		/// </summary>
		Symbol<float> _Droop;
		[DataMember]
		public Symbol<float> Droop {
			get { return _Droop; }
			set { _Droop = value; }
		}
		
		Symbol<int> _DroopEnable;
		[DataMember]
		public Symbol<int> DroopEnable {
			get { return _DroopEnable; }
			set { _DroopEnable = value; }
		}
		
		/// <summary>
		/// The Droop gain set is float-typed like PidKd, PidKi and PidKp. InitFuncList adds it
		/// straight after DroopEnable.
		/// </summary>
		Symbol<float> _PidKdDroop;
		[DataMember]
		public Symbol<float> PidKdDroop {
			get { return _PidKdDroop; }
			set { _PidKdDroop = value; }
		}
		
		Symbol<float> _PidKiDroop;
		[DataMember]
		public Symbol<float> PidKiDroop {
			get { return _PidKiDroop; }
			set { _PidKiDroop = value; }
		}
		
		Symbol<float> _PidKpDroop;
		[DataMember]
		public Symbol<float> PidKpDroop {
			get { return _PidKpDroop; }
			set { _PidKpDroop = value; }
		}
		
		/// <summary>
		/// MapEngLoad, EngLoadMin and EngLoadMax are Symbol&lt;int&gt;. The five-point EngLoadData
		/// and EngLoadStep settings declared later are separate properties and are not tied to
		/// these by any code here.
		/// </summary>
		Symbol<int> _MapEngLoad;
		[DataMember]
		public Symbol<int> MapEngLoad {
			get { return _MapEngLoad; }
			set { _MapEngLoad = value; }
		}
		
		Symbol<int> _EngLoadMin;
		[DataMember]
		public Symbol<int> EngLoadMin {
			get { return _EngLoadMin; }
			set { _EngLoadMin = value; }
		}
		
		Symbol<int> _EngLoadMax;
		[DataMember]
		public Symbol<int> EngLoadMax {
			get { return _EngLoadMax; }
			set { _EngLoadMax = value; }
		}
		
		/// <summary>
		/// EngLoadVia420 is typed Symbol&lt;byte&gt;, while the similarly named EspdSpVia420 is
		/// Symbol&lt;int&gt;. A byte holds only 0 to 255, so values copied from an int setting must
		/// fit that range. InitFuncList appends it after CylFireOrder19.
		/// </summary>
		Symbol<byte> _EngLoadVia420;
		[DataMember]
		public Symbol<byte> EngLoadVia420 {
			get { return _EngLoadVia420; }
			set { _EngLoadVia420 = value; }
		}
		
		/// <summary>
		/// StOverride is also Symbol&lt;byte&gt;. It is appended directly after EngLoadVia420 in
		/// InitFuncList.
		/// </summary>
		Symbol<byte> _StOverride;
		[DataMember]
		public Symbol<byte> StOverride {
			get { return _StOverride; }
			set { _StOverride = value; }
		}
		
		/// <summary>
		/// InjectionTiming and InjectionTimingB are an int pair. In InitFuncList they follow
		/// StOverride at the tail rather than sitting with the other B-paired settings.
		/// </summary>
		Symbol<int> _InjectionTiming;
		[DataMember]
		public Symbol<int> InjectionTiming {
			get { return _InjectionTiming; }
			set { _InjectionTiming = value; }
		}
		
		Symbol<int> _InjectionTimingB;
		[DataMember]
		public Symbol<int> InjectionTimingB {
			get { return _InjectionTimingB; }
			set { _InjectionTimingB = value; }
		}
		
		/// <summary>
		/// StallEntrySpeed is a float like the other entry and exit speeds, but it sits near the
		/// end of the list, after InjectionTimingB.
		/// </summary>
		Symbol<float> _StallEntrySpeed;
		[DataMember]
		public Symbol<float> StallEntrySpeed {
			get { return _StallEntrySpeed; }
			set { _StallEntrySpeed = value; }
		}
		
		/// <summary>
		/// AntiStickEnabled is Symbol&lt;byte&gt;, while the Astk settings below are
		/// Symbol&lt;int&gt;. InitFuncList adds the Astk group in the middle of the list but adds
		/// AntiStickEnabled as its final entry.
		/// </summary>
		Symbol<byte> _AntiStickEnabled;
		[DataMember]
		public Symbol<byte> AntiStickEnabled {
			get { return _AntiStickEnabled; }
			set { _AntiStickEnabled = value; }
		}
		
		/// <summary>
		/// AstkActivationTime, then four current limits and AstkInjDurCmd, make up six
		/// Symbol&lt;int&gt; settings. They are added to the list in declaration order, after
		/// EngLoadMax.
		/// </summary>
		Symbol<int> _AstkActivationTime;
		[DataMember]
		public Symbol<int> AstkActivationTime {
			get { return _AstkActivationTime; }
			set { _AstkActivationTime = value; }
		}
		
		Symbol<int> _AstkMinPullInCurrent;
		[DataMember]
		public Symbol<int> AstkMinPullInCurrent {
			get { return _AstkMinPullInCurrent; }
			set { _AstkMinPullInCurrent = value; }
		}
		
		Symbol<int> _AstkMinHoldCurrent;
		[DataMember]
		public Symbol<int> AstkMinHoldCurrent {
			get { return _AstkMinHoldCurrent; }
			set { _AstkMinHoldCurrent = value; }
		}
		
		Symbol<int> _AstkMaxPullInCurrent;
		[DataMember]
		public Symbol<int> AstkMaxPullInCurrent {
			get { return _AstkMaxPullInCurrent; }
			set { _AstkMaxPullInCurrent = value; }
		}
		
		Symbol<int> _AstkMaxHoldCurrent;
		[DataMember]
		public Symbol<int> AstkMaxHoldCurrent {
			get { return _AstkMaxHoldCurrent; }
			set { _AstkMaxHoldCurrent = value; }
		}
		
		Symbol<int> _AstkInjDurCmd;
		[DataMember]
		public Symbol<int> AstkInjDurCmd {
			get { return _AstkInjDurCmd; }
			set { _AstkInjDurCmd = value; }
		}
		
		/// <summary>
		/// Channel 1 has three int settings: ModbCh1Baud, ModbCh1Parity and ModbCh1NodeId. Channel
		/// 2 repeats the first two, but its node setting is named ModbCh2NodeId1. Code that builds
		/// names by pattern must use that exact spelling.
		/// </summary>
		Symbol<int> _ModbCh1Baud;
		[DataMember]
		public Symbol<int> ModbCh1Baud {
			get { return _ModbCh1Baud; }
			set { _ModbCh1Baud = value; }
		}
		
		Symbol<int> _ModbCh1Parity;
		[DataMember]
		public Symbol<int> ModbCh1Parity {
			get { return _ModbCh1Parity; }
			set { _ModbCh1Parity = value; }
		}
		
		Symbol<int> _ModbCh1NodeId;
		[DataMember]
		public Symbol<int> ModbCh1NodeId {
			get { return _ModbCh1NodeId; }
			set { _ModbCh1NodeId = value; }
		}
		
		Symbol<int> _ModbCh2Baud;
		[DataMember]
		public Symbol<int> ModbCh2Baud {
			get { return _ModbCh2Baud; }
			set { _ModbCh2Baud = value; }
		}
		
		Symbol<int> _ModbCh2Parity;
		[DataMember]
		public Symbol<int> ModbCh2Parity {
			get { return _ModbCh2Parity; }
			set { _ModbCh2Parity = value; }
		}
		
		Symbol<int> _ModbCh2NodeId1;
		[DataMember]
		public Symbol<int> ModbCh2NodeId1 {
			get { return _ModbCh2NodeId1; }
			set { _ModbCh2NodeId1 = value; }
		}
		
		/// <summary>
		/// ShtdnOn420 and ShtdnOnInjFault are int settings. InitFuncList places ValveType and
		/// ValveTypeB between them.
		/// </summary>
		Symbol<int> _ShtdnOn420;
		[DataMember]
		public Symbol<int> ShtdnOn420 {
			get { return _ShtdnOn420; }
			set { _ShtdnOn420 = value; }
		}
		
		Symbol<int> _ShtdnOnInjFault;
		[DataMember]
		public Symbol<int> ShtdnOnInjFault {
			get { return _ShtdnOnInjFault; }
			set { _ShtdnOnInjFault = value; }
		}
		
		/// <summary>
		/// FuelDurStep0 to FuelDurStep4 are ints, while FuelDurData0 to FuelDurData4 below are
		/// floats. Each set has five separate properties rather than an array, so adding a sixth
		/// point means a new field, property and InitFuncList entry for each set.
		/// </summary>
		Symbol<int> _FuelDurStep0;
		[DataMember]
		public Symbol<int> FuelDurStep0 {
			get { return _FuelDurStep0; }
			set { _FuelDurStep0 = value; }
		}
		
		Symbol<int> _FuelDurStep1;
		[DataMember]
		public Symbol<int> FuelDurStep1 {
			get { return _FuelDurStep1; }
			set { _FuelDurStep1 = value; }
		}
		
		Symbol<int> _FuelDurStep2;
		[DataMember]
		public Symbol<int> FuelDurStep2 {
			get { return _FuelDurStep2; }
			set { _FuelDurStep2 = value; }
		}
		
		Symbol<int> _FuelDurStep3;
		[DataMember]
		public Symbol<int> FuelDurStep3 {
			get { return _FuelDurStep3; }
			set { _FuelDurStep3 = value; }
		}
		
		Symbol<int> _FuelDurStep4;
		[DataMember]
		public Symbol<int> FuelDurStep4 {
			get { return _FuelDurStep4; }
			set { _FuelDurStep4 = value; }
		}
		
		/// <summary>
		/// FuelDurData0 to FuelDurData4 are floats. Index n here lines up by name with FuelDurStep
		/// n; no code in this class enforces that pairing.
		/// </summary>
		Symbol<float> _FuelDurData0;
		[DataMember]
		public Symbol<float> FuelDurData0 {
			get { return _FuelDurData0; }
			set { _FuelDurData0 = value; }
		}
		
		Symbol<float> _FuelDurData1;
		[DataMember]
		public Symbol<float> FuelDurData1 {
			get { return _FuelDurData1; }
			set { _FuelDurData1 = value; }
		}
		
		Symbol<float> _FuelDurData2;
		[DataMember]
		public Symbol<float> FuelDurData2 {
			get { return _FuelDurData2; }
			set { _FuelDurData2 = value; }
		}
		
		Symbol<float> _FuelDurData3;
		[DataMember]
		public Symbol<float> FuelDurData3 {
			get { return _FuelDurData3; }
			set { _FuelDurData3 = value; }
		}
		
		Symbol<float> _FuelDurData4;
		[DataMember]
		public Symbol<float> FuelDurData4 {
			get { return _FuelDurData4; }
			set { _FuelDurData4 = value; }
		}
		
		/// <summary>
		/// EngLoadData0 to EngLoadData4 are floats and are declared before the int EngLoadStep0 to
		/// EngLoadStep4. This is the reverse of the FuelDur sets, where Step comes first.
		/// InitFuncList keeps each set's own declaration order.
		/// </summary>
		Symbol<float> _EngLoadData0;
		[DataMember]
		public Symbol<float> EngLoadData0 {
			get { return _EngLoadData0; }
			set { _EngLoadData0 = value; }
		}
		
		Symbol<float> _EngLoadData1;
		[DataMember]
		public Symbol<float> EngLoadData1 {
			get { return _EngLoadData1; }
			set { _EngLoadData1 = value; }
		}
		
		Symbol<float> _EngLoadData2;
		[DataMember]
		public Symbol<float> EngLoadData2 {
			get { return _EngLoadData2; }
			set { _EngLoadData2 = value; }
		}
		
		Symbol<float> _EngLoadData3;
		[DataMember]
		public Symbol<float> EngLoadData3 {
			get { return _EngLoadData3; }
			set { _EngLoadData3 = value; }
		}
		
		Symbol<float> _EngLoadData4;
		[DataMember]
		public Symbol<float> EngLoadData4 {
			get { return _EngLoadData4; }
			set { _EngLoadData4 = value; }
		}
		
		/// <summary>
		/// EngLoadStep0 to EngLoadStep4 are ints and are added to the list right after
		/// EngLoadData4.
		/// </summary>
		Symbol<int> _EngLoadStep0;
		[DataMember]
		public Symbol<int> EngLoadStep0 {
			get { return _EngLoadStep0; }
			set { _EngLoadStep0 = value; }
		}
		
		Symbol<int> _EngLoadStep1;
		[DataMember]
		public Symbol<int> EngLoadStep1 {
			get { return _EngLoadStep1; }
			set { _EngLoadStep1 = value; }
		}
		
		Symbol<int> _EngLoadStep2;
		[DataMember]
		public Symbol<int> EngLoadStep2 {
			get { return _EngLoadStep2; }
			set { _EngLoadStep2 = value; }
		}
		
		Symbol<int> _EngLoadStep3;
		[DataMember]
		public Symbol<int> EngLoadStep3 {
			get { return _EngLoadStep3; }
			set { _EngLoadStep3 = value; }
		}
		
		Symbol<int> _EngLoadStep4;
		[DataMember]
		public Symbol<int> EngLoadStep4 {
			get { return _EngLoadStep4; }
			set { _EngLoadStep4 = value; }
		}
		
		/// <summary>
		/// Bias0 to Bias19 are twenty separate Symbol&lt;int&gt; settings, indexed from 0. They are
		/// added to the list consecutively in index order.
		/// </summary>
		Symbol<int> _Bias0;
		[DataMember]
		public Symbol<int> Bias0 {
			get { return _Bias0; }
			set { _Bias0 = value; }
		}
		
		Symbol<int> _Bias1;
		[DataMember]
		public Symbol<int> Bias1 {
			get { return _Bias1; }
			set { _Bias1 = value; }
		}
		
		Symbol<int> _Bias2;
		[DataMember]
		public Symbol<int> Bias2 {
			get { return _Bias2; }
			set { _Bias2 = value; }
		}
		
		Symbol<int> _Bias3;
		[DataMember]
		public Symbol<int> Bias3 {
			get { return _Bias3; }
			set { _Bias3 = value; }
		}
		
		Symbol<int> _Bias4;
		[DataMember]
		public Symbol<int> Bias4 {
			get { return _Bias4; }
			set { _Bias4 = value; }
		}
		
		Symbol<int> _Bias5;
		[DataMember]
		public Symbol<int> Bias5 {
			get { return _Bias5; }
			set { _Bias5 = value; }
		}
		
		Symbol<int> _Bias6;
		[DataMember]
		public Symbol<int> Bias6 {
			get { return _Bias6; }
			set { _Bias6 = value; }
		}
		
		Symbol<int> _Bias7;
		[DataMember]
		public Symbol<int> Bias7 {
			get { return _Bias7; }
			set { _Bias7 = value; }
		}
		
		Symbol<int> _Bias8;
		[DataMember]
		public Symbol<int> Bias8 {
			get { return _Bias8; }
			set { _Bias8 = value; }
		}
		
		Symbol<int> _Bias9;
		[DataMember]
		public Symbol<int> Bias9 {
			get { return _Bias9; }
			set { _Bias9 = value; }
		}
		
		Symbol<int> _Bias10;
		[DataMember]
		public Symbol<int> Bias10 {
			get { return _Bias10; }
			set { _Bias10 = value; }
		}
		
		Symbol<int> _Bias11;
		[DataMember]
		public Symbol<int> Bias11 {
			get { return _Bias11; }
			set { _Bias11 = value; }
		}
		
		Symbol<int> _Bias12;
		[DataMember]
		public Symbol<int> Bias12 {
			get { return _Bias12; }
			set { _Bias12 = value; }
		}
		
		Symbol<int> _Bias13;
		[DataMember]
		public Symbol<int> Bias13 {
			get { return _Bias13; }
			set { _Bias13 = value; }
		}
		
		Symbol<int> _Bias14;
		[DataMember]
		public Symbol<int> Bias14 {
			get { return _Bias14; }
			set { _Bias14 = value; }
		}
		
		Symbol<int> _Bias15;
		[DataMember]
		public Symbol<int> Bias15 {
			get { return _Bias15; }
			set { _Bias15 = value; }
		}
		
		Symbol<int> _Bias16;
		[DataMember]
		public Symbol<int> Bias16 {
			get { return _Bias16; }
			set { _Bias16 = value; }
		}
		
		Symbol<int> _Bias17;
		[DataMember]
		public Symbol<int> Bias17 {
			get { return _Bias17; }
			set { _Bias17 = value; }
		}
		
		Symbol<int> _Bias18;
		[DataMember]
		public Symbol<int> Bias18 {
			get { return _Bias18; }
			set { _Bias18 = value; }
		}
		
		Symbol<int> _Bias19;
		[DataMember]
		public Symbol<int> Bias19 {
			get { return _Bias19; }
			set { _Bias19 = value; }
		}
		
		/// <summary>
		/// ActiveLimitLvl1 to ActiveLimitLvl4 and PassiveLimitLvl1 to PassiveLimitLvl4 are float
		/// settings whose level suffix counts from 1, not 0.
		/// </summary>
		Symbol<float> _ActiveLimitLvl1;
		[DataMember]
		public Symbol<float> ActiveLimitLvl1 {
			get { return _ActiveLimitLvl1; }
			set { _ActiveLimitLvl1 = value; }
		}
		
		Symbol<float> _ActiveLimitLvl2;
		[DataMember]
		public Symbol<float> ActiveLimitLvl2 {
			get { return _ActiveLimitLvl2; }
			set { _ActiveLimitLvl2 = value; }
		}
		
		Symbol<float> _ActiveLimitLvl3;
		[DataMember]
		public Symbol<float> ActiveLimitLvl3 {
			get { return _ActiveLimitLvl3; }
			set { _ActiveLimitLvl3 = value; }
		}
		
		Symbol<float> _ActiveLimitLvl4;
		[DataMember]
		public Symbol<float> ActiveLimitLvl4 {
			get { return _ActiveLimitLvl4; }
			set { _ActiveLimitLvl4 = value; }
		}
		
		Symbol<float> _PassiveLimitLvl1;
		[DataMember]
		public Symbol<float> PassiveLimitLvl1 {
			get { return _PassiveLimitLvl1; }
			set { _PassiveLimitLvl1 = value; }
		}
		
		Symbol<float> _PassiveLimitLvl2;
		[DataMember]
		public Symbol<float> PassiveLimitLvl2 {
			get { return _PassiveLimitLvl2; }
			set { _PassiveLimitLvl2 = value; }
		}
		
		Symbol<float> _PassiveLimitLvl3;
		[DataMember]
		public Symbol<float> PassiveLimitLvl3 {
			get { return _PassiveLimitLvl3; }
			set { _PassiveLimitLvl3 = value; }
		}
		
		Symbol<float> _PassiveLimitLvl4;
		[DataMember]
		public Symbol<float> PassiveLimitLvl4 {
			get { return _PassiveLimitLvl4; }
			set { _PassiveLimitLvl4 = value; }
		}
		
		/// <summary>
		/// SkipSylShiftCycleLvl1 to SkipSylShiftCycleLvl4 are int settings with levels numbered 1
		/// to 4, the same numbering as the limit levels above.
		/// </summary>
		Symbol<int> _SkipSylShiftCycleLvl1;
		[DataMember]
		public Symbol<int> SkipSylShiftCycleLvl1 {
			get { return _SkipSylShiftCycleLvl1; }
			set { _SkipSylShiftCycleLvl1 = value; }
		}
		
		Symbol<int> _SkipSylShiftCycleLvl2;
		[DataMember]
		public Symbol<int> SkipSylShiftCycleLvl2 {
			get { return _SkipSylShiftCycleLvl2; }
			set { _SkipSylShiftCycleLvl2 = value; }
		}
		
		Symbol<int> _SkipSylShiftCycleLvl3;
		[DataMember]
		public Symbol<int> SkipSylShiftCycleLvl3 {
			get { return _SkipSylShiftCycleLvl3; }
			set { _SkipSylShiftCycleLvl3 = value; }
		}
		
		Symbol<int> _SkipSylShiftCycleLvl4;
		[DataMember]
		public Symbol<int> SkipSylShiftCycleLvl4 {
			get { return _SkipSylShiftCycleLvl4; }
			set { _SkipSylShiftCycleLvl4 = value; }
		}
		
		/// <summary>
		/// CylSkipOrderLvlL_k has a level L from 1 to 4 and an entry k from 0 to 19, giving eighty
		/// Symbol&lt;int&gt; properties. For example, CylSkipOrderLvl3_7 is level 3, entry 7. This
		/// first block holds level 1.
		/// </summary>
		Symbol<int> _CylSkipOrderLvl1_0;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_0 {
			get { return _CylSkipOrderLvl1_0; }
			set { _CylSkipOrderLvl1_0 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_1;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_1 {
			get { return _CylSkipOrderLvl1_1; }
			set { _CylSkipOrderLvl1_1 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_2;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_2 {
			get { return _CylSkipOrderLvl1_2; }
			set { _CylSkipOrderLvl1_2 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_3;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_3 {
			get { return _CylSkipOrderLvl1_3; }
			set { _CylSkipOrderLvl1_3 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_4;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_4 {
			get { return _CylSkipOrderLvl1_4; }
			set { _CylSkipOrderLvl1_4 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_5;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_5 {
			get { return _CylSkipOrderLvl1_5; }
			set { _CylSkipOrderLvl1_5 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_6;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_6 {
			get { return _CylSkipOrderLvl1_6; }
			set { _CylSkipOrderLvl1_6 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_7;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_7 {
			get { return _CylSkipOrderLvl1_7; }
			set { _CylSkipOrderLvl1_7 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_8;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_8 {
			get { return _CylSkipOrderLvl1_8; }
			set { _CylSkipOrderLvl1_8 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_9;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_9 {
			get { return _CylSkipOrderLvl1_9; }
			set { _CylSkipOrderLvl1_9 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_10;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_10 {
			get { return _CylSkipOrderLvl1_10; }
			set { _CylSkipOrderLvl1_10 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_11;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_11 {
			get { return _CylSkipOrderLvl1_11; }
			set { _CylSkipOrderLvl1_11 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_12;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_12 {
			get { return _CylSkipOrderLvl1_12; }
			set { _CylSkipOrderLvl1_12 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_13;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_13 {
			get { return _CylSkipOrderLvl1_13; }
			set { _CylSkipOrderLvl1_13 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_14;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_14 {
			get { return _CylSkipOrderLvl1_14; }
			set { _CylSkipOrderLvl1_14 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_15;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_15 {
			get { return _CylSkipOrderLvl1_15; }
			set { _CylSkipOrderLvl1_15 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_16;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_16 {
			get { return _CylSkipOrderLvl1_16; }
			set { _CylSkipOrderLvl1_16 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_17;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_17 {
			get { return _CylSkipOrderLvl1_17; }
			set { _CylSkipOrderLvl1_17 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_18;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_18 {
			get { return _CylSkipOrderLvl1_18; }
			set { _CylSkipOrderLvl1_18 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl1_19;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl1_19 {
			get { return _CylSkipOrderLvl1_19; }
			set { _CylSkipOrderLvl1_19 = value; }
		}
		
		/// <summary>
		/// Level 2 of the skip order repeats the twenty-entry layout, with entries 0 to 19.
		/// </summary>
		Symbol<int> _CylSkipOrderLvl2_0;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_0 {
			get { return _CylSkipOrderLvl2_0; }
			set { _CylSkipOrderLvl2_0 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_1;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_1 {
			get { return _CylSkipOrderLvl2_1; }
			set { _CylSkipOrderLvl2_1 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_2;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_2 {
			get { return _CylSkipOrderLvl2_2; }
			set { _CylSkipOrderLvl2_2 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_3;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_3 {
			get { return _CylSkipOrderLvl2_3; }
			set { _CylSkipOrderLvl2_3 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_4;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_4 {
			get { return _CylSkipOrderLvl2_4; }
			set { _CylSkipOrderLvl2_4 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_5;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_5 {
			get { return _CylSkipOrderLvl2_5; }
			set { _CylSkipOrderLvl2_5 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_6;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_6 {
			get { return _CylSkipOrderLvl2_6; }
			set { _CylSkipOrderLvl2_6 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_7;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_7 {
			get { return _CylSkipOrderLvl2_7; }
			set { _CylSkipOrderLvl2_7 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_8;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_8 {
			get { return _CylSkipOrderLvl2_8; }
			set { _CylSkipOrderLvl2_8 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_9;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_9 {
			get { return _CylSkipOrderLvl2_9; }
			set { _CylSkipOrderLvl2_9 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_10;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_10 {
			get { return _CylSkipOrderLvl2_10; }
			set { _CylSkipOrderLvl2_10 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_11;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_11 {
			get { return _CylSkipOrderLvl2_11; }
			set { _CylSkipOrderLvl2_11 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_12;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_12 {
			get { return _CylSkipOrderLvl2_12; }
			set { _CylSkipOrderLvl2_12 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_13;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_13 {
			get { return _CylSkipOrderLvl2_13; }
			set { _CylSkipOrderLvl2_13 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_14;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_14 {
			get { return _CylSkipOrderLvl2_14; }
			set { _CylSkipOrderLvl2_14 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_15;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_15 {
			get { return _CylSkipOrderLvl2_15; }
			set { _CylSkipOrderLvl2_15 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_16;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_16 {
			get { return _CylSkipOrderLvl2_16; }
			set { _CylSkipOrderLvl2_16 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_17;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_17 {
			get { return _CylSkipOrderLvl2_17; }
			set { _CylSkipOrderLvl2_17 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_18;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_18 {
			get { return _CylSkipOrderLvl2_18; }
			set { _CylSkipOrderLvl2_18 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl2_19;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl2_19 {
			get { return _CylSkipOrderLvl2_19; }
			set { _CylSkipOrderLvl2_19 = value; }
		}
		
		/// <summary>
		/// Level 3 of the skip order, entries 0 to 19.
		/// </summary>
		Symbol<int> _CylSkipOrderLvl3_0;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_0 {
			get { return _CylSkipOrderLvl3_0; }
			set { _CylSkipOrderLvl3_0 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_1;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_1 {
			get { return _CylSkipOrderLvl3_1; }
			set { _CylSkipOrderLvl3_1 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_2;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_2 {
			get { return _CylSkipOrderLvl3_2; }
			set { _CylSkipOrderLvl3_2 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_3;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_3 {
			get { return _CylSkipOrderLvl3_3; }
			set { _CylSkipOrderLvl3_3 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_4;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_4 {
			get { return _CylSkipOrderLvl3_4; }
			set { _CylSkipOrderLvl3_4 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_5;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_5 {
			get { return _CylSkipOrderLvl3_5; }
			set { _CylSkipOrderLvl3_5 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_6;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_6 {
			get { return _CylSkipOrderLvl3_6; }
			set { _CylSkipOrderLvl3_6 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_7;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_7 {
			get { return _CylSkipOrderLvl3_7; }
			set { _CylSkipOrderLvl3_7 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_8;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_8 {
			get { return _CylSkipOrderLvl3_8; }
			set { _CylSkipOrderLvl3_8 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_9;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_9 {
			get { return _CylSkipOrderLvl3_9; }
			set { _CylSkipOrderLvl3_9 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_10;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_10 {
			get { return _CylSkipOrderLvl3_10; }
			set { _CylSkipOrderLvl3_10 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_11;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_11 {
			get { return _CylSkipOrderLvl3_11; }
			set { _CylSkipOrderLvl3_11 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_12;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_12 {
			get { return _CylSkipOrderLvl3_12; }
			set { _CylSkipOrderLvl3_12 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_13;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_13 {
			get { return _CylSkipOrderLvl3_13; }
			set { _CylSkipOrderLvl3_13 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_14;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_14 {
			get { return _CylSkipOrderLvl3_14; }
			set { _CylSkipOrderLvl3_14 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_15;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_15 {
			get { return _CylSkipOrderLvl3_15; }
			set { _CylSkipOrderLvl3_15 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_16;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_16 {
			get { return _CylSkipOrderLvl3_16; }
			set { _CylSkipOrderLvl3_16 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_17;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_17 {
			get { return _CylSkipOrderLvl3_17; }
			set { _CylSkipOrderLvl3_17 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_18;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_18 {
			get { return _CylSkipOrderLvl3_18; }
			set { _CylSkipOrderLvl3_18 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl3_19;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl3_19 {
			get { return _CylSkipOrderLvl3_19; }
			set { _CylSkipOrderLvl3_19 = value; }
		}
		
		/// <summary>
		/// Level 4 of the skip order, the last of the four twenty-entry blocks.
		/// </summary>
		Symbol<int> _CylSkipOrderLvl4_0;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_0 {
			get { return _CylSkipOrderLvl4_0; }
			set { _CylSkipOrderLvl4_0 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_1;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_1 {
			get { return _CylSkipOrderLvl4_1; }
			set { _CylSkipOrderLvl4_1 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_2;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_2 {
			get { return _CylSkipOrderLvl4_2; }
			set { _CylSkipOrderLvl4_2 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_3;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_3 {
			get { return _CylSkipOrderLvl4_3; }
			set { _CylSkipOrderLvl4_3 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_4;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_4 {
			get { return _CylSkipOrderLvl4_4; }
			set { _CylSkipOrderLvl4_4 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_5;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_5 {
			get { return _CylSkipOrderLvl4_5; }
			set { _CylSkipOrderLvl4_5 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_6;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_6 {
			get { return _CylSkipOrderLvl4_6; }
			set { _CylSkipOrderLvl4_6 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_7;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_7 {
			get { return _CylSkipOrderLvl4_7; }
			set { _CylSkipOrderLvl4_7 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_8;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_8 {
			get { return _CylSkipOrderLvl4_8; }
			set { _CylSkipOrderLvl4_8 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_9;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_9 {
			get { return _CylSkipOrderLvl4_9; }
			set { _CylSkipOrderLvl4_9 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_10;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_10 {
			get { return _CylSkipOrderLvl4_10; }
			set { _CylSkipOrderLvl4_10 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_11;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_11 {
			get { return _CylSkipOrderLvl4_11; }
			set { _CylSkipOrderLvl4_11 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_12;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_12 {
			get { return _CylSkipOrderLvl4_12; }
			set { _CylSkipOrderLvl4_12 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_13;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_13 {
			get { return _CylSkipOrderLvl4_13; }
			set { _CylSkipOrderLvl4_13 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_14;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_14 {
			get { return _CylSkipOrderLvl4_14; }
			set { _CylSkipOrderLvl4_14 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_15;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_15 {
			get { return _CylSkipOrderLvl4_15; }
			set { _CylSkipOrderLvl4_15 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_16;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_16 {
			get { return _CylSkipOrderLvl4_16; }
			set { _CylSkipOrderLvl4_16 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_17;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_17 {
			get { return _CylSkipOrderLvl4_17; }
			set { _CylSkipOrderLvl4_17 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_18;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_18 {
			get { return _CylSkipOrderLvl4_18; }
			set { _CylSkipOrderLvl4_18 = value; }
		}
		
		Symbol<int> _CylSkipOrderLvl4_19;
		[DataMember]
		public Symbol<int> CylSkipOrderLvl4_19 {
			get { return _CylSkipOrderLvl4_19; }
			set { _CylSkipOrderLvl4_19 = value; }
		}
		
		/// <summary>
		/// CylFireOrder0 to CylFireOrder19 are twenty int settings indexed from 0. They are the
		/// same size as each CylSkipOrder level, though no code here relates the two.
		/// </summary>
		Symbol<int> _CylFireOrder0;
		[DataMember]
		public Symbol<int> CylFireOrder0 {
			get { return _CylFireOrder0; }
			set { _CylFireOrder0 = value; }
		}
		
		Symbol<int> _CylFireOrder1;
		[DataMember]
		public Symbol<int> CylFireOrder1 {
			get { return _CylFireOrder1; }
			set { _CylFireOrder1 = value; }
		}
		
		Symbol<int> _CylFireOrder2;
		[DataMember]
		public Symbol<int> CylFireOrder2 {
			get { return _CylFireOrder2; }
			set { _CylFireOrder2 = value; }
		}
		
		Symbol<int> _CylFireOrder3;
		[DataMember]
		public Symbol<int> CylFireOrder3 {
			get { return _CylFireOrder3; }
			set { _CylFireOrder3 = value; }
		}
		
		Symbol<int> _CylFireOrder4;
		[DataMember]
		public Symbol<int> CylFireOrder4 {
			get { return _CylFireOrder4; }
			set { _CylFireOrder4 = value; }
		}
		
		Symbol<int> _CylFireOrder5;
		[DataMember]
		public Symbol<int> CylFireOrder5 {
			get { return _CylFireOrder5; }
			set { _CylFireOrder5 = value; }
		}
		
		Symbol<int> _CylFireOrder6;
		[DataMember]
		public Symbol<int> CylFireOrder6 {
			get { return _CylFireOrder6; }
			set { _CylFireOrder6 = value; }
		}
		
		Symbol<int> _CylFireOrder7;
		[DataMember]
		public Symbol<int> CylFireOrder7 {
			get { return _CylFireOrder7; }
			set { _CylFireOrder7 = value; }
		}
		
		Symbol<int> _CylFireOrder8;
		[DataMember]
		public Symbol<int> CylFireOrder8 {
			get { return _CylFireOrder8; }
			set { _CylFireOrder8 = value; }
		}
		
		Symbol<int> _CylFireOrder9;
		[DataMember]
		public Symbol<int> CylFireOrder9 {
			get { return _CylFireOrder9; }
			set { _CylFireOrder9 = value; }
		}
		
		Symbol<int> _CylFireOrder10;
		[DataMember]
		public Symbol<int> CylFireOrder10 {
			get { return _CylFireOrder10; }
			set { _CylFireOrder10 = value; }
		}
		
		Symbol<int> _CylFireOrder11;
		[DataMember]
		public Symbol<int> CylFireOrder11 {
			get { return _CylFireOrder11; }
			set { _CylFireOrder11 = value; }
		}
		
		Symbol<int> _CylFireOrder12;
		[DataMember]
		public Symbol<int> CylFireOrder12 {
			get { return _CylFireOrder12; }
			set { _CylFireOrder12 = value; }
		}
		
		Symbol<int> _CylFireOrder13;
		[DataMember]
		public Symbol<int> CylFireOrder13 {
			get { return _CylFireOrder13; }
			set { _CylFireOrder13 = value; }
		}
		
		Symbol<int> _CylFireOrder14;
		[DataMember]
		public Symbol<int> CylFireOrder14 {
			get { return _CylFireOrder14; }
			set { _CylFireOrder14 = value; }
		}
		
		Symbol<int> _CylFireOrder15;
		[DataMember]
		public Symbol<int> CylFireOrder15 {
			get { return _CylFireOrder15; }
			set { _CylFireOrder15 = value; }
		}
		
		Symbol<int> _CylFireOrder16;
		[DataMember]
		public Symbol<int> CylFireOrder16 {
			get { return _CylFireOrder16; }
			set { _CylFireOrder16 = value; }
		}
		
		Symbol<int> _CylFireOrder17;
		[DataMember]
		public Symbol<int> CylFireOrder17 {
			get { return _CylFireOrder17; }
			set { _CylFireOrder17 = value; }
		}
		
		Symbol<int> _CylFireOrder18;
		[DataMember]
		public Symbol<int> CylFireOrder18 {
			get { return _CylFireOrder18; }
			set { _CylFireOrder18 = value; }
		}
		
		/// <summary>
		/// CylFireOrder19 is the last declared property. Settings declared earlier can still come
		/// after it in InitFuncList, which appends a separate tail group after it.
		/// </summary>
		Symbol<int> _CylFireOrder19;
		[DataMember]
		public Symbol<int> CylFireOrder19 {
			get { return _CylFireOrder19; }
			set { _CylFireOrder19 = value; }
		}


		/// <summary>
		/// Apart from Name, the constructor assigns nothing, so every Symbol backing field keeps
		/// its default null after construction. Code that reads a property on a newly built item
		/// must first have it filled.
		/// </summary>
		public GallaVanConfigurationItem()
		{
			// GetCurrentMethod inside this constructor names the class that declares the
			// constructor, so Name is always "GallaVanConfigurationItem", even for an instance
			// of a derived class. The data contract serializer does not run this constructor, so a
			// deserialized item keeps the Name read from the stream.
			Name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
		}

		/// <summary>
		/// OnDeserializing makes the serializer call this private method before it assigns any
		/// DataMember from the stream. The object arrives here without its constructor having run.
		/// </summary>
		[OnDeserializing()]
		void OnDeserializing(StreamingContext context)
		{
			// The whole item is passed to setupConfigSymbols while its serialized members are
			// still unset. Whatever that call stores, the values read from the stream are assigned
			// afterwards and take precedence for each property they cover.
			Configuration.DeviceSetup.setupConfigSymbols(this);
			// The foreach enumerates the item itself and casts each element to Common.Symbol. An
			// element of another type would raise InvalidCastException and abort deserialization.
			foreach(Common.Symbol e in this) {
				// Every symbol the enumeration yields at this moment is flagged IsUnsafe before
				// any serialized value is applied.
				e.IsUnsafe = true;
			}
			// SymbolFuncList is cleared after the loop. Code that later reads it on a deserialized
			// item finds null until InitFuncList runs again.
			SymbolFuncList = null;
		}

		/// <summary>
		/// InitFuncList extends the base list with 227 delegates, one Add per line below. Any
		/// Symbol property meant to be reachable through SymbolFuncList needs both its DataMember
		/// property and its own Add here; the two are independent. Entries follow their own order,
		/// not declaration order, so if consumers index the list, inserting mid-list shifts every
		/// later position.
		/// </summary>
		public override void InitFuncList()
		{
			// The base entries are added first, so the entries from this method come after them.
			// These Add calls need SymbolFuncList to be non-null once the base call returns, or
			// the first Add throws NullReferenceException.
			base.InitFuncList();

			// Each lambda reads its property only when invoked, not when it is added. For example,
			// if EndOfAdmEnable is later replaced with a new Symbol, invoking this first delegate
			// returns the new object, not the one present when the list was built.
			SymbolFuncList.Add(() => EndOfAdmEnable);
			SymbolFuncList.Add(() => FunctionMode);
			SymbolFuncList.Add(() => EngineType);
			SymbolFuncList.Add(() => CrankInjDur);
			SymbolFuncList.Add(() => EspdSpMax);
			SymbolFuncList.Add(() => EspdSpMin);
			SymbolFuncList.Add(() => EspdSpVia420);
			SymbolFuncList.Add(() => InjDurMax);
			SymbolFuncList.Add(() => InjDurMin);
			SymbolFuncList.Add(() => Disable420);
			SymbolFuncList.Add(() => MapFuelDur);
			SymbolFuncList.Add(() => BoostCtrlCmd);
			SymbolFuncList.Add(() => BoostDuration);
			SymbolFuncList.Add(() => MinPullInCurrent);
			SymbolFuncList.Add(() => MinHoldCurrent);
			SymbolFuncList.Add(() => MaxPullInCurrent);
			SymbolFuncList.Add(() => MaxHoldCurrent);
			SymbolFuncList.Add(() => PullInTime);
			SymbolFuncList.Add(() => BoostDurationB);
			SymbolFuncList.Add(() => MinPullInCurrentB);
			SymbolFuncList.Add(() => MinHoldCurrentB);
			SymbolFuncList.Add(() => MaxPullInCurrentB);
			SymbolFuncList.Add(() => MaxHoldCurrentB);
			SymbolFuncList.Add(() => PullInTimeB);
			SymbolFuncList.Add(() => InjDurMaxB);
			SymbolFuncList.Add(() => InjDurMinB);
			SymbolFuncList.Add(() => MapFuelDurB);
			// DeltaTeeth is the 28th entry this method appends. It follows MapFuelDurB directly
			// because ValveType and ValveTypeB are added later.
			SymbolFuncList.Add(() => DeltaTeeth);
			SymbolFuncList.Add(() => RunEntrySpeed);
			SymbolFuncList.Add(() => OverrunEntrySpeed);
			SymbolFuncList.Add(() => StopEntrySpeed);
			SymbolFuncList.Add(() => OverrunExitSpeed);
			SymbolFuncList.Add(() => InitEntrySpeed);
			SymbolFuncList.Add(() => EsgDisable);
			SymbolFuncList.Add(() => FuelActMax);
			SymbolFuncList.Add(() => FuelActMin);
			SymbolFuncList.Add(() => FuelSlewDecRate);
			SymbolFuncList.Add(() => FuelSlewIncRate);
			SymbolFuncList.Add(() => PidKd);
			SymbolFuncList.Add(() => PidKi);
			SymbolFuncList.Add(() => PidKp);
			SymbolFuncList.Add(() => SpMax);
			SymbolFuncList.Add(() => SpMin);
			SymbolFuncList.Add(() => SpSlewDecRate);
			SymbolFuncList.Add(() => SpSlewIncRate);
			SymbolFuncList.Add(() => Droop);
			SymbolFuncList.Add(() => DroopEnable);
			SymbolFuncList.Add(() => PidKdDroop);
			SymbolFuncList.Add(() => PidKiDroop);
			SymbolFuncList.Add(() => PidKpDroop);
			SymbolFuncList.Add(() => MapEngLoad);
			SymbolFuncList.Add(() => EngLoadMin);
			SymbolFuncList.Add(() => EngLoadMax);
			// The six Astk int settings are entries 54 to 59 of this method. AntiStickEnabled is
			// not among them and comes last.
			SymbolFuncList.Add(() => AstkActivationTime);
			SymbolFuncList.Add(() => AstkMinPullInCurrent);
			SymbolFuncList.Add(() => AstkMinHoldCurrent);
			SymbolFuncList.Add(() => AstkMaxPullInCurrent);
			SymbolFuncList.Add(() => AstkMaxHoldCurrent);
			SymbolFuncList.Add(() => AstkInjDurCmd);
			// The Modb channel settings are entries 60 to 65, channel 1 before channel 2, followed
			// by ShtdnOn420.
			SymbolFuncList.Add(() => ModbCh1Baud);
			SymbolFuncList.Add(() => ModbCh1Parity);
			SymbolFuncList.Add(() => ModbCh1NodeId);
			SymbolFuncList.Add(() => ModbCh2Baud);
			SymbolFuncList.Add(() => ModbCh2Parity);
			SymbolFuncList.Add(() => ModbCh2NodeId1);
			SymbolFuncList.Add(() => ShtdnOn420);
			// ValveType and ValveTypeB become entries 67 and 68, between ShtdnOn420 and
			// ShtdnOnInjFault.
			SymbolFuncList.Add(() => ValveType);
			SymbolFuncList.Add(() => ValveTypeB);
			SymbolFuncList.Add(() => ShtdnOnInjFault);
			// FuelDurStep0 to FuelDurStep4 are entries 70 to 74 and FuelDurData0 to FuelDurData4
			// are entries 75 to 79.
			SymbolFuncList.Add(() => FuelDurStep0);
			SymbolFuncList.Add(() => FuelDurStep1);
			SymbolFuncList.Add(() => FuelDurStep2);
			SymbolFuncList.Add(() => FuelDurStep3);
			SymbolFuncList.Add(() => FuelDurStep4);
			SymbolFuncList.Add(() => FuelDurData0);
			SymbolFuncList.Add(() => FuelDurData1);
			SymbolFuncList.Add(() => FuelDurData2);
			SymbolFuncList.Add(() => FuelDurData3);
			SymbolFuncList.Add(() => FuelDurData4);
			SymbolFuncList.Add(() => EngLoadData0);
			SymbolFuncList.Add(() => EngLoadData1);
			SymbolFuncList.Add(() => EngLoadData2);
			SymbolFuncList.Add(() => EngLoadData3);
			SymbolFuncList.Add(() => EngLoadData4);
			SymbolFuncList.Add(() => EngLoadStep0);
			SymbolFuncList.Add(() => EngLoadStep1);
			SymbolFuncList.Add(() => EngLoadStep2);
			SymbolFuncList.Add(() => EngLoadStep3);
			SymbolFuncList.Add(() => EngLoadStep4);
			// Bias0 is entry 90 of this method and Bias19 is entry 109, counted from the first
			// entry this method appends.
			SymbolFuncList.Add(() => Bias0);
			SymbolFuncList.Add(() => Bias1);
			SymbolFuncList.Add(() => Bias2);
			SymbolFuncList.Add(() => Bias3);
			SymbolFuncList.Add(() => Bias4);
			SymbolFuncList.Add(() => Bias5);
			SymbolFuncList.Add(() => Bias6);
			SymbolFuncList.Add(() => Bias7);
			SymbolFuncList.Add(() => Bias8);
			SymbolFuncList.Add(() => Bias9);
			SymbolFuncList.Add(() => Bias10);
			SymbolFuncList.Add(() => Bias11);
			SymbolFuncList.Add(() => Bias12);
			SymbolFuncList.Add(() => Bias13);
			SymbolFuncList.Add(() => Bias14);
			SymbolFuncList.Add(() => Bias15);
			SymbolFuncList.Add(() => Bias16);
			SymbolFuncList.Add(() => Bias17);
			SymbolFuncList.Add(() => Bias18);
			SymbolFuncList.Add(() => Bias19);
			SymbolFuncList.Add(() => ActiveLimitLvl1);
			SymbolFuncList.Add(() => ActiveLimitLvl2);
			SymbolFuncList.Add(() => ActiveLimitLvl3);
			SymbolFuncList.Add(() => ActiveLimitLvl4);
			SymbolFuncList.Add(() => PassiveLimitLvl1);
			SymbolFuncList.Add(() => PassiveLimitLvl2);
			SymbolFuncList.Add(() => PassiveLimitLvl3);
			SymbolFuncList.Add(() => PassiveLimitLvl4);
			SymbolFuncList.Add(() => SkipSylShiftCycleLvl1);
			SymbolFuncList.Add(() => SkipSylShiftCycleLvl2);
			SymbolFuncList.Add(() => SkipSylShiftCycleLvl3);
			SymbolFuncList.Add(() => SkipSylShiftCycleLvl4);
			// The skip orders are listed level by level, so CylSkipOrderLvlL_k is entry 122 +
			// 20×(L−1) + k of this method. For example, L=3, k=7 gives 122 + 40 + 7 = 169,
			// matching CylSkipOrderLvl3_7.
			SymbolFuncList.Add(() => CylSkipOrderLvl1_0);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_1);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_2);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_3);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_4);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_5);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_6);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_7);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_8);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_9);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_10);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_11);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_12);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_13);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_14);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_15);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_16);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_17);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_18);
			SymbolFuncList.Add(() => CylSkipOrderLvl1_19);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_0);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_1);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_2);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_3);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_4);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_5);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_6);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_7);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_8);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_9);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_10);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_11);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_12);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_13);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_14);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_15);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_16);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_17);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_18);
			SymbolFuncList.Add(() => CylSkipOrderLvl2_19);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_0);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_1);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_2);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_3);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_4);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_5);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_6);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_7);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_8);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_9);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_10);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_11);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_12);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_13);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_14);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_15);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_16);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_17);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_18);
			SymbolFuncList.Add(() => CylSkipOrderLvl3_19);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_0);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_1);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_2);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_3);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_4);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_5);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_6);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_7);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_8);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_9);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_10);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_11);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_12);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_13);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_14);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_15);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_16);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_17);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_18);
			SymbolFuncList.Add(() => CylSkipOrderLvl4_19);
			// CylFireOrder0 is entry 202 and CylFireOrder19 is entry 221, directly after the last
			// level-4 skip entry.
			SymbolFuncList.Add(() => CylFireOrder0);
			SymbolFuncList.Add(() => CylFireOrder1);
			SymbolFuncList.Add(() => CylFireOrder2);
			SymbolFuncList.Add(() => CylFireOrder3);
			SymbolFuncList.Add(() => CylFireOrder4);
			SymbolFuncList.Add(() => CylFireOrder5);
			SymbolFuncList.Add(() => CylFireOrder6);
			SymbolFuncList.Add(() => CylFireOrder7);
			SymbolFuncList.Add(() => CylFireOrder8);
			SymbolFuncList.Add(() => CylFireOrder9);
			SymbolFuncList.Add(() => CylFireOrder10);
			SymbolFuncList.Add(() => CylFireOrder11);
			SymbolFuncList.Add(() => CylFireOrder12);
			SymbolFuncList.Add(() => CylFireOrder13);
			SymbolFuncList.Add(() => CylFireOrder14);
			SymbolFuncList.Add(() => CylFireOrder15);
			SymbolFuncList.Add(() => CylFireOrder16);
			SymbolFuncList.Add(() => CylFireOrder17);
			SymbolFuncList.Add(() => CylFireOrder18);
			SymbolFuncList.Add(() => CylFireOrder19);
			// The last six entries, 222 to 227, are EngLoadVia420, StOverride, InjectionTiming,
			// InjectionTimingB, StallEntrySpeed and AntiStickEnabled. Appending after them leaves
			// every earlier position unchanged.
			SymbolFuncList.Add(() => EngLoadVia420);
			SymbolFuncList.Add(() => StOverride);
			SymbolFuncList.Add(() => InjectionTiming);
			SymbolFuncList.Add(() => InjectionTimingB);
			SymbolFuncList.Add(() => StallEntrySpeed);
			// AntiStickEnabled is the 227th and final entry this method adds.
			SymbolFuncList.Add(() => AntiStickEnabled);
		}
	}
}
