/*
 * Points the default style key at its own type, so WPF looks up its template in theme resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorvoRix.ChartControls
{
    public class SizePresenter : Control
    {
        static SizePresenter()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SizePresenter),
                new FrameworkPropertyMetadata(typeof(SizePresenter)));
        }
    }
}
