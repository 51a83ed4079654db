using System.Globalization;

namespace LorvoRix.Common.Validation
{
    /// <summary>
    /// Checks that a text is a whole number within MinValue and MaxValue (both included).
    /// </summary>
    public class IntValidator
    {
        public IntValidator()
        {
            MinValue = int.MinValue;
            MaxValue = int.MaxValue;
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        /// <summary>
        /// Returns null for a valid value, else the message that tells what is wrong.
        /// </summary>
        public string Validate(string value)
        {
            int number;
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out number))
            {
                return string.Format("'{0}' is not a whole number.", value);
            }
            if (number < MinValue || number > MaxValue)
            {
                return string.Format("The value must be between {0} and {1}.", MinValue, MaxValue);
            }
            return null;
        }
    }
}
