// Stand-in for the WPF Toolkit's System.Windows.Controls.DataVisualization.Charting.Chart, which
// no registry serves: a plain control that holds the series written inside it in XAML. It draws
// nothing.
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace System.Windows.Controls.DataVisualization.Charting
{
    [ContentProperty("Series")]
    public class Chart : Control
    {
        private readonly Collection<object> _series = new Collection<object>();

        public Collection<object> Series
        {
            get { return _series; }
        }
    }
}
