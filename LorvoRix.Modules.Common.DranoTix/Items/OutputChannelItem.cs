/*
 * A spark output channel that adds an assigned bitstream and a change-notifying flag, and
 * registers accessors for every symbol reachable through the bitstream. Setting either property
 * raises PropertyChanged with that property's name.
 */
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Items;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    [KnownType(typeof(OutputChannelItem))]
    public class OutputChannelItem : SparkOutputChannelItem
    {
        #region Fields
        private BitstreamItem _bitstreamItem;
        /// <summary>
        /// Backs Cummin. That property has no DataMember, so DataContract serialization does not
        /// write or restore this flag.
        /// </summary>
        private bool _Obnetec;
        #endregion Fields

        #region Properties
        public bool Cummin
        {
            get { return _Obnetec; }
            set
            {
                _Obnetec = value;
                OnPropertyChanged("Cummin");
            }
        }

        [DataMember]
        public BitstreamItem BitstreamItem
        {
            get { return _bitstreamItem; }
            set 
            { 
                _bitstreamItem = value;
                OnPropertyChanged("BitstreamItem");
            }
        }
        #endregion Properties

        #region Constructors

        public OutputChannelItem(int channelNumber)
            : base(channelNumber)
        {
            Name = "OutputChannelItem";
        }
        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            // Shows an empty bitstream id when no bitstream has been assigned.
            return string.Format("ChannelNumber={0}, FiringOrder{1}, Bitstream.Id={2}", ChannelNumber, FiringOrder, BitstreamItem?.Id);
        }

        public override void InitFuncList()
        {
            // Set the inherited symbol list
            base.InitFuncList();

            // Initialize the symbol func list
            if (BitstreamItem != null)
            {
                // Walks two levels: enumerating the bitstream yields bitstream items, and each of
                // those yields its symbols. Every symbol is captured as it is now, so after
                // BitstreamItem is reassigned, InitFuncList has to run again.
                foreach (BitstreamItem bitstreamItem in BitstreamItem)
                {
                    foreach (Symbol symbol in bitstreamItem)
                    {
                        var symbol1 = symbol;
                        SymbolFuncList.Add(() => symbol1);
                    }
                }
            }
        }
        #endregion Methods
    }
}
