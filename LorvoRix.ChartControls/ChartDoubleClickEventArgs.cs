/*
 * Routed event data for a chart double-click; PulseChartCanvas fills X and Y with chart values
 * rather than pixels.
 */
using System.Windows;

namespace LorvoRix.ChartControls
{
    public class ChartDoubleClickEventArgs : RoutedEventArgs
    {
        public ChartDoubleClickEventArgs()
            : base() { }
        public ChartDoubleClickEventArgs(RoutedEvent routedEvent) :
            base(routedEvent) {}

        public double X { get; set; }
        public double Y { get; set; }
    }
}
