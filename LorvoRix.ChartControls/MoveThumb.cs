/*
 * Turns a Thumb's gestures into three bubbling routed events about the PulseItem in its
 * DataContext. Starting a drag raises PulseSelected, which PulseChart uses to select that one
 * pulse. Each drag step stores the pixel change in the item's MoveDelta and raises MovePulse,
 * which PulseChartCanvas answers by reading MoveDelta back. A double-click raises
 * PulseDoubleClick.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LorvoRix.ChartControls
{
    public class MoveThumb : Thumb
    {
        /// <summary>
        /// Bubble routing lets an ancestor such as PulseChartCanvas or PulseChart handle every
        /// thumb through a single AddHandler.
        /// </summary>
        public static readonly RoutedEvent MovePulseEvent = EventManager.RegisterRoutedEvent("MovePulse", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MoveThumb));
        public static readonly RoutedEvent PulseDoubleClickEvent = EventManager.RegisterRoutedEvent("PulseDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MoveThumb));
        public static readonly RoutedEvent PulseSelectedEvent = EventManager.RegisterRoutedEvent("PulseSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MoveThumb));

        public MoveThumb()
        {
            base.DragDelta += new DragDeltaEventHandler(this.MoveThumb_DragDelta);
            base.DragStarted += new DragStartedEventHandler(MoveThumb_DragStarted);

            MouseDoubleClick += new MouseButtonEventHandler(MoveThumb_MouseDoubleClick);
        }

        public event RoutedEventHandler MovePulse
        {
            add { AddHandler(MovePulseEvent, value); }
            remove { RemoveHandler(MovePulseEvent, value); }
        }

        public event RoutedEventHandler PulseDoubleClick
        {
            add { AddHandler(PulseDoubleClickEvent, value); }
            remove { RemoveHandler(PulseDoubleClickEvent, value); }
        }

        public event RoutedEventHandler PulseSelected
        {
            add { AddHandler(PulseSelectedEvent, value); }
            remove { RemoveHandler(PulseSelectedEvent, value); }
        }

        private void MoveThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Point moveDelta = new Point(e.HorizontalChange, e.VerticalChange);
            PulseItem pulse = this.DataContext as PulseItem;
            if (pulse != null)
            {
                // MoveDelta must be set before the event is raised, since the canvas handler reads
                // it from the item; without a PulseItem, no MovePulse is raised at all.
                pulse.MoveDelta = moveDelta;
                RaiseMovePulseEvent();                
            }
        }

        private void MoveThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            RaisePulseSelectedEvent();
        }

        private void MoveThumb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RaisePulseDoubleClickEvent();
        }
        private void RaiseMovePulseEvent()
        {
            RaiseEvent(new RoutedEventArgs(MoveThumb.MovePulseEvent));
        }
        private void RaisePulseDoubleClickEvent()
        {
            PulseDoubleClickEventArgs newDoubleClickEvent = new PulseDoubleClickEventArgs(MoveThumb.PulseDoubleClickEvent);
            // Unlike MovePulse, this event is raised even without a PulseItem, in which case it
            // carries null.
            PulseItem pulseItem = this.DataContext as PulseItem;
            if (pulseItem != null)
            {
                newDoubleClickEvent.PulseItem = pulseItem;
            }
            RaiseEvent(newDoubleClickEvent);
        }
        private void RaisePulseSelectedEvent()
        {
            // PulseChart.OnPulseSelected casts the arguments to this type; a null PulseItem there
            // leaves every pulse unselected.
            PulseSelectedEventArgs newSelectEvent = new PulseSelectedEventArgs(MoveThumb.PulseSelectedEvent);
            PulseItem pulseItem = this.DataContext as PulseItem;
            if (pulseItem != null)
            {
                newSelectEvent.PulseItem = pulseItem;
            }
            RaiseEvent(newSelectEvent);
        }

    }
}
