/*
 * Holds one cylinder's ignition settings and measurement items as bindable properties for
 * change-notifying consumers. Each property setter stores its value in a private field and then
 * calls OnPropertyChanged with the property's own name. OnPropertyChanged raises PropertyChanged
 * to any subscribers. Id is the only member that skips this path.
 */
using System.ComponentModel;
using LorvoRix.Modules.Common.DranoTix.Items;

namespace LorvoRix.Modules.Common.DranoTix.Entities
{
    public class CylinderSettings : INotifyPropertyChanged 
    {
        private int _cylinder;
        private IgnitionModeItem _mode;
        private IgnitionOrderItem _firingOrder;

        /// <summary>
        /// These fields hold references to item objects. Changing a member inside an item does not
        /// pass through these setters, so it raises no event from this class.
        /// </summary>
        private BitstreamMapItem _bitstream;
        private IgnitionCoilCurrItem _current;
        private IgnitionDiagSampleItem _diagSample;
        private IgnitionDiagCurrItem _primCurr;
        private SparkVoltageItem _rawKv;
        private IgnitionFilteredItem _cavgKv;
        private IgnitionVarianceItem _covKv;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Cylinder
        {
            get
            {
                return _cylinder;
            }
            set
            {
                // The event fires on every assignment, even an unchanged one: setting Cylinder to
                // 3 twice raises two events.
                _cylinder = value;
                OnPropertyChanged("Cylinder");
            }
        }

        public IgnitionVarianceItem CovKv
        {
            get {
                return _covKv; 
            }
            set {
                _covKv = value;
                // Handlers tell properties apart by this literal name, so renaming a property
                // means updating its string to match.
                OnPropertyChanged("CovKv");
            }
        }

        public IgnitionFilteredItem CavgKv
        {
            get {
                return _cavgKv; 
            }
            set
            {
                _cavgKv = value;
                OnPropertyChanged("CavgKv");
            }
        }

        public SparkVoltageItem RawKv
        {
            get {
                return _rawKv; 
            }
            set
            {
                _rawKv = value;
                OnPropertyChanged("RawKv");
            }
        }

        public IgnitionDiagCurrItem PrimCurr
        {
            get
            {
                return _primCurr;
            }
            set { 
                _primCurr = value;
                OnPropertyChanged("PrimCurr");
            }
        }

        public IgnitionDiagSampleItem DiagSample
        {
            get
            {
                return _diagSample; 
            }
            set {
                _diagSample = value;
                OnPropertyChanged("DiagSample");
            }
        }

        public IgnitionCoilCurrItem Current
        {
            get {
                return _current; 
            }
            set { 
                _current = value;
                OnPropertyChanged("Current");
            }
        }

        public BitstreamMapItem Bitstream
        {
            get { 
                return _bitstream; }
            set {
                _bitstream = value;
                OnPropertyChanged("Bitstream");
            }
        }

        public IgnitionOrderItem FiringOrder
        {
            get { 
                return _firingOrder; }
            set {
                _firingOrder = value;
                OnPropertyChanged("FiringOrder");
            }
        }

        /// <summary>
        /// The backing field is _mode, but notifications carry the public name "ModeVal".
        /// </summary>
        public IgnitionModeItem ModeVal
        {
            get { 
                return _mode; }
            set { 
                _mode = value;
                OnPropertyChanged("ModeVal");
            }
        }

        /// <summary>
        /// Auto-implemented, so setting Id raises no PropertyChanged and bound consumers are not
        /// told of changes.
        /// </summary>
        public string Id { get; set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // PropertyChanged is null when nothing has subscribed, and invoking it then would
            // throw NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
