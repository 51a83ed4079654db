/*
 * Turns a raw set position into degrees, one way only. The raw value is scaled into a percentage
 * by ScaleFactor / MaxDegree, then passed to lineFuncConverter with the ranges 0 to 100 and 0 to
 * MaxDegree.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Converters
{
    [ValueConversion(typeof(int), typeof(double))]
    public class SetPositionRawToDegreeConverter : IValueConverter
    {
        private LinearFunctionConverter lineFuncConverter;

        private double MaxDegree { get; set; }
        private double ScaleFactor { get; set; }

        public SetPositionRawToDegreeConverter(double maxDegree, double scaleFactor)
        {
            MaxDegree = maxDegree;
            ScaleFactor = scaleFactor;
            lineFuncConverter = new LinearFunctionConverter();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The input is converted to a double, so a boxed int or double is accepted. With ScaleFactor
            // 100 and MaxDegree 90, a raw value of 45 gives 50 %.
            double pos = System.Convert.ToDouble(value) * (ScaleFactor / MaxDegree);
            // This five-argument overload takes the ranges directly instead of a parameter array.
            // With MaxDegree 0, the scale above becomes an infinite or NaN double rather than
            // throwing.
            return System.Convert.ToDouble(lineFuncConverter.Convert(pos, 0, 100, 0.0, MaxDegree));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no inverse, so a binding that writes back throws.
            throw new NotSupportedException();
        }

    }
}
