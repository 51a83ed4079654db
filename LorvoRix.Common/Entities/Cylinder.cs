using System.ComponentModel;
using System.Runtime.Serialization;
using LorvoRix.Common.Items;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// A cylinder of the engine and the spark output channel that fires it.
    /// </summary>
    [DataContract]
    public class Cylinder : INotifyPropertyChanged
    {
        private string _name;
        private SparkOutputChannelItem _output;

        [DataMember]
        public string Name
        {
            get { return _name; }
            // PropertyChanged is raised on every assignment, even when the new name equals the old
            // one.
            set { _name = value; OnPropertyChanged("Name"); }
        }

        [DataMember]
        public SparkOutputChannelItem Output
        {
            get { return _output; }
            set { _output = value; OnPropertyChanged("Output"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The local copy means the null check and the call use the same delegate, even if a
            // handler is removed on another thread in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
