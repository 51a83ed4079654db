/*
 * Bindable row describing one plot line, raising a change notification for each settable property
 * and holding a link back to the owning PlotWindowViewModel. Setting Axis also notifies that
 * parent, while HasAxis changes the same flag silently.
 */
using System.Windows.Media;
using OxyPlot;
using LorvoRix.Common;
using OxyPlot.Series;
using LorvoRix.Modules.Plotter.ViewModels;

namespace LorvoRix.Modules.Plotter.PlotSymbols
{
    public class PlotLineInfo : ViewModelBase
    {
        public PlotLineInfo(PlotWindowViewModel parentView)
        {
            this.parentView = parentView;
        }

        private PlotWindowViewModel parentView;
        private PlotSymbol _plotSymbol;
        public PlotSymbol PlotSymbol { get { return _plotSymbol; }
            set
            { _plotSymbol = value;
                OnPropertyChanged("PlotSymbol");
            }
        }

        private int _Id;
        public int Id
        {
            get { return _Id; } 
            set { _Id = value;
                OnPropertyChanged("Id");
            }
        }

        private string _Label;
        public string Label
        {
            get { return _Label; }
            set { _Label = value;
                OnPropertyChanged("Label");
            }
        }

        private bool _Visible;
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value;
                OnPropertyChanged("Visible");
            }
        }

        private Color _Color;
        public Color Color
        {
            get { return _Color; }
            set { _Color = value;
                OnPropertyChanged("Color");
                // DisplayColor is derived from Color, so bindings to it must be told to refresh
                // here too.
                OnPropertyChanged("DisplayColor");
            }

        }

        /// <summary>
        /// Text form of the WPF color, such as #FFFF0000 for opaque red.
        /// </summary>
        public string DisplayColor
        {
            get
            {
                return Color.ToString();
            }
        }

        private string _Exist;
        public string Exist
        {
            get { return _Exist; }
            set { _Exist = value;
                OnPropertyChanged("Exist");
            }
        }

        private bool _Axis;
        public bool Axis
        {
            get { return _Axis; }
            set { _Axis = value;
                // The parent is notified before the bindings; parentView and PlotSymbol must
                // already be set, or this line throws a NullReferenceException.
                parentView.PublishActiveLineAxisChanged(Id, value, this.PlotSymbol.DisplayUnit);
                OnPropertyChanged("Axis");
            }
        }

        /// <summary>
        /// Sets the flag without notifying the parent or the bindings, so a bound control keeps
        /// showing the old state until the next Axis notification.
        /// </summary>
        public void HasAxis(bool hasAxis)
        {
            _Axis = hasAxis;
        }
    }
}
