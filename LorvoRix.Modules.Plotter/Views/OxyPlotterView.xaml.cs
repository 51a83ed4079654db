/*
 * A WPF user control that hosts a plot and ties its redraws to the render loop. The constructor
 * gets the view model from the service locator, makes it the content's data context and subscribes
 * to CompositionTarget.Rendering. Loaded and Unloaded start and stop the stopwatch and attach or
 * detach that handler. On each frame the plot is redrawn when the view model asks for it or enough
 * time has passed, and a RegionId set on the control is passed on to the view model.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.ViewModels;
using CommonServiceLocator;

namespace LorvoRix.Modules.Plotter.Views
{
    public partial class OxyPlotterView : UserControl, IOxyPlotterView
    {
        public static readonly DependencyProperty RegionIdProperty = DependencyProperty.Register("RegionId", typeof(string),
            typeof(OxyPlotterView), new FrameworkPropertyMetadata(null, OnRegionIdChanged));

        public string RegionId
        {
            get { return (string)GetValue(RegionIdProperty); }
            set { SetValue(RegionIdProperty, value); }
        }

        /// <summary>
        /// Copies the new RegionId into the view model, which the constructor has already set.
        /// </summary>
        private static void OnRegionIdChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((OxyPlotterView)obj).RegionId = (string)args.NewValue;
            ((OxyPlotterView)obj).viewModel.RegionId = ((OxyPlotterView)obj).RegionId;
        }


        Stopwatch stopwatch = new Stopwatch();
        long lastUpdateMilliSeconds = 0;
        OxyPlotterViewModel viewModel;

        public OxyPlotterView()
        {
            InitializeComponent();

            ((FrameworkElement)Content).DataContext = ServiceLocator.Current.GetInstance<OxyPlotterViewModel>();
            viewModel = (OxyPlotterViewModel)((FrameworkElement)Content).DataContext;
            CompositionTarget.Rendering += CompositionTargetRendering;
        }

        private void CompositionTargetRendering(object sender, EventArgs e)
        {
            // The minimum gap between redraws grows with MaxCount times VisibleLines and never
            // drops below 40 ms. For example, 10 s and 8 lines give 10000*8/4000 = 20 ms, which is
            // raised to 40.
            double maxTime = viewModel.MaxCount.TotalMilliseconds * viewModel.VisibleLines / 4000;
            if (maxTime < 40)
                maxTime = 40;

            if (viewModel.ForceUpdate || stopwatch.ElapsedMilliseconds > lastUpdateMilliSeconds + maxTime)
            {
                viewModel.ForceUpdate = false;
                viewModel.UpdateAxisPos();
                try
                {
                    // An InvalidOperationException during the redraw only skips this frame, and
                    // any other exception is rethrown.
                    Plot.InvalidatePlot(true);
                    viewModel.dynamicPlotUpdate();
                }
                catch (InvalidOperationException) { }
                catch (Exception)
                {
                    throw;
                }

                // The time is recorded even after a swallowed exception, so the next try waits a
                // full interval.
                lastUpdateMilliSeconds = stopwatch.ElapsedMilliseconds;
            }
        }

        public void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription, because the
            // constructor has already subscribed.
            CompositionTarget.Rendering -= CompositionTargetRendering;
            CompositionTarget.Rendering += CompositionTargetRendering;
            stopwatch.Start();
        }

        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            stopwatch.Stop();
            CompositionTarget.Rendering -= CompositionTargetRendering;
        }

        public IViewModel ViewModel
        {
            get { return (IPlotWindowViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
