using System.Runtime.Serialization;

using LorvoRix.Common;

namespace LorvoRix.Modules.Target.Sdm.Items
{
    /// <summary>
    /// The unit's configuration symbols, as Configuration.DeviceSetup fills them.
    /// </summary>
    [KnownType(typeof(SdmConfigurationItem))]
    [DataContract]
    public class SdmConfigurationItem : Item
    {
        /// <summary>
        /// Lists the symbols in the order Configuration.DeviceSetup creates them, so reading or writing
        /// the item moves them in that order.
        /// </summary>
        public override void InitFuncList()
        {
            // Base entries come first, so this item's symbols start after them. The offsets given
            // below count from the first entry added here.
            base.InitFuncList();
            // Each lambda reads its property when it is invoked, not now. A symbol assigned or
            // replaced after this call is still the one returned, and an unassigned property
            // yields null.
            SymbolFuncList.Add(() => EndOfAdmEnable);
            SymbolFuncList.Add(() => FunctionMode);
            SymbolFuncList.Add(() => EngineType);
            SymbolFuncList.Add(() => CogsOnCrank);
            SymbolFuncList.Add(() => ResetPos);
            SymbolFuncList.Add(() => CrankInjDur);
            SymbolFuncList.Add(() => MaxDur);
            SymbolFuncList.Add(() => EspdSpMax);
            SymbolFuncList.Add(() => EspdSpMin);
            SymbolFuncList.Add(() => EspdSpVia420);
            SymbolFuncList.Add(() => InjDurMax);
            // InjDurMax precedes InjDurMin here, and the B set below keeps the same max-before-min
            // order.
            SymbolFuncList.Add(() => InjDurMin);
            SymbolFuncList.Add(() => Disable420);
            SymbolFuncList.Add(() => ShtdnOn420);
            SymbolFuncList.Add(() => ConfShutOnOpen);
            SymbolFuncList.Add(() => MapFuelDur);
            SymbolFuncList.Add(() => BoostCtrlCmd);
            SymbolFuncList.Add(() => BoostDuration);
            SymbolFuncList.Add(() => PullInCurrent);
            SymbolFuncList.Add(() => HoldCurrent);
            SymbolFuncList.Add(() => HystCurrent);
            SymbolFuncList.Add(() => ScTreshold);
            SymbolFuncList.Add(() => PullInTime);
            SymbolFuncList.Add(() => MinDurOlDiag);
            SymbolFuncList.Add(() => ShtdnOnInjFault);
            SymbolFuncList.Add(() => StartRpm);
            SymbolFuncList.Add(() => StopRpm);
            SymbolFuncList.Add(() => DeltaTeeth);
            SymbolFuncList.Add(() => EngStandStillForRst);
            // Thirty entries in, at offset 29, this is the first of five consecutive speed
            // symbols.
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
            // The gains are listed Kd, Ki, Kp, and the droop gains below repeat that order.
            SymbolFuncList.Add(() => PidKd);
            SymbolFuncList.Add(() => PidKi);
            SymbolFuncList.Add(() => PidKp);
            // SpMax precedes SpMin, as FuelActMax precedes FuelActMin. EngLoadMin and EngLoadMax
            // below are in the opposite order.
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
            // EngLoadMin comes before EngLoadMax, the reverse of the Sp and FuelAct pairs above.
            SymbolFuncList.Add(() => EngLoadMin);
            SymbolFuncList.Add(() => EngLoadMax);
            SymbolFuncList.Add(() => AstkActivationTime);
            SymbolFuncList.Add(() => AstkPullInCurrent);
            SymbolFuncList.Add(() => AstkHoldCurrent);
            SymbolFuncList.Add(() => AstkHystCurrent);
            SymbolFuncList.Add(() => AstkMaxCurrent);
            SymbolFuncList.Add(() => AstkInjDurCmd);
            SymbolFuncList.Add(() => HyperBalanceConfig);
            // Both channels list Baud, Parity and NodeId in that order. Ch1 is at offsets 61 to 63
            // and Ch2 at 64 to 66.
            SymbolFuncList.Add(() => ModbCh1Baud);
            SymbolFuncList.Add(() => ModbCh1Parity);
            SymbolFuncList.Add(() => ModbCh1NodeId);
            SymbolFuncList.Add(() => ModbCh2Baud);
            SymbolFuncList.Add(() => ModbCh2Parity);
            SymbolFuncList.Add(() => ModbCh2NodeId);
            SymbolFuncList.Add(() => TstMEnable);
            SymbolFuncList.Add(() => TstMSolActFreq);
            SymbolFuncList.Add(() => TstMInjDur);
            // The B set runs BoostDurationB to PullInTimeB, then InjDurMaxB, InjDurMinB and
            // MapFuelDurB, as one block at offsets 70 to 78. Their unsuffixed counterparts are
            // spread over the earlier entries.
            SymbolFuncList.Add(() => BoostDurationB);
            SymbolFuncList.Add(() => PullInCurrentB);
            SymbolFuncList.Add(() => HoldCurrentB);
            SymbolFuncList.Add(() => HystCurrentB);
            SymbolFuncList.Add(() => ScTresholdB);
            SymbolFuncList.Add(() => PullInTimeB);
            SymbolFuncList.Add(() => InjDurMaxB);
            SymbolFuncList.Add(() => InjDurMinB);
            SymbolFuncList.Add(() => MapFuelDurB);
            // FuelDur lists its five Step symbols before its five Data symbols, at offsets 79 and
            // 84. EngLoad below lists Data first, at 89, then Step, at 94.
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
            // The order here is the reverse of FuelDur above: the EngLoad steps follow the EngLoad
            // data.
            SymbolFuncList.Add(() => EngLoadStep0);
            SymbolFuncList.Add(() => EngLoadStep1);
            SymbolFuncList.Add(() => EngLoadStep2);
            SymbolFuncList.Add(() => EngLoadStep3);
            SymbolFuncList.Add(() => EngLoadStep4);
            // Twenty entries numbered from 0 take offsets 99 to 118.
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
            // Levels are numbered 1 to 4, while the indexed symbols further down count from 0.
            SymbolFuncList.Add(() => ActiveLimitLvl1);
            SymbolFuncList.Add(() => ActiveLimitLvl2);
            SymbolFuncList.Add(() => ActiveLimitLvl3);
            SymbolFuncList.Add(() => ActiveLimitLvl4);
            SymbolFuncList.Add(() => PassiveLimitLvl1);
            SymbolFuncList.Add(() => PassiveLimitLvl2);
            SymbolFuncList.Add(() => PassiveLimitLvl3);
            SymbolFuncList.Add(() => PassiveLimitLvl4);
            // Offsets 127 to 130. The four levels match the limit levels above.
            SymbolFuncList.Add(() => SkipSylShiftCycleLvl1);
            SymbolFuncList.Add(() => SkipSylShiftCycleLvl2);
            SymbolFuncList.Add(() => SkipSylShiftCycleLvl3);
            SymbolFuncList.Add(() => SkipSylShiftCycleLvl4);
            // CylSkipOrderLvlL_i sits at offset 131 + (L - 1) * 20 + i. For example,
            // CylSkipOrderLvl3_7 is at 131 + 40 + 7 = 178, and Lvl4_19 is at 210.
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
            // These twenty entries take offsets 211 to 230 and are the last in the list.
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
        }

