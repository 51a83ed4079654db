/*
 * Represents one pulse as a WPF content control. Its Duration, Offset, Y and minimum limits are
 * dependency properties, and its selection, drag state and neighbour links are plain fields. Any
 * change to Duration raises the bubbling PulseValueChanged routed event, so an ancestor element
 * can react. Setting Duration, XRising or Selected through their properties also raises
 * PropertyChanged for bindings. Pulses are chained through PreviousPulse and NextPulse, and layout
 * is left to the base content control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace LorvoRix.ChartControls
{
    public class PulseItem : ContentControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the last drag offset; it is only stored and read through MoveDelta and raises no
        /// notification.
        /// </summary>
        private Point _moveDelta;
        private PulseResize _pulseResize;
        private bool _selected;
        private bool _isMeasurementVisible;
        /// <summary>
        /// Neighbour links are set independently, so assigning one side never updates the matching
        /// link on the other pulse.
        /// </summary>
        private PulseItem _previousPulse;
        private PulseItem _nextPulse;
        private double _xRising;

        /// <summary>
        /// Defaults to 100 and flags arrange, so a change re-arranges the element and runs
        /// OnDurationChanged.
        /// </summary>
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register(
            "Duration",
            typeof(double),
            typeof(PulseItem),
            new FrameworkPropertyMetadata((double)100, FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(OnDurationChanged)));

        /// <summary>
        /// Offset and Y have no callback or layout flags, so changing them raises neither
        /// PulseValueChanged nor PropertyChanged.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty = DependencyProperty.Register(
            "Offset",
            typeof(double),
            typeof(PulseItem),
            new PropertyMetadata((double)100));

        public static readonly DependencyProperty YProperty = DependencyProperty.Register(
            "Y",
            typeof(double),
            typeof(PulseItem),
            new PropertyMetadata((double)75));

        /// <summary>
        /// WPF calls this only when the stored value actually changes, including changes from
        /// bindings, styles or animations that bypass the Duration wrapper.
        /// </summary>
        private static void OnDurationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PulseItem)d).RaiseEvent(new RoutedEventArgs(PulseValueChangedEvent));
        }

        public PulseItem()
        {
        }

        ///
        /// Bubbled event for Pulse values changing
        ///
        public static readonly RoutedEvent PulseValueChangedEvent = EventManager.RegisterRoutedEvent(
            "PulseValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PulseItem));

        /// <summary>
        /// Wraps the routed event so handlers attached here also receive the bubbling notifications
        /// from descendant pulses.
        /// </summary>
        public event RoutedEventHandler PulseValueChanged
        {
            add { AddHandler(PulseValueChangedEvent, value); }
            remove { RemoveHandler(PulseValueChangedEvent, value); }
        }

        /// 
        /// Minimum duration allowed.  This affects the lower boundary for resizing
        /// 
        public double MinDuration
        {
            get { return (double)GetValue(MinDurationProperty); }
            set { SetValue(MinDurationProperty, value); }
        }

        /// <summary>
        /// Defaults to 20; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty MinDurationProperty = DependencyProperty.Register(
            "MinDuration",
            typeof(double),
            typeof(PulseItem),
            new PropertyMetadata((double)20));

        /// 
        /// Specifies the location with the left edge is the start of the pulse
        /// 
        public double MinOffset
        {
            get { return (double)GetValue(MinOffsetProperty); }
            set { SetValue(MinOffsetProperty, value); }
        }

        /// <summary>
        /// Defaults to 10; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty MinOffsetProperty = DependencyProperty.Register(
            "MinOffset",
            typeof(double),
            typeof(PulseItem),
            new PropertyMetadata((double)10));

        

        public event PropertyChangedEventHandler PropertyChanged;

        /// 
        /// Length of the pulse
        /// 
        public double Duration
        {
            get
            {
                return (double)GetValue(DurationProperty);
            }
            // PropertyChanged fires on every call through this setter, even when the value is
            // unchanged, while the routed event fires only on a real change.
            set
            {
                // Writes a trace line to the console each time the setter runs.
                Console.WriteLine("Set Duration");
                SetValue(DurationProperty, value);
                OnPropertyChanged("Duration");
            }
        }

        /// 
        /// Place to hold a reference to specimen
        /// 
        public object Tag
        {
            // This auto-property hides the inherited FrameworkElement.Tag, so code using a
            // FrameworkElement reference or a binding reads the dependency property instead.
            get;
            set;
        }

        public Point MoveDelta
        {
            get
            {
                return _moveDelta;
            }
            set
            {
                _moveDelta = value;
            }

        }

        /// 
        /// The x coordinate for the 'rising' edge of the pulse
        /// 
        public double XRising
        {
            get
            {
                return _xRising;
            }
            set
            {
                _xRising = value;
                OnPropertyChanged("XRising");
            }
        }

        /// <summary>
        /// Stored without a change notification, so bindings will not see updates to this flag.
        /// </summary>
        public bool IsMeasurementVisible
        {
            get
            {
                return _isMeasurementVisible;
            }
            set
            {
                _isMeasurementVisible = value;
            }
        }

        /// 
        /// previous 
        /// 
        public PulseItem PreviousPulse
        {
            get
            {
                return _previousPulse;
            }
            set
            {
                _previousPulse = value;
            }
        }

        /// 
        /// Next pulse in sequence
        /// 
        public PulseItem NextPulse
        {
            get
            {
                return _nextPulse;
            }
            set
            {
                _nextPulse = value;
            }
        }

        /// 
        /// Indicates we are selected for editing
        /// 
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                OnPropertyChanged("Selected");
            }
        }

        /// 
        /// Reference to the active resize obhect
        /// 
        public PulseResize PulseResize
        {
            get
            {
                return _pulseResize;
            }
            // Stored without notification; the value is only held here.
            set
            {
                _pulseResize = value;
            }
        }



        public double Offset
        {
            get { return (double)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }

        public double Y
        {
            get { return (double)GetValue(YProperty); }
            set { SetValue(YProperty, value); }
        }

        /// <summary>
        /// Changes Width, not Duration, so no PulseValueChanged is raised. While Width is unset it
        /// is NaN, and NaN plus any delta stays NaN, so the drag has no effect until a width is
        /// assigned.
        /// </summary>
        public void Resize(Point dragDelta)
        {
            Width += dragDelta.X;
        }


        /// <summary>
        /// Defers to ContentControl, which arranges the content in the full bounds.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {

            return (base.ArrangeOverride(arrangeBounds));
        }
        

        protected override Size MeasureOverride(Size constraint)
        {
            //calculate the size

            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Scales a value to pixels by its share of the maximum: 50 of 200 across 400 pixels gives
        /// 100. Because this is double division, a maxValue of zero gives infinity or NaN rather
        /// than an exception.
        /// </summary>
        double calculatePulsePixels(double pulseValue, double maxValue, double availablePixels)
        {
            return (pulseValue / maxValue) * availablePixels;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The null check covers the case where nothing has subscribed yet.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the same bubbling event as OnDurationChanged.
        /// </summary>
        void RaisePulseValueChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(PulseValueChangedEvent));
        }
    }
}
