// Stand-in for OxyPlot.Wpf's PlotView (OxyPlot.Wpf is not served; OxyPlot.Core and
// OxyPlot.SkiaSharp are). A plain control holding its Model; it shows the model as the picture that
// OxyPlot.SkiaSharp draws of it.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    /// <summary>
    /// This stub draws the model as a single PNG and, unlike OxyPlot.Wpf's PlotView, offers no
    /// panning, zooming or tracker.
    /// </summary>
    public class PlotView : Control
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            "Model", typeof(PlotModel), typeof(PlotView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public PlotModel Model
        {
            get { return (PlotModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        public void InvalidatePlot(bool updateData = true)
        {
            if (Model != null)
            {
                ((IPlotModel)Model).Update(updateData);
            }
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (Model == null || ActualWidth < 1 || ActualHeight < 1)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new OxyPlot.SkiaSharp.PngExporter { Width = (int)ActualWidth, Height = (int)ActualHeight }.Export(Model, stream);
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                drawingContext.DrawImage(image, new Rect(0, 0, ActualWidth, ActualHeight));
            }
        }
    }
}
