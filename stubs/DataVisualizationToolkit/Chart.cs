// Stand-in for the WPF Toolkit's System.Windows.Controls.DataVisualization.Charting.Chart, which
// no registry serves: a plain control that holds its title and the series written inside it in
// XAML. It draws nothing.
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace System.Windows.Controls.DataVisualization.Charting
{
    [ContentProperty("Series")]
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Chart));

        private readonly Collection<object> _series = new Collection<object>();

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Collection<object> Series
        {
            get { return _series; }
        }
    }
}
