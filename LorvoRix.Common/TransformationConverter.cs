using System;
using System.Globalization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Turns a device's raw value into a display value and back. The parameter is a
    /// double[] { rawMin, rawMax, displayMin, displayMax, lowerLimit, upperLimit }: the raw range
    /// maps linearly onto the display range, and display values are held within the limits.
    /// </summary>
    public class TransformationConverter
    {
        private readonly LinearFunctionConverter _linear = new LinearFunctionConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] p = (double[])parameter;
            double display = _linear.Convert(ToRaw(value, culture), p[0], p[1], p[2], p[3]);
            return Limit(display, p[4], p[5]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] p = (double[])parameter;
            double display = Limit(System.Convert.ToDouble(value, culture ?? CultureInfo.CurrentCulture), p[4], p[5]);
            return _linear.ConvertBack(display, p[0], p[1], p[2], p[3]);
        }

        protected virtual double ToRaw(object value, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture ?? CultureInfo.CurrentCulture);
        }

        protected static double Limit(double value, double lowerLimit, double upperLimit)
        {
            return Math.Min(Math.Max(value, lowerLimit), upperLimit);
        }
    }
}
