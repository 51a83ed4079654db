using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A symbol whose value is one of a set of named options: the device holds the option's
    /// integer, Symbol&lt;T&gt;.Value the option's name.
    /// </summary>
    [DataContract]
    public class ListSymbol<T> : Symbol<T>
    {
        private KeyValuePair<T, int> _selection;

        /// <summary>
        /// The selected option: its name and the integer the device holds for it.
        /// </summary>
        [DataMember(Name = "Selection")]
        public new KeyValuePair<T, int> Value
        {
            get { return _selection; }
            set
            {
                _selection = value;
                base.Value = value.Key;
            }
        }

        /// <summary>
        /// The other options than the current one, by name.
        /// </summary>
        [DataMember]
        public Dictionary<T, int> Options { get; set; }

        public override string GetValue()
        {
            return _selection.Value.ToString();
        }

        /// <summary>
        /// Selects the option with the given integer; the name stays default when no option has
        /// it.
        /// </summary>
        public override void SetValue(string value)
        {
            int number = int.Parse(value.Trim());
            KeyValuePair<T, int> selected = new KeyValuePair<T, int>(default(T), number);
            if (_selection.Value == number && _selection.Key != null)
            {
                selected = _selection;
            }
            else if (Options != null)
            {
                foreach (KeyValuePair<T, int> option in Options)
                {
                    if (option.Value == number)
                    {
                        selected = option;
                        break;
                    }
                }
            }
            Value = selected;
        }
    }
}
