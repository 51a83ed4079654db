using System;
using System.Globalization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Turns an angle held by the device in 1/32768 of a full turn into degrees, as text; the
    /// views scale positions with the same unit (1.0986 = 100 * 360 / 32768).
    /// </summary>
    public class AngleTransformationConverter
    {
        private const double DegreesPerUnit = 360.0 / 32768.0;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double degrees = System.Convert.ToDouble(value, culture ?? CultureInfo.CurrentCulture) * DegreesPerUnit;
            return Math.Round(degrees, 1).ToString(CultureInfo.CurrentCulture);
        }
    }
}
