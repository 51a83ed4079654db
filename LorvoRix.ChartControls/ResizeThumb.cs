using System.Windows;
using System.Windows.Controls.Primitives;

namespace LorvoRix.ChartControls
{
    /// <summary>
    /// Resize handle inside a pulse template, placed on the pulse's left or right edge by its
    /// HorizontalAlignment. A drag is stored on the pulse as its PulseResize and announced with
    /// the bubbling ResizePulse event.
    /// </summary>
    public class ResizeThumb : Thumb
    {
        public static readonly RoutedEvent ResizePulseEvent = EventManager.RegisterRoutedEvent("ResizePulse", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ResizeThumb));

        public ResizeThumb()
        {
            base.DragDelta += new DragDeltaEventHandler(this.ResizeThumb_DragDelta);
        }

        public event RoutedEventHandler ResizePulse
        {
            add { AddHandler(ResizePulseEvent, value); }
            remove { RemoveHandler(ResizePulseEvent, value); }
        }

        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            PulseItem pulse = this.DataContext as PulseItem;
            if (pulse != null)
            {
                pulse.PulseResize = new PulseResize() { DragDelta = new Point(e.HorizontalChange, e.VerticalChange), ThumbHorizontal = this.HorizontalAlignment };
                RaiseEvent(new RoutedEventArgs(ResizeThumb.ResizePulseEvent));
            }
        }
    }
}
