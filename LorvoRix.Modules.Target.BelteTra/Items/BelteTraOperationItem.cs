/*
 * Holds a device's operation-time values as typed Symbol properties that a data contract
 * serializer reads and writes by name. Each property wraps a private field with a plain getter and
 * setter. InitFuncList runs the base setup, then appends one getter lambda per property to the
 * inherited SymbolFuncList in declaration order. On deserialization, OnDeserializing first calls
 * DeviceSetup.setupOperationSymbols on the instance, then marks every symbol the item enumerates
 * as unsafe and finally sets SymbolFuncList to null. The class follows the same pattern as
 * BelteTraConfigurationItem, which does this for its two configuration symbols.
 */
using System.Collections.Generic;
using LorvoRix.Common;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;

/// <summary>
/// Actu-Coms Symbols of Engine (Operation Mode)
/// </summary>
namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [DataContract]
    [KnownType(typeof(BelteTraOperationItem))]
    public class BelteTraOperationItem : Item
    {
        #region 变量定义
        /// <summary>
        /// Backing fields for the symbol properties. The only writes to them in this class are the
        /// matching property setters, so each field stays null until a setter or outside code
        /// assigns it.
        /// </summary>
        private Symbol<float> _AnalogInput;

        private Symbol<byte> _RaiseInputOp;

        private Symbol<byte> _LowerInputOp;

        private Symbol<byte> _RunEnableOp;

        private Symbol<byte> _IdleRatedOp;

        private Symbol<byte> _Rated1_2;

        private Symbol<byte> _IsoDroop;

        private Symbol<byte> _AltDynamics;

        private Symbol<float> _MpuVrms;

        private Symbol<float> _MpuHz;

        /// <summary>
        /// _SetpointMode is one of only two Symbol&lt;int&gt; fields, the other being _StMAMode.
        /// Code that handles these symbols must therefore cope with int alongside byte and float.
        /// </summary>
        private Symbol<int> _SetpointMode;

        private Symbol<float> _TargetSetpoint;

        private Symbol<float> _BoostInput;

        private Symbol<float> _SpeedSetpointResult;

        private Symbol<float> _SpeedSpDroopResult;

        private Symbol<float> _SpeedInputResult;

        private Symbol<float> _DroopRpm;

        private Symbol<byte> _SpeedInput;

        private Symbol<byte> _SpeedVoltage;

        private Symbol<float> _DynaGain;

        private Symbol<float> _DynaIntergral;

        private Symbol<float> _DynaDerivate;

        private Symbol<float> _DynaGainWindow;

        private Symbol<float> _DynaGainRatio;

        private Symbol<float> _StartFuel;

        private Symbol<byte> _FuelLimitFlag;

        private Symbol<float> _FuelLimit;

        private Symbol<float> _PidResult;

        private Symbol<int> _StMAMode;

        private Symbol<float> _StartFuelPos;

        private Symbol<float> _ActualPos;

        private Symbol<float> _Esg_PidPropTerm;

        private Symbol<float> _Esg_PidIntTerm;

        private Symbol<float> _Esg_PidDiffTerm;

        private Symbol<float> _Esg_EspdFbFiltered;

        private Symbol<float> _EstCurrent;

        private Symbol<float> _Supplyvoltage;

        private Symbol<float> _ElecTemp;

        private Symbol<float> _OPAnalogOutput;

        private Symbol<byte> _DiscreteOutput;

        /// <summary>
        /// The fields from here through _startFailedStatus back the Operation Status Symbol region,
        /// and every one of them is a Symbol&lt;byte&gt;.
        /// </summary>
        private Symbol<byte> _powerUpResetStatus;

        private Symbol<byte> _analogInpHigh_4_20_Status;

        private Symbol<byte> _analogInpLow_4_20_Status;

        private Symbol<byte> _analogInpHigh_0_5_Status;

        private Symbol<byte> _analogInpLow_0_5_Status;

        private Symbol<byte> _supplyVoltageHighStatus;

        private Symbol<byte> _supplyVoltageLowStatus;

        private Symbol<byte> _ecuTempHighStatus;

        private Symbol<byte> _ecuTempLowStatus;

        private Symbol<byte> _posErrorStatus;

        private Symbol<byte> _govSpeedHighStatus;

        private Symbol<byte> _govSpeedLowStatus;

        private Symbol<byte> _overspeedStatus;

        private Symbol<byte> _crankSynchFaultDataStatus;

        private Symbol<byte> _startFailedStatus;
        #endregion

        #region 属性定义

        /// <summary>
        /// No Name is given to any [DataMember], so each property is serialized under its own name.
        /// Renaming a property changes that name and stops data written under the old one from
        /// being read back into it.
        /// </summary>
        [DataMember]
        public Symbol<float> AnalogInput
        {
            get { return _AnalogInput; }
            // The setter only swaps the reference, with no validation or change notification. Code
            // that kept the previous Symbol goes on holding that old instance after a new one is
            // assigned.
            set
            {
                _AnalogInput = value;
            }
        }
        /// <summary>
        /// RaiseInputOp through AltDynamics are byte symbols. Their names parallel the bool events
        /// in the Events folder, but nothing in this class publishes those events.
        /// </summary>
        [DataMember]
        public Symbol<byte> RaiseInputOp
        {
            get { return _RaiseInputOp; }
            set
            {
                _RaiseInputOp = value;
            }
        }
        [DataMember]
        public Symbol<byte> LowerInputOp
        {
            get { return _LowerInputOp; }
            set
            {
                _LowerInputOp = value;
            }
        }
        [DataMember]
        public Symbol<byte> RunEnableOp
        {
            get { return _RunEnableOp; }
            set
            {
                _RunEnableOp = value;
            }
        }
        [DataMember]
        public Symbol<byte> IdleRatedOp
        {
            get { return _IdleRatedOp; }
            set
            {
                _IdleRatedOp = value;
            }
        }
        [DataMember]
        public Symbol<byte> Rated1_2
        {
            get { return _Rated1_2; }
            set
            {
                _Rated1_2 = value;
            }
        }
        [DataMember]
        public Symbol<byte> IsoDroop
        {
            get { return _IsoDroop; }
            set
            {
                _IsoDroop = value;
            }
        }
        [DataMember]
        public Symbol<byte> AltDynamics
        {
            get { return _AltDynamics; }
            set
            {
                _AltDynamics = value;
            }
        }
        /// <summary>
        /// MpuVrms and MpuHz are float symbols and can carry fractional values. The byte symbols
        /// above hold only whole numbers from 0 to 255.
        /// </summary>
        [DataMember]
        public Symbol<float> MpuVrms
        {
            get { return _MpuVrms; }
            set
            {
                _MpuVrms = value;
            }
        }
        [DataMember]
        public Symbol<float> MpuHz
        {
            get { return _MpuHz; }
            set
            {
                _MpuHz = value;
            }
        }
        /// <summary>
        /// SetpointMode is a Symbol&lt;int&gt;, unlike the byte symbols before it, so its value is
        /// not limited to the 0 to 255 range of a byte.
        /// </summary>
        [DataMember]
        public Symbol<int> SetpointMode
        {
            get { return _SetpointMode; }
            set
            {
                _SetpointMode = value;
            }
        }
        [DataMember]
        public Symbol<float> TargetSetpoint
        {
            get { return _TargetSetpoint; }
            set
            {
                _TargetSetpoint = value;
            }
        }
        [DataMember]
        public Symbol<float> BoostInput
        {
            get { return _BoostInput; }
            set
            {
                _BoostInput = value;
            }
        }
        /// <summary>
        /// The three speed result symbols are float and are added to SymbolFuncList consecutively,
        /// as entries 14 to 16 of this class's additions.
        /// </summary>
        [DataMember]
        public Symbol<float> SpeedSetpointResult
        {
            get { return _SpeedSetpointResult; }
            set
            {
                _SpeedSetpointResult = value;
            }
        }
        [DataMember]
        public Symbol<float> SpeedSpDroopResult
        {
            get { return _SpeedSpDroopResult; }
            set
            {
                _SpeedSpDroopResult = value;
            }
        }
        [DataMember]
        public Symbol<float> SpeedInputResult
        {
            get { return _SpeedInputResult; }
            set
            {
                _SpeedInputResult = value;
            }
        }
        [DataMember]
        public Symbol<float> DroopRpm
        {
            get { return _DroopRpm; }
            set
            {
                _DroopRpm = value;
            }
        }
        /// <summary>
        /// SpeedInput and SpeedVoltage are byte symbols even though they sit among float speed
        /// values, so each holds only a whole number from 0 to 255.
        /// </summary>
        [DataMember]
        public Symbol<byte> SpeedInput
        {
            get { return _SpeedInput; }
            set
            {
                _SpeedInput = value;
            }
        }
        [DataMember]
        public Symbol<byte> SpeedVoltage
        {
            get { return _SpeedVoltage; }
            set
            {
                _SpeedVoltage = value;
            }
        }
        /// <summary>
        /// The five Dyna symbols are all float and are added as a consecutive run, entries 20 to 24
        /// of this override's additions.
        /// </summary>
        [DataMember]
        public Symbol<float> DynaGain
        {
            get { return _DynaGain; }
            set
            {
                _DynaGain = value;
            }
        }
        [DataMember]
        public Symbol<float> DynaIntergral
        {
            get { return _DynaIntergral; }
            set
            {
                _DynaIntergral = value;
            }
        }
        [DataMember]
        public Symbol<float> DynaDerivate
        {
            get { return _DynaDerivate; }
            set
            {
                _DynaDerivate = value;
            }
        }
        [DataMember]
        public Symbol<float> DynaGainWindow
        {
            get { return _DynaGainWindow; }
            set
            {
                _DynaGainWindow = value;
            }
        }
        [DataMember]
        public Symbol<float> DynaGainRatio
        {
            get { return _DynaGainRatio; }
            set
            {
                _DynaGainRatio = value;
            }
        }
        [DataMember]
        public Symbol<float> StartFuel
        {
            get { return _StartFuel; }
            set
            {
                _StartFuel = value;
            }
        }
        /// <summary>
        /// FuelLimitFlag is a byte symbol placed between the float StartFuel and FuelLimit. It is
        /// the 26th entry this class adds to SymbolFuncList.
        /// </summary>
        [DataMember]
        public Symbol<byte> FuelLimitFlag
        {
            get { return _FuelLimitFlag; }
            set
            {
                _FuelLimitFlag = value;
            }
        }
        [DataMember]
        public Symbol<float> FuelLimit
        {
            get { return _FuelLimit; }
            set
            {
                _FuelLimit = value;
            }
        }
        [DataMember]
        public Symbol<float> PidResult
        {
            get { return _PidResult; }
            set
            {
                _PidResult = value;
            }
        }
        /// <summary>
        /// StMAMode is the second Symbol&lt;int&gt; in the class after SetpointMode, and the 29th
        /// entry InitFuncList adds.
        /// </summary>
        [DataMember]
        public Symbol<int> StMAMode
        {
            get { return _StMAMode; }
            set
            {
                _StMAMode = value;
            }
        }
        [DataMember]
        public Symbol<float> StartFuelPos
        {
            get { return _StartFuelPos; }
            set
            {
                _StartFuelPos = value;
            }
        }
        [DataMember]
        public Symbol<float> ActualPos
        {
            get { return _ActualPos; }
            set
            {
                _ActualPos = value;
            }
        }
        /// <summary>
        /// The four Esg_ symbols are float and occupy entries 32 to 35 of the entries this override
        /// appends.
        /// </summary>
        [DataMember]
        public Symbol<float> Esg_PidPropTerm
        {
            get { return _Esg_PidPropTerm; }
            set
            {
                _Esg_PidPropTerm = value;
            }
        }
        [DataMember]
        public Symbol<float> Esg_PidIntTerm
        {
            get { return _Esg_PidIntTerm; }
            set
            {
                _Esg_PidIntTerm = value;
            }
        }
        [DataMember]
        public Symbol<float> Esg_PidDiffTerm
        {
            get { return _Esg_PidDiffTerm; }
            set
            {
                _Esg_PidDiffTerm = value;
            }
        }
        [DataMember]
        public Symbol<float> Esg_EspdFbFiltered
        {
            get { return _Esg_EspdFbFiltered; }
            set
            {
                _Esg_EspdFbFiltered = value;
            }
        }
        [DataMember]
        public Symbol<float> EstCurrent
        {
            get { return _EstCurrent; }
            set
            {
                _EstCurrent = value;
            }
        }
        [DataMember]
        public Symbol<float> Supplyvoltage
        {
            get { return _Supplyvoltage; }
            set
            {
                _Supplyvoltage = value;
            }
        }
        [DataMember]
        public Symbol<float> ElecTemp
        {
            get { return _ElecTemp; }
            set
            {
                _ElecTemp = value;
            }
        }
        [DataMember]
        public Symbol<float> OPAnalogOutput
        {
            get { return _OPAnalogOutput; }
            set
            {
                _OPAnalogOutput = value;
            }
        }
        /// <summary>
        /// DiscreteOutput is the last property of the first region and the 40th entry InitFuncList
        /// adds. The status symbols follow directly after it.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiscreteOutput
        {
            get { return _DiscreteOutput; }
            set
            {
                _DiscreteOutput = value;
            }
        }
        #endregion

        #region Operation Status Symbol

        /// <summary>
        /// Every property in this region is a Symbol&lt;byte&gt;, serialized under its own name
        /// like those above. PowerUpResetStatus is the 41st entry InitFuncList appends.
        /// </summary>
        [DataMember]
        public Symbol<byte> PowerUpResetStatus
        {
            get { return _powerUpResetStatus; }
            set
            {
                _powerUpResetStatus = value;
            }
        }
        /// <summary>
        /// The 4_20 and 0_5 high and low statuses are four separate byte symbols, each its own data
        /// member and its own SymbolFuncList entry.
        /// </summary>
        [DataMember]
        public Symbol<byte> AnalogInpHigh_4_20_Status
        {
            get { return _analogInpHigh_4_20_Status; }
            set
            {
                _analogInpHigh_4_20_Status = value;
            }
        }
        [DataMember]
        public Symbol<byte> AnalogInpLow_4_20_Status
        {
            get { return _analogInpLow_4_20_Status; }
            set
            {
                _analogInpLow_4_20_Status = value;
            }
        }
        [DataMember]
        public Symbol<byte> AnalogInpHigh_0_5_Status
        {
            get { return _analogInpHigh_0_5_Status; }
            set
            {
                _analogInpHigh_0_5_Status = value;
            }
        }
        [DataMember]
        public Symbol<byte> AnalogInpLow_0_5_Status
        {
            get { return _analogInpLow_0_5_Status; }
            set
            {
                _analogInpLow_0_5_Status = value;
            }
        }
        [DataMember]
        public Symbol<byte> SupplyVoltageHighStatus
        {
            get { return _supplyVoltageHighStatus; }
            set
            {
                _supplyVoltageHighStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> SupplyVoltageLowStatus
        {
            get { return _supplyVoltageLowStatus; }
            set
            {
                _supplyVoltageLowStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> EcuTempHighStatus
        {
            get { return _ecuTempHighStatus; }
            set
            {
                _ecuTempHighStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> EcuTempLowStatus
        {
            get { return _ecuTempLowStatus; }
            set
            {
                _ecuTempLowStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> PosErrorStatus
        {
            get { return _posErrorStatus; }
            set
            {
                _posErrorStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> GovSpeedHighStatus
        {
            get { return _govSpeedHighStatus; }
            set
            {
                _govSpeedHighStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> GovSpeedLowStatus
        {
            get { return _govSpeedLowStatus; }
            set
            {
                _govSpeedLowStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> OverspeedStatus
        {
            get { return _overspeedStatus; }
            set
            {
                _overspeedStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> CrankSynchFaultDataStatus
        {
            get { return _crankSynchFaultDataStatus; }
            set
            {
                _crankSynchFaultDataStatus = value;
            }
        }
        [DataMember]
        public Symbol<byte> StartFailedStatus
        {
            get { return _startFailedStatus; }
            set
            {
                _startFailedStatus = value;
            }
        }
        #endregion

        /// <summary>
        /// [OnDeserializing] makes the serializer call this before any data member is read. Because
        /// the serializer does not run constructors, this is the only code in the class that runs
        /// on a new instance before its members are filled in.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            // Called before the loop, so the loop flags the symbols as they stand after this setup
            // call.
            DeviceSetup.setupOperationSymbols(this);
            // The item is enumerable as Symbol. Each symbol it yields is marked IsUnsafe with no
            // check of its type or value.
            foreach (Symbol s in this)
                s.IsUnsafe = true;

            // Remove SymbolFuncList after deserializing
            this.SymbolFuncList = null;
        }

        /// <summary>
        /// Each lambda reads its property when invoked, so it returns whatever Symbol is assigned
        /// at that moment rather than the one present when the list was built. All 55 properties
        /// are added exactly once; a property left out here is absent from SymbolFuncList.
        /// </summary>
        public override void InitFuncList()
        {
            // Runs before the Adds so that whatever the base places in SymbolFuncList comes ahead
            // of these entries. This method never creates the list itself, and OnDeserializing
            // sets it to null, so after deserialization the Adds depend on the base call to supply
            // a list.
            base.InitFuncList();

            #region Symbols Function List
            SymbolFuncList.Add(() => AnalogInput);
            SymbolFuncList.Add(() => RaiseInputOp);
            SymbolFuncList.Add(() => LowerInputOp);
            SymbolFuncList.Add(() => RunEnableOp);
            SymbolFuncList.Add(() => IdleRatedOp);
            SymbolFuncList.Add(() => Rated1_2);
            SymbolFuncList.Add(() => IsoDroop);
            SymbolFuncList.Add(() => AltDynamics);
            SymbolFuncList.Add(() => MpuVrms);
            SymbolFuncList.Add(() => MpuHz);
            SymbolFuncList.Add(() => SetpointMode);
            SymbolFuncList.Add(() => TargetSetpoint);
            SymbolFuncList.Add(() => BoostInput);
            SymbolFuncList.Add(() => SpeedSetpointResult);
            SymbolFuncList.Add(() => SpeedSpDroopResult);
            SymbolFuncList.Add(() => SpeedInputResult);
            SymbolFuncList.Add(() => DroopRpm);
            SymbolFuncList.Add(() => SpeedInput);
            SymbolFuncList.Add(() => SpeedVoltage);
            SymbolFuncList.Add(() => DynaGain);
            SymbolFuncList.Add(() => DynaIntergral);
            SymbolFuncList.Add(() => DynaDerivate);
            SymbolFuncList.Add(() => DynaGainWindow);
            SymbolFuncList.Add(() => DynaGainRatio);
            SymbolFuncList.Add(() => StartFuel);
            SymbolFuncList.Add(() => FuelLimitFlag);
            SymbolFuncList.Add(() => FuelLimit);
            SymbolFuncList.Add(() => PidResult);
            SymbolFuncList.Add(() => StMAMode);
            SymbolFuncList.Add(() => StartFuelPos);
            SymbolFuncList.Add(() => ActualPos);
            SymbolFuncList.Add(() => Esg_PidPropTerm);
            SymbolFuncList.Add(() => Esg_PidIntTerm);
            SymbolFuncList.Add(() => Esg_PidDiffTerm);
            SymbolFuncList.Add(() => Esg_EspdFbFiltered);
            SymbolFuncList.Add(() => EstCurrent);
            SymbolFuncList.Add(() => Supplyvoltage);
            SymbolFuncList.Add(() => ElecTemp);
            SymbolFuncList.Add(() => OPAnalogOutput);
            SymbolFuncList.Add(() => DiscreteOutput);
            // Status symbols are appended after the operating values. For example,
            // PowerUpResetStatus is 41st among these additions, and inserting a new symbol
            // anywhere earlier shifts it and every later entry by one.
            SymbolFuncList.Add(() => PowerUpResetStatus);
            SymbolFuncList.Add(() => AnalogInpHigh_4_20_Status);
            SymbolFuncList.Add(() => AnalogInpLow_4_20_Status);
            SymbolFuncList.Add(() => AnalogInpHigh_0_5_Status);
            SymbolFuncList.Add(() => AnalogInpLow_0_5_Status);
            SymbolFuncList.Add(() => SupplyVoltageHighStatus);
            SymbolFuncList.Add(() => SupplyVoltageLowStatus);
            SymbolFuncList.Add(() => EcuTempHighStatus);
            SymbolFuncList.Add(() => EcuTempLowStatus);
            SymbolFuncList.Add(() => PosErrorStatus);
            SymbolFuncList.Add(() => GovSpeedHighStatus);
            SymbolFuncList.Add(() => GovSpeedLowStatus);
            SymbolFuncList.Add(() => OverspeedStatus);
            SymbolFuncList.Add(() => CrankSynchFaultDataStatus);
            // StartFailedStatus is the 55th and last entry this override appends.
            SymbolFuncList.Add(() => StartFailedStatus);
            #endregion
        }
    }
}
