/*
 * Lays out pulse items as bars along a time axis. ArrangeOverride sorts the ContentControl
 * children by each PulseItem's XRising, then walks them left to right. For each pulse it adds the
 * Offset to a running position, writes that position back into XRising, and places a rectangle
 * whose width is Duration and whose height is Y, all scaled against XMax and YMax. Drag events
 * bubbling up from MoveThumb and ResizeThumb are turned from pixels into chart units and applied
 * to Offset, Duration and the following pulse's Offset; a change is refused when it would break a
 * MinOffset, MinDuration or XMax limit. Two left presses within 200 ms raise ChartDoubleClick with
 * the point in chart units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace LorvoRix.ChartControls
{
    public class PulseChartCanvas : Canvas
    { 
        public static readonly DependencyProperty XMaxProperty =
            DependencyProperty.Register("XMax", typeof(double), typeof(PulseChartCanvas), new PropertyMetadata(2000.0));

        public static readonly DependencyProperty YMaxProperty =
            DependencyProperty.Register("YMax", typeof(double), typeof(PulseChartCanvas), new PropertyMetadata(100.0));

        /// <summary>
        /// Bubbling, so handlers above the canvas, such as on PulseChart, can subscribe.
        /// </summary>
        public static readonly RoutedEvent ChartDoubleClickEvent = EventManager.RegisterRoutedEvent("ChartDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PulseChartCanvas));

        /// <summary>
        /// Timestamp of the last left button press, in milliseconds as MouseEventArgs.Timestamp
        /// gives it; 0 before the first press.
        /// </summary>
        private int _lastClickTimeStamp = 0;

        public PulseChartCanvas()
        {
            // Thumbs live inside the item templates, so their bubbling move and resize events are
            // caught here on the canvas.
            this.AddHandler(MoveThumb.MovePulseEvent, new RoutedEventHandler(OnMovePulse));
            this.AddHandler(ResizeThumb.ResizePulseEvent, new RoutedEventHandler(OnResizePulse));
            this.MouseLeftButtonDown += new MouseButtonEventHandler(MouseButtonDown);
        }

        public event RoutedEventHandler ChartDoubleClick
        {
            add { AddHandler(ChartDoubleClickEvent, value); }
            remove { RemoveHandler(ChartDoubleClickEvent, value); }
        }

        public double XMax
        {
            get { return (double)GetValue(XMaxProperty); }
            set { SetValue(XMaxProperty, value); }
        }

        public double YMax
        {
            get { return (double)GetValue(YMaxProperty); }
            set { SetValue(YMaxProperty, value); }
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            double currentXOffset = 0;
            // Pulses are placed in the order of their XRising values from the last pass or drag,
            // because each Offset counts from the end of the pulse before it in this order.
            IEnumerable<UIElement> orderedChildren = this.Children.Cast<UIElement>().OrderBy(e => ((ContentControl)e).Content is PulseItem ? ((PulseItem)((ContentControl)e).Content).XRising : (double)0);
            foreach (UIElement element in orderedChildren)
            {
                PulseItem pulse = ((ContentControl)element).Content as PulseItem;

                double yValue = pulse.Y;
                double xStartValue = pulse.XRising;
                double durationValue = pulse.Duration;
                double offsetValue = pulse.Offset;

                double height = arrangeBounds.Height;
                double width = arrangeBounds.Width;

                // Worked case with XMax 2000 and width 400: pulse A (Offset 100, Duration 200)
                // rises at 100, which is 20 pixels, and is 40 pixels wide. Pulse B (Offset 50)
                // then rises at 100 + 200 + 50 = 350, which is 70 pixels.
                currentXOffset = currentXOffset + offsetValue;
                // XRising is overwritten with the computed position, so after arrange it reflects
                // the offsets, whatever a drag handler wrote into it.
                pulse.XRising = currentXOffset;

                double pulseXOffset = calculatePulsePixels(currentXOffset, XMax, width);
                double offsetXPixelValue = calculatePulsePixels(offsetValue, XMax, width);
                double durationPixelValue = calculatePulsePixels(durationValue, XMax, width);
                double pulseHeight = calculatePulsePixels(yValue, YMax, height);                                

                // The top is height minus bar height so bars stand on the bottom edge: Y 50 of
                // YMax 100 in 200 pixels gives a 100-pixel bar at top 100.
                Rect arrangeRect = new Rect(pulseXOffset, height - pulseHeight, durationPixelValue, pulseHeight);

                element.Arrange(arrangeRect);

                // The item template must supply these three named Grids; they are looked up after
                // Arrange on each pass.
                Grid offsetMeasure = (Grid)((Control)element).Template.FindName("offsetMeasure", (Control)element);
                Grid durationMeasure = (Grid)((Control)element).Template.FindName("durationMeasure", (Control)element);
                Grid nextOffsetMeasure = (Grid)((Control)element).Template.FindName("nextOffsetMeasure", (Control)element);

                // Only the selected pulse shows its offset, duration and next-offset measurements;
                // all other pulses have them collapsed.
                if (pulse.Selected == true)
                {
                    offsetMeasure.Width = offsetXPixelValue;
                    // A negative left margin equal to its width moves the offset marker into the
                    // gap before the rising edge; an Offset of 100 gives a width of 20 pixels at
                    // margin -20.
                    offsetMeasure.Margin = new Thickness(offsetXPixelValue * -1, 0, 0, 0);
                    TextBlock offsetText = (TextBlock)offsetMeasure.FindName("offsetText");
                    offsetText.Text = Math.Round(offsetValue, 0).ToString();

                    durationMeasure.Width = durationPixelValue;
                    // Lifts the duration marker 20 pixels above the bar.
                    durationMeasure.Margin = new Thickness(0, -20, 0, 0);
                    TextBlock durationText = (TextBlock)durationMeasure.FindName("durationText");
                    durationText.Text = Math.Round(durationValue, 0).ToString();
                    
                    offsetMeasure.Visibility = System.Windows.Visibility.Visible;
                    durationMeasure.Visibility = System.Windows.Visibility.Visible;

                    if (pulse.NextPulse != null)
                    {
                        double nextOffsetPixelValue = calculatePulsePixels(pulse.NextPulse.Offset, XMax, width);
                        nextOffsetMeasure.Width = nextOffsetPixelValue;

                        // A negative right margin lets the marker extend past the bar's falling
                        // edge, across the gap to the next pulse.
                        nextOffsetMeasure.Margin = new Thickness(0, 0, nextOffsetPixelValue * -1, 0);
                        TextBlock nextOffsetText = (TextBlock)nextOffsetMeasure.FindName("nextOffsetText");
                        nextOffsetText.Text = Math.Round(pulse.NextPulse.Offset, 0).ToString();
                        
                        nextOffsetMeasure.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        nextOffsetMeasure.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    offsetMeasure.Visibility = System.Windows.Visibility.Collapsed;
                    durationMeasure.Visibility = System.Windows.Visibility.Collapsed;
                    nextOffsetMeasure.Visibility = System.Windows.Visibility.Collapsed;
                }

                // Adding the duration makes the next pulse's Offset count from this pulse's
                // falling edge.
                currentXOffset = currentXOffset + durationValue;
            }
            return arrangeBounds;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            foreach (UIElement element in this.Children)
            {
                element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }
            // Children are measured with no limit so each has a DesiredSize before arrange; the
            // canvas asks for a fixed 200 by 200 pixels.
            return new Size(200, 200);
        }

        private double calculatePulsePixels(double pulseValue, double maxValue, double availablePixels)
        {
            return pulseValue / maxValue * availablePixels;
        }

        private double calculatePulseValue(double pulsePixels, double maxValue, double availablePixels)
        {
            // Inverse of calculatePulsePixels: a 10-pixel drag across 400 pixels with XMax 2000 is
            // 50 chart units.
            return pulsePixels * maxValue / availablePixels;
        }

        private void MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Presses less than 200 ms apart count as a double-click. Since the time is stored on
            // every press, three quick presses at 1000, 1150 and 1300 ms raise the event twice.
            if (e.Timestamp - _lastClickTimeStamp < 200)
            {
                RaiseChartDoubleClickEvent(e.GetPosition(this));
            }
            _lastClickTimeStamp = e.Timestamp;
        }

        private void OnMovePulse(object sender, RoutedEventArgs e)
        {
            MoveThumb moveSource = e.OriginalSource as MoveThumb;
            FrameworkElement moveSourceElement = e.OriginalSource as FrameworkElement;

            if (moveSource != null)
            {
                PulseItem pulse = moveSource.DataContext as PulseItem;
                bool canMove = true;
                if (pulse != null && moveSourceElement != null)
                {
                    // Only the horizontal part of MoveDelta is used; a vertical drag does not
                    // change Y.
                    double currentXValueMove = calculatePulseValue(pulse.MoveDelta.X, this.XMax, this.ActualWidth);                    
                    // Moving a pulse right widens its own gap and narrows the next pulse's gap by
                    // the same amount, so later pulses stay where they are. For example, Offset
                    // 100 and next Offset 50 moved by +30 become 130 and 20, and the move is
                    // refused if the next MinOffset is above 20.
                    double newOffset = pulse.Offset + currentXValueMove;
                    double newNextOffset = 0;
                    
                    // Values equal to MinOffset are allowed here, unlike in OnResizePulse, which
                    // requires each result to be strictly above its minimum.
                    if (newOffset < pulse.MinOffset)
                    {
                        canMove = false;
                    }

                    if (pulse.NextPulse != null)
                    {
                        newNextOffset = pulse.NextPulse.Offset - currentXValueMove;
                        if (newNextOffset < pulse.NextPulse.MinOffset)
                        {
                            canMove = false;
                        }
                    }
                    else
                    {
                        // The last pulse has no following gap to shrink, so instead its falling
                        // edge may not pass XMax.
                        if (pulse.XRising + pulse.Duration + currentXValueMove > XMax)
                        {
                            canMove = false;
                        }
                    }

                    if (canMove) 
                    {
                        pulse.Offset = newOffset;
                        // XRising is moved at once; ArrangeOverride then recomputes it from the
                        // offsets.
                        pulse.XRising = pulse.XRising + currentXValueMove;
                        if (pulse.NextPulse != null)
                        {
                            pulse.NextPulse.Offset = newNextOffset;
                        }

                    }
                }
            }
            // Runs whether or not the move was applied.
            this.InvalidateVisual();
        }

        private void OnResizePulse(object sender, RoutedEventArgs e)
        {
            ResizeThumb resizeSource = e.OriginalSource as ResizeThumb;
            if (resizeSource != null)
            {
                PulseItem pulse = resizeSource.DataContext as PulseItem;
                if (pulse != null)
                {
                    // The ResizeThumb supplies which edge is dragged and the pixel change; the
                    // change is turned into chart units first.
                    double currentXValueMove = calculatePulseValue(pulse.PulseResize.DragDelta.X, this.XMax, this.ActualWidth);
                    double newDuration;
                    double newOffset;
                    double newNextOffset;

                    switch (pulse.PulseResize.ThumbHorizontal) { 
                        case HorizontalAlignment.Left:
                            // Dragging the left edge trades Offset against Duration so the falling
                            // edge stays put: Offset 100 and Duration 200 dragged by -20 become 80
                            // and 220.
                            newOffset = pulse.Offset + currentXValueMove;
                            newDuration = pulse.Duration - currentXValueMove;
                            if (newOffset > pulse.MinOffset && newDuration > pulse.MinDuration)
                            {
                                pulse.Duration = newDuration;
                                pulse.Offset = newOffset;
                                pulse.XRising = pulse.XRising + currentXValueMove;
                            }
                            break;
                        case HorizontalAlignment.Right:
                            // Dragging the right edge lengthens the pulse and shortens the next
                            // pulse's gap by the same amount, so the next pulse does not move.
                            newDuration = pulse.Duration + currentXValueMove;
                            if (pulse.NextPulse != null)
                            {
                                newNextOffset = pulse.NextPulse.Offset - currentXValueMove;
                                if (newNextOffset > pulse.NextPulse.MinOffset && newDuration > pulse.MinDuration)
                                {
                                    pulse.Duration = newDuration;
                                    pulse.NextPulse.Offset = newNextOffset;
                                }
                            }
                            else
                            {
                                if (newDuration > pulse.MinDuration)
                                {
                                    // With no next pulse, the new falling edge must stay strictly
                                    // below XMax.
                                    if (pulse.XRising + newDuration < this.XMax)
                                    {
                                        pulse.Duration = newDuration;
                                    }
                                }
                            }

                            break;
                        // Edges other than Left and Right, such as Center or Stretch, leave the
                        // pulse unchanged.
                        default:
                            break;
                    }
                }
            }
            this.InvalidateVisual();
        }

        private void RaiseChartDoubleClickEvent(Point position)
        {
            ChartDoubleClickEventArgs newDoubleClickEvent = new ChartDoubleClickEventArgs(PulseChartCanvas.ChartDoubleClickEvent);
            // Pixels become chart values, with Y measured up from the bottom edge: with height 200
            // and YMax 100, a click at row 50 gives (200 - 50) * 100 / 200 = 75.
            newDoubleClickEvent.X = calculatePulseValue(position.X, this.XMax, this.ActualWidth);
            newDoubleClickEvent.Y = calculatePulseValue(this.ActualHeight - position.Y, this.YMax, this.ActualHeight);

            RaiseEvent(newDoubleClickEvent);
        }
    }
}
