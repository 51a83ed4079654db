// Stand-in for OxyPlot.Wpf's PngExporter (OxyPlot.Wpf is not served): hands the drawing on to
// OxyPlot.SkiaSharp's PNG exporter, on the given background.
using System.IO;

namespace OxyPlot.Wpf
{
    public class PngExporter
    {
        public static void Export(IPlotModel model, Stream stream, int width, int height, OxyColor background, double resolution = 96)
        {
            PlotModel plotModel = (PlotModel)model;
            OxyColor previousBackground = plotModel.Background;
            plotModel.Background = background;
            try
            {
                new OxyPlot.SkiaSharp.PngExporter { Width = width, Height = height, Dpi = (float)resolution }.Export(model, stream);
            }
            finally
            {
                plotModel.Background = previousBackground;
            }
        }
    }
}
