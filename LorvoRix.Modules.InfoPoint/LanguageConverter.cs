using System;
using System.Text;
using System.Windows.Data;
using System.Resources;
using System.Globalization;

namespace LorvoRix.Modules.InfoPoint
{
    public class LanguageConverter : IValueConverter
    {
        ResourceManager _resource = LorvoRix.Modules.InfoPoint.Properties.Resources.ResourceManager;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-string value returns null, as does a missing key, so the binding
            // shows nothing.
            return value is string ? _resource.GetString((string)value, culture) : null;
        }

        /// <summary>
        /// One-way only: edits made in the view are never turned back into keys.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
