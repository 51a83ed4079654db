using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorvoRix.Common.Items
{
    /// <summary>
    /// A setting chosen from named options; the choices are the current pair plus Options.
    /// </summary>
    [DataContract]
    public class SelectionItem : Item
    {
        private string _title;
        private KeyValuePair<string, int> _value;

        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; OnPropertyChanged("Title"); }
        }

        [DataMember]
        public KeyValuePair<string, int> Value
        {
            get { return _value; }
            set { _value = value; OnPropertyChanged("Value"); }
        }

        [DataMember]
        public Dictionary<string, int> Options { get; set; }
    }
}
