/*
 * Moves groups of device parameters between host-side item objects and the device over an
 * ICommunicationChannel, one symbol per call. Each ReadItem or WriteItem overload takes one item
 * type and walks that item's symbols in a fixed order through ReadSymbol or WriteSymbol, which
 * hand each symbol to channel.Read or channel.Write. C# picks the overload from the static type of
 * the item argument at the call site. GetCalibrationItems and GetOperationItems give callers new
 * lists built from the base class's ConfigurationItems and OperationItems collections. Persist
 * sends one named command, chosen by which ProtocolList entry matches the channel's protocol.
 * Beyond what the channel fills in, the only item state changed here is PreviousValue on the two
 * injection-timing symbols after a configuration read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.Entities
{
    /// <summary>
    /// DataContract opts the class into DataContractSerializer, which serializes only members
    /// marked DataMember. This class declares no members of its own, so its serialized content
    /// comes entirely from Device. KnownType lists this same class as a type the serializer should
    /// recognise for this contract.
    /// </summary>
    [DataContract]
    [KnownType(typeof(GallaVanDevice))]
    public class GallaVanDevice : Device
    {
        /// <summary>
        /// Full constructor. It forwards the id, protocol, port and engine unchanged to Device and
        /// does no checking or defaulting here, so whatever rules apply to these arguments live in
        /// the base constructor.
        /// </summary>
        public GallaVanDevice(string id,
                                  Protocol protocol,
                                  Port port,
                                  Engine engine)
            : base(id, protocol, port, engine)
        {

        }

        /// <summary>
        /// Shorter constructor taking only the id and engine. Protocol and port are left to
        /// whatever the two-argument Device constructor sets, because nothing in this class assigns
        /// them.
        /// </summary>
        public GallaVanDevice(string id,
                                 Engine engine)
            : base(id, engine)
        {

        }

        /// <summary>
        /// Builds the calibration list from ConfigurationItems, not from any collection named after
        /// calibration. Trace this source when checking which items appear in the result.
        /// </summary>
        public override List<Item> GetCalibrationItems()
        {
            // A new list is created on every call. Callers may add, remove or reorder entries
            // without changing the device's own collection, but the entries are the elements of
            // ConfigurationItems and are not copied here.
            List<Item> items = new List<Item>();
            // AddRange keeps the source order and any duplicates. It throws ArgumentNullException
            // if ConfigurationItems is null. An empty source gives an empty list, never null.
            items.AddRange(ConfigurationItems);

            return items;
        }

        /// <summary>
        /// Operation counterpart of GetCalibrationItems, with the same pattern: a new list on each
        /// call, filled from OperationItems.
        /// </summary>
        public override List<Item> GetOperationItems()
        {
            // This list is also fresh on each call, so changes a caller makes to the result's
            // membership do not reach OperationItems.
            List<Item> items = new List<Item>();
            // Order and duplicates follow OperationItems. A null source makes AddRange throw, and
            // an empty source returns an empty list.
            items.AddRange(OperationItems);

            return items;
        }

        /// <summary>
        /// Asks the device to store its current settings by writing the string "3" to a command
        /// symbol that depends on the protocol. channel.Protocol is compared with the ProtocolList
        /// entries at positions 0, 1 and 2, in that order, and the first match wins. For example, a
        /// channel on ProtocolList[2] fails the first two tests and writes NvM_CalibAction. When
        /// none of the three matches, no branch writes anything.
        /// </summary>
        public override void Persist(ICommunicationChannel channel)
        {
            try
            {
                // FirstOrDefault gives the first entry, or the default value when ProtocolList is
                // empty. The test uses ==, so what counts as a match depends on how Protocol
                // defines equality.
                if (channel.Protocol == ProtocolList.FirstOrDefault())
                {
                    // Position 0 uses its own symbol name. Both the name and the value go to
                    // channel.Write as plain strings, not as a Symbol object.
                    channel.Write("SaveCalDataCommand", "3");
                }
                else if (channel.Protocol == ProtocolList[1])
                {
                    // Positions 1 and 2 send identical arguments but remain separate branches, so
                    // changing the command for one protocol means editing only its own branch.
                    channel.Write("NvM_CalibAction", "3"); //can ccp
                }
                else if (channel.Protocol == ProtocolList[2])
                {
                    channel.Write("NvM_CalibAction", "3"); //mfc can ccp
                }
            }
            catch (CommunicationException)
            {
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller receives the CommunicationException as channel.Write raised it.
                throw;
            }
            catch (CommunicationLostException)
            {
                // CommunicationLostException is handled the same way. Other exception types are
                // not caught and also propagate, so every failure from channel.Write reaches the
                // caller of Persist.
                throw;
            }
        }

        /// <summary>
        /// Every symbol read in this class passes through this wrapper: each ReadItem overload
        /// calls it once per symbol. Nothing returned by channel.Read is kept. The configuration
        /// ReadItem depends on the read updating the symbol object itself, because it copies Value
        /// straight after.
        /// </summary>
        private void ReadSymbol(ICommunicationChannel channel, Symbol symbol)
        {
            channel.Read(symbol);
        }
        /// <summary>
        /// Write counterpart. It passes the whole Symbol object to the Symbol overload of
        /// channel.Write, unlike Persist, which uses the name-and-value string overload. A change
        /// made here affects every WriteItem overload.
        /// </summary>
        private void WriteSymbol(ICommunicationChannel channel, Symbol symbol)
        {
            channel.Write(symbol);
        }
        /// <summary>
        /// Reads the position-setup group as 35 sequential symbol reads in the listed order. There
        /// is no rollback: if one read throws, the symbols before it already hold device values and
        /// the rest keep their previous contents.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanBB2PosSetupItem item)
        {


            // The crank tooth count and reset position come first. WriteItem sends the same
            // symbols in this same order, which makes the two lists easy to compare line by line
            // when a symbol is added.
            this.ReadSymbol(channel, item.CogsOnCrank);
            this.ReadSymbol(channel, item.ResetPos);
            this.ReadSymbol(channel, item.PosSensConfig);
            this.ReadSymbol(channel, item.CamInputType);
            this.ReadSymbol(channel, item.CamEdgeDetect);
            this.ReadSymbol(channel, item.CamExtraPulses);
            // Cam offsets 0 to 9 are ten separate calls. A symbol added to the item class is not
            // transferred until it is listed here and in WriteItem.
            this.ReadSymbol(channel, item.CamOffsetPos0);
            this.ReadSymbol(channel, item.CamOffsetPos1);
            this.ReadSymbol(channel, item.CamOffsetPos2);
            this.ReadSymbol(channel, item.CamOffsetPos3);
            this.ReadSymbol(channel, item.CamOffsetPos4);
            this.ReadSymbol(channel, item.CamOffsetPos5);
            this.ReadSymbol(channel, item.CamOffsetPos6);
            this.ReadSymbol(channel, item.CamOffsetPos7);
            this.ReadSymbol(channel, item.CamOffsetPos8);
            this.ReadSymbol(channel, item.CamOffsetPos9);
            // The cam sync, tolerance and missed-pulse settings follow the offsets and close the
            // cam block before the crank reset block starts.
            this.ReadSymbol(channel, item.CamSynchConfig);
            this.ReadSymbol(channel, item.CamTolerance);
            this.ReadSymbol(channel, item.CamNrAllowedMissed);
            // Crank reset settings come before the plain crank settings. Both blocks end with a
            // tolerance symbol and a missed-count symbol.
            this.ReadSymbol(channel, item.CrankResetInputType);
            this.ReadSymbol(channel, item.CrankRefWindowStart);
            this.ReadSymbol(channel, item.CrankRefWindowEnd);
            this.ReadSymbol(channel, item.CrankResetEdgeDetect);
            this.ReadSymbol(channel, item.CrankResetTolerance);
            this.ReadSymbol(channel, item.CrankResetNoOfAllowMissed);
            this.ReadSymbol(channel, item.CrankEdgeDetect);
            this.ReadSymbol(channel, item.CrankInputType);
            this.ReadSymbol(channel, item.CrankNumMissing);
            this.ReadSymbol(channel, item.CrankTolerance);
            // The two tooth-difference thresholds are read one after the other, fault threshold
            // first and warning threshold second.
            this.ReadSymbol(channel, item.TeethDiffFaultTreshold);
            this.ReadSymbol(channel, item.TeethDiffWarnTreshold);
            this.ReadSymbol(channel, item.StrokeType);
            this.ReadSymbol(channel, item.PosbusCfgMaster);
            this.ReadSymbol(channel, item.PosOutMult);
            // OutpHallSupply is the last symbol of this group. If any earlier read throws, it is
            // not refreshed.
            this.ReadSymbol(channel, item.OutpHallSupply);
        }
        /// <summary>
        /// Writes the same 35 position-setup symbols in the same order as the matching ReadItem.
        /// Each call sends one symbol, so a failure partway leaves the device with the earlier
        /// symbols updated and the later ones unchanged. Calling again resends the whole list from
        /// the start.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GallaVanBB2PosSetupItem item)
        {

            // The first symbol sent is the crank tooth count, matching the first read in ReadItem.
            this.WriteSymbol(channel, item.CogsOnCrank);
            this.WriteSymbol(channel, item.ResetPos);
            this.WriteSymbol(channel, item.PosSensConfig);
            this.WriteSymbol(channel, item.CamInputType);
            this.WriteSymbol(channel, item.CamEdgeDetect);
            this.WriteSymbol(channel, item.CamExtraPulses);
            this.WriteSymbol(channel, item.CamOffsetPos0);
            this.WriteSymbol(channel, item.CamOffsetPos1);
            this.WriteSymbol(channel, item.CamOffsetPos2);
            this.WriteSymbol(channel, item.CamOffsetPos3);
            this.WriteSymbol(channel, item.CamOffsetPos4);
            this.WriteSymbol(channel, item.CamOffsetPos5);
            this.WriteSymbol(channel, item.CamOffsetPos6);
            this.WriteSymbol(channel, item.CamOffsetPos7);
            this.WriteSymbol(channel, item.CamOffsetPos8);
            this.WriteSymbol(channel, item.CamOffsetPos9);
            this.WriteSymbol(channel, item.CamSynchConfig);
            this.WriteSymbol(channel, item.CamTolerance);
            this.WriteSymbol(channel, item.CamNrAllowedMissed);
            this.WriteSymbol(channel, item.CrankResetInputType);
            this.WriteSymbol(channel, item.CrankRefWindowStart);
            this.WriteSymbol(channel, item.CrankRefWindowEnd);
            this.WriteSymbol(channel, item.CrankResetEdgeDetect);
            this.WriteSymbol(channel, item.CrankResetTolerance);
            this.WriteSymbol(channel, item.CrankResetNoOfAllowMissed);
            this.WriteSymbol(channel, item.CrankEdgeDetect);
            this.WriteSymbol(channel, item.CrankInputType);
            this.WriteSymbol(channel, item.CrankNumMissing);
            this.WriteSymbol(channel, item.CrankTolerance);
            this.WriteSymbol(channel, item.TeethDiffFaultTreshold);
            this.WriteSymbol(channel, item.TeethDiffWarnTreshold);
            this.WriteSymbol(channel, item.StrokeType);
            this.WriteSymbol(channel, item.PosbusCfgMaster);
            this.WriteSymbol(channel, item.PosOutMult);
            // Last write of the group, mirroring the last read in ReadItem.
            this.WriteSymbol(channel, item.OutpHallSupply);
        }
        public void ReadItem(ICommunicationChannel channel, GallaVanBB2CtrlSetupItem item)
        {

        }
        public void WriteItem(ICommunicationChannel channel, GallaVanBB2CtrlSetupItem item)
        {

        }
        /// <summary>
        /// Reads the position operating group: 14 sequential reads, eleven fault flags followed by
        /// three input-active flags. A thrown read stops the sequence and leaves the later flags as
        /// they were.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanBB2PosOpItem item)
        {
            // The fault flags are read in the order crank, crank reset, cam, tooth counts, then
            // missing and lost flags for each of the three inputs.
            this.ReadSymbol(channel, item.CrankWarningFault);
            this.ReadSymbol(channel, item.CrankRstWarningFault);
            this.ReadSymbol(channel, item.CamWarningFault);
            this.ReadSymbol(channel, item.NrCrankTeethFault);
            this.ReadSymbol(channel, item.NrCrkTeethWarnFault);
            this.ReadSymbol(channel, item.CrankMissingFault);
            this.ReadSymbol(channel, item.CrkRstMissingFault);
            this.ReadSymbol(channel, item.CamMissingFault);
            this.ReadSymbol(channel, item.CrankSensorLostFault);
            this.ReadSymbol(channel, item.CrkRstLostFault);
            this.ReadSymbol(channel, item.CamLostFault);
            // The three input-active flags close the group, in the same crank, crank reset, cam
            // order as the fault flags.
            this.ReadSymbol(channel, item.CrankInpActive);
            this.ReadSymbol(channel, item.CrankResetInpActive);
            this.ReadSymbol(channel, item.CamInpActive);
        }
        public void WriteItem(ICommunicationChannel channel, GallaVanBB2PosOpItem item)
        {

        }
        public void ReadItem(ICommunicationChannel channel, GallaVanBB2CtrlOpItem item)
        {

        }
        public void WriteItem(ICommunicationChannel channel, GallaVanBB2CtrlOpItem item)
        {

        }
        /// <summary>
        /// Reads the whole configuration group in one pass. It covers general settings, gains,
        /// droop and Modbus settings, the symbols ending in B, two injection-timing values,
        /// five-point fuel and load tables, twenty Bias values, four limit levels, and the cylinder
        /// skip and firing tables. Reads are sequential; if one throws, later symbols keep their
        /// old contents and the PreviousValue copies further down are not made.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanConfigurationItem item)
        {
            // The first symbol read here is also the first one written by the configuration
            // WriteItem. The two methods share one sequence throughout.
            this.ReadSymbol(channel, item.EndOfAdmEnable);
            this.ReadSymbol(channel, item.FunctionMode);
            this.ReadSymbol(channel, item.EngineType);
            this.ReadSymbol(channel, item.CrankInjDur);
            this.ReadSymbol(channel, item.EspdSpMax);
            this.ReadSymbol(channel, item.EspdSpMin);
            this.ReadSymbol(channel, item.EspdSpVia420);
            this.ReadSymbol(channel, item.InjDurMax);
            this.ReadSymbol(channel, item.InjDurMin);
            this.ReadSymbol(channel, item.Disable420);
            this.ReadSymbol(channel, item.MapFuelDur);
            this.ReadSymbol(channel, item.BoostDuration);
            this.ReadSymbol(channel, item.MinPullInCurrent);
            this.ReadSymbol(channel, item.MinHoldCurrent);
            this.ReadSymbol(channel, item.MaxPullInCurrent);
            this.ReadSymbol(channel, item.MaxHoldCurrent);
            this.ReadSymbol(channel, item.PullInTime);
            this.ReadSymbol(channel, item.DeltaTeeth);
            this.ReadSymbol(channel, item.RunEntrySpeed);
            this.ReadSymbol(channel, item.OverrunEntrySpeed);
            this.ReadSymbol(channel, item.StopEntrySpeed);
            this.ReadSymbol(channel, item.OverrunExitSpeed);
            this.ReadSymbol(channel, item.InitEntrySpeed);
            this.ReadSymbol(channel, item.EsgDisable);
            this.ReadSymbol(channel, item.FuelActMax);
            this.ReadSymbol(channel, item.FuelActMin);
            this.ReadSymbol(channel, item.FuelSlewDecRate);
            this.ReadSymbol(channel, item.FuelSlewIncRate);
            // The gains are read Kd, Ki, Kp. The droop block below reads its own three gains as
            // separate symbols in the same Kd, Ki, Kp order.
            this.ReadSymbol(channel, item.PidKd);
            this.ReadSymbol(channel, item.PidKi);
            this.ReadSymbol(channel, item.PidKp);
            this.ReadSymbol(channel, item.SpMax);
            this.ReadSymbol(channel, item.SpMin);
            this.ReadSymbol(channel, item.SpSlewDecRate);
            this.ReadSymbol(channel, item.SpSlewIncRate);

            // The droop value and its enable flag come before the droop gains, followed by the
            // load-map settings.
            this.ReadSymbol(channel, item.Droop);
            this.ReadSymbol(channel, item.DroopEnable);
            this.ReadSymbol(channel, item.PidKdDroop);
            this.ReadSymbol(channel, item.PidKiDroop);
            this.ReadSymbol(channel, item.PidKpDroop);
            this.ReadSymbol(channel, item.MapEngLoad);
            this.ReadSymbol(channel, item.EngLoadMin);
            this.ReadSymbol(channel, item.EngLoadMax);
            // The Astk symbols form one block: activation time, four current limits, then the
            // duration command.
            this.ReadSymbol(channel, item.AstkActivationTime);
            this.ReadSymbol(channel, item.AstkMinPullInCurrent);
            this.ReadSymbol(channel, item.AstkMinHoldCurrent);
            this.ReadSymbol(channel, item.AstkMaxPullInCurrent);
            this.ReadSymbol(channel, item.AstkMaxHoldCurrent);
            this.ReadSymbol(channel, item.AstkInjDurCmd);
            // Settings for two Modbus channels. Channel 2's node id symbol is ModbCh2NodeId1 and
            // is the only node id read for that channel.
            this.ReadSymbol(channel, item.ModbCh1Baud);
            this.ReadSymbol(channel, item.ModbCh1Parity);
            this.ReadSymbol(channel, item.ModbCh1NodeId);
            this.ReadSymbol(channel, item.ModbCh2Baud);
            this.ReadSymbol(channel, item.ModbCh2Parity);
            this.ReadSymbol(channel, item.ModbCh2NodeId1);

            // The symbols ending in B repeat the duration, current and map settings read earlier
            // as separate device symbols. Each one needs its own line here and in WriteItem.
            this.ReadSymbol(channel, item.BoostDurationB);
            this.ReadSymbol(channel, item.MinPullInCurrentB);
            this.ReadSymbol(channel, item.MinHoldCurrentB);
            this.ReadSymbol(channel, item.MaxPullInCurrentB);
            this.ReadSymbol(channel, item.MaxHoldCurrentB);
            this.ReadSymbol(channel, item.PullInTimeB);
            this.ReadSymbol(channel, item.InjDurMaxB);
            this.ReadSymbol(channel, item.InjDurMinB);
            this.ReadSymbol(channel, item.MapFuelDurB);
            // Shutdown flags, the two valve types and the load and override flags sit between the
            // B block and the timing values.
            this.ReadSymbol(channel, item.ShtdnOnInjFault);
            this.ReadSymbol(channel, item.ShtdnOn420);
            this.ReadSymbol(channel, item.ValveType);
            this.ReadSymbol(channel, item.ValveTypeB);
            this.ReadSymbol(channel, item.EngLoadVia420);
            this.ReadSymbol(channel, item.StOverride);
            // SRSLVS-1365 | Bacause of limit checker result is wrong while current value is update to control board.
            this.ReadSymbol(channel, item.InjectionTiming);
            // Both timing symbols are read before either PreviousValue is touched, so the copies
            // below see fresh device values for both.
            this.ReadSymbol(channel, item.InjectionTimingB);
            // SRSLVS-1365 | Bacause of limit checker result is wrong while current value is update to control board.
            item.InjectionTiming.PreviousValue = item.InjectionTiming.Value;
            // After these copies Value and PreviousValue are equal for each timing symbol. For
            // example, a device reply of 12 leaves Value 12 and PreviousValue 12. No other symbol
            // in this class gets PreviousValue set, and WriteItem never updates it.
            item.InjectionTimingB.PreviousValue = item.InjectionTimingB.Value;
            // Reading continues after the copies, so a failure from here on still leaves the
            // timing symbols with PreviousValue already matching the value read.
            this.ReadSymbol(channel, item.StallEntrySpeed);
            this.ReadSymbol(channel, item.AntiStickEnabled);
            // The tables are read steps first, then data: FuelDurStep0 to 4, FuelDurData0 to 4,
            // then the same for EngLoad. Some lines hold several calls, but they still run left to
            // right in that order.
            this.ReadSymbol(channel, item.FuelDurStep0);
            this.ReadSymbol(channel, item.FuelDurStep1);
            this.ReadSymbol(channel, item.FuelDurStep2); this.ReadSymbol(channel, item.FuelDurStep3); 
            this.ReadSymbol(channel, item.FuelDurStep4); this.ReadSymbol(channel, item.FuelDurData0);
            this.ReadSymbol(channel, item.FuelDurData1); this.ReadSymbol(channel, item.FuelDurData2);
            this.ReadSymbol(channel, item.FuelDurData3); this.ReadSymbol(channel, item.FuelDurData4);
            this.ReadSymbol(channel, item.EngLoadStep0); this.ReadSymbol(channel, item.EngLoadStep1);
            this.ReadSymbol(channel, item.EngLoadStep2); this.ReadSymbol(channel, item.EngLoadStep3);
            this.ReadSymbol(channel, item.EngLoadStep4);  this.ReadSymbol(channel, item.EngLoadData0);
            this.ReadSymbol(channel, item.EngLoadData1); this.ReadSymbol(channel, item.EngLoadData2);
            this.ReadSymbol(channel, item.EngLoadData3); this.ReadSymbol(channel, item.EngLoadData4);
            // Bias0 to Bias19 are twenty calls spread unevenly across lines; the indices still run
            // strictly ascending.
            this.ReadSymbol(channel, item.Bias0); 
            this.ReadSymbol(channel, item.Bias1); this.ReadSymbol(channel, item.Bias2); 
            this.ReadSymbol(channel, item.Bias3); this.ReadSymbol(channel, item.Bias4); this.ReadSymbol(channel, item.Bias5); 
            this.ReadSymbol(channel, item.Bias6); 
            this.ReadSymbol(channel, item.Bias7);this.ReadSymbol(channel, item.Bias8); this.ReadSymbol(channel, item.Bias9); 
            this.ReadSymbol(channel, item.Bias10); this.ReadSymbol(channel, item.Bias11); this.ReadSymbol(channel, item.Bias12); 
            this.ReadSymbol(channel, item.Bias13); 
            this.ReadSymbol(channel, item.Bias14); this.ReadSymbol(channel, item.Bias15); this.ReadSymbol(channel, item.Bias16);
            this.ReadSymbol(channel, item.Bias17); this.ReadSymbol(channel, item.Bias18); this.ReadSymbol(channel, item.Bias19);
            // Limit levels 1 to 4: all active limits, then all passive limits, then the
            // SkipSylShiftCycle symbols, each ascending by level.
            this.ReadSymbol(channel, item.ActiveLimitLvl1);
            this.ReadSymbol(channel, item.ActiveLimitLvl2);
            this.ReadSymbol(channel, item.ActiveLimitLvl3);
            this.ReadSymbol(channel, item.ActiveLimitLvl4);
            this.ReadSymbol(channel, item.PassiveLimitLvl1);
            this.ReadSymbol(channel, item.PassiveLimitLvl2);
            this.ReadSymbol(channel, item.PassiveLimitLvl3);
            this.ReadSymbol(channel, item.PassiveLimitLvl4);
            this.ReadSymbol(channel, item.SkipSylShiftCycleLvl1);
            this.ReadSymbol(channel, item.SkipSylShiftCycleLvl2);
            this.ReadSymbol(channel, item.SkipSylShiftCycleLvl3);
            this.ReadSymbol(channel, item.SkipSylShiftCycleLvl4);

            // Skip-order table for level 1, entries 0 to 19. The same 20-entry pattern repeats for
            // levels 2, 3 and 4, giving 80 reads before the firing order.
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_0);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_1);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_2);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_3);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_4);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_5);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_6);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_7);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_8);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_9);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_10);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_11);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_12);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_13);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_14);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_15);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_16);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_17);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_18);
            this.ReadSymbol(channel, item.CylSkipOrderLvl1_19);

            // Level 2 uses the same 0 to 19 index range as level 1.
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_0);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_1);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_2);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_3);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_4);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_5);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_6);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_7);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_8);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_9);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_10);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_11);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_12);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_13);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_14);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_15);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_16);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_17);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_18);
            this.ReadSymbol(channel, item.CylSkipOrderLvl2_19);

            // Level 3 follows the same pattern.
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_0);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_1);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_2);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_3);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_4);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_5);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_6);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_7);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_8);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_9);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_10);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_11);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_12);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_13);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_14);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_15);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_16);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_17);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_18);
            this.ReadSymbol(channel, item.CylSkipOrderLvl3_19);

            // Level 4 is the last skip-order block.
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_0);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_1);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_2);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_3);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_4);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_5);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_6);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_7);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_8);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_9);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_10);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_11);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_12);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_13);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_14);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_15);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_16);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_17);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_18);
            this.ReadSymbol(channel, item.CylSkipOrderLvl4_19);

            // Firing-order entries 0 to 19 are read last. If any earlier read throws, this table
            // is not refreshed.
            this.ReadSymbol(channel, item.CylFireOrder0);
            this.ReadSymbol(channel, item.CylFireOrder1);
            this.ReadSymbol(channel, item.CylFireOrder2);
            this.ReadSymbol(channel, item.CylFireOrder3);
            this.ReadSymbol(channel, item.CylFireOrder4);
            this.ReadSymbol(channel, item.CylFireOrder5);
            this.ReadSymbol(channel, item.CylFireOrder6);
            this.ReadSymbol(channel, item.CylFireOrder7);
            this.ReadSymbol(channel, item.CylFireOrder8);
            this.ReadSymbol(channel, item.CylFireOrder9);
            this.ReadSymbol(channel, item.CylFireOrder10);
            this.ReadSymbol(channel, item.CylFireOrder11);
            this.ReadSymbol(channel, item.CylFireOrder12);
            this.ReadSymbol(channel, item.CylFireOrder13);
            this.ReadSymbol(channel, item.CylFireOrder14);
            this.ReadSymbol(channel, item.CylFireOrder15);
            this.ReadSymbol(channel, item.CylFireOrder16);
            this.ReadSymbol(channel, item.CylFireOrder17);
            this.ReadSymbol(channel, item.CylFireOrder18);
            this.ReadSymbol(channel, item.CylFireOrder19);
        }
        /// <summary>
        /// Writes the configuration group using the same symbols, in the same order, as the
        /// matching ReadItem, ending with the firing-order table. Nothing here touches
        /// PreviousValue. The writes are not batched, so an exception partway leaves the device
        /// with a mix of new and old settings.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GallaVanConfigurationItem item)
        {
            // The sequence starts with the same symbol as the read, so any symbol added to the
            // item belongs in both lists at the same position.
            this.WriteSymbol(channel, item.EndOfAdmEnable);
            this.WriteSymbol(channel, item.FunctionMode);
            this.WriteSymbol(channel, item.EngineType);
            this.WriteSymbol(channel, item.CrankInjDur);
            this.WriteSymbol(channel, item.EspdSpMax);
            this.WriteSymbol(channel, item.EspdSpMin);
            this.WriteSymbol(channel, item.EspdSpVia420);
            this.WriteSymbol(channel, item.InjDurMax);
            this.WriteSymbol(channel, item.InjDurMin);
            this.WriteSymbol(channel, item.Disable420);
            this.WriteSymbol(channel, item.MapFuelDur);
            this.WriteSymbol(channel, item.BoostDuration);
            this.WriteSymbol(channel, item.MinPullInCurrent);
            this.WriteSymbol(channel, item.MinHoldCurrent);
            this.WriteSymbol(channel, item.MaxPullInCurrent);
            this.WriteSymbol(channel, item.MaxHoldCurrent);
            this.WriteSymbol(channel, item.PullInTime);
            this.WriteSymbol(channel, item.DeltaTeeth);
            this.WriteSymbol(channel, item.RunEntrySpeed);
            this.WriteSymbol(channel, item.OverrunEntrySpeed);
            this.WriteSymbol(channel, item.StopEntrySpeed);
            this.WriteSymbol(channel, item.OverrunExitSpeed);
            this.WriteSymbol(channel, item.InitEntrySpeed);
            this.WriteSymbol(channel, item.EsgDisable); ;
            this.WriteSymbol(channel, item.FuelActMax);
            this.WriteSymbol(channel, item.FuelActMin);
            this.WriteSymbol(channel, item.FuelSlewDecRate);
            this.WriteSymbol(channel, item.FuelSlewIncRate);
            this.WriteSymbol(channel, item.PidKd);
            this.WriteSymbol(channel, item.PidKi);
            this.WriteSymbol(channel, item.PidKp);
            this.WriteSymbol(channel, item.SpMax);
            this.WriteSymbol(channel, item.SpMin);
            this.WriteSymbol(channel, item.SpSlewDecRate);
            this.WriteSymbol(channel, item.SpSlewIncRate);
            // The droop block is sent directly after the main gains and set-point rates, as in the
            // read.
            this.WriteSymbol(channel, item.Droop);
            this.WriteSymbol(channel, item.DroopEnable);
            this.WriteSymbol(channel, item.PidKdDroop);
            this.WriteSymbol(channel, item.PidKiDroop);
            this.WriteSymbol(channel, item.PidKpDroop);
            this.WriteSymbol(channel, item.MapEngLoad);
            this.WriteSymbol(channel, item.EngLoadMin);
            this.WriteSymbol(channel, item.EngLoadMax);
            this.WriteSymbol(channel, item.AstkActivationTime);
            this.WriteSymbol(channel, item.AstkMinPullInCurrent);
            this.WriteSymbol(channel, item.AstkMinHoldCurrent);
            this.WriteSymbol(channel, item.AstkMaxPullInCurrent);
            this.WriteSymbol(channel, item.AstkMaxHoldCurrent);
            this.WriteSymbol(channel, item.AstkInjDurCmd);
            this.WriteSymbol(channel, item.ModbCh1Baud);
            this.WriteSymbol(channel, item.ModbCh1Parity);
            this.WriteSymbol(channel, item.ModbCh1NodeId);
            this.WriteSymbol(channel, item.ModbCh2Baud);
            this.WriteSymbol(channel, item.ModbCh2Parity);
            this.WriteSymbol(channel, item.ModbCh2NodeId1);
            // The symbols ending in B are sent after the Modbus settings, matching their position
            // in the read.
            this.WriteSymbol(channel, item.BoostDurationB);
            this.WriteSymbol(channel, item.MinPullInCurrentB);
            this.WriteSymbol(channel, item.MinHoldCurrentB);
            this.WriteSymbol(channel, item.MaxPullInCurrentB);
            this.WriteSymbol(channel, item.MaxHoldCurrentB);
            this.WriteSymbol(channel, item.PullInTimeB);
            this.WriteSymbol(channel, item.InjDurMaxB);
            this.WriteSymbol(channel, item.InjDurMinB);
            this.WriteSymbol(channel, item.MapFuelDurB);
            this.WriteSymbol(channel, item.ShtdnOnInjFault);
            this.WriteSymbol(channel, item.ShtdnOn420);
            this.WriteSymbol(channel, item.ValveType);
            this.WriteSymbol(channel, item.ValveTypeB);
            this.WriteSymbol(channel, item.EngLoadVia420);
            this.WriteSymbol(channel, item.StOverride);
            // Both timing symbols are sent like any other symbol, through WriteSymbol.
            // PreviousValue is neither read nor changed here.
            this.WriteSymbol(channel, item.InjectionTiming);
            this.WriteSymbol(channel, item.InjectionTimingB);
            this.WriteSymbol(channel, item.StallEntrySpeed);
            this.WriteSymbol(channel, item.AntiStickEnabled);
            // The tables go steps first, then data, for fuel duration and then engine load, with
            // several calls per line running left to right.
            this.WriteSymbol(channel, item.FuelDurStep0); this.WriteSymbol(channel, item.FuelDurStep1);
            this.WriteSymbol(channel, item.FuelDurStep2); this.WriteSymbol(channel, item.FuelDurStep3); 
            this.WriteSymbol(channel, item.FuelDurStep4); this.WriteSymbol(channel, item.FuelDurData0);
            this.WriteSymbol(channel, item.FuelDurData1); this.WriteSymbol(channel, item.FuelDurData2);
            this.WriteSymbol(channel, item.FuelDurData3); this.WriteSymbol(channel, item.FuelDurData4);
            this.WriteSymbol(channel, item.EngLoadStep0); this.WriteSymbol(channel, item.EngLoadStep1);
            this.WriteSymbol(channel, item.EngLoadStep2); this.WriteSymbol(channel, item.EngLoadStep3);
            this.WriteSymbol(channel, item.EngLoadStep4); this.WriteSymbol(channel, item.EngLoadData0);
            this.WriteSymbol(channel, item.EngLoadData1); this.WriteSymbol(channel, item.EngLoadData2);
            this.WriteSymbol(channel, item.EngLoadData3); this.WriteSymbol(channel, item.EngLoadData4);
            // Bias0 to Bias19 are sent in ascending order.
            this.WriteSymbol(channel, item.Bias0); 
            this.WriteSymbol(channel, item.Bias1); this.WriteSymbol(channel, item.Bias2); 
            this.WriteSymbol(channel, item.Bias3); this.WriteSymbol(channel, item.Bias4); this.WriteSymbol(channel, item.Bias5); 
            this.WriteSymbol(channel, item.Bias6); 
            this.WriteSymbol(channel, item.Bias7); this.WriteSymbol(channel, item.Bias8); this.WriteSymbol(channel, item.Bias9); 
            this.WriteSymbol(channel, item.Bias10); this.WriteSymbol(channel, item.Bias11); this.WriteSymbol(channel, item.Bias12); 
            this.WriteSymbol(channel, item.Bias13); 
            this.WriteSymbol(channel, item.Bias14); this.WriteSymbol(channel, item.Bias15); this.WriteSymbol(channel, item.Bias16);
            this.WriteSymbol(channel, item.Bias17); this.WriteSymbol(channel, item.Bias18); this.WriteSymbol(channel, item.Bias19);
            // Active, passive and shift-cycle limits are each sent for levels 1 to 4, in the read
            // order.
            this.WriteSymbol(channel, item.ActiveLimitLvl1);
            this.WriteSymbol(channel, item.ActiveLimitLvl2);
            this.WriteSymbol(channel, item.ActiveLimitLvl3);
            this.WriteSymbol(channel, item.ActiveLimitLvl4);
            this.WriteSymbol(channel, item.PassiveLimitLvl1);
            this.WriteSymbol(channel, item.PassiveLimitLvl2);
            this.WriteSymbol(channel, item.PassiveLimitLvl3);
            this.WriteSymbol(channel, item.PassiveLimitLvl4);
            this.WriteSymbol(channel, item.SkipSylShiftCycleLvl1);
            this.WriteSymbol(channel, item.SkipSylShiftCycleLvl2);
            this.WriteSymbol(channel, item.SkipSylShiftCycleLvl3);
            this.WriteSymbol(channel, item.SkipSylShiftCycleLvl4);
            // The four skip-order tables are sent back to back, 20 entries per level for levels 1
            // to 4, with no blank-line breaks between levels as there are in the read.
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_0);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_1);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_2);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_3);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_4);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_5);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_6);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_7);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_8);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_9);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_10);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_11);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_12);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_13);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_14);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_15);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_16);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_17);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_18);
            this.WriteSymbol(channel, item.CylSkipOrderLvl1_19);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_0);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_1);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_2);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_3);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_4);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_5);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_6);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_7);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_8);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_9);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_10);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_11);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_12);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_13);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_14);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_15);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_16);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_17);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_18);
            this.WriteSymbol(channel, item.CylSkipOrderLvl2_19);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_0);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_1);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_2);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_3);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_4);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_5);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_6);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_7);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_8);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_9);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_10);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_11);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_12);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_13);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_14);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_15);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_16);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_17);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_18);
            this.WriteSymbol(channel, item.CylSkipOrderLvl3_19);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_0);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_1);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_2);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_3);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_4);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_5);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_6);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_7);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_8);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_9);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_10);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_11);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_12);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_13);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_14);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_15);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_16);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_17);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_18);
            this.WriteSymbol(channel, item.CylSkipOrderLvl4_19);
            // The firing-order table is sent last, so if an earlier write throws it keeps its
            // previous device values.
            this.WriteSymbol(channel, item.CylFireOrder0);
            this.WriteSymbol(channel, item.CylFireOrder1);
            this.WriteSymbol(channel, item.CylFireOrder2);
            this.WriteSymbol(channel, item.CylFireOrder3);
            this.WriteSymbol(channel, item.CylFireOrder4);
            this.WriteSymbol(channel, item.CylFireOrder5);
            this.WriteSymbol(channel, item.CylFireOrder6);
            this.WriteSymbol(channel, item.CylFireOrder7);
            this.WriteSymbol(channel, item.CylFireOrder8);
            this.WriteSymbol(channel, item.CylFireOrder9);
            this.WriteSymbol(channel, item.CylFireOrder10);
            this.WriteSymbol(channel, item.CylFireOrder11);
            this.WriteSymbol(channel, item.CylFireOrder12);
            this.WriteSymbol(channel, item.CylFireOrder13);
            this.WriteSymbol(channel, item.CylFireOrder14);
            this.WriteSymbol(channel, item.CylFireOrder15);
            this.WriteSymbol(channel, item.CylFireOrder16);
            this.WriteSymbol(channel, item.CylFireOrder17);
            this.WriteSymbol(channel, item.CylFireOrder18);
            this.WriteSymbol(channel, item.CylFireOrder19);
        }
        public void ReadItem(ICommunicationChannel channel, GallaVanOperationItem item)
        {

        }
        public void WriteItem(ICommunicationChannel channel, GallaVanOperationItem item)
        {

        }
        /// <summary>
        /// Reads 22 live measurement symbols in the listed order. Each call refreshes all of them,
        /// whether or not they changed. A thrown read leaves the later ones stale.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanMeasurementsItem item)
        {
            // The engine and injection values come first, then the skip-fuel symbols.
            this.ReadSymbol(channel, item.Cam_NoOfTeeth);
            this.ReadSymbol(channel, item.Rte_EngineLoad);
            this.ReadSymbol(channel, item.EngM_EngineState);
            this.ReadSymbol(channel, item.InjD_FuelConfirm_ST);
            this.ReadSymbol(channel, item.Esg_SpValueSlewed);
            this.ReadSymbol(channel, item.Rte_InjSkipMask);
            this.ReadSymbol(channel, item.Modb_SkpfEnable);
            this.ReadSymbol(channel, item.SkpF_FuelInjDuration);
            this.ReadSymbol(channel, item.Rte_FuelInjDuration);
            this.ReadSymbol(channel, item.SkpF_SkipFuelLevel);
            // The HprB symbols are read as one flag, two start commands, two start states, four
            // key-command symbols and a state. The two Hyperbalance symbols follow.
            this.ReadSymbol(channel, item.HprB_BalanceActive_f);
            this.ReadSymbol(channel, item.HprB_StartBalancingCmd_1);
            this.ReadSymbol(channel, item.HprB_StartBalancingCmd_2);
            this.ReadSymbol(channel, item.HprB_StartBalancing_ST_1);
            this.ReadSymbol(channel, item.HprB_StartBalancing_ST_2);
            this.ReadSymbol(channel, item.HprB_KeyCmd_0_0);
            this.ReadSymbol(channel, item.HprB_KeyCmd_0_1);
            this.ReadSymbol(channel, item.HprB_KeyCmd_1_0);
            this.ReadSymbol(channel, item.HprB_KeyCmd_1_1);
            this.ReadSymbol(channel, item.HprB_state);
            this.ReadSymbol(channel, item.Hyperbalance2Status);
            this.ReadSymbol(channel, item.HyperbalanceConfig);
        }
        public void WriteItem(ICommunicationChannel channel, GallaVanMeasurementsItem item)
        {

        }
        /// <summary>
        /// Reads 13 internal measurement symbols prefixed SR_, one after another. A failure stops
        /// the sequence at the symbol that threw.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanInternalMeasurementsItem item)
        {
            // SR_TInternal is read first; the remaining SR_ symbols follow in the listed order.
            this.ReadSymbol(channel, item.SR_TInternal);
            this.ReadSymbol(channel, item.SR_5VA);
            this.ReadSymbol(channel, item.SR_12VD);
            this.ReadSymbol(channel, item.SR_2P24V);
            this.ReadSymbol(channel, item.SR_1V2);
            this.ReadSymbol(channel, item.SR_24V);
            this.ReadSymbol(channel, item.SR_2V5Ref);
            this.ReadSymbol(channel, item.SR_2V6);
            this.ReadSymbol(channel, item.SR_3VA3);
            this.ReadSymbol(channel, item.SR_5V);
            this.ReadSymbol(channel, item.SR_6V);
            this.ReadSymbol(channel, item.SR_115VADiag);
            this.ReadSymbol(channel, item.SR_115VBDiag);
        }
        public void WriteItem(ICommunicationChannel channel, GallaVanInternalMeasurementsItem item)
        {

        }
        /// <summary>
        /// Reads 103 diagnostic symbols: two status masks, the shutdown flag, then five fault
        /// families of 20 per-cylinder symbols each. The reads are sequential, so a failure leaves
        /// later families unrefreshed.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanDiagnosticsItem item)
        {
            // The two status masks and the shutdown flag are read before any per-cylinder symbol.
            this.ReadSymbol(channel, item.FltM_StatusMask_0);
            this.ReadSymbol(channel, item.FltM_StatusMask_1);
            this.ReadSymbol(channel, item.Rte_ShutdownEngine);

            // Each family uses the same 20 suffixes in the same order: AA1 to AA4, AB1 to AB3, AC1
            // to AC3, BA1 to BA4, BB1 to BB3 and BC1 to BC3, that is 4+3+3+4+3+3 = 20.
            this.ReadSymbol(channel, item.DiagOverCurrentCylAA1);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAA2);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAA3);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAA4);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAB1);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAB2);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAB3);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAC1);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAC2);
            this.ReadSymbol(channel, item.DiagOverCurrentCylAC3);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBA1);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBA2);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBA3);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBA4);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBB1);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBB2);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBB3);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBC1);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBC2);
            this.ReadSymbol(channel, item.DiagOverCurrentCylBC3);

            // Second family. It keeps the suffix order of the over-current block above.
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAA1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAA2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAA3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAA4);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAB1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAB2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAB3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAC1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAC2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylAC3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBA1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBA2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBA3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBA4);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBB1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBB2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBB3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBC1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBC2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndHighCylBC3);

            // Third family, with the same 20 suffixes in the same order.
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAA1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAA2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAA3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAA4);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAB1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAB2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAB3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAC1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAC2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylAC3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBA1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBA2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBA3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBA4);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBB1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBB2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBB3);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBC1);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBC2);
            this.ReadSymbol(channel, item.DiagShrtCutToGrndLowCylBC3);

            // Fourth family, with the same suffix sequence.
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAA1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAA2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAA3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAA4);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAB1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAB2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAB3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAC1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAC2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylAC3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBA1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBA2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBA3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBA4);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBB1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBB2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBB3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBC1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBC2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatHighCylBC3);

            // Fifth and last family. If any earlier read throws, these 20 symbols are not
            // refreshed.
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAA1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAA2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAA3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAA4);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAB1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAB2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAB3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAC1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAC2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylAC3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBA1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBA2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBA3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBA4);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBB1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBB2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBB3);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBC1);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBC2);
            this.ReadSymbol(channel, item.DiagShrtCutToBatLowCylBC3);
        }
        public void WriteItem(ICommunicationChannel channel, GallaVanDiagnosticsItem item)
        {

        }

        /// <summary>
        /// Reads the nine test-mode symbols in the listed order. WriteItem sends the same nine in
        /// the same order.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanTestModeItem item)
        {
            // The enable flags are read first, then the index, duration, frequency and status
            // symbols.
            this.ReadSymbol(channel, item.TstMEnable);
            this.ReadSymbol(channel, item.TstMModbEnable);
            this.ReadSymbol(channel, item.TstMSolenoidIndex);
            this.ReadSymbol(channel, item.TstMInjDur);
            this.ReadSymbol(channel, item.TstMSolActFreq);
            this.ReadSymbol(channel, item.TstMFuelConf);
            this.ReadSymbol(channel, item.TstMSkpFActive);
            this.ReadSymbol(channel, item.TstMAlarm);
            // TstM_TDCA1_Speed closes both the read and the write list.
            this.ReadSymbol(channel, item.TstM_TDCA1_Speed);
        }
        /// <summary>
        /// Writes the nine test-mode symbols one at a time. TstMEnable reaches the device before
        /// the index, duration and frequency values, so reordering these lines changes which value
        /// the device receives first. A failure partway leaves only the earlier symbols written.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GallaVanTestModeItem item)
        {
            // The enable flags go first, in the same position as in ReadItem.
            this.WriteSymbol(channel, item.TstMEnable);
            this.WriteSymbol(channel, item.TstMModbEnable);
            this.WriteSymbol(channel, item.TstMSolenoidIndex);
            this.WriteSymbol(channel, item.TstMInjDur);
            this.WriteSymbol(channel, item.TstMSolActFreq);
            this.WriteSymbol(channel, item.TstMFuelConf);
            this.WriteSymbol(channel, item.TstMSkpFActive);
            this.WriteSymbol(channel, item.TstMAlarm);
            this.WriteSymbol(channel, item.TstM_TDCA1_Speed);
        }
        /// <summary>
        /// Reads 15 tuning-related measurement symbols. The five table entries are read as pairs
        /// per index, data then step, unlike the configuration tables, which read all steps before
        /// all data.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GallaVanTuneEpccMeasurementsItem item)
        {
            // The speed value, the two injection durations and the two analog inputs come before
            // the table pairs.
            this.ReadSymbol(channel, item.Espd_Value);
            this.ReadSymbol(channel, item.Rte_FuelInjDuration_ms);
            this.ReadSymbol(channel, item.Rte_FuelInjDurationB_ms);
            this.ReadSymbol(channel, item.InpAnalog_4_20_1);
            this.ReadSymbol(channel, item.InpAnalog_4_20_2);
            // Index 0 reads Data before Step, and indices 1 to 4 repeat that pattern, ending with
            // Inp_FuelDurStep_C_4.
            this.ReadSymbol(channel, item.Inp_FuelDurData_C_0);
            this.ReadSymbol(channel, item.Inp_FuelDurStep_C_0);
            this.ReadSymbol(channel, item.Inp_FuelDurData_C_1);
            this.ReadSymbol(channel, item.Inp_FuelDurStep_C_1);
            this.ReadSymbol(channel, item.Inp_FuelDurData_C_2);
            this.ReadSymbol(channel, item.Inp_FuelDurStep_C_2);
            this.ReadSymbol(channel, item.Inp_FuelDurData_C_3);
            this.ReadSymbol(channel, item.Inp_FuelDurStep_C_3);
            this.ReadSymbol(channel, item.Inp_FuelDurData_C_4);
            this.ReadSymbol(channel, item.Inp_FuelDurStep_C_4);



        }
        public void WriteItem(ICommunicationChannel channel, GallaVanTuneEpccMeasurementsItem item)
        {

        }
    }

}
