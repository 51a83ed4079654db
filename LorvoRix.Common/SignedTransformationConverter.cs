using System;
using System.Globalization;

namespace LorvoRix.Common
{
    /// <summary>
    /// The TransformationConverter for signed 16-bit device values: a raw value from 32768 to
    /// 65535 is the negative number it encodes. Both directions give text; ConvertBack gives a
    /// whole raw number.
    /// </summary>
    public class SignedTransformationConverter : TransformationConverter
    {
        public new object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(base.Convert(value, targetType, parameter, culture)).ToString(CultureInfo.CurrentCulture);
        }

        public new object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double raw = System.Convert.ToDouble(base.ConvertBack(value, targetType, parameter, culture));
            return ((int)Math.Round(raw)).ToString(CultureInfo.CurrentCulture);
        }

        protected override double ToRaw(object value, CultureInfo culture)
        {
            double raw = base.ToRaw(value, culture);
            return raw > short.MaxValue && raw <= ushort.MaxValue ? raw - 65536 : raw;
        }
    }
}
