using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A device value of type T. Setting Value keeps the former value in PreviousValue.
    /// </summary>
    [DataContract]
    public class Symbol<T> : Symbol
    {
        private T _value;
        private T _previousValue;

        [DataMember]
        public T Value
        {
            get { return _value; }
            set
            {
                // Every assignment moves the old value across, even an equal one. Writing the same
                // value twice leaves PreviousValue equal to Value.
                _previousValue = _value;
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// This is not a data member. Deserialization sets Value through its setter, which moves
        /// default(T) in here.
        /// </summary>
        public T PreviousValue
        {
            get { return _previousValue; }
            set { _previousValue = value; }
        }

        [DataMember]
        public T MinValue { get; set; }

        [DataMember]
        public T MaxValue { get; set; }

        public override string GetValue()
        {
            // Only reference types and nullable types can be null here. Other value types always
            // reach the conversion below.
            if (_value == null)
            {
                return string.Empty;
            }
            return Convert.ToString(_value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses the text the device sent. Integer types also accept a decimal text ("12.0"),
        /// which the drivers return for scaled values.
        /// </summary>
        public override void SetValue(string value)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(string))
            {
                Value = (T)(object)value;
            }
            else if (type == typeof(bool))
            {
                bool b;
                // "True" or "false" in any case parse directly. Other text is read as a number, so
                // "1.0" gives true and "0" gives false.
                Value = (T)(object)(bool.TryParse(value, out b) ? b : Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0);
            }
            else if (type.IsEnum)
            {
                Value = (T)Enum.Parse(type, value.Trim(), true);
            }
            else if (type == typeof(System.Collections.Generic.List<int>))
            {
                // A list travels as its values separated by spaces, e.g. "10 30".
                System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                // Empty text gives an empty list. Convert.ToInt32 rounds halves to even, so "2.5"
                // becomes 2.
                foreach (string part in value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    list.Add(Convert.ToInt32(double.Parse(part, NumberStyles.Float, CultureInfo.InvariantCulture)));
                }
                Value = (T)(object)list;
            }
            else
            {
                double number = double.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                if (type != typeof(double) && type != typeof(float) && type != typeof(decimal))
                {
                    // Math.Round also rounds halves to even: "12.5" becomes 12 and "13.5" becomes
                    // 14. A result outside the target range, such as "300" for byte, throws on
                    // conversion.
                    number = Math.Round(number);
                }
                Value = (T)Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
            }
        }
    }
}
