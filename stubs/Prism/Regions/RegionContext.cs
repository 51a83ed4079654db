// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Gives each view the context of the region it was added to.
    /// </summary>
    public static class RegionContext
    {
        private static readonly DependencyProperty ObservableRegionContextProperty = DependencyProperty.RegisterAttached(
            "ObservableRegionContext", typeof(ObservableObject<object>), typeof(RegionContext), new PropertyMetadata(null));

        public static ObservableObject<object> GetObservableContext(DependencyObject view)
        {
            ObservableObject<object> context = (ObservableObject<object>)view.GetValue(ObservableRegionContextProperty);
            if (context == null)
            {
                context = new ObservableObject<object>();
                view.SetValue(ObservableRegionContextProperty, context);
            }
            return context;
        }
    }
}
