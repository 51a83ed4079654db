using System.Windows;

namespace LorvoRix.ChartControls
{
    /// <summary>
    /// The active resize of a pulse: how far the handle was dragged and which edge the handle
    /// sits on (Left moves the rising edge, Right the falling edge).
    /// </summary>
    public class PulseResize
    {
        public Point DragDelta { get; set; }

        public HorizontalAlignment ThumbHorizontal { get; set; }
    }
}
