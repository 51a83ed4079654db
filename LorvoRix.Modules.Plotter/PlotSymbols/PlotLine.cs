/*
 * Plain data holder for one plotted line: id, label, unit, OxyPlot color and an axis flag.
 */
using OxyPlot;

namespace LorvoRix.Modules.Plotter.PlotSymbols
{
    public class PlotLine
    {
        public int Id;
        public string Label;
        public string Unit;
        public OxyColor Color;
        public bool HasAxis;
    }
}
