/*
 * Draws a numbered scale for a chart. CreateAxis empties Children and refills them with one
 * baseline Line, a tick Line at each MinorTick step up to MaxValue, and a TextBlock label at each
 * step that is a multiple of MajorTick. Each element is placed by its value's share of MaxValue
 * times the control's actual length. MeasureOverride asks only for a breadth across the axis,
 * taken from the largest child, and ArrangeOverride reports a fixed breadth of _axisWidth. A
 * horizontal axis runs left to right along the top edge with ticks hanging down; a vertical axis
 * runs upward along the right edge with ticks pointing left and labels at the left edge.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorvoRix.ChartControls
{
    /// <summary>
    /// Canvas that draws a value axis as a line with ticks. Its children are rebuilt from
    /// ActualWidth and ActualHeight whenever it loads, whenever its size changes and whenever
    /// MaxValue, MajorTick or MinorTick changes after it has loaded.
    /// </summary>
    public class Axis : Canvas
    {
        /// <summary>
        /// Breadth across the axis that ArrangeOverride reports, in pixels, whatever the labels
        /// measure.
        /// </summary>
        private int _axisWidth = 20;
        /// <summary>
        /// Length in pixels of a labelled tick; horizontal labels also start this far below the
        /// baseline.
        /// </summary>
        private int _majorTickLength = 5;
        private int _minorTickLength = 2;

        /// <summary>
        /// No change callback is registered, so a new orientation is drawn only at the next load,
        /// size change or tick property change.
        /// </summary>
        public static readonly DependencyProperty AxisOrientationProperty =
            DependencyProperty.Register("AxisOrientation", typeof(System.Windows.Controls.Orientation), typeof(Axis), new PropertyMetadata(System.Windows.Controls.Orientation.Vertical));

        /// <summary>
        /// With the defaults (MajorTick 100, MinorTick 10, MaxValue 2000), every tenth tick is long
        /// and labelled, giving 200 ticks and 20 labels.
        /// </summary>
        public static readonly DependencyProperty MajorTickProperty =
            DependencyProperty.Register("MajorTick", typeof(int), typeof(Axis), new PropertyMetadata(100, OnTicksChanged));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(int), typeof(Axis), new PropertyMetadata(2000, OnTicksChanged));

        public static readonly DependencyProperty MinorTickProperty =
            DependencyProperty.Register("MinorTick", typeof(int), typeof(Axis), new PropertyMetadata(10, OnTicksChanged));

        public Axis()
        {
            try
            {
                // WPF throws when metadata for the same type is overridden a second time, so the
                // empty catch is what lets every instance after the first be constructed.
                DefaultStyleKeyProperty.OverrideMetadata(typeof(Axis),
                new FrameworkPropertyMetadata(typeof(Axis)));
            }
            catch (System.Exception)
            { }


            // ActualWidth and ActualHeight are zero until layout has run, so drawing waits for
            // Loaded and is redone on every SizeChanged.
            Loaded += new System.Windows.RoutedEventHandler(Axis_Loaded);
            SizeChanged += new SizeChangedEventHandler(Axis_SizeChanged);
        }

        public System.Windows.Controls.Orientation AxisOrientation
        {
            get { return (System.Windows.Controls.Orientation)GetValue(AxisOrientationProperty); }
            set { SetValue(AxisOrientationProperty, value); }
        }

        public int MajorTick
        {
            get { return (int)GetValue(MajorTickProperty); }
            set { SetValue(MajorTickProperty, value); }
        }

        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public int MinorTick
        {
            get { return (int)GetValue(MinorTickProperty); }
            set { SetValue(MinorTickProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            double height;
            double width;

            if (AxisOrientation == Orientation.Horizontal)
            {
                width = arrangeBounds.Width;
                height = _axisWidth;
            }
            else
            {
                height = arrangeBounds.Height;
                width = _axisWidth;
            }

            // Only Line and TextBlock children are arranged; these are the only kinds CreateAxis
            // adds.
            foreach (UIElement element in Children)
            {
                if (element is Line)
                {
                    // A Line's X1 to Y2 are absolute canvas coordinates, so it gets the whole area
                    // instead of a slot of its own.
                    element.Arrange(new Rect(arrangeBounds));
                }
                else if (element is System.Windows.Controls.TextBlock)
                {
                    TextBlock text = element as TextBlock;
                    // Labels go where CreateAxis put them through Canvas.Left and Canvas.Top, at
                    // the DesiredSize found in MeasureOverride, which WPF runs first.
                    element.Arrange(new Rect(new Point(Canvas.GetLeft(text), Canvas.GetTop(text)), text.DesiredSize));
                }
            }

            // Along the axis the size given is kept; across it the result is fixed at _axisWidth.
            return new Size(width, height);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            double width;
            double height;
            // Along the axis the desired size stays 0, so the length comes from the parent; across
            // it the largest child's desired size wins.
            if (AxisOrientation == Orientation.Horizontal)
            {
                width = 0;
                height = 0;
                foreach (UIElement element in Children)
                {
                    element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    if (element.DesiredSize.Height > height)
                    {
                        height = element.DesiredSize.Height;
                    }
                }
            }
            else
            {
                height = 0;
                width = 0;
                foreach (UIElement element in Children)
                {
                    element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    if (element.DesiredSize.Width > width)
                    {
                        width = element.DesiredSize.Width;
                    }
                }
            }
            return new Size(width, height);
        }

        private void Axis_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateAxis();
        }

        /// <summary>
        /// Before the axis has loaded, Axis_Loaded draws it with the values set by then.
        /// </summary>
        private static void OnTicksChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Axis axis = (Axis)d;
            // Changes made before load are skipped here because ActualWidth and ActualHeight would
            // still be zero.
            if (axis.IsLoaded)
            {
                axis.CreateAxis();
            }
        }

        private void Axis_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CreateAxis();
        }

        /// <summary>
        /// Scales a value to pixels by its fraction of maxValue: 100 of 2000 across 400 pixels
        /// gives 20.
        /// </summary>
        private double calculatePulsePixels(int pulseValue, int maxValue, double availablePixels)
        {
            return (double)pulseValue / (double)maxValue * availablePixels;
        }

        private int calculatePulseValue(double pulsePixels, int maxValue, double availablePixels)
        {
            return (int)(pulsePixels * maxValue / availablePixels);
        }

        private void CreateAxis()
        {
            // Clearing first keeps a redraw from adding a second set of lines and labels to the
            // ones already there.
            Children.Clear();
            int labelValue = 0;

            if (AxisOrientation == Orientation.Horizontal)
            {
                Line timeLine = new Line();
                timeLine.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                timeLine.StrokeThickness = 1;
                timeLine.X1 = 0;
                timeLine.Y1 = 0;
                timeLine.X2 = this.ActualWidth;
                timeLine.Y2 = 0;
                Children.Add(timeLine);

                // The value grows before drawing, so the first tick is at MinorTick and none is at
                // 0. The last tick is the first multiple of MinorTick that reaches MaxValue, which
                // lies beyond the end when MaxValue is not such a multiple.
                while (labelValue < MaxValue)
                {
                    labelValue += MinorTick;
                    double pixelOffset = calculatePulsePixels(labelValue, MaxValue, this.ActualWidth);
                    Line individualTick = new Line();
                    individualTick.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                    individualTick.StrokeThickness = 1;
                    individualTick.X1 = pixelOffset;
                    individualTick.Y1 = 0;
                    individualTick.X2 = pixelOffset;
                    // Ticks whose value divides evenly by MajorTick are long and labelled; with
                    // MinorTick 10 and MajorTick 100, these are the values 100, 200 and so on.
                    if (labelValue % MajorTick == 0)
                    {
                        individualTick.Y2 = _majorTickLength;

                        TextBlock text = new TextBlock();
                        text.Text = labelValue.ToString();
                        // The label's left edge sits on its tick and its top sits just under the
                        // long tick.
                        Canvas.SetLeft(text, pixelOffset);
                        Canvas.SetTop(text, _majorTickLength);
                        Children.Add(text);
                    }
                    else
                    {
                        individualTick.Y2 = _minorTickLength;
                    }
                    Children.Add(individualTick);
                }
            }
            else
            {
                Line timeLine = new Line();
                timeLine.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                timeLine.StrokeThickness = 1;
                // The baseline is the right edge, drawn from the bottom (ActualHeight) to the top.
                timeLine.X1 = this.ActualWidth;
                timeLine.Y1 = this.ActualHeight;
                timeLine.X2 = this.ActualWidth;
                timeLine.Y2 = 0;
                Children.Add(timeLine);

                while (labelValue < MaxValue)
                 {
                    labelValue += MinorTick;
                    // Pixel rows grow downward, so the offset is taken from the bottom: height 300
                    // and MaxValue 2000 put value 500 at row 300 - 75 = 225.
                    double pixelOffset = this.ActualHeight - calculatePulsePixels(labelValue, MaxValue, this.ActualHeight);
                    Line individualTick = new Line();
                    individualTick.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Black);
                    individualTick.StrokeThickness = 1;

                    if (labelValue % MajorTick == 0)
                    {
                        individualTick.X1 = this.ActualWidth - _majorTickLength;
                        individualTick.Y1 = pixelOffset;
                        individualTick.X2 = this.ActualWidth;
                        individualTick.Y2 = pixelOffset;
                        
                        TextBlock text = new TextBlock();
                        text.Text = labelValue.ToString();
                        // Labels sit at the left edge with their top at the tick's row, so the
                        // text hangs below the tick.
                        Canvas.SetLeft(text, 0);
                        Canvas.SetTop(text, pixelOffset);
                        Children.Add(text);
                    } 
                    else
                    {
                        // Minor ticks run inward from the right edge by _minorTickLength.
                        double pixelsX = this.ActualWidth - _minorTickLength;
                        individualTick.X1 = pixelsX;
                        individualTick.Y1 = pixelOffset;
                        individualTick.X2 = this.ActualWidth;
                        individualTick.Y2 = pixelOffset;
                    }

                    Children.Add(individualTick);
                }
            }
        }
    }
}
