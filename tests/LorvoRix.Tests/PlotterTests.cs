using System;
using System.IO;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Plotter.Events;
using LorvoRix.Modules.Plotter.PlotSymbols;
using LorvoRix.Modules.Plotter.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using OxyPlot;
using OxyPlot.Series;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The plotter's chart view model, driven through the events the plot window publishes.
    /// </summary>
    public class PlotterTests
    {
        private const string Region = "TestPlotRegion";

        private static OxyPlotterViewModel NewPlotter(EventAggregator events)
        {
            OxyPlotterViewModel plotter = new OxyPlotterViewModel(events);
            // The view model acts only on events whose first value matches RegionId.
            plotter.RegionId = Region;
            return plotter;
        }

        private static void AddLine(EventAggregator events, int id, string label, string region = Region)
        {
            events.GetEvent<AddPlotLineEvent>().Publish(new Pair<string, PlotLine>(region, new PlotLine { Id = id, Label = label, Color = OxyColors.DarkRed }));
        }

        private static void AddValue(EventAggregator events, string line, object value, DateTime time)
        {
            events.GetEvent<AddValueToPlotLineEvent>().Publish(new Pair<string, LineValue>(Region, new LineValue(line, value, time)));
        }

        [Fact]
        public void LinesAndValuesAreAddedResetAndRemovedThroughTheEvents()
        {
            EventAggregator events = new EventAggregator();
            OxyPlotterViewModel plotter = NewPlotter(events);
            DateTime now = DateTime.Now;

            AddLine(events, 1, "Speed");
            AddLine(events, 2, "Load");
            // Published to another region, so this plotter ignores it.
            AddLine(events, 3, "Other", "AnotherRegion");
            AddValue(events, "Speed", 1500, now);
            AddValue(events, "Speed", 1510.5f, now.AddSeconds(1));
            AddValue(events, "Load", "text", now);
            // A value for a line that does not exist is dropped.
            AddValue(events, "Unknown", 3, now);

            Assert.Equal(2, plotter.PlotModel.Series.Count);
            LineSeries speed = (LineSeries)plotter.PlotModel.Series[0];
            Assert.Equal(new[] { 1500.0, 1510.5 }, speed.Points.ConvertAll(p => p.Y));
            // X is the DateTimeAxis value (days as a double), compared to six decimal places.
            Assert.Equal(DateTimeAxisValue(now), speed.Points[0].X, 6);
            // Text is not plotted.
            Assert.Empty(((LineSeries)plotter.PlotModel.Series[1]).Points);

            // Hiding a line leaves one visible; the same event again shows it.
            events.GetEvent<IsLineShownEvent>().Publish(new Pair<string, int>(Region, 2));
            Assert.Equal(1, plotter.VisibleLines);

            // Reset clears the points but keeps both series.
            events.GetEvent<ResetAllLinesEvent>().Publish(new Pair<string, object>(Region, null));
            Assert.Empty(speed.Points);
            Assert.Equal(2, plotter.PlotModel.Series.Count);

            // Lines are removed by label, not by id.
            events.GetEvent<RemovePlotLineEvent>().Publish(new Pair<string, string>(Region, "Speed"));
            Assert.Single(plotter.PlotModel.Series);
            Assert.Equal("Load", plotter.PlotModel.Series[0].Title);
        }

        private static double DateTimeAxisValue(DateTime time)
        {
            return OxyPlot.Axes.DateTimeAxis.ToDouble(time);
        }

        [Fact]
        public void PauseFreezesTheTimeAxisAndTheWindowFollowsMaxDataCount()
        {
            EventAggregator events = new EventAggregator();
            OxyPlotterViewModel plotter = NewPlotter(events);
            // Axes[0] is the time axis.
            double frozenMax = plotter.PlotModel.Axes[0].Maximum;

            // The plot starts paused: the axis stays where it was set up.
            System.Threading.Thread.Sleep(20);
            plotter.UpdateAxisPos();
            Assert.Equal(frozenMax, plotter.PlotModel.Axes[0].Maximum);

            events.GetEvent<IsPausedLineEvent>().Publish(new Pair<string, bool>(Region, false));
            // 30 becomes a 30 s window; DateTimeAxis counts days, so its width is 30 / 86400.
            events.GetEvent<MaxDataCountChangedEvent>().Publish(new Pair<string, int>(Region, 30));
            plotter.UpdateAxisPos();

            Assert.True(plotter.PlotModel.Axes[0].Maximum > frozenMax);
            Assert.Equal(TimeSpan.FromSeconds(30), plotter.MaxCount);
            Assert.Equal(30.0 / 86400, plotter.PlotModel.Axes[0].Maximum - plotter.PlotModel.Axes[0].Minimum, 6);
        }

        [Fact]
        public void AtMostTenLinesAreKeptAndAnExtraAxisGoesWithItsLine()
        {
            EventAggregator events = new EventAggregator();
            OxyPlotterViewModel plotter = NewPlotter(events);

            // The eleventh line is not added.
            for (int id = 1; id <= 11; id++)
            {
                AddLine(events, id, "Line" + id);
            }
            events.GetEvent<ActiveLineAxisEvent>().Publish(new Pair<string, PlotLine>(Region, new PlotLine { Id = 4, HasAxis = true }));

            Assert.Equal(10, plotter.PlotModel.Series.Count);
            Assert.Equal(3, plotter.PlotModel.Axes.Count);
            events.GetEvent<RemovePlotLineEvent>().Publish(new Pair<string, string>(Region, "Line4"));
            Assert.Equal(2, plotter.PlotModel.Axes.Count);
            events.GetEvent<RemoveAllPlotLinesEvent>().Publish(new Pair<string, object>(Region, null));
            Assert.Empty(plotter.PlotModel.Series);
        }

        [Fact]
        public void RecordedDataIsSavedOneRowPerTimeOneColumnPerLine()
        {
            // The csv the save command writes, made as SaveRecordedData makes it; its save dialog
            // and the png export's dialog are WPF.
            DateTime start = new DateTime(2024, 5, 1, 12, 0, 0);
            // A unique name per run, so no earlier file is read.
            string csv = Path.Combine(Path.GetTempPath(), "lorvorix-plot-" + Guid.NewGuid().ToString("N") + ".csv");
            ExcelFileWriter writer = new ExcelFileWriter(true);
            writer.AddText(start, "Speed", "1500");
            // An empty value still makes a Load column; that cell stays empty, hence the trailing
            // ";".
            writer.AddText(start, "Load", "");
            writer.AddText(start.AddSeconds(1), "Speed", "1520");
            writer.SaveFile(csv);

            string[] rows = File.ReadAllLines(csv);
            // A header plus one row per distinct time: the two values at start share a row.
            Assert.Equal(3, rows.Length);
            Assert.EndsWith(";Speed;Load", rows[0]);
            Assert.EndsWith(";1500;", rows[1]);
            Assert.EndsWith(";1520;", rows[2]);
        }
    }
}
