using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Converters
{
  /// <summary>
  /// Represents something which converts one value range linearly to another
  /// </summary>
  [ValueConversion(typeof(double), typeof(double))]
  public class LinearConverter : IValueConverter
  {
    /// <summary>
    /// Does the actual linear mapping. The four range bounds are passed to it on every call, so
    /// changing the properties takes effect at once.
    /// </summary>
    private LinearFunctionConverter lineFuncConverter;
    public double FromMin { get; set; }
    public double FromMax { get; set; }
    public double ToMin { get; set; }
    public double ToMax { get; set; }

    public LinearConverter(double fromMin, double fromMax, double toMin, double toMax)
    {
      FromMin = fromMin;
      FromMax = fromMax;
      ToMin = toMin;
      ToMax = toMax;
      lineFuncConverter = new LinearFunctionConverter();
    }

    /// <summary>
    /// Converting the value
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="targetType">current type</param>
    /// <param name="parameter">function parameters</param>
    /// <param name="culture">culture-info</param>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Ignores the caller's parameter and passes { FromMin, FromMax, ToMin, ToMax } in that
      // order. Negative results are clamped to 0.
      return Math.Max(0, (double)lineFuncConverter.Convert(value, null, new double[] { FromMin,FromMax,ToMin,ToMax}, null));
    }
    
    /// <summary>
    /// converting a value back
    /// </summary>
    /// <param name="value">Value</param>
    /// <param name="targetType">current type</param>
    /// <param name="parameter">function parameters</param>
    /// <param name="culture">culture-info</param>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Uses the same bound order as Convert but does not clamp, so negative values can come back.
      return lineFuncConverter.ConvertBack(value, null, new double[] { FromMin, FromMax, ToMin, ToMax}, null);
    }
  }
}
