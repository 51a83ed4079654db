using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    /// <summary>
    /// One pulse in a doubly linked chain; PreviousPulse and NextPulse are not serialized and must
    /// be relinked after reading.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SparkPulseItem))]
    public class SparkPulseItem : Item
    {
        #region Fields
        private Symbol<double> _current;
        private Symbol<double> _duration;
        private SparkPulseItem _nextPulse;
        private Symbol<double> _offset;
        private SparkPulseItem _previousPulse;
        private double _x;
        #endregion Fields

        #region Properties

        /// <summary>
        /// The spark pulse current in mili amps.
        /// </summary>
        [DataMember]
        public Symbol<double> Current
        {
            get { return _current; }
            set { _current = value; }
        }

        /// <summary>
        /// The spark pulse duration in micro seconds.
        /// </summary>
        [DataMember]
        public Symbol<double> Duration
        {
            get { return _duration; }
            set 
            { 
                _duration = value;
                // The handler is attached to every symbol ever assigned and is never detached from
                // a replaced one, so an old symbol keeps updating the next pulse's offset.
                _duration.PropertyChanged += Duration_PropertyChanged;
            }
        }

        /// <summary>
        /// The next spark pulse.
        /// </summary>
        public SparkPulseItem NextPulse
        {
            get { return _nextPulse; }
            set { _nextPulse = value; }
        }

        /// <summary>
        /// The spark pulse offset in micro seconds.
        /// </summary>
        [DataMember]
        public Symbol<double> Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        /// <summary>
        /// The previous spark pulse.
        /// </summary>
        public SparkPulseItem PreviousPulse
        {
            get { return _previousPulse; }
            set { _previousPulse = value; }
        }

        /// <summary>
        /// The x coordinate on the time axis in degrees.
        /// </summary>
        [DataMember]
        public double X
        {
            get { return _x; }
            set
            {
                _x = value;
                // Uses the new _x, so the offset reflects the gap after the previous pulse ends.
                // Example: X 30, previous X 10, previous duration 5 gives offset 15.
                if (_previousPulse != null)
                {
                    // Throws if Offset is unset.
                    _offset.Value = _x - _previousPulse.X - _previousPulse.Duration.Value;
                }
                OnPropertyChanged("X");
            }
        }
        #endregion Properties

        #region Constructors
        public SparkPulseItem()
        {
            Name = "SparkPulseItem";
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Create a SparkPulseItem taking the index in order to propely title it.
        /// </summary>
        /// <param name="index">The position of the spark pulse</param>
        /// <returns>A new SparkPulseItem</returns>
        public static SparkPulseItem CreateSparkPulseItem(int index)
        {
            // Duration and Offset start at zero and current at one; Current gets no Name, only a
            // Title.
            SparkPulseItem sparkPulseItem = new SparkPulseItem
                {
                    Duration = new Symbol<double>
                        {
                            Name = "PulseDuration",
                            Title = string.Format("PulseDuration({0})", index),
                            Value = 0.0
                        },
                    Offset = new Symbol<double>
                        {
                            Name = "PulseOffset",
                            Title = string.Format("PulseOffset({0})", index),
                            Value = 0.0
                        },
                    Current = new Symbol<double>
                        {
                            Title = string.Format("SparkPulseCurrent({0})", index),
                            Value = 1.0
                        }
                };
            return sparkPulseItem;
        }

        public override void InitFuncList()
        {
            // Set the inherited symbol list
            base.InitFuncList();

            // Initialize the symbol func list
            SymbolFuncList.Add(() => Current);
            SymbolFuncList.Add(() => Duration);
            SymbolFuncList.Add(() => Offset);
        }

        /// <summary>
        /// Create a list of 10 spark pulses
        /// </summary>
        /// <returns>The list of spark pulses</returns>
        public static List<SparkPulseItem> CreateSparkPulseItemList()
        {
            List<SparkPulseItem> sparkPulseItemList = new List<SparkPulseItem>();

            for (int index = 0; index < 10; index++)
            {
                // The index appears only in the titles; the pulses are returned unlinked, so
                // PreviousPulse and NextPulse stay null.
                sparkPulseItemList.Add(CreateSparkPulseItem(index));
            }
            return sparkPulseItemList;
        }

        /// <summary>
        /// Keeps the next pulse's offset equal to the gap after this pulse ends. Example: next X
        /// 50, this X 30, duration 15 gives offset 5.
        /// </summary>
        private void Duration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            double value = ((Symbol<double>) sender).Value;
            if (_nextPulse != null)
            {
                _nextPulse.Offset.Value = _nextPulse.X - X - value;
            }
        }
        #endregion Methods
    }
}
