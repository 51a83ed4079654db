using System;
using System.Globalization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Tells whether one bit of a value is set: Convert gives 1 when the bit numbered by the
    /// parameter (0 is the lowest) is set, else 0.
    /// </summary>
    public class IsBitSetConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            long bits = System.Convert.ToInt64(value, culture ?? CultureInfo.CurrentCulture);
            int bit = System.Convert.ToInt32(parameter, culture ?? CultureInfo.CurrentCulture);
            return (int)((bits >> bit) & 1);
        }
    }
}
