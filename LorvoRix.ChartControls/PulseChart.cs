/*
 * ItemsControl for pulse items whose template must supply a PulseChartCanvas named
 * PART_ItemContainer to lay them out. Each item is wrapped in a plain ContentControl, the shape
 * that canvas expects of its children. A bubbling PulseSelected from any MoveThumb inside marks
 * that item Selected and clears the flag on every other item, which decides which pulse the canvas
 * shows measurements for. getItemPropertyValue reads an item property by name through reflection.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorvoRix.ChartControls
{
    [TemplatePart(Name = "PART_ItemContainer", Type = typeof(PulseChartCanvas))]
    public class PulseChart : ItemsControl
    {
        public static readonly DependencyProperty DurationValuePathProperty =
            DependencyProperty.Register("DurationValuePath", typeof(string), typeof(PulseChart), new PropertyMetadata("DurationValue"));

        public static readonly DependencyProperty YMaxProperty =
            DependencyProperty.Register("YMax", typeof(double), typeof(PulseChart), new PropertyMetadata(100.0));

        public static readonly DependencyProperty XAxisLabelProperty =
            DependencyProperty.Register("XAxisLabel", typeof(string), typeof(PulseChart), new PropertyMetadata("Label"));

        public static readonly DependencyProperty XMaxProperty =
            DependencyProperty.Register("XMax", typeof(double), typeof(PulseChart), new PropertyMetadata(2000.0));

        public static readonly DependencyProperty XStartValuePathProperty =
            DependencyProperty.Register("XStartValuePath", typeof(string), typeof(PulseChart), new PropertyMetadata("XStartValue"));

        public static readonly DependencyProperty YAxisLabelProperty =
            DependencyProperty.Register("YAxisLabel", typeof(string), typeof(PulseChart), new PropertyMetadata("Current"));

        public static readonly DependencyProperty YValuePathProperty =
           DependencyProperty.Register("YValuePath", typeof(string), typeof(PulseChart), new PropertyMetadata("YValue"));

        /// <summary>
        /// A dimension marker built in the constructor: a red Path of two 10-unit end bars joined
        /// at mid-height, stretched across the Grid's width because Stretch is Fill.
        /// </summary>
        private Grid _offsetMeasure;
        /// <summary>
        /// Set by OnApplyTemplate, which WPF runs before MeasureOverride reads this field.
        /// </summary>
        private PulseChartCanvas _canvas;

        /// <summary>
        /// Overriding the default style key in the static constructor runs it once per type, so the
        /// style for PulseChart is looked up in the theme resources.
        /// </summary>
        static PulseChart()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PulseChart),
                new FrameworkPropertyMetadata(typeof(PulseChart)));
        }

        public PulseChart()
        {
            ItemContainerGenerator.StatusChanged += new System.EventHandler(this.ItemContainerGenerator_StatusChanged);
            // The handler sits on the chart itself, so it receives PulseSelected bubbling up from
            // thumbs inside the item templates.
            AddHandler(MoveThumb.PulseSelectedEvent, new RoutedEventHandler(OnPulseSelected));

            _offsetMeasure = new Grid();
            _offsetMeasure.SnapsToDevicePixels = true;
            Path path = new Path() {
                Stroke = Brushes.Red,
                StrokeThickness = 1,
                Height = 10,
                VerticalAlignment = VerticalAlignment.Bottom,
                Stretch = System.Windows.Media.Stretch.Fill,
                Data = Geometry.Parse("M0,0 0,10 M 0,5 100,5 M 100,0 100,10")
            };

            _offsetMeasure.Children.Add(path);
        }

        void OnPulseSelected(object sender, RoutedEventArgs e)
        {
            // MoveThumb raises this event with PulseSelectedEventArgs, so the cast holds for it; a
            // null PulseItem matches no item and deselects them all.
            PulseItem selectedPulse = ((PulseSelectedEventArgs)e).PulseItem;
            // Each item is cast to PulseItem, so the collection is expected to hold only PulseItem
            // objects.
            foreach (PulseItem pulse in this.Items)
            {
                if (pulse == selectedPulse)
                {
                    pulse.Selected = true;
                }
                else
                {
                    pulse.Selected = false;
                }
            }

            // Asks WPF for a new layout and render pass so the change in selection can be shown.
            this.InvalidateVisual();
        }

        public string DurationValuePath
        {
            get { return (string)GetValue(DurationValuePathProperty); }
            set { SetValue(DurationValuePathProperty, value); }
        }

        public string XAxisLabel
        {
            get { return (string)GetValue(XAxisLabelProperty); }
            set { SetValue(XAxisLabelProperty, value); }
        }

        public double XMax
        {
            get { return (double)GetValue(XMaxProperty); }
            set { SetValue(XMaxProperty, value); }
        }

        public string XStartValuePath
        {
            get { return (string)GetValue(XStartValuePathProperty); }
            set { SetValue(XStartValuePathProperty, value); }
        }

        public string YAxisLabel
        {
            get { return (string)GetValue(YAxisLabelProperty); }
            set { SetValue(YAxisLabelProperty, value); }
        }

        public double YMax
        {
            get { return (double)GetValue(YMaxProperty); }
            set { SetValue(YMaxProperty, value); }
        }

        public string YValuePath
        {
            get { return (string)GetValue(YValuePathProperty); }
            set { SetValue(YValuePathProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (Template != null)
            {
                // FindName looks the part up in the applied template with this chart as templated
                // parent; the cast requires the part to be a PulseChartCanvas.
                _canvas = (PulseChartCanvas)Template.FindName("PART_ItemContainer", this);
            }
        }

        /// <summary>
        /// Every item, whatever its type, gets a new ContentControl, because
        /// IsItemItsOwnContainerOverride always answers false. PulseChartCanvas.ArrangeOverride
        /// depends on this when it casts each child to ContentControl and reads its Content.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ContentControl();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return false;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var width = calculatePulsePixels(XMax, XMax, constraint.Width);
            var height = calculatePulsePixels(YMax, YMax, constraint.Height);
            // Children of the template's canvas are measured with no limit so each has a
            // DesiredSize, and the chart asks for a fixed 250 by 250 pixels whatever the
            // constraint.
            foreach (UIElement element in _canvas.Children)
            {
                element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }
            return new Size(250, 250);
        }

        /// <summary>
        /// Proportional mapping from chart value to pixels: 500 of 2000 across 400 pixels gives
        /// 100.
        /// </summary>
        private double calculatePulsePixels(double pulseValue, double maxValue, double availablePixels)
        {
            return pulseValue / maxValue * availablePixels;
        }

        private double calculatePulseValue(double pulsePixels, double maxValue, double availablePixels)
        {
            return pulsePixels * maxValue / availablePixels;
        }

        /// <summary>
        /// Reads a public instance property named by propertyPath from the item. The result is a
        /// boxed int 0 when the path is null or empty, when no such property exists, when
        /// GetProperty finds more than one match, or when GetValue throws InvalidCastException.
        /// Callers can therefore get an int even where the property is a double.
        /// </summary>
        private object getItemPropertyValue(object item, string propertyPath)
        {
            object returnValue = 0;

            if (string.IsNullOrEmpty(propertyPath))
                return returnValue;

            try
            {
                PropertyInfo propertyInfo = item.GetType().GetProperty(propertyPath);
                if (propertyInfo == null)
                    return returnValue;

                try
                {
                    returnValue = propertyInfo.GetValue(item, null);
                }
                catch (System.InvalidCastException)
                {
                }
            }
            catch (System.Reflection.AmbiguousMatchException exception)
            {
                string message = exception.Message;
            }
            return returnValue;
        }

        private void ItemContainerGenerator_StatusChanged(object sender, System.EventArgs e)
        {
            switch (ItemContainerGenerator.Status)
            {
                case GeneratorStatus.GeneratingContainers:
                    break;
                case GeneratorStatus.ContainersGenerated:
                    break;
                case GeneratorStatus.Error:
                    break;
                case GeneratorStatus.NotStarted:
                    break;
            }
        }
    }
}
