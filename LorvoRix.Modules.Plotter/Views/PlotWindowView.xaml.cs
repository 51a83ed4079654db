/*
 * Hosts a plot view model resolved from the service locator and passes standalone mode, region
 * context, device and A2L load state through to it. On load it takes the region context from Prism
 * if none was set, then starts a 100 ms timer that asks the view model to refresh. Unloading stops
 * that timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Regions;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.ViewModels;
using CommonServiceLocator;

namespace LorvoRix.Modules.Plotter.Views
{
    public partial class PlotWindowView : UserControl, IPlotWindowView
    {
        private DispatcherTimer _timer;
        private PlotWindowViewModel viewModel;

        public PlotWindowView()
        {
            // Setting DataContext before InitializeComponent means bindings built from the XAML
            // resolve against this view model at once.
            DataContext = ServiceLocator.Current.GetInstance(typeof(PlotWindowViewModel));
            viewModel = (PlotWindowViewModel) DataContext;
            InitializeComponent();
        }

        public bool IsStandalone
        {
            get { return viewModel.IsStandAlone; }
            set { viewModel.IsStandAlone = value; }
        }

        public void SetA2lFileLoaded(bool isLoaded)
        {
            viewModel.A2LFileLoaded(isLoaded);
        }

        public string ContainingRegionContext
        {
            get { return this.viewModel.ContainingRegionContext; }
            set { this.viewModel.ContainingRegionContext = value; }
        }

        public Device ActualDevice
        {
            get { return this.viewModel.ActualDevice; }
            set { this.viewModel.ActualDevice = value; }

        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            // Closes the whole window that hosts this control, not just the view.
            var win = Window.GetWindow(this);
            win.Close();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this._timer.Stop();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A context set by the host before loading is kept; only a null one is filled from the
            // Prism region context.
            if (this.ContainingRegionContext == null)
            {
                this.ContainingRegionContext = (string)RegionContext.GetObservableContext(this).Value;
            }
            // Each load creates a fresh timer, giving about ten refreshes per second on the UI
            // thread.
            this._timer = new DispatcherTimer();
            this._timer.Interval = TimeSpan.FromMilliseconds(100);
            this._timer.Tick += DispatcherTimerTick;
            this._timer.Start();
        }

        private void DispatcherTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from a refresh are swallowed, so the timer keeps ticking and retries
                // next time.
                this.viewModel.dynamicUpdate();
            }
            catch (Exception)
            {

            }
        }

        public IViewModel ViewModel
        {
            get { return (IPlotWindowViewModel) DataContext; }
            set { DataContext = value; }
        }

        private void HiddenBtn_Click(object sender, RoutedEventArgs e)
        {
            HiddenBtn.Focus();
        }
    }
}
