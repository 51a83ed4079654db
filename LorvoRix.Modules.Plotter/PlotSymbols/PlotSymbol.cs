/*
 * Wraps an existing Symbol for plotting, adding selection, usage and visibility flags plus a
 * display transform that is applied each time the value is read through GetValue.
 */
using System;
using System.Text;
using System.Windows.Data;
using LorvoRix.Common;

namespace LorvoRix.Modules.Plotter.PlotSymbols
{
    public class PlotSymbol : Symbol
    {
        public PlotSymbol(Symbol symbol)
        {
            Symbol = symbol;
            // Name, not Title, is what the selector compares to match symbols across its lists.
            base.Name = symbol.Title;
            IsNotUsed = true;
            IsVisible = true;

            // An identity transform (scale 1, offset 0), so GetValue returns the wrapped value
            // numerically unchanged until these are altered.
            this.ScaleFactor = 1.0;
            this.Offset = 0.0;

            this.SystemModeDependant = false;
        }

        /// <summary>
        /// A set SymbolConverter takes precedence over ScaleFactor and Offset; otherwise raw "2.5"
        /// with ScaleFactor 2 and Offset 1 becomes 6. Text that does not parse as a number, or any
        /// exception from the converter, leaves the raw string to be returned as is.
        /// </summary>
        public override string GetValue()
        {
            string value = Symbol.GetValue();

            try
            {
                // Parsing uses the current culture, so the decimal separator of the raw value must
                // match it.
                double val = double.Parse(value);

                if (this.SymbolConverter != null)
                    val = (double)this.SymbolConverter.Convert(val, null, null, null);
                else
                {
                    val *= ScaleFactor;
                    val += Offset;
                }

                value = val.ToString();
            }
            catch (Exception)
            {
               
            }

            return value;
        }

        public Symbol Symbol { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        private bool _isNotUsed;
        public bool IsNotUsed
        {
            get
            {
                return _isNotUsed;
            }
            set
            {
                _isNotUsed = value;
                OnPropertyChanged("IsNotUsed");
            }
        }

        private bool _isVisible;
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        #region Display characteristics

        public double ScaleFactor { get; set; }
        public double Offset { get; set; }
        public bool SystemModeDependant { get; set; }
        public IValueConverter SymbolConverter { get; set; }
        public string DisplayUnit { get; set; }

        #endregion
    }
}
