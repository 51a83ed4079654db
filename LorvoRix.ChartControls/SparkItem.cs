/*
 * Holds the current, duration and offset values for a spark as a plain data object. Each property
 * setter raises PropertyChanged so that bound views refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace LorvoRix.ChartControls
{
    public class SparkItem : INotifyPropertyChanged
    {
        private double _current;
        private double _duration;
        private double _offset;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Current
        {
            get { return _current; }
            // Notifies on every assignment, even if the new value equals the old one.
            set
            {
                _current = value;
                OnPropertyChanged("Current");
            }
        }

        public double Duration
        {
            get { return _duration; }
            set 
            {
                _duration = value;
                OnPropertyChanged("Duration");
            }
        }

        public double Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                OnPropertyChanged("Offset");
            }
        }

        /// <summary>
        /// Protected so derived classes can raise notifications for their own properties; the null
        /// check skips raising when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
