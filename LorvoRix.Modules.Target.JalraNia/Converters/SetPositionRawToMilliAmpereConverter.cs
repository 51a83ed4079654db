/*
 * Turns a raw set position into a value on the 0 to 20 axis of an owned
 * ProcentToMilliAmpereConverter, one way only. The raw value is first scaled into a percentage by
 * ScaleFactor / MaxDegree, the same step the degree converter uses. That percentage is then
 * located among the transformed table points given at construction and interpolated on the
 * matching segment.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Converters
{
    [ValueConversion(typeof(int), typeof(double))]
    public class SetPositionRawToMilliAmpereConverter : IValueConverter
    {
        private double MaxDegree { get; set; }
        private double ScaleFactor { get; set; }

        /// <summary>
        /// Created once in the constructor and holds the whole table; apart from it, this class
        /// keeps only the two scale values.
        /// </summary>
        private ProcentToMilliAmpereConverter procentToMilliAmpereConverter;

        /// <summary>
        /// The eleven points are forwarded unchanged and in order. Nothing checks them, so their
        /// rising order must come from the caller.
        /// </summary>
        public SetPositionRawToMilliAmpereConverter(double maxDegree
                                                  , double scaleFactor
                                                  , double currentIntP0
                                                  , double currentIntP1
                                                  , double currentIntP2
                                                  , double currentIntP3
                                                  , double currentIntP4
                                                  , double currentIntP5
                                                  , double currentIntP6
                                                  , double currentIntP7
                                                  , double currentIntP8
                                                  , double currentIntP9
                                                  , double currentIntP10)
        {
            MaxDegree = maxDegree;
            ScaleFactor = scaleFactor;

            procentToMilliAmpereConverter = new ProcentToMilliAmpereConverter(currentIntP0
                                                                           , currentIntP1
                                                                           , currentIntP2
                                                                           , currentIntP3
                                                                           , currentIntP4
                                                                           , currentIntP5
                                                                           , currentIntP6
                                                                           , currentIntP7
                                                                           , currentIntP8
                                                                           , currentIntP9
                                                                           , currentIntP10);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This uses the same scaling as SetPositionRawToDegreeConverter, so degrees and mA
            // stay consistent for one raw value. The value may be boxed as any numeric type.
            double pos = System.Convert.ToDouble(value) * (ScaleFactor / MaxDegree);
            // pos is boxed as a double, which satisfies the inner converter's (double) unboxing.
            // Its parameter and culture arguments are never read, so null is passed. Example:
            // ScaleFactor 100, MaxDegree 90 and raw 45 give pos 50, which is then placed among the
            // transformed points.
            return System.Convert.ToDouble(procentToMilliAmpereConverter.Convert(pos, null, null, null));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no inverse, so a binding that writes back throws NotSupportedException.
            throw new NotSupportedException();
        }

    }
}
