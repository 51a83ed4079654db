/*
 * Models one device of the BelteTra target as a data-contract entity and moves its parameters
 * between in-memory items and the device over an ICommunicationChannel. Every transfer goes
 * through ReadSymbol or WriteSymbol. These ask the channel for the symbol's target name and, for
 * elements of a list item, append an index in brackets. Each ReadItem and WriteItem overload walks
 * one item type's symbols in a fixed order, and list items are walked element by element with a
 * running index from zero. GetCalibrationItems and GetOperationItems gather the items a caller
 * works on, and Persist writes three command symbols in sequence with a one-second pause after the
 * first.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Items;
using System.Threading;

namespace LorvoRix.Modules.Target.BelteTra.Entities
{
    /// <summary>
    /// Only members marked DataMember are carried by data-contract serialization, so the ten list
    /// items and three command symbols below travel with the device. Any member added later needs
    /// the attribute to be kept.
    /// </summary>
    [KnownType(typeof(BelteTraDevice))]
    [DataContract]
    public class BelteTraDevice : Device
    {
        /// <summary>
        /// Backing fields for the ten list-shaped tables. GetCalibrationItems adds these fields
        /// directly, so replacing one through its property changes what later calls return.
        /// </summary>
        private FuelLimitEngSpeedListItem _fuelLimitEngSpeedList;
        private CurveFuelLimitListItem _curveFuelLimitList;
        private BoostAnalogInListItem _boostAnalogInList;
        private CurveBoostLimitListItem _curveBoostLimitList;
        private GainIdle1ListItem _gainIdle1List;
        private GainIdle2ListItem _gainIdle2List;
        private GainPosition1ListItem _gainPosition1List;
        private GainPosition2ListItem _gainPosition2List;
        private GainRated1ListItem _gainRated1List;
        private GainRated2ListItem _gainRated2List;
        /// <summary>
        /// Command symbols used only by Persist. Unlike the list fields, they are not created in
        /// the constructor. They stay null until assigned through their properties or filled by
        /// deserialization, and Persist throws a NullReferenceException while any of them is null.
        /// </summary>
        private Symbol<int> _persistSymbol;
        private Symbol<int> _writeCnfgData;
        private Symbol<int> _ForceDspData;

        /// <summary>
        /// Creates an empty instance of each list item, so a freshly constructed device never hands
        /// out null tables. DataContractSerializer does not run constructors when it deserializes,
        /// so a deserialized device holds only the lists present in the stream.
        /// </summary>
        public BelteTraDevice(string id, Engine engine)
            : base(id, engine)
        {
            _fuelLimitEngSpeedList = new FuelLimitEngSpeedListItem();
            _curveFuelLimitList = new CurveFuelLimitListItem();
            _boostAnalogInList = new BoostAnalogInListItem();
            _curveBoostLimitList = new CurveBoostLimitListItem();
            _gainIdle1List = new GainIdle1ListItem();
            _gainIdle2List = new GainIdle2ListItem();
            _gainPosition1List = new GainPosition1ListItem();
            _gainPosition2List = new GainPosition2ListItem();
            _gainRated1List = new GainRated1ListItem();
            _gainRated2List = new GainRated2ListItem();
        }
        /// <summary>
        /// Persist sets this to 3 and writes it first. The setter accepts null and performs no
        /// checks.
        /// </summary>
        [DataMember]
        public Symbol<int> PersistSymbol
        {
            get
            {
                return _persistSymbol;
            }
            set
            {
                _persistSymbol = value;
            }
        }
        /// <summary>
        /// Persist sets this to 1 and writes it after the one-second pause that follows
        /// PersistSymbol.
        /// </summary>
        [DataMember]
        public Symbol<int> WriteCnfgData
        {
            get
            {
                return _writeCnfgData;
            }
            set
            {
                _writeCnfgData = value;
            }
        }
        /// <summary>
        /// Persist sets this to 1 and writes it as its last step, after WriteCnfgData.
        /// </summary>
        [DataMember]
        public Symbol<int> ForceDspData
        {
            get
            {
                return _ForceDspData;
            }
            set
            {
                _ForceDspData = value;
            }
        }
        /// <summary>
        /// Replacing a list through this or any of the other table setters swaps the object that
        /// GetCalibrationItems returns. Assigning null makes GetCalibrationItems include a null
        /// entry.
        /// </summary>
        [DataMember]
        public CurveBoostLimitListItem CurveBoostLimitList
        {
            get
            {
                return _curveBoostLimitList;
            }
            set
            {
                _curveBoostLimitList = value;
            }
        }
        [DataMember]
        public BoostAnalogInListItem BoostAnalogInList
        {
            get
            {
                return _boostAnalogInList;
            }
            set
            {
                _boostAnalogInList = value;
            }
        }
        [DataMember]
        public CurveFuelLimitListItem CurveFuelLimitList
        {
            get
            {
                return _curveFuelLimitList;
            }
            set
            {
                _curveFuelLimitList = value;
            }
        }
        [DataMember]
        public FuelLimitEngSpeedListItem FuelLimitEngSpeedList
        {
            get
            {
                return _fuelLimitEngSpeedList;
            }
            set
            {
                _fuelLimitEngSpeedList = value;
            }
        }
        [DataMember]
        public GainIdle1ListItem GainIdle1List
        {
            get
            {
                return _gainIdle1List;
            }
            set
            {
                _gainIdle1List = value;
            }
        }
        [DataMember]
        public GainIdle2ListItem GainIdle2List
        {
            get
            {
                return _gainIdle2List;
            }
            set
            {
                _gainIdle2List = value;
            }
        }
        [DataMember]
        public GainPosition1ListItem GainPosition1List
        {
            get
            {
                return _gainPosition1List;
            }
            set
            {
                _gainPosition1List = value;
            }
        }
        [DataMember]
        public GainPosition2ListItem GainPosition2List
        {
            get
            {
                return _gainPosition2List;
            }
            set
            {
                _gainPosition2List = value;
            }
        }
        [DataMember]
        public GainRated1ListItem GainRated1List
        {
            get
            {
                return _gainRated1List;
            }
            set
            {
                _gainRated1List = value;
            }
        }
        [DataMember]
        public GainRated2ListItem GainRated2List
        {
            get
            {
                return _gainRated2List;
            }
            set
            {
                _gainRated2List = value;
            }
        }

        /// <summary>
        /// Builds a new list on every call: base configuration items first, then the ten tables in
        /// a fixed order. The list itself is new but its entries are the same objects. A caller may
        /// add or remove entries freely, while changes made to an entry reach this device.
        /// </summary>
        public override List<Item> GetCalibrationItems()
        {
            List<Item> items = new List<Item>();
            // AddRange copies the contents of ConfigurationItems at call time, so items added to
            // that collection afterwards are not in the returned list.
            items.AddRange(ConfigurationItems);
            // Callers iterating the result meet the tables in this order, with the fuel limit by
            // engine speed table first and the GainRated2 table last.
            items.Add(_fuelLimitEngSpeedList);
            items.Add(_curveFuelLimitList);
            items.Add(_boostAnalogInList);
            items.Add(_curveBoostLimitList);
            items.Add(_gainIdle1List);
            items.Add(_gainIdle2List);
            items.Add(_gainPosition1List);
            items.Add(_gainPosition2List);
            items.Add(_gainRated1List);
            items.Add(_gainRated2List);
            return items;
        }
        /// <summary>
        /// Returns a fresh copy of OperationItems and, unlike GetCalibrationItems, adds nothing
        /// device-specific. A caller can change the returned list without touching the base
        /// collection.
        /// </summary>
        public override List<Item> GetOperationItems()
        {
            List<Item> items = new List<Item>();
            items.AddRange(OperationItems);
            return items;
        }

        /// <summary>
        /// Sends three commands in order: 3 to PersistSymbol, then a one-second pause, then 1 to
        /// WriteCnfgData and 1 to ForceDspData. Each value is stored in the symbol object before it
        /// is written, so the symbols keep these values afterwards. A failure at any step stops the
        /// sequence: earlier writes have already been sent and later ones are not.
        /// </summary>
        public override void Persist(ICommunicationChannel channel)
        {
            try
            {
                PersistSymbol.Value = 0x03;
                WriteSymbol(channel, PersistSymbol);
                // Thread.Sleep blocks the calling thread for a full second, so Persist always
                // takes at least that long and holds up whichever thread calls it.
                Thread.Sleep(1000);
                WriteCnfgData.Value = 0x01;
                WriteSymbol(channel, WriteCnfgData);
                ForceDspData.Value = 0x01;
                WriteSymbol(channel, ForceDspData);
            }
            catch (CommunicationException)
            {
                // Both handlers rethrow with a bare throw, which keeps the original stack trace.
                // Exception types not listed here pass through as well, because they are not
                // caught at all.
                throw;
            }
            catch (CommunicationLostException)
            {
                throw;
            }

        }

        public void PersistItem(ICommunicationChannel channel)
        {
            
        }
        /// <summary>
        /// Reads one symbol from the device. The default counter of -1 matches NOT_USED, which
        /// selects a plain scalar read; any other value reads one array element. Nothing is
        /// returned, so the value read reaches callers only through the symbol object handed to
        /// channel.Read.
        /// </summary>
        private void ReadSymbol(ICommunicationChannel channel, Symbol symbol, int counter = -1)
        {
            // The channel translates the symbol's own name into the name the target uses, so the
            // same Symbol can map to different target names on different channels.
            string targetSymbolName = channel.GetSymbolTargetName(symbol.Name);
            // The comparison is against the static field, not the literal default, and the two
            // agree only while NOT_USED stays -1.
            if (counter == NOT_USED)
            {
                channel.Read(targetSymbolName, symbol);
            }
            else
            {
                // For example, a target name of Tbl and a counter of 2 give the request name
                // Tbl[2]. Any negative counter other than -1 also takes this branch and produces a
                // bracketed negative index.
                channel.Read(targetSymbolName + "[" + counter + "]", symbol);
            }
        }
        /// <summary>
        /// Mirrors ReadSymbol for writes, with the same name lookup and the same -1 rule for
        /// choosing between scalar and indexed names. The value sent is whatever the symbol holds
        /// at the moment of the call.
        /// </summary>
        private void WriteSymbol(ICommunicationChannel channel, Symbol symbol, int counter = -1)
        {
            string targetSymbolName = channel.GetSymbolTargetName(symbol.Name);
            if (counter == NOT_USED)
            {
                channel.Write(targetSymbolName, symbol);
            }
            else
            {
                // With counter 0 and target name Tbl, the write goes to Tbl[0]. The list-item
                // WriteItem overloads pass counters starting at 0.
                channel.Write(targetSymbolName + "[" + counter + "]", symbol);
            }
        }

        #region Read methods
        /// <summary>
        /// Reads only BitsFrame0 for this item type, as a single scalar symbol.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, AutoFindCalItem item)
        {
            ReadSymbol(channel, item.BitsFrame0);
        }
        /// <summary>
        /// Reads CalibrationDone along with PelreVanMode, but WriteItem for this type only writes
        /// PelreVanMode. CalibrationDone therefore only comes back from the device.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, BelteTraConfigurationItem item)
        {
            ReadSymbol(channel, item.PelreVanMode);
            ReadSymbol(channel, item.CalibrationDone);
        }
        /// <summary>
        /// Reads the eleven set-point symbols one request at a time, in the order listed. If the
        /// channel throws partway, the symbols before the failing one hold fresh values and the
        /// rest keep their old ones.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, SetPointItem item)
        {
            ReadSymbol(channel, item.SpeedSpMode);
            ReadSymbol(channel, item.RatedSetPoint);
            ReadSymbol(channel, item.AccRampRate);
            ReadSymbol(channel, item.DecRampRate);
            ReadSymbol(channel, item.IdleRatedInput);
            ReadSymbol(channel, item.IdleSetPoint);
            ReadSymbol(channel, item.RampToIdle);
            ReadSymbol(channel, item.RampToIdleRate);
            ReadSymbol(channel, item.Rated1_2Input);
            ReadSymbol(channel, item.Rated1Setpoint);
            ReadSymbol(channel, item.Rated2Setpoint);
        }
        /// <summary>
        /// Reads the eighteen control symbols in sequence, one channel request each. The order
        /// matches WriteItem for ControlItem.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, ControlItem item)
        {
            ReadSymbol(channel, item.RunEnableInput);
            ReadSymbol(channel, item.StartFuelMode);
            ReadSymbol(channel, item.StartFuel1);
            ReadSymbol(channel, item.StartFuel2);
            ReadSymbol(channel, item.StartSpeed1Threshold);
            ReadSymbol(channel, item.StartSpeedHyst);
            ReadSymbol(channel, item.MaxStartTime);
            ReadSymbol(channel, item.RunSpeedThreshold);
            ReadSymbol(channel, item.StartSpeed2Threshold);
            ReadSymbol(channel, item.ActRampRate);
            ReadSymbol(channel, item.StopSpeedThreshold);
            ReadSymbol(channel, item.StopStateDelay);
            ReadSymbol(channel, item.GoverErrLowRange);
            ReadSymbol(channel, item.GoverErrHighRange);
            ReadSymbol(channel, item.OverspeedThreshold);
            ReadSymbol(channel, item.GoverErrLowTime);
            ReadSymbol(channel, item.GoverErrHighTime);
            ReadSymbol(channel, item.DeEnergizeOnStop);
        }
        /// <summary>
        /// Reads seven symbols. WriteItem for MpuItem sends the same seven but with CrankTolerance
        /// ahead of CrankNumMissing, so the read and write orders differ for those two.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, MpuItem item)
        {
            ReadSymbol(channel, item.NoOfCyls);
            ReadSymbol(channel, item.NoOfGearTeethAvg);
            ReadSymbol(channel, item.EngineCycleType);
            ReadSymbol(channel, item.NoOfTeeth);
            ReadSymbol(channel, item.CrankNumMissing);
            ReadSymbol(channel, item.CrankTolerance);
            ReadSymbol(channel, item.SpeedInputLowPassFilter);
        }
        /// <summary>
        /// Reads the seventeen modifier symbols. Overloads are chosen by the static type of the
        /// argument, so a caller holding the item as a base Item reaches none of these methods
        /// without a cast or dynamic dispatch.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, ModifiersItem item)
        {
            ReadSymbol(channel, item.DroopMode);
            ReadSymbol(channel, item.Droop);
            ReadSymbol(channel, item.NoLoad);
            ReadSymbol(channel, item.FullLoad);
            ReadSymbol(channel, item.DroopIsochInput);
            ReadSymbol(channel, item.MaxAnalogueRate);
            ReadSymbol(channel, item.SpeedSetPointBandLimit);
            ReadSymbol(channel, item.SpeedSetPointRangeLow);
            ReadSymbol(channel, item.SpeedSetPointRangeHigh);
            ReadSymbol(channel, item.LowerRate);
            ReadSymbol(channel, item.RaiseRate);
            ReadSymbol(channel, item.BiasMode);
            ReadSymbol(channel, item.SpeedBiasLimitMode);
            ReadSymbol(channel, item.RaiseInput);
            ReadSymbol(channel, item.LowerInput);
            ReadSymbol(channel, item.RemoteSpeedSetpointMin);
            ReadSymbol(channel, item.RemoteSpeedSetpointMax);
        }
        /// <summary>
        /// Reads the six scalar fuel-limit settings. The fuel-limit tables are read separately,
        /// through the FuelLimitEngSpeedListItem and CurveFuelLimitListItem overloads.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, FuelLimitingItem item)
        {
            ReadSymbol(channel, item.MaxFuelLimit);
            ReadSymbol(channel, item.SteadyStateFuelLimit);
            ReadSymbol(channel, item.TransientFuelLimit);
            ReadSymbol(channel, item.TransientFuelLimitTime);
            ReadSymbol(channel, item.RunFuelLimitMode);
            ReadSymbol(channel, item.BoostFuelLimitMode);
        }
        /// <summary>
        /// Reads twenty symbols, ending with CommonGain and CommonGain2. WriteItem for DynamicsItem
        /// sends the other eighteen but not these two, so they only come back from the device.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, DynamicsItem item)
        {
            ReadSymbol(channel, item.DynamicsType);
            ReadSymbol(channel, item.AltDynamicsInput);
            ReadSymbol(channel, item.DelaySw1To2);
            ReadSymbol(channel, item.DelaySw2To1);
            ReadSymbol(channel, item.GainWindow);
            ReadSymbol(channel, item.Integral);
            ReadSymbol(channel, item.Derivative);
            ReadSymbol(channel, item.GainRatio);
            ReadSymbol(channel, item.RatedGain);
            ReadSymbol(channel, item.IdleGain);
            ReadSymbol(channel, item.GainWindow2);
            ReadSymbol(channel, item.Integral2);
            ReadSymbol(channel, item.Derivative2);
            ReadSymbol(channel, item.GainRatio2);
            ReadSymbol(channel, item.RatedGain2);
            ReadSymbol(channel, item.IdleGain2);
            ReadSymbol(channel, item.Dynamcis1Config);
            ReadSymbol(channel, item.Dynamcis2Config);
            ReadSymbol(channel, item.CommonGain);
            ReadSymbol(channel, item.CommonGain2);
        }
        /// <summary>
        /// Reads the sixteen analog configuration symbols in the same order that WriteItem for
        /// AnalogIOItem writes them.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, AnalogIOItem item)
        {
            ReadSymbol(channel, item.AnalogInConfig);
            ReadSymbol(channel, item.VoltageMin);
            ReadSymbol(channel, item.VoltageMax);
            ReadSymbol(channel, item.CurrentMin);
            ReadSymbol(channel, item.CurrentMax);
            ReadSymbol(channel, item.CurrDiagMin);
            ReadSymbol(channel, item.CurrDiagMax);
            ReadSymbol(channel, item.VoltDiagMin);
            ReadSymbol(channel, item.VoltDiagMax);
            ReadSymbol(channel, item.CurrOutpMin);
            ReadSymbol(channel, item.CurrOutpMax);
            ReadSymbol(channel, item.AnalogOutput);
            ReadSymbol(channel, item.PosMin);
            ReadSymbol(channel, item.PosMax);
            ReadSymbol(channel, item.SpeedMin);
            ReadSymbol(channel, item.SpeedMax);
        }
        /// <summary>
        /// Reads thirty-one discrete I/O symbols: five input polarities, five input switch
        /// settings, the output logic and mode, the on and off speeds, then the flags from
        /// PowerUpReset to MaxStartTimeFlt.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, DiscreteIOItem item)
        {
            ReadSymbol(channel, item.DigIn1Polarity);
            ReadSymbol(channel, item.DigIn2Polarity);
            ReadSymbol(channel, item.DigIn3Polarity);
            ReadSymbol(channel, item.DigIn4Polarity);
            ReadSymbol(channel, item.DigIn5Polarity);
            ReadSymbol(channel, item.DigIn1Switch);
            ReadSymbol(channel, item.DigIn2Switch);
            ReadSymbol(channel, item.DigIn3Switch);
            ReadSymbol(channel, item.DigIn4Switch);
            ReadSymbol(channel, item.DigIn5Switch);
            ReadSymbol(channel, item.DigOutPosLogic);
            ReadSymbol(channel, item.DigOutMode);
            ReadSymbol(channel, item.OnSpeed);
            ReadSymbol(channel, item.OffSpeed);
            ReadSymbol(channel, item.PowerUpReset);
            ReadSymbol(channel, item.WatchdogReset);
            ReadSymbol(channel, item.AnalogInpHigh);
            ReadSymbol(channel, item.AnalogInpLow);
            ReadSymbol(channel, item.SupplyVoltageHigh);
            ReadSymbol(channel, item.SupplyVoltageLow);
            ReadSymbol(channel, item.EcuTempHigh);
            ReadSymbol(channel, item.EcuTempLow);
            ReadSymbol(channel, item.PosSensError);
            ReadSymbol(channel, item.PosError);
            ReadSymbol(channel, item.Alarm);
            ReadSymbol(channel, item.Shutdown);
            ReadSymbol(channel, item.SpeedSensorFailed);
            ReadSymbol(channel, item.Overspeed);
            ReadSymbol(channel, item.GovSpeedHigh);
            ReadSymbol(channel, item.GovSpeedLow);
            ReadSymbol(channel, item.MaxStartTimeFlt);
        }
        /// <summary>
        /// Reads thirteen symbols, ending with AnalogInConfig. WriteItem for AlarmShutdownItem
        /// writes only the first twelve, so AnalogInConfig is read through this item but never
        /// written through it.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, AlarmShutdownItem item)
        {
            ReadSymbol(channel, item.PowerUpResetAct);
            ReadSymbol(channel, item.AnalogInpHighAct);
            ReadSymbol(channel, item.AnalogInpLowAct);
            ReadSymbol(channel, item.SupplyVoltageHighAct);
            ReadSymbol(channel, item.SupplyVoltageLowAct);
            ReadSymbol(channel, item.EcuTempHighAct);
            ReadSymbol(channel, item.EcuTempLowAct);
            ReadSymbol(channel, item.PosErrorAct);
            ReadSymbol(channel, item.GovSpeedHighAct);
            ReadSymbol(channel, item.GovSpeedLowAct);
            ReadSymbol(channel, item.CrankSynchFaultData);
            ReadSymbol(channel, item.FaultLatching);
            ReadSymbol(channel, item.AnalogInConfig);
        }
        /// <summary>
        /// Reads the eight position symbols. An exception from any read leaves the later ones with
        /// their previous values.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, PositionItem item)
        {
            ReadSymbol(channel, item.Offset1);
            ReadSymbol(channel, item.OperatingAngle);
            ReadSymbol(channel, item.PGain);
            ReadSymbol(channel, item.IGain);
            ReadSymbol(channel, item.DGain);
            ReadSymbol(channel, item.SpeedLimit);
            ReadSymbol(channel, item.TorqueLimit);
            ReadSymbol(channel, item.OverCurrentTh);
        }
        /// <summary>
        /// Reads each table element from an indexed name: the first item in FuelLimitEngSpeedItems
        /// from index 0, the second from index 1, and so on. An empty list makes no requests. The
        /// device index of an element depends only on its place in the enumeration.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, FuelLimitEngSpeedListItem item)
        {
            // Starts at 0 rather than -1 so that every element, including the first, goes down the
            // indexed branch of ReadSymbol.
            int counter = 0;
            foreach (FuelLimitEngSpeedItem fuelLimitEngSpeedItem in item.FuelLimitEngSpeedItems)
            {
                ReadSymbol(channel, fuelLimitEngSpeedItem.FuelLimitEngSpeed, counter);
                counter++;
            }
        }
        /// <summary>
        /// Uses the same indexed pattern for CurveFuelLimitListItems. A list of three items issues
        /// reads for indices 0, 1 and 2.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, CurveFuelLimitListItem item)
        {
            int counter = 0;
            foreach (CurveFuelLimitItem curveFuelLimitItem in item.CurveFuelLimitListItems)
            {
                ReadSymbol(channel, curveFuelLimitItem.CurveFuelLimit, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the BoostAnalogIn entries by position. Each element's target name comes from its
        /// own symbol, with the element's position appended in brackets.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, BoostAnalogInListItem item)
        {
            int counter = 0;
            foreach(BoostAnalogInItem boostAnalogInItem in item.BoostAnalogInListItems)
            {
                ReadSymbol(channel, boostAnalogInItem.BoostAnalogIn, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the CurveBoostLimit entries. The counter increments only after a read succeeds, so
        /// an exception stops the loop with the remaining elements unread.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, CurveBoostLimitListItem item)
        {
            int counter = 0;
            foreach (CurveBoostLimitItem curveBoostLimitItem in item.CurveBoostLimitListItems)
            {
                ReadSymbol(channel, curveBoostLimitItem.CurveBoostLimit, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the GainPosition1 table element by element, from index 0 upward.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GainPosition1ListItem item)
        {
            int counter = 0;
            foreach (GainPosition1Item GainPosition1Items in item.GainPosition1Items)
            {
                ReadSymbol(channel, GainPosition1Items.GainPosition1, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the GainPosition2 table with the same zero-based indexing. The two position-gain
        /// tables are separate list items and need separate calls.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GainPosition2ListItem item)
        {
            int counter = 0;
            foreach (GainPosition2Item gainPosition2Item in item.GainPosition2Items)
            {
                ReadSymbol(channel, gainPosition2Item.GainPosition2, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the GainIdle1 table. For a list of n items the indices run from 0 to n-1.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GainIdle1ListItem item)
        {
            int counter = 0;
            foreach (GainIdle1Item gainIdle1Item in item.GainIdle1Items)
            {
                ReadSymbol(channel, gainIdle1Item.GainIdle1, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the GainIdle2 table in enumeration order, each element through its GainIdle2
        /// symbol.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GainIdle2ListItem item)
        {
            int counter = 0;
            foreach (GainIdle2Item gainIdle1Item in item.GainIdle2Items)
            {
                ReadSymbol(channel, gainIdle1Item.GainIdle2, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the GainRated1 table with zero-based element indices.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GainRated1ListItem item)
        {
            int counter = 0;
            foreach (GainRated1Item gainRated1Item in item.GainRated1Items)
            {
                ReadSymbol(channel, gainRated1Item.GainRated1, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads the GainRated2 table, the last of the ten tables listed by GetCalibrationItems.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, GainRated2ListItem item)
        {
            int counter = 0;
            foreach (GainRated2Item gainRated1Item in item.GainRated2Items)
            {
                ReadSymbol(channel, gainRated1Item.GainRated2, counter);
                counter++;
            }
        }
        /// <summary>
        /// Reads fifty-two live operation values, one channel request each, so a single call costs
        /// that many round trips.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, BelteTraOperationItem item)
        {
            ReadSymbol(channel, item.AnalogInput);
            ReadSymbol(channel, item.RaiseInputOp);
            ReadSymbol(channel, item.LowerInputOp);
            ReadSymbol(channel, item.RunEnableOp);
            ReadSymbol(channel, item.IdleRatedOp);
            ReadSymbol(channel, item.Rated1_2);
            ReadSymbol(channel, item.IsoDroop);
            ReadSymbol(channel, item.AltDynamics);
            ReadSymbol(channel, item.MpuHz);
            ReadSymbol(channel, item.SetpointMode);
            ReadSymbol(channel, item.TargetSetpoint);
            ReadSymbol(channel, item.BoostInput);
            ReadSymbol(channel, item.SpeedSetpointResult);
            ReadSymbol(channel, item.SpeedSpDroopResult);
            ReadSymbol(channel, item.SpeedInputResult);
            ReadSymbol(channel, item.DroopRpm);
            ReadSymbol(channel, item.SpeedInput);
            ReadSymbol(channel, item.DynaGain);
            ReadSymbol(channel, item.DynaIntergral);
            ReadSymbol(channel, item.DynaDerivate);
            ReadSymbol(channel, item.DynaGainWindow);
            ReadSymbol(channel, item.DynaGainRatio);
            ReadSymbol(channel, item.StartFuel);
            ReadSymbol(channel, item.FuelLimitFlag);
            ReadSymbol(channel, item.FuelLimit);
            ReadSymbol(channel, item.PidResult);
            ReadSymbol(channel, item.StMAMode);
            ReadSymbol(channel, item.StartFuelPos);
            ReadSymbol(channel, item.ActualPos);
            ReadSymbol(channel, item.Esg_PidPropTerm);
            ReadSymbol(channel, item.Esg_PidIntTerm);
            ReadSymbol(channel, item.Esg_PidDiffTerm);
            ReadSymbol(channel, item.Esg_EspdFbFiltered);
            ReadSymbol(channel, item.Supplyvoltage);
            ReadSymbol(channel, item.ElecTemp);
            ReadSymbol(channel, item.OPAnalogOutput);
            ReadSymbol(channel, item.DiscreteOutput);
            ReadSymbol(channel, item.PowerUpResetStatus);
            ReadSymbol(channel, item.AnalogInpHigh_4_20_Status);
            ReadSymbol(channel, item.AnalogInpLow_4_20_Status);
            ReadSymbol(channel, item.AnalogInpHigh_0_5_Status);
            ReadSymbol(channel, item.AnalogInpLow_0_5_Status);
            ReadSymbol(channel, item.SupplyVoltageHighStatus);
            ReadSymbol(channel, item.SupplyVoltageLowStatus);
            ReadSymbol(channel, item.EcuTempHighStatus);
            ReadSymbol(channel, item.EcuTempLowStatus);
            ReadSymbol(channel, item.PosErrorStatus);
            ReadSymbol(channel, item.GovSpeedHighStatus);
            ReadSymbol(channel, item.GovSpeedLowStatus);
            ReadSymbol(channel, item.OverspeedStatus);
            ReadSymbol(channel, item.CrankSynchFaultDataStatus);
            ReadSymbol(channel, item.StartFailedStatus);
        }
        #endregion

        #region Write methods
        public void WriteItem(ICommunicationChannel channel, AutoFindCalItem item)
        {
        }
        public void WriteItem(ICommunicationChannel channel, BelteTraConfigurationItem item)
        {
            WriteSymbol(channel, item.PelreVanMode);
        }
        /// <summary>
        /// Writes the eleven set-point symbols with their current values, in the same order
        /// ReadItem reads them. A failure stops the sequence and leaves the earlier writes applied.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, SetPointItem item)
        {
            WriteSymbol(channel, item.SpeedSpMode);
            WriteSymbol(channel, item.RatedSetPoint);
            WriteSymbol(channel, item.AccRampRate);
            WriteSymbol(channel, item.DecRampRate);
            WriteSymbol(channel, item.IdleRatedInput);
            WriteSymbol(channel, item.IdleSetPoint);
            WriteSymbol(channel, item.RampToIdle);
            WriteSymbol(channel, item.RampToIdleRate);
            WriteSymbol(channel, item.Rated1_2Input);
            WriteSymbol(channel, item.Rated1Setpoint);
            WriteSymbol(channel, item.Rated2Setpoint);
        }
        /// <summary>
        /// Writes the eighteen control symbols in order. Every call sends all of them, whether or
        /// not their values changed.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, ControlItem item)
        {
            WriteSymbol(channel, item.RunEnableInput);
            WriteSymbol(channel, item.StartFuelMode);
            WriteSymbol(channel, item.StartFuel1);
            WriteSymbol(channel, item.StartFuel2);
            WriteSymbol(channel, item.StartSpeed1Threshold);
            WriteSymbol(channel, item.StartSpeedHyst);
            WriteSymbol(channel, item.MaxStartTime);
            WriteSymbol(channel, item.RunSpeedThreshold);
            WriteSymbol(channel, item.StartSpeed2Threshold);
            WriteSymbol(channel, item.ActRampRate);
            WriteSymbol(channel, item.StopSpeedThreshold);
            WriteSymbol(channel, item.StopStateDelay);
            WriteSymbol(channel, item.GoverErrLowRange);
            WriteSymbol(channel, item.GoverErrHighRange);
            WriteSymbol(channel, item.OverspeedThreshold);
            WriteSymbol(channel, item.GoverErrLowTime);
            WriteSymbol(channel, item.GoverErrHighTime);
            WriteSymbol(channel, item.DeEnergizeOnStop);
        }
        /// <summary>
        /// Writes seven symbols, with CrankTolerance sent before CrankNumMissing.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, MpuItem item)
        {
            WriteSymbol(channel, item.NoOfCyls);
            WriteSymbol(channel, item.NoOfGearTeethAvg);
            WriteSymbol(channel, item.EngineCycleType);
            WriteSymbol(channel, item.NoOfTeeth);
            WriteSymbol(channel, item.CrankTolerance);
            WriteSymbol(channel, item.CrankNumMissing);
            WriteSymbol(channel, item.SpeedInputLowPassFilter);
        }
        /// <summary>
        /// Writes all seventeen modifier symbols in read order, one request each.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, ModifiersItem item)
        {
            WriteSymbol(channel, item.DroopMode);
            WriteSymbol(channel, item.Droop);
            WriteSymbol(channel, item.NoLoad);
            WriteSymbol(channel, item.FullLoad);
            WriteSymbol(channel, item.DroopIsochInput);
            WriteSymbol(channel, item.MaxAnalogueRate);
            WriteSymbol(channel, item.SpeedSetPointBandLimit);
            WriteSymbol(channel, item.SpeedSetPointRangeLow);
            WriteSymbol(channel, item.SpeedSetPointRangeHigh);
            WriteSymbol(channel, item.LowerRate);
            WriteSymbol(channel, item.RaiseRate);
            WriteSymbol(channel, item.BiasMode);
            WriteSymbol(channel, item.SpeedBiasLimitMode);
            WriteSymbol(channel, item.RaiseInput);
            WriteSymbol(channel, item.LowerInput);
            WriteSymbol(channel, item.RemoteSpeedSetpointMin);
            WriteSymbol(channel, item.RemoteSpeedSetpointMax);
        }
        /// <summary>
        /// Writes the six scalar fuel-limit settings. The fuel-limit tables need their own
        /// WriteItem calls.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, FuelLimitingItem item)
        {
            WriteSymbol(channel, item.MaxFuelLimit);
            WriteSymbol(channel, item.SteadyStateFuelLimit);
            WriteSymbol(channel, item.TransientFuelLimit);
            WriteSymbol(channel, item.TransientFuelLimitTime);
            WriteSymbol(channel, item.RunFuelLimitMode);
            WriteSymbol(channel, item.BoostFuelLimitMode);
        }
        /// <summary>
        /// Writes eighteen dynamics symbols, stopping after Dynamcis2Config. CommonGain and
        /// CommonGain2 are not sent.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, DynamicsItem item)
        {
            WriteSymbol(channel, item.DynamicsType);
            WriteSymbol(channel, item.AltDynamicsInput);
            WriteSymbol(channel, item.DelaySw1To2);
            WriteSymbol(channel, item.DelaySw2To1);
            WriteSymbol(channel, item.GainWindow);
            WriteSymbol(channel, item.Integral);
            WriteSymbol(channel, item.Derivative);
            WriteSymbol(channel, item.GainRatio);
            WriteSymbol(channel, item.RatedGain);
            WriteSymbol(channel, item.IdleGain);
            WriteSymbol(channel, item.GainWindow2);
            WriteSymbol(channel, item.Integral2);
            WriteSymbol(channel, item.Derivative2);
            WriteSymbol(channel, item.GainRatio2);
            WriteSymbol(channel, item.RatedGain2);
            WriteSymbol(channel, item.IdleGain2);
            WriteSymbol(channel, item.Dynamcis1Config);
            WriteSymbol(channel, item.Dynamcis2Config);
        }
        /// <summary>
        /// Writes the sixteen analog configuration symbols in the order of the matching ReadItem.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, AnalogIOItem item)
        {
            WriteSymbol(channel, item.AnalogInConfig);
            WriteSymbol(channel, item.VoltageMin);
            WriteSymbol(channel, item.VoltageMax);
            WriteSymbol(channel, item.CurrentMin);
            WriteSymbol(channel, item.CurrentMax);
            WriteSymbol(channel, item.CurrDiagMin);
            WriteSymbol(channel, item.CurrDiagMax);
            WriteSymbol(channel, item.VoltDiagMin);
            WriteSymbol(channel, item.VoltDiagMax);
            WriteSymbol(channel, item.CurrOutpMin);
            WriteSymbol(channel, item.CurrOutpMax);
            WriteSymbol(channel, item.AnalogOutput);
            WriteSymbol(channel, item.PosMin);
            WriteSymbol(channel, item.PosMax);
            WriteSymbol(channel, item.SpeedMin);
            WriteSymbol(channel, item.SpeedMax);
        }
        /// <summary>
        /// Writes all thirty-one discrete I/O symbols. An exception from the channel leaves the
        /// later ones unsent.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, DiscreteIOItem item)
        {
            WriteSymbol(channel, item.DigIn1Polarity);
            WriteSymbol(channel, item.DigIn2Polarity);
            WriteSymbol(channel, item.DigIn3Polarity);
            WriteSymbol(channel, item.DigIn4Polarity);
            WriteSymbol(channel, item.DigIn5Polarity);
            WriteSymbol(channel, item.DigIn1Switch);
            WriteSymbol(channel, item.DigIn2Switch);
            WriteSymbol(channel, item.DigIn3Switch);
            WriteSymbol(channel, item.DigIn4Switch);
            WriteSymbol(channel, item.DigIn5Switch);
            WriteSymbol(channel, item.DigOutPosLogic);
            WriteSymbol(channel, item.DigOutMode);
            WriteSymbol(channel, item.OnSpeed);
            WriteSymbol(channel, item.OffSpeed);
            WriteSymbol(channel, item.PowerUpReset);
            WriteSymbol(channel, item.WatchdogReset);
            WriteSymbol(channel, item.AnalogInpHigh);
            WriteSymbol(channel, item.AnalogInpLow);
            WriteSymbol(channel, item.SupplyVoltageHigh);
            WriteSymbol(channel, item.SupplyVoltageLow);
            WriteSymbol(channel, item.EcuTempHigh);
            WriteSymbol(channel, item.EcuTempLow);
            WriteSymbol(channel, item.PosSensError);
            WriteSymbol(channel, item.PosError);
            WriteSymbol(channel, item.Alarm);
            WriteSymbol(channel, item.Shutdown);
            WriteSymbol(channel, item.SpeedSensorFailed);
            WriteSymbol(channel, item.Overspeed);
            WriteSymbol(channel, item.GovSpeedHigh);
            WriteSymbol(channel, item.GovSpeedLow);
            WriteSymbol(channel, item.MaxStartTimeFlt);
        }
        /// <summary>
        /// Writes twelve alarm and shutdown symbols, ending at FaultLatching.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, AlarmShutdownItem item)
        {
            WriteSymbol(channel, item.PowerUpResetAct);
            WriteSymbol(channel, item.AnalogInpHighAct);
            WriteSymbol(channel, item.AnalogInpLowAct);
            WriteSymbol(channel, item.SupplyVoltageHighAct);
            WriteSymbol(channel, item.SupplyVoltageLowAct);
            WriteSymbol(channel, item.EcuTempHighAct);
            WriteSymbol(channel, item.EcuTempLowAct);
            WriteSymbol(channel, item.PosErrorAct);
            WriteSymbol(channel, item.GovSpeedHighAct);
            WriteSymbol(channel, item.GovSpeedLowAct);
            WriteSymbol(channel, item.CrankSynchFaultData);
            WriteSymbol(channel, item.FaultLatching);
        }
        /// <summary>
        /// Writes the eight position symbols in read order.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, PositionItem item)
        {
            WriteSymbol(channel, item.Offset1);
            WriteSymbol(channel, item.OperatingAngle);
            WriteSymbol(channel, item.PGain);
            WriteSymbol(channel, item.IGain);
            WriteSymbol(channel, item.DGain);
            WriteSymbol(channel, item.SpeedLimit);
            WriteSymbol(channel, item.TorqueLimit);
            WriteSymbol(channel, item.OverCurrentTh);
        }
        /// <summary>
        /// Writes each FuelLimitEngSpeed element to its indexed target name, using index 0 for the
        /// first item in the list. The number of writes equals the number of items, so an empty
        /// list writes nothing.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, FuelLimitEngSpeedListItem item)
        {
            // Starts at zero, not -1, so the first element is written as [0] instead of to the
            // bare name.
            int counter = 0;
            foreach (FuelLimitEngSpeedItem fuelLimitEngSpeedItem in item.FuelLimitEngSpeedItems)
            {
                WriteSymbol(channel, fuelLimitEngSpeedItem.FuelLimitEngSpeed, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the CurveFuelLimit entries by position. Reordering the list before this call
        /// changes which device element each value lands in.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, CurveFuelLimitListItem item)
        {
            int counter = 0;
            foreach (CurveFuelLimitItem curveFuelLimitItem in item.CurveFuelLimitListItems)
            {
                WriteSymbol(channel, curveFuelLimitItem.CurveFuelLimit, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the BoostAnalogIn entries. Each element's name comes from its own symbol, with
        /// its position appended.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, BoostAnalogInListItem item)
        {
            int counter = 0;
            foreach (BoostAnalogInItem boostAnalogInItem in item.BoostAnalogInListItems)
            {
                WriteSymbol(channel, boostAnalogInItem.BoostAnalogIn, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the CurveBoostLimit entries index by index. A failure on element k leaves
        /// elements 0 to k-1 already written.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, CurveBoostLimitListItem item)
        {
            int counter = 0;
            foreach (CurveBoostLimitItem curveBoostLimitItem in item.CurveBoostLimitListItems)
            {
                WriteSymbol(channel, curveBoostLimitItem.CurveBoostLimit, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the GainPosition1 table from index 0, one request per element.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GainPosition1ListItem item)
        {
            int counter = 0;
            foreach (GainPosition1Item GainPosition1Items in item.GainPosition1Items)
            {
                WriteSymbol(channel, GainPosition1Items.GainPosition1, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the GainPosition2 table from index 0, independently of the GainPosition1 table.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GainPosition2ListItem item)
        {
            int counter = 0;
            foreach (GainPosition2Item gainPosition2Item in item.GainPosition2Items)
            {
                WriteSymbol(channel, gainPosition2Item.GainPosition2, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the GainIdle1 table, one request per element.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GainIdle1ListItem item)
        {
            int counter = 0;
            foreach (GainIdle1Item gainIdle1Item in item.GainIdle1Items)
            {
                WriteSymbol(channel, gainIdle1Item.GainIdle1, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the GainIdle2 table, one request per element, in enumeration order.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GainIdle2ListItem item)
        {
            int counter = 0;
            foreach (GainIdle2Item gainIdle1Item in item.GainIdle2Items)
            {
                WriteSymbol(channel, gainIdle1Item.GainIdle2, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the GainRated1 table in enumeration order.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GainRated1ListItem item)
        {
            int counter = 0;
            foreach (GainRated1Item gainRated1Item in item.GainRated1Items)
            {
                WriteSymbol(channel, gainRated1Item.GainRated1, counter);
                counter++;
            }
        }
        /// <summary>
        /// Writes the GainRated2 table in enumeration order.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, GainRated2ListItem item)
        {
            int counter = 0;
            foreach (GainRated2Item gainRated1Item in item.GainRated2Items)
            {
                WriteSymbol(channel, gainRated1Item.GainRated2, counter);
                counter++;
            }
        }
        public void WriteItem(ICommunicationChannel channel, BelteTraOperationItem item)
        {
            
        }
        #endregion


        /// <summary>
        /// Sentinel counter value that ReadSymbol and WriteSymbol treat as a scalar request. It is
        /// static and not readonly, and it matches the literal -1 used as their default counter. A
        /// counter of any other value, negative ones included, builds an indexed name.
        /// </summary>
        private static int NOT_USED = -1;
    }
}
