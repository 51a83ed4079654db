using System.Runtime.Serialization;

namespace LorvoRix.Common.Items
{
    /// <summary>
    /// A spark output channel of an ignition device and its place in the firing order
    /// (both 1-based).
    /// </summary>
    [DataContract]
    public class SparkOutputChannelItem : Item
    {
        private int _channelNumber;
        private int _firingOrder;

        public SparkOutputChannelItem(int channelNumber)
        {
            _channelNumber = channelNumber;
            Name = "SparkOutputChannelItem";
        }

        [DataMember]
        public int ChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; OnPropertyChanged("ChannelNumber"); }
        }

        [DataMember]
        public int FiringOrder
        {
            get { return _firingOrder; }
            set { _firingOrder = value; OnPropertyChanged("FiringOrder"); }
        }
    }
}
