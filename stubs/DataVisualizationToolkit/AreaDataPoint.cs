// Stand-in for the WPF Toolkit's AreaDataPoint, the type that an AreaSeries' DataPointStyle
// targets: a plain control.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public class AreaDataPoint : Control
    {
    }
}
