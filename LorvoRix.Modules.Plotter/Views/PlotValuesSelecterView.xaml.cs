/*
 * Hosts the plot value selector: resolves its view model from the service locator and passes in
 * the region id. Its events then match the plot window that opened it, and the close button closes
 * the enclosing window.
 */
using CommonServiceLocator;
using System;
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Plotter.Events;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.ViewModels;

namespace LorvoRix.Modules.Plotter.Views
{
    /// <summary>
    /// Interaktionslogik für PlotValuesSelecterView.xaml
    /// </summary>
    public partial class PlotValuesSelecterView : UserControl, IPlotValuesSelecterView
    {
        PlotValuesSelecterViewModel viewModel;
        public PlotValuesSelecterView(String regionId)
        {

            DataContext = ServiceLocator.Current.GetInstance(typeof(PlotValuesSelecterViewModel));
            viewModel = (PlotValuesSelecterViewModel)DataContext;
            // Set before InitializeComponent, so the region is in place before the XAML content is
            // loaded.
            viewModel.RegionId = regionId;
            InitializeComponent();
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        public IViewModel ViewModel
        {
            get { return (IPlotValuesSelecterViewModel)DataContext; }
            set { DataContext = value; }
        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            // When hosted by the window from SetCalValues, closing it also shuts down that
            // window's own dispatcher thread.
            w.Close();
        }
    }
}
