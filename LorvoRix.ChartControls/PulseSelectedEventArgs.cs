using System.Windows;

namespace LorvoRix.ChartControls
{
    /// <summary>
    /// Args for MoveThumb.PulseSelectedEvent. PulseItem is null when the thumb's DataContext was
    /// not a PulseItem.
    /// </summary>
    public class PulseSelectedEventArgs : RoutedEventArgs
    {
        public PulseSelectedEventArgs()
            : base() { }
        public PulseSelectedEventArgs(RoutedEvent routedEvent) :
            base(routedEvent) { }

        public PulseItem PulseItem { get; set; }
    }
}
