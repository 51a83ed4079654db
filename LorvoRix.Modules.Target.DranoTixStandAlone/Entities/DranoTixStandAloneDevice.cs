using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using Item = LorvoRix.Common.Item;
using EngineTypeItem = LorvoRix.Common.Items.EngineTypeItem;
using LorvoRix.Common.Items;
using LorvoRix.Common.Validation;
using LorvoRix.Modules.Common.DranoTix.Items;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Entities
{
    /// <summary>
    /// Under the data contract only the [DataMember] properties are serialized; itemCounter is
    /// scratch state for the current transfer and is not.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DranoTixStandAloneDevice))]
    public class DranoTixStandAloneDevice : Device, ICylinderConfiguration, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Paired by index with _outputChannels in AssignDefaultOutputChannels.
        /// </summary>
        private ObservableCollection<Cylinder> _cylinders;
        /// <summary>
        /// Walked by UpdateCylinders and UpdateItems; each channel's ChannelNumber is one-based and
        /// picks entry ChannelNumber - 1 in the bitstream map and ignition order lists.
        /// </summary>
        private List<SparkOutputChannelItem> _outputChannels;
        /// <summary>
        /// Bitstream patterns; a map value n from 1 upward refers to BitstreamItems[n - 1].
        /// </summary>
        private BitstreamListItem _bitstreamList;
        /// <summary>
        /// One entry per channel number. In memory a value above zero selects a bitstream, zero or
        /// less means no bitstream, and CUMMMIN is a marker rather than an index.
        /// </summary>
        private BitstreamMapListItem _bitstreamMapList;
        /// <summary>
        /// One firing order entry per channel number, read and written as element counter1 of the
        /// target array.
        /// </summary>
        private IgnitionOrderListItem _ignitionOrderList;
        private IgnitionModeListItem _ignitionModeList;
        private IgnitionCoilCurrListItem _ignitionCoilCurrList;
        private IgnitionDiagSampleListItem _ignitionDiagSampleList;
        private IgnitionDiagCurrListItem _ignitionDiagCurrList;
        private SparkVoltageListItem _sparkVoltageList;
        private IgnitionFilteredListItem _ignitionFilteredList;
        private IgnitionVarianceListItem _ignitionVarianceList;
        private EngineTypeItem _engineTypeItem;
        /// <summary>
        /// Not set by the constructor, so it stays null until CylinderConfiguration is assigned.
        /// </summary>
        private ICylinderConfiguration _cylinderConfiguration;

        /// <summary>
        /// Number of SymbolNotFoundException cases caught by ReadSymbol/WriteSymbol during the
        /// current overload; each transferring overload sets it to zero first.
        /// </summary>
        private int itemCounter;

        /// <summary>
        /// Default for the index arguments of ReadSymbol/WriteSymbol; an index equal to it means
        /// that array dimension is absent.
        /// </summary>
        private static int NOT_USED = - 1; 
        /// <summary>
        /// Bitstream map value that UpdateCylinders turns into channel.Cummin = true instead of a
        /// bitstream reference, and that the read and write shifts of one leave untouched.
        /// </summary>
        private static int CUMMMIN = 100;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates every container empty through its own constructor; NumberOfCylindersValidator
        /// and CylinderConfiguration are left null.
        /// </summary>
        public DranoTixStandAloneDevice(String id, Engine engine)
            : base(id, engine)
        {
            _cylinders = new ObservableCollection<Cylinder>();
            
            _outputChannels = new List<SparkOutputChannelItem>();
            _bitstreamList = new BitstreamListItem();
            _bitstreamMapList = new BitstreamMapListItem();
            _ignitionOrderList = new IgnitionOrderListItem();
            _ignitionModeList = new IgnitionModeListItem();
            _ignitionCoilCurrList = new IgnitionCoilCurrListItem();
            _ignitionDiagSampleList = new IgnitionDiagSampleListItem();
            _ignitionDiagCurrList = new IgnitionDiagCurrListItem();
            _sparkVoltageList = new SparkVoltageListItem();
            _ignitionFilteredList = new IgnitionFilteredListItem();
            _ignitionVarianceList = new IgnitionVarianceListItem();

            _engineTypeItem = new LorvoRix.Common.Items.EngineTypeItem();
        }
        #endregion

        #region Properties
        [DataMember]
        public EngineTypeItem EngineTypeItem
        {
            get 
            {
                return _engineTypeItem; 
            }
            set
            {
                _engineTypeItem = value;
                OnPropertyChanged("EngineTypeItem");
            }
        }

        /// <summary>
        /// Not set in the constructor, so null until assigned.
        /// </summary>
        [DataMember]
        public IntValidator NumberOfCylindersValidator { get; set; }

        [DataMember]
        public ICylinderConfiguration CylinderConfiguration
        {
            get 
            {
                return _cylinderConfiguration; 
            }
            set
            {
                _cylinderConfiguration = value;
                OnPropertyChanged("CylinderConfiguration");
            }
        }

        [DataMember]
        public ObservableCollection<Cylinder> Cylinders
        {
            get 
            {
                return _cylinders; 
            }
            set
            {
                _cylinders = value;
                OnPropertyChanged("Cylinders");
            }
        }

        [DataMember]
        public List<SparkOutputChannelItem> OutputChannels
        {
            get
            {
                return _outputChannels;
            }
            set
            {
                _outputChannels = value;
                OnPropertyChanged("OutputChannels");
            }
        }

        [DataMember]
        public BitstreamListItem BitstreamList
        {
            get
            {
                return _bitstreamList;
            }
            set
            {
                _bitstreamList = value;
            }
        }

        [DataMember]
        public BitstreamMapListItem BitstreamMapList
        {
            get
            {
                return _bitstreamMapList;
            }
            set
            {
                _bitstreamMapList = value;
            }
        }

        [DataMember]
        public IgnitionOrderListItem IgnitionOrderList
        {
            get
            {
                return _ignitionOrderList;
            }
            set
            {
                _ignitionOrderList = value;
            }
        }

        [DataMember]
        public IgnitionModeListItem IgnitionModeList
        {
            get
            {
                return _ignitionModeList;
            }
            set
            {
                _ignitionModeList = value;
            }
        }

        [DataMember]
        public IgnitionCoilCurrListItem IgnitionCoilCurrList
        {
            get
            {
                return _ignitionCoilCurrList;
            }
            set
            {
                _ignitionCoilCurrList = value;
            }
        }

        [DataMember]
        public IgnitionDiagSampleListItem IgnitionDiagSampleList
        {
            get
            {
                return _ignitionDiagSampleList;
            }
            set
            {
                _ignitionDiagSampleList = value;
            }
        }

        [DataMember]
        public IgnitionDiagCurrListItem IgnitionDiagCurrList
        {
            get
            {
                return _ignitionDiagCurrList;
            }
            set
            {
                _ignitionDiagCurrList = value;
            }
        }

        [DataMember]
        public SparkVoltageListItem SparkVoltageList
        {
            get
            {
                return _sparkVoltageList;
            }
            set
            {
                _sparkVoltageList = value;
            }
        }

        [DataMember]
        public IgnitionFilteredListItem IgnitionFilteredList
        {
            get
            {
                return _ignitionFilteredList;
            }
            set
            {
                _ignitionFilteredList = value;
            }
        }

        [DataMember]
        public IgnitionVarianceListItem IgnitionVarianceList
        {
            get
            {
                return _ignitionVarianceList;
            }
            set
            {
                _ignitionVarianceList = value;
            }
        }
     
        #endregion

        #region Methods
        /// <summary>
        /// Requires every ChannelNumber to lie between 1 and the size of the map and order lists,
        /// and every positive map value other than CUMMMIN to be at most BitstreamItems.Count.
        /// Example: channel 3 reads map entry [2]; a value of 2 assigns BitstreamItems[1], 0 clears
        /// the reference, and CUMMMIN sets Cummin.
        /// </summary>
        public void UpdateCylinders()
        {
            int channelnr, bitstreamnr;
            foreach (OutputChannelItem channel in _outputChannels)
            {
                channelnr = channel.ChannelNumber; //getting channel number

                bitstreamnr = _bitstreamMapList.BitstreamMapItems[channelnr - 1].BitstreamMap.Value; //getting bitstream number
                
                if (bitstreamnr > 0)
                {
                    // In this branch BitstreamItem is not touched, so the channel keeps whatever
                    // reference it already had.
                    if (bitstreamnr == CUMMMIN)
                    {
                        channel.Cummin = true;
                    }
                    else
                    {
                        channel.BitstreamItem = _bitstreamList.BitstreamItems[bitstreamnr - 1]; //assigning bitstream reference to the channel
                    }
                }
                else
                {
                    channel.BitstreamItem = null; //if bitstream number equal zero then bitstream = null
                }

                // Copied for every channel, whichever bitstream branch ran above.
                channel.FiringOrder = _ignitionOrderList.IgnitionOrderItems[channelnr - 1].IgnitionOrder.Value; //getting firing order
            }
        }

        /// <summary>
        /// Reverse of UpdateCylinders: the channel's bitstream reference is turned back into a
        /// one-based number by IndexOf plus one, so BitstreamItems[1] becomes 2. A channel with no
        /// bitstream, or a map entry already holding CUMMMIN, keeps its map value unchanged; the
        /// firing order is copied back for every channel.
        /// </summary>
        public void UpdateItems()
        {
            int channelnr;
            foreach (OutputChannelItem channel in _outputChannels)
            {
                channelnr = channel.ChannelNumber; //getting channel number

                if (channel.BitstreamItem != null && _bitstreamMapList.BitstreamMapItems[channelnr - 1].BitstreamMap.Value != CUMMMIN)
                {
                    _bitstreamMapList.BitstreamMapItems[channelnr - 1].BitstreamMap.Value = _bitstreamList.BitstreamItems.IndexOf(channel.BitstreamItem) + 1; //copying back the bitstream references
                }

                _ignitionOrderList.IgnitionOrderItems[channelnr - 1].IgnitionOrder.Value = channel.FiringOrder; //copying back the firing order
            }
        }

        /// <summary>
        /// Cylinder i gets channel i, so there must be at least as many output channels as
        /// cylinders; extra channels stay unassigned.
        /// </summary>
        public void AssignDefaultOutputChannels()
        {
            for (int i = 0; i < _cylinders.Count; i++)
            {
                _cylinders[i].Output = _outputChannels[i];
            }
        }

        /// <summary>
        /// Gathers the items in a fixed order: diagnostics, this device's engine type item and its
        /// configuration items, base items, the engine's configuration items and cylinder count,
        /// then the bitstream list and map. The ignition lists are returned only by
        /// GetOperationItems.
        /// </summary>
        public override List<Item> GetCalibrationItems()
        {     
            List<Item> result = new List<Item>();

            result.AddRange(DiagnosticsItems);
            result.Add(EngineTypeItem);

            result.AddRange(EngineConfigItems);
            result.AddRange(EngineTypeItem.ConfigurationItems);
            result.AddRange(base.GetCalibrationItems());
            result.AddRange(Engine.EngineTypeItem.ConfigurationItems);
            result.Add(Engine.EngineTypeItem.NumberOfCylinders);

            result.Add(_bitstreamList);
            result.Add(_bitstreamMapList);

            return result;
        }

        /// <summary>
        /// The bitstream map comes first, then the ignition lists, then OperationItems; the
        /// bitstream list itself is not included, only its map, which also appears in
        /// GetCalibrationItems.
        /// </summary>
        public override List<Item> GetOperationItems()
        {
            List<Item> result = new List<Item>();

            result.Add(_bitstreamMapList);
            result.Add(_ignitionModeList);
            result.Add(_ignitionOrderList);
            result.Add(_ignitionCoilCurrList);
            result.Add(_ignitionDiagSampleList);
            result.Add(_ignitionDiagCurrList);
            result.Add(_sparkVoltageList);
            result.Add(_ignitionFilteredList);
            result.Add(_ignitionVarianceList);

            result.AddRange(OperationItems);

            return result;
        }

        /// <summary>
        /// Writes the fixed value 3 to NvM_CalibAction. Both catch clauses use a bare throw, so
        /// CommunicationException and CommunicationLostException reach the caller unchanged, with
        /// their original stack traces.
        /// </summary>
        public override void Persist(ICommunicationChannel channel)
        {
            try
            {
                channel.Write("NvM_CalibAction", "3");
            }
            catch (CommunicationException)
            {
                throw;
            }
            catch (CommunicationLostException)
            {
                throw;
            } 

        }


        #region Reading Functions
        /// <summary>
        /// Builds the element name from the target name and the indexes. Example: target name X
        /// with counter1 2 reads X[2], and counter1 1 with counter2 4 reads X[1][4]. A disabled
        /// symbol is neither read nor counted, although its target name is still looked up first.
        /// When counter1 is NOT_USED, counter2 is ignored.
        /// </summary>
        private void ReadSymbol(ICommunicationChannel channel, Symbol symbol, int counter1 = -1, int counter2 = -1)
        {
            string targetsymbol;
            targetsymbol = channel.GetSymbolTargetName(symbol.Name);

            if (symbol.IsEnabled == true)
            {
                try
                {
                    if (counter1 == NOT_USED) //reading the symbol not array
                    {

                        // Scalar read: the channel resolves the symbol itself, so targetsymbol is
                        // not used here.
                        channel.Read(symbol);
                    }
                    else if (counter2 == NOT_USED) //reading the symbol one dimensional array
                    {
                        channel.Read(targetsymbol + "[" + counter1 + "]", symbol);
                    }
                    else //reading the symbol two dimensionla array
                    {
                        channel.Read(targetsymbol + "[" + counter1 + "][" + counter2 + "]", symbol);
                    }
                }
                catch(SymbolNotFoundException e)
                {
                    // Swallowed so that the remaining symbols of the same item are still tried;
                    // the calling overload throws once afterwards. Any other exception propagates
                    // at once.
                    itemCounter++;
                }
            }
        }

        /// <summary>
        /// Mirror of ReadSymbol with the same naming, enabled check and missing-symbol counting.
        /// </summary>
        private void WriteSymbol(ICommunicationChannel channel, Symbol symbol, int counter1 = -1, int counter2 = -1)
        {
            string targetsymbol;
            targetsymbol = channel.GetSymbolTargetName(symbol.Name);

            if (symbol.IsEnabled == true)
            {
                try
                {
                    if (counter1 == NOT_USED)
                    {
                        channel.Write(symbol);
                    }
                    else if (counter2 == NOT_USED)
                    {
                        channel.Write(targetsymbol + "[" + counter1 + "]", symbol);
                    }
                    else
                    {
                        channel.Write(targetsymbol + "[" + counter1 + "][" + counter2 + "]", symbol);
                    }

                }
                catch (SymbolNotFoundException e)
                {
                    itemCounter++;
                }
            }
        }

        /// <summary>
        /// Symbols read before a missing one keep their new values even when the exception is
        /// thrown at the end.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, ConfigurationItem item)
        {
            itemCounter = 0;
            ReadSymbol(channel, item.PrePosition);
            ReadSymbol(channel, item.PostDelay);
            ReadSymbol(channel, item.ControlMode100Energy1);
            ReadSymbol(channel, item.ControlMode100Energy2);
            
            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// RteCounter is read after the shift, so only IgnDiagGlobalBitRef is changed by the
        /// adjustment.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, OperationItem item)
        {
            itemCounter = 0;
            ReadSymbol(channel, item.IgnDiagEngAvgSparkSecBrkDwn);
            ReadSymbol(channel, item.NumberOfCylinders);
            ReadSymbol(channel, item.IgnDiagGlobalBitRef);

            // The controller reports bitstream numbers from zero, while this side uses them from
            // one, so every read value except the CUMMMIN marker is shifted up by one.
            // WriteItem(OperationItem) shifts it back down before writing. A disabled symbol is
            // not read, so it is not shifted either.
            if (item.IgnDiagGlobalBitRef.IsEnabled == true && item.IgnDiagGlobalBitRef.Value != CUMMMIN)
            {
                // Example: a controller value of 0 becomes 1 and 4 becomes 5, while CUMMMIN stays
                // as it is.
                item.IgnDiagGlobalBitRef.Value += 1;
            }

            ReadSymbol(channel, item.RteCounter);
            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// counter1 is the zero-based bitstream index and counter2 the zero-based pattern index
        /// within it. Duration and Offset of a pattern use the same pair, so the third pattern of
        /// the second bitstream reads element [1][2] of both target arrays.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, BitstreamListItem item)
        {
            int counter1=0, counter2; //used to count first and second dimention of an array
            itemCounter = 0;

            foreach (BitstreamItem bitstream in item.BitstreamItems)
            {
                counter2 = 0;
                foreach (SparkPulseItem pattern in bitstream.Patterns)
                {
                    ReadSymbol(channel, pattern.Duration, counter1, counter2);
                    ReadSymbol(channel, pattern.Offset, counter1, counter2);
                    counter2++;
                }
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Each map entry is element counter1 of a one-dimensional target array.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, BitstreamMapListItem item)
        {
            int counter1=0; //used to count first and second dimention of an array
            itemCounter = 0;

            foreach (BitstreamMapItem bitstreammap in item.BitstreamMapItems)
            {
                // A read that throws SymbolNotFoundException leaves the value as it was, and the
                // +1 below is then skipped, as it is for a disabled symbol.
                int missingBefore = itemCounter;
                ReadSymbol(channel, bitstreammap.BitstreamMap, counter1);

                //Cummin Check
                if (bitstreammap.BitstreamMap.IsEnabled == true && itemCounter == missingBefore && bitstreammap.BitstreamMap.Value != CUMMMIN)
                {
                    // Example: a controller value of 0 becomes 1, which UpdateCylinders resolves
                    // to BitstreamItems[0].
                    bitstreammap.BitstreamMap.Value += 1;
                }
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// The letter mapping runs even when the symbol is disabled or missing, using the value
        /// already held. Example: 3 gives "C", 12 gives "L", and 0 or 13 give "n/a".
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionOrderListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionOrderItem ignitionorder in item.IgnitionOrderItems)
            {
                ReadSymbol(channel, ignitionorder.IgnitionOrder, counter1);

                switch (ignitionorder.IgnitionOrder.Value) // converting int firing order to char firering order
                {
                    case 1:
                        ignitionorder.IgnOrderChar = "A";
                        break;
                    case 2:
                        ignitionorder.IgnOrderChar = "B";
                        break;
                    case 3:
                        ignitionorder.IgnOrderChar = "C";
                        break;
                    case 4:
                        ignitionorder.IgnOrderChar = "D";
                        break;
                    case 5:
                        ignitionorder.IgnOrderChar = "E";
                        break;
                    case 6:
                        ignitionorder.IgnOrderChar = "F";
                        break;
                    case 7:
                        ignitionorder.IgnOrderChar = "G";
                        break;
                    case 8:
                        ignitionorder.IgnOrderChar = "H";
                        break;
                    case 9:
                        ignitionorder.IgnOrderChar = "I";
                        break;
                    case 10:
                        ignitionorder.IgnOrderChar = "J";
                        break;
                    case 11:
                        ignitionorder.IgnOrderChar = "K";
                        break;
                    case 12:
                        ignitionorder.IgnOrderChar = "L";
                        break;
                    default:
                        ignitionorder.IgnOrderChar = "n/a"; // use this as a safe default so LinkingConvert doesn't throw exception.
                        break;
                }
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }
        #endregion
        #region WritingFunctions

        /// <summary>
        /// Writes the same four symbols that ReadItem(ConfigurationItem) reads, in the same order.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, ConfigurationItem item)
        {
            itemCounter = 0;
            WriteSymbol(channel, item.PrePosition);
            WriteSymbol(channel, item.PostDelay);
            WriteSymbol(channel, item.ControlMode100Energy1);
            WriteSymbol(channel, item.ControlMode100Energy2);

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Writes only IgnDiagGlobalBitRef. Example: a local value of 2 is sent as 1 and is 2 again
        /// afterwards, because the finally block restores it even when the write throws. A CUMMMIN
        /// value is sent unchanged.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, OperationItem item)
        {
            itemCounter = 0;
            // Shifts back to the controller's zero-based numbering before writing, except for the
            // CUMMMIN marker, and restores the one-based value afterwards, like the bitstream map
            // write.
            bool shifted = item.IgnDiagGlobalBitRef.Value != CUMMMIN;
            if (shifted)
            {
                item.IgnDiagGlobalBitRef.Value = item.IgnDiagGlobalBitRef.Value - 1;
            }
            try
            {
                WriteSymbol(channel, item.IgnDiagGlobalBitRef);
            }
            finally
            {
                if (shifted)
                {
                    item.IgnDiagGlobalBitRef.Value = item.IgnDiagGlobalBitRef.Value + 1;
                }
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// After the elements of each bitstream are written, its zero-based index is written to
        /// IgnCtrl_BitPatternUpdateIndex and IgnCtrl_BitPatternUpdate_f is set to 1, so the index
        /// write must come before the flag. These two writes bypass WriteSymbol and run even for
        /// disabled patterns, and any exception from them propagates at once instead of being
        /// counted.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, BitstreamListItem item)
        {
            int counter1 = 0, counter2; //used to count first and second dimention of an array
            itemCounter = 0;

            foreach (BitstreamItem bitstream in item.BitstreamItems)
            {
                counter2 = 0;
                foreach (SparkPulseItem pattern in bitstream.Patterns)
                {
                    WriteSymbol(channel, pattern.Duration, counter1, counter2);
                    WriteSymbol(channel, pattern.Offset, counter1, counter2);
                    counter2++;
                }

                channel.Write("IgnCtrl_BitPatternUpdateIndex", counter1.ToString());
                channel.Write("IgnCtrl_BitPatternUpdate_f", "1");
                counter1++;
                // Blocks the calling thread for 120 ms per bitstream, so writing n bitstreams
                // takes at least n × 120 ms.
                System.Threading.Thread.Sleep(120);
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Each non-CUMMMIN value is lowered by one for the write and raised again afterwards.
        /// Example: a local 2 is sent as 1 and ends as 2, and a local 1 is sent as 0.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, BitstreamMapListItem item)
        {
            int counter1 = 0; //used to count first and second dimention of an array
            itemCounter = 0;

            foreach (BitstreamMapItem bitstreammap in item.BitstreamMapItems)
            {
                //Cummin Check
                if (bitstreammap.BitstreamMap.Value != CUMMMIN)
                {
                    bitstreammap.BitstreamMap.Value -= 1;
                }
                WriteSymbol(channel, bitstreammap.BitstreamMap, counter1);
                
                //Cummin Check
                if (bitstreammap.BitstreamMap.Value != CUMMMIN)
                {
                    bitstreammap.BitstreamMap.Value += 1;
                }
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Each firing order entry is written as element counter1 of the target array.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionOrderListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionOrderItem ignitionorder in item.IgnitionOrderItems)
            {
                //were not using the char vallue when writing to device
                WriteSymbol(channel, ignitionorder.IgnitionOrder, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Each voltage is element counter1 of a one-dimensional target array.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, SparkVoltageListItem item)
        {
            int counter1 = 0; //used to count first and second dimention of an array
            itemCounter = 0;

            foreach (SparkVoltageItem voltage in item.SparkVoltageItems)
            {
                ReadSymbol(channel, voltage.SparkVoltage, counter1);
                counter1++;
            }

            if(itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Does nothing: itemCounter is neither reset nor checked, and no exception is thrown.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, SparkVoltageListItem item)
        {
            //can't write to the symbol
        }

        /// <summary>
        /// Same indexed pattern as the other list reads: entry i is element [i].
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionModeListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionModeItem ignitionmode in item.IgnitionModeItems)
            {
                ReadSymbol(channel, ignitionmode.IgnitionMode, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Counterpart of the read above, with the same indexes.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionModeListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionModeItem ignitionmode in item.IgnitionModeItems)
            {
                WriteSymbol(channel, ignitionmode.IgnitionMode, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Entry i is read from element [i].
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionCoilCurrListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionCoilCurrItem coilcurr in item.IgnitionCoilCurrItems)
            {
                ReadSymbol(channel, coilcurr.IgnitionCoilCurr, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Entry i is written to element [i].
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionCoilCurrListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionCoilCurrItem coilcurr in item.IgnitionCoilCurrItems)
            {
                WriteSymbol(channel, coilcurr.IgnitionCoilCurr, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Entry i is read from element [i].
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionDiagSampleListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionDiagSampleItem ignitiondiagsample in item.IgnitionDiagSampleItems)
            {
                ReadSymbol(channel, ignitiondiagsample.IgnitionDiagSample, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Entry i is written to element [i].
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionDiagSampleListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionDiagSampleItem ignitiondiagsample in item.IgnitionDiagSampleItems)
            {
                WriteSymbol(channel, ignitiondiagsample.IgnitionDiagSample, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Entry i is read from element [i]; there is no matching write.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionDiagCurrListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionDiagCurrItem ignitiondiagcurr in item.IgnitionDiagCurrItems)
            {
                ReadSymbol(channel, ignitiondiagcurr.IgnitionDiagCurr, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// No-op like the other read-only lists, leaving itemCounter untouched.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionDiagCurrListItem item)
        {
            //can't write to the symbol
        }

        /// <summary>
        /// Entry i is read from element [i].
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionFilteredListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionFilteredItem ignfiltered in item.IgnitionFilteredItems)
            {
                ReadSymbol(channel, ignfiltered.IgnitionFiltered, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// No-op; the list is only read.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionFilteredListItem item)
        {
            //can't write to the symbol
        }

        /// <summary>
        /// Entry i is read from element [i].
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, IgnitionVarianceListItem item)
        {
            int counter1 = 0;
            itemCounter = 0;

            foreach (IgnitionVarianceItem ignvariance in item.IgnitionVarianceItems)
            {
                ReadSymbol(channel, ignvariance.IgnitionVariance, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// No-op; the list is only read.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, IgnitionVarianceListItem item)
        {
            //can't write to the symbol
        }

        /// <summary>
        /// Reads eleven scalar symbols and then one top-dead-centre entry per cylinder, each as
        /// element [i]; every symbol is tried before the single exception is thrown.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, EngineConfigItem item)
        {
            itemCounter = 0;
            ReadSymbol(channel, item.PosSensConfig);
            ReadSymbol(channel, item.CrankRefPosStart);
            ReadSymbol(channel, item.CrankRefPosEnd);
            ReadSymbol(channel, item.CrankEdgeDetect);
            ReadSymbol(channel, item.CamEdgeDetect);
            ReadSymbol(channel, item.NumberOfGearTeeth);
            ReadSymbol(channel, item.CrankNumMissing);
            ReadSymbol(channel, item.ResetPosition);
            ReadSymbol(channel, item.CamNrExtraPulses);
            ReadSymbol(channel, item.CamSynchCfgType);
            ReadSymbol(channel, item.CrankRstEdgeDetect);

            int counter1 = 0;
            foreach (CylinderTdcItem cylindertdc in item.CylinderTdcList.CylinderTdcItems)
            {
                ReadSymbol(channel, cylindertdc.CylinderTdc, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Same order as the read, except that CrankNumMissing is written from the item only when
        /// PosSensConfig.Value is 3.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, EngineConfigItem item)
        {
            itemCounter = 0;
            WriteSymbol(channel, item.PosSensConfig);
            WriteSymbol(channel, item.CrankRefPosStart);
            WriteSymbol(channel, item.CrankRefPosEnd);
            WriteSymbol(channel, item.CrankEdgeDetect);
            WriteSymbol(channel, item.CamEdgeDetect);
            WriteSymbol(channel, item.NumberOfGearTeeth);

            if (item.PosSensConfig.Value == 3)
            {
                WriteSymbol(channel, item.CrankNumMissing);
            }
            else // used to potentiially lose data on first write until a signal is provided.
            {
                var symbol = channel.GetSymbolTargetName(item.CrankNumMissing.Name);
                // int.Parse("0").ToString() is the string "0". This write skips the IsEnabled
                // check, and because it is outside WriteSymbol, a missing symbol here propagates
                // instead of being counted.
                channel.Write(symbol, int.Parse("0").ToString());
            }

            WriteSymbol(channel, item.ResetPosition);
            WriteSymbol(channel, item.CamNrExtraPulses);
            WriteSymbol(channel, item.CamSynchCfgType);
            WriteSymbol(channel, item.CrankRstEdgeDetect);

            int counter1 = 0;
            foreach (CylinderTdcItem cylindertdc in item.CylinderTdcList.CylinderTdcItems)
            {
                WriteSymbol(channel, cylindertdc.CylinderTdc, counter1);
                counter1++;
            }

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Reads the target symbols behind the cylinder count and engine type, not the items' own
        /// values.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, EngineTypeItem item)
        {
            itemCounter = 0;
            ReadSymbol(channel, item.NumberOfCylinders.TargetSymbol);
            ReadSymbol(channel, item.EngineType.TargetSymbol);

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Writes the same two target symbols that the read above uses.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, EngineTypeItem item)
        {
            itemCounter = 0;
            WriteSymbol(channel, item.NumberOfCylinders.TargetSymbol);
            WriteSymbol(channel, item.EngineType.TargetSymbol);

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// Reads six scalar diagnostic symbols; a missing one is counted and the rest are still
        /// read.
        /// </summary>
        public void ReadItem(ICommunicationChannel channel, DiagnosticItem item)
        {
            itemCounter = 0;
            ReadSymbol(channel, item.Internal1V2);
            ReadSymbol(channel, item.Internal3V3);
            ReadSymbol(channel, item.Supply28VF);
            ReadSymbol(channel, item.Supply5VA);
            ReadSymbol(channel, item.Supply5V);
            ReadSymbol(channel, item.Temperature);

            if (itemCounter > 0)
            {
                throw new SymbolNotFoundException("Symbol Not Found", item);
            }
        }

        /// <summary>
        /// No-op, so itemCounter keeps its previous value.
        /// </summary>
        public void WriteItem(ICommunicationChannel channel, DiagnosticItem item)
        {
            //can't write to any of the symbols, they are all diagnostics
        }
        #endregion
        #endregion
    }
}
