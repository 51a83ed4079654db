using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A named device value. The channels read and write it as text through GetValue/SetValue;
    /// the typed value lives in Symbol&lt;T&gt;.
    /// </summary>
    [DataContract]
    public abstract class Symbol : INotifyPropertyChanged
    {
        private string _name;
        private string _title;
        private bool _isEnabled = true;
        private bool _isUnsafe;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged("Title"); }
        }

        [DataMember]
        public AuthorizationLevel AuthorizationLevelRequired { get; set; }

        /// <summary>
        /// Position of the symbol within a symbol list on the device (Modbus list symbols).
        /// </summary>
        [DataMember]
        public int ListIndex { get; set; }

        /// <summary>
        /// Index of the device's channel (protocol) the symbol is read through.
        /// </summary>
        [DataMember]
        public int ChannelID { get; set; }

        /// <summary>
        /// Read again on every cycle while the device is operated.
        /// </summary>
        [DataMember]
        public bool RepeatedlyRead { get; set; }

        /// <summary>
        /// Whether MinValue and MaxValue bound the values entered.
        /// </summary>
        [DataMember]
        public bool UseMinMaxLimit { get; set; }

        /// <summary>
        /// Cleared when the device reports that it does not know the symbol.
        /// </summary>
        [DataMember]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; OnPropertyChanged("IsEnabled"); }
        }

        /// <summary>
        /// Set for values that were not read from the device (e.g. loaded from a file).
        /// </summary>
        [DataMember]
        public bool IsUnsafe
        {
            get { return _isUnsafe; }
            set { _isUnsafe = value; OnPropertyChanged("IsUnsafe"); }
        }

        public abstract string GetValue();

        /// <summary>
        /// Sets the value from the text the device sent; symbols that only wrap another one
        /// (e.g. for display) keep the base behaviour and refuse.
        /// </summary>
        public virtual void SetValue(string value)
        {
            throw new NotSupportedException("Symbol " + Name + " has no value of its own to set.");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
