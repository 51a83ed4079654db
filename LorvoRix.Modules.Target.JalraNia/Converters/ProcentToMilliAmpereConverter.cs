/*
 * Converts a value between two scales through an eleven-point piecewise linear table. One axis is
 * fixed at 0, 2, 4 ... 20; the other holds the configured points P0..P10, each passed through
 * transformConverter with one shared parameter array before use. Convert finds which band of
 * transformed points the input falls in, clamps negative inputs and inputs above transformed P10,
 * and hands that band's endpoints to lineFuncConverter. ConvertBack searches the fixed axis
 * instead, using the edges 2, 4 ... 18, and passes the same endpoints in swapped order.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Converters
{
    /// <summary>
    /// The attribute declares double to double. Both methods unbox the incoming value with a
    /// (double) cast, so a boxed int or float passed in throws InvalidCastException.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ProcentToMilliAmpereConverter : IValueConverter
    {
        /// <summary>
        /// Both helpers are created once in the constructor and reused on every call:
        /// transformConverter is applied to each table point before use, and lineFuncConverter
        /// receives the chosen segment's endpoints.
        /// </summary>
        TransformationConverter transformConverter;
        LinearFunctionConverter lineFuncConverter;
        /// <summary>
        /// Eleven table points, where point Pk pairs with fixed-axis position 2k, so P0 sits at 0,
        /// P5 at 10 and P10 at 20.
        /// </summary>
        private double CurrentIntP0 { get; set; }
        private double CurrentIntP1 { get; set; }
        private double CurrentIntP2 { get; set; }
        private double CurrentIntP3 { get; set; }
        private double CurrentIntP4 { get; set; }
        private double CurrentIntP5 { get; set; }
        private double CurrentIntP6 { get; set; }
        private double CurrentIntP7 { get; set; }
        private double CurrentIntP8 { get; set; }
        private double CurrentIntP9 { get; set; }
        private double CurrentIntP10 { get; set; }

        /// <summary>
        /// Stores the points exactly as given, without sorting or checking them, so the band search
        /// in Convert relies on the caller passing them in rising order.
        /// </summary>
        public ProcentToMilliAmpereConverter(double currentIntP0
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
            CurrentIntP0 = currentIntP0;
            CurrentIntP1 = currentIntP1;
            CurrentIntP2 = currentIntP2;
            CurrentIntP3 = currentIntP3;
            CurrentIntP4 = currentIntP4;
            CurrentIntP5 = currentIntP5;
            CurrentIntP6 = currentIntP6;
            CurrentIntP7 = currentIntP7;
            CurrentIntP8 = currentIntP8;
            CurrentIntP9 = currentIntP9;
            CurrentIntP10 = currentIntP10;

            transformConverter = new TransformationConverter();
            lineFuncConverter = new LinearFunctionConverter();
        }

        /// <summary>
        /// Input must be a boxed double in the same scale as the transformed points. Each band test
        /// calls transformConverter again, and nothing is cached between calls or between branches.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack builds the same six values, so both directions see identical transformed
            // points; changing one array without the other makes the two directions disagree.
            double[] ParameterArray = new double[]{0,       // x1
                                                   32767,   // x2
                                                   0,       // y1
                                                   100,     // y2
                                                   0,       // factor
                                                   100      // offset
            };

            double x0, x1, y0, y1;      // für die Geradengleichung

            // Bands are tested from the bottom up and the first transformed upper edge that
            // exceeds the value wins. The search only partitions the input when the transformed
            // points rise, and a value equal to an edge goes to the band above it.
            if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP1, null, ParameterArray, null))))
            {
                // Negative inputs are replaced by a boxed float 0, which is then interpolated on
                // the first segment like any other value in it. Values between 0 and transformed
                // P0 are not clamped.
                if ((double)value < 0)
                {
                    value = (float)0;
                }
                x0 = 0; x1 = 2;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP0, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP1, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP2, null, ParameterArray, null))))
            {
                x0 = 2; x1 = 4;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP1, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP2, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP3, null, ParameterArray, null))))
            {
                // Example: a value between transformed P2 and P3 fails the tests against P1 and P2
                // and lands here, with x0 = 4, x1 = 6 and y0, y1 taken from P2 and P3.
                x0 = 4; x1 = 6;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP2, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP3, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP4, null, ParameterArray, null))))
            {
                x0 = 6; x1 = 8;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP3, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP4, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP5, null, ParameterArray, null))))
            {
                x0 = 8; x1 = 10;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP4, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP5, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP6, null, ParameterArray, null))))
            {
                x0 = 10; x1 = 12;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP5, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP6, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP7, null, ParameterArray, null))))
            {
                x0 = 12; x1 = 14;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP6, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP7, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP8, null, ParameterArray, null))))
            {
                x0 = 14; x1 = 16;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP7, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP8, null, ParameterArray, null));
            }
            else if ((double)value < (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP9, null, ParameterArray, null))))
            {
                x0 = 16; x1 = 18;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP8, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP9, null, ParameterArray, null));
            }
            else
            {
                // Reached for any value at or above transformed P9. Values above transformed P10
                // are cut to it, so interpolation never gets an input beyond the last table point.
                if ((double)value > (System.Convert.ToDouble(transformConverter.Convert(CurrentIntP10, null, ParameterArray, null))))
                {
                    value = (float)System.Convert.ToDouble(transformConverter.Convert(CurrentIntP10, null, ParameterArray, null));
                }
                x0 = 18; x1 = 20;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP9, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP10, null, ParameterArray, null));
            }

            // The endpoints go out as y0, y1, x0, x1, the reverse of ConvertBack's order, together
            // with the possibly clamped value.
            return System.Convert.ToDouble(lineFuncConverter.Convert(value, null, new double[] { y0, y1, x0, x1 }, null));

        }

        /// <summary>
        /// This is the inverse direction, where the input lies on the fixed axis. The band edges
        /// are therefore the constants 2, 4 ... 18, and transformConverter is only called for the
        /// two endpoint values.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] ParameterArray = new double[]{0,   // x1
                                               32767,       // x2
                                               0,           // y1
                                               100,         // y2
                                               0,           // factor
                                               100          // offset
            };
            double x0, x1, y0, y1;      // für die Geradengleichung

            // Example: 7 fails the tests for 2, 4 and 6 and passes < 8, giving x0 = 6, x1 = 8 with
            // P3 and P4. Exactly 8 falls through to the next band.
            if ((double)value < 2)
            {
                // As in Convert, a negative input is replaced by a boxed float 0 and interpolated
                // on the first segment.
                if ((double)value < 0)
                {
                    value = (float)0;
                }
                x0 = 0; x1 = 2;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP0, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP1, null, ParameterArray, null));
            }
            else if ((double)value < 4)
            {
                x0 = 2; x1 = 4;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP1, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP2, null, ParameterArray, null));
            }
            else if ((double)value < 6)
            {
                x0 = 4; x1 = 6;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP2, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP3, null, ParameterArray, null));
            }
            else if ((double)value < 8)
            {
                x0 = 6; x1 = 8;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP3, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP4, null, ParameterArray, null));
            }
            else if ((double)value < 10)
            {
                x0 = 8; x1 = 10;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP4, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP5, null, ParameterArray, null));
            }
            else if ((double)value < 12)
            {
                x0 = 10; x1 = 12;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP5, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP6, null, ParameterArray, null));
            }
            else if ((double)value < 14)
            {
                x0 = 12; x1 = 14;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP6, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP7, null, ParameterArray, null));
            }
            else if ((double)value < 16)
            {
                x0 = 14; x1 = 16;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP7, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP8, null, ParameterArray, null));
            }
            else if ((double)value < 18)
            {
                x0 = 16; x1 = 18;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP8, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP9, null, ParameterArray, null));
            }
            else
            {
                // Everything from 18 upwards uses the last segment, and values above 20 are cut to
                // 20, so 25 is interpolated as 20.
                if ((double)value > 20)
                {
                    value = (float)20;
                }
                x0 = 18; x1 = 20;
                y0 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP9, null, ParameterArray, null));
                y1 = System.Convert.ToDouble(transformConverter.Convert(CurrentIntP10, null, ParameterArray, null));
            }

            
            // Same four endpoints as Convert's matching band, but in x0, x1, y0, y1 order.
            return System.Convert.ToDouble(lineFuncConverter.Convert(value, null, new double[] { x0, x1, y0, y1 }, null));
        }
    }
}
