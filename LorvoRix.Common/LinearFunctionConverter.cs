using System;
using System.Globalization;

namespace LorvoRix.Common
{
    /// <summary>
    /// Maps a value linearly from the range x0..x1 onto the range y0..y1 (Convert), and back
    /// (ConvertBack). As a binding converter the parameter is a double[] { x0, x1, y0, y1 }.
    /// </summary>
    public class LinearFunctionConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] p = (double[])parameter;
            return Convert(System.Convert.ToDouble(value, culture ?? CultureInfo.CurrentCulture), p[0], p[1], p[2], p[3]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] p = (double[])parameter;
            return ConvertBack(System.Convert.ToDouble(value, culture ?? CultureInfo.CurrentCulture), p[0], p[1], p[2], p[3]);
        }

        /// <summary>
        /// The value of x0..x1 mapped onto y0..y1; for example 12 of 4..20 onto 0..100 gives 50.
        /// </summary>
        public double Convert(double value, double x0, double x1, double y0, double y1)
        {
            return y0 + (value - x0) * (y1 - y0) / (x1 - x0);
        }

        /// <summary>
        /// The value of y0..y1 mapped back onto x0..x1; for example 25 of 0..100 onto 0..4000
        /// gives 1000.
        /// </summary>
        public double ConvertBack(double value, double x0, double x1, double y0, double y1)
        {
            return x0 + (value - y0) * (x1 - x0) / (y1 - y0);
        }
    }
}