        /// <summary>
        /// No [DataMember] here sets Name or Order, so each saved member is named after its
        /// property. Renaming a property stops items saved earlier from loading that value.
        /// </summary>
        [DataMember]
        public Symbol<int> EndOfAdmEnable
        { get; set; }
        [DataMember]
        public Symbol<int> FunctionMode
        { get; set; }
        [DataMember]
        public Symbol<int> EngineType
        { get; set; }
        [DataMember]
        public Symbol<int> CogsOnCrank
        { get; set; }
        [DataMember]
        public Symbol<int> ResetPos
        { get; set; }
        /// <summary>
        /// A float symbol among int durations. The generic argument is part of the saved data
        /// contract, so changing it breaks loading existing items.
        /// </summary>
        [DataMember]
        public Symbol<float> CrankInjDur
        { get; set; }
        [DataMember]
        public Symbol<int> MaxDur
        { get; set; }
        [DataMember]
        public Symbol<int> EspdSpMax
        { get; set; }
        [DataMember]
        public Symbol<int> EspdSpMin
        { get; set; }
        [DataMember]
        public Symbol<int> EspdSpVia420
        { get; set; }
        [DataMember]
        public Symbol<int> InjDurMax
        { get; set; }
        [DataMember]
        public Symbol<int> InjDurMin
        { get; set; }
        [DataMember]
        public Symbol<int> Disable420
        { get; set; }
        [DataMember]
        public Symbol<int> ShtdnOn420
        { get; set; }
        [DataMember]
        public Symbol<int> ConfShutOnOpen
        { get; set; }
        [DataMember]
        public Symbol<int> MapFuelDur
        { get; set; }
        [DataMember]
        public Symbol<int> BoostCtrlCmd
        { get; set; }
        [DataMember]
        public Symbol<int> BoostDuration
        { get; set; }
        [DataMember]
        public Symbol<int> PullInCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> HoldCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> HystCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> ScTreshold
        { get; set; }
        [DataMember]
        public Symbol<int> PullInTime
        { get; set; }
        [DataMember]
        public Symbol<int> MinDurOlDiag
        { get; set; }
        [DataMember]
        public Symbol<int> ShtdnOnInjFault
        { get; set; }
        [DataMember]
        public Symbol<int> StartRpm
        { get; set; }
        [DataMember]
        public Symbol<int> StopRpm
        { get; set; }
        [DataMember]
        public Symbol<int> DeltaTeeth
        { get; set; }
        [DataMember]
        public Symbol<int> EngStandStillForRst
        { get; set; }
        /// <summary>
        /// The five speed symbols from here to InitEntrySpeed are floats, unlike StartRpm and
        /// StopRpm.
        /// </summary>
        [DataMember]
        public Symbol<float> RunEntrySpeed
        { get; set; }
        [DataMember]
        public Symbol<float> OverrunEntrySpeed
        { get; set; }
        [DataMember]
        public Symbol<float> StopEntrySpeed
        { get; set; }
        [DataMember]
        public Symbol<float> OverrunExitSpeed
        { get; set; }
        [DataMember]
        public Symbol<float> InitEntrySpeed
        { get; set; }
        [DataMember]
        public Symbol<int> EsgDisable
        { get; set; }
        /// <summary>
        /// From FuelActMax to Droop every symbol is a float. DroopEnable, which follows, is an int.
        /// </summary>
        [DataMember]
        public Symbol<float> FuelActMax
        { get; set; }
        [DataMember]
        public Symbol<float> FuelActMin
        { get; set; }
        [DataMember]
        public Symbol<float> FuelSlewDecRate
        { get; set; }
        [DataMember]
        public Symbol<float> FuelSlewIncRate
        { get; set; }
        [DataMember]
        public Symbol<float> PidKd
        { get; set; }
        [DataMember]
        public Symbol<float> PidKi
        { get; set; }
        [DataMember]
        public Symbol<float> PidKp
        { get; set; }
        [DataMember]
        public Symbol<float> SpMax
        { get; set; }
        [DataMember]
        public Symbol<float> SpMin
        { get; set; }
        [DataMember]
        public Symbol<float> SpSlewDecRate
        { get; set; }
        [DataMember]
        public Symbol<float> SpSlewIncRate
        { get; set; }
        [DataMember]
        public Symbol<float> Droop
        { get; set; }
        [DataMember]
        public Symbol<int> DroopEnable
        { get; set; }
        [DataMember]
        public Symbol<float> PidKdDroop
        { get; set; }
        [DataMember]
        public Symbol<float> PidKiDroop
        { get; set; }
        [DataMember]
        public Symbol<float> PidKpDroop
        { get; set; }
        [DataMember]
        public Symbol<int> MapEngLoad
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadMin
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadMax
        { get; set; }
        [DataMember]
        public Symbol<int> AstkActivationTime
        { get; set; }
        [DataMember]
        public Symbol<int> AstkPullInCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> AstkHoldCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> AstkHystCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> AstkMaxCurrent
        { get; set; }
        [DataMember]
        public Symbol<int> AstkInjDurCmd
        { get; set; }
        [DataMember]
        public Symbol<int> HyperBalanceConfig
        { get; set; }
        [DataMember]
        public Symbol<int> ModbCh1Baud
        { get; set; }
        [DataMember]
        public Symbol<int> ModbCh1Parity
        { get; set; }
        [DataMember]
        public Symbol<int> ModbCh1NodeId
        { get; set; }
        [DataMember]
        public Symbol<int> ModbCh2Baud
        { get; set; }
        [DataMember]
        public Symbol<int> ModbCh2Parity
        { get; set; }
        [DataMember]
        public Symbol<int> ModbCh2NodeId
        { get; set; }
        [DataMember]
        public Symbol<int> TstMEnable
        { get; set; }
        [DataMember]
        public Symbol<int> TstMSolActFreq
        { get; set; }
        [DataMember]
        public Symbol<int> TstMInjDur
        { get; set; }
        /// <summary>
        /// The B set uses the same int type as each unsuffixed counterpart.
        /// </summary>
        [DataMember]
        public Symbol<int> BoostDurationB
        { get; set; }
        [DataMember]
        public Symbol<int> PullInCurrentB
        { get; set; }
        [DataMember]
        public Symbol<int> HoldCurrentB
        { get; set; }
        [DataMember]
        public Symbol<int> HystCurrentB
        { get; set; }
        [DataMember]
        public Symbol<int> ScTresholdB
        { get; set; }
        [DataMember]
        public Symbol<int> PullInTimeB
        { get; set; }
        [DataMember]
        public Symbol<int> InjDurMaxB
        { get; set; }
        [DataMember]
        public Symbol<int> InjDurMinB
        { get; set; }
        [DataMember]
        public Symbol<int> MapFuelDurB
        { get; set; }
        /// <summary>
        /// The FuelDur steps are ints and the FuelDur data values are floats. Both runs have
        /// indices 0 to 4.
        /// </summary>
        [DataMember]
        public Symbol<int> FuelDurStep0
        { get; set; }
        [DataMember]
        public Symbol<int> FuelDurStep1
        { get; set; }
        [DataMember]
        public Symbol<int> FuelDurStep2
        { get; set; }
        [DataMember]
        public Symbol<int> FuelDurStep3
        { get; set; }
        [DataMember]
        public Symbol<int> FuelDurStep4
        { get; set; }
        [DataMember]
        public Symbol<float> FuelDurData0
        { get; set; }
        [DataMember]
        public Symbol<float> FuelDurData1
        { get; set; }
        [DataMember]
        public Symbol<float> FuelDurData2
        { get; set; }
        [DataMember]
        public Symbol<float> FuelDurData3
        { get; set; }
        [DataMember]
        public Symbol<float> FuelDurData4
        { get; set; }
        /// <summary>
        /// The EngLoad data values are floats and the EngLoad steps are ints, the same split as
        /// FuelDur.
        /// </summary>
        [DataMember]
        public Symbol<float> EngLoadData0
        { get; set; }
        [DataMember]
        public Symbol<float> EngLoadData1
        { get; set; }
        [DataMember]
        public Symbol<float> EngLoadData2
        { get; set; }
        [DataMember]
        public Symbol<float> EngLoadData3
        { get; set; }
        [DataMember]
        public Symbol<float> EngLoadData4
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadStep0
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadStep1
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadStep2
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadStep3
        { get; set; }
        [DataMember]
        public Symbol<int> EngLoadStep4
        { get; set; }
        [DataMember]
        public Symbol<int> Bias0
        { get; set; }
        [DataMember]
        public Symbol<int> Bias1
        { get; set; }
        [DataMember]
        public Symbol<int> Bias2
        { get; set; }
        [DataMember]
        public Symbol<int> Bias3
        { get; set; }
        [DataMember]
        public Symbol<int> Bias4
        { get; set; }
        [DataMember]
        public Symbol<int> Bias5
        { get; set; }
        [DataMember]
        public Symbol<int> Bias6
        { get; set; }
        [DataMember]
        public Symbol<int> Bias7
        { get; set; }
        [DataMember]
        public Symbol<int> Bias8
        { get; set; }
        [DataMember]
        public Symbol<int> Bias9
        { get; set; }
        [DataMember]
        public Symbol<int> Bias10
        { get; set; }
        [DataMember]
        public Symbol<int> Bias11
        { get; set; }
        [DataMember]
        public Symbol<int> Bias12
        { get; set; }
        [DataMember]
        public Symbol<int> Bias13
        { get; set; }
        [DataMember]
        public Symbol<int> Bias14
        { get; set; }
        [DataMember]
        public Symbol<int> Bias15
        { get; set; }
        [DataMember]
        public Symbol<int> Bias16
        { get; set; }
        [DataMember]
        public Symbol<int> Bias17
        { get; set; }
        [DataMember]
        public Symbol<int> Bias18
        { get; set; }
        [DataMember]
        public Symbol<int> Bias19
        { get; set; }
        /// <summary>
        /// The limit levels are floats, while the SkipSylShiftCycle levels that follow are ints.
        /// </summary>
        [DataMember]
        public Symbol<float> ActiveLimitLvl1
        { get; set; }
        [DataMember]
        public Symbol<float> ActiveLimitLvl2
        { get; set; }
        [DataMember]
        public Symbol<float> ActiveLimitLvl3
        { get; set; }
        [DataMember]
        public Symbol<float> ActiveLimitLvl4
        { get; set; }
        [DataMember]
        public Symbol<float> PassiveLimitLvl1
        { get; set; }
        [DataMember]
        public Symbol<float> PassiveLimitLvl2
        { get; set; }
        [DataMember]
        public Symbol<float> PassiveLimitLvl3
        { get; set; }
        [DataMember]
        public Symbol<float> PassiveLimitLvl4
        { get; set; }
        [DataMember]
        public Symbol<int> SkipSylShiftCycleLvl1
        { get; set; }
        [DataMember]
        public Symbol<int> SkipSylShiftCycleLvl2
        { get; set; }
        [DataMember]
        public Symbol<int> SkipSylShiftCycleLvl3
        { get; set; }
        [DataMember]
        public Symbol<int> SkipSylShiftCycleLvl4
        { get; set; }
        /// <summary>
        /// There are 80 properties from here on, four levels of twenty indexed 0 to 19. All are
        /// ints.
        /// </summary>
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_0
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_1
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_2
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_3
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_4
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_5
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_6
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_7
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_8
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_9
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_10
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_11
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_12
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_13
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_14
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_15
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_16
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_17
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_18
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl1_19
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_0
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_1
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_2
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_3
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_4
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_5
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_6
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_7
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_8
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_9
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_10
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_11
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_12
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_13
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_14
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_15
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_16
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_17
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_18
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl2_19
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_0
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_1
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_2
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_3
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_4
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_5
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_6
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_7
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_8
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_9
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_10
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_11
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_12
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_13
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_14
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_15
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_16
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_17
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_18
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl3_19
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_0
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_1
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_2
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_3
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_4
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_5
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_6
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_7
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_8
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_9
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_10
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_11
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_12
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_13
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_14
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_15
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_16
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_17
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_18
        { get; set; }
        [DataMember]
        public Symbol<int> CylSkipOrderLvl4_19
        { get; set; }
        /// <summary>
        /// There are twenty ints indexed 0 to 19, the last of the 231 properties.
        /// </summary>
        [DataMember]
        public Symbol<int> CylFireOrder0
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder1
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder2
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder3
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder4
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder5
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder6
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder7
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder8
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder9
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder10
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder11
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder12
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder13
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder14
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder15
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder16
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder17
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder18
        { get; set; }
        [DataMember]
        public Symbol<int> CylFireOrder19
        { get; set; }
    }
}
