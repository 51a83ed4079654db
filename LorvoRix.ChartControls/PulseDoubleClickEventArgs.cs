/*
 * Routed event data for a pulse double-click, carrying the PulseItem from the MoveThumb's
 * DataContext, or null.
 */
using System.Windows;

namespace LorvoRix.ChartControls
{
    public class PulseDoubleClickEventArgs : RoutedEventArgs
    {
        public PulseDoubleClickEventArgs()
            : base() { }
        public PulseDoubleClickEventArgs(RoutedEvent routedEvent) :
            base(routedEvent) { }

        public PulseItem PulseItem { get; set; }
    }
}
