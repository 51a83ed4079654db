/*
 * Keeps one OxyPlot PlotModel for a single region and changes it in response to Prism
 * event-aggregator events. Each handler compares the Pair's First against RegionId and ignores
 * events for any other region, so nothing happens until RegionId is set. Lines are LineSeries
 * whose Tag holds the PlotLine id and whose Title holds its label; incoming values are recorded in
 * _allReceivedLineValues and appended as points to the matching series. SetUpModel puts the date
 * axis at Axes[0] and the value axis at Axes[1], and RemoveAllLines, dynamicPlotUpdate and
 * UpdateAxisPos rely on those positions. The public dynamicPlotUpdate and UpdateAxisPos scroll the
 * time window and trim points according to _isPaused and MaxCount, while SaveRecordedData exports
 * a snapshot as csv or png on its own STA thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Media;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Legends;
using OxyPlot.Series;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.Plotter.Events;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.PlotSymbols;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Modules.WPFMessageBox.Views;

namespace LorvoRix.Modules.Plotter.ViewModels
{
    public class OxyPlotterViewModel : ViewModelBase, IOxyPlotterViewModel
    {

        //CONSTAN VARIABLES:
        private const int MaxLineCount = 10;
        /// <summary>
        /// Starts true, so until an IsPausedLineEvent with false arrives, UpdateAxisPos leaves the
        /// time axis where SetUpModel put it and dynamicPlotUpdate uses its paused trimming rule.
        /// </summary>
        private bool _isPaused = true;

        //PLOT VARIABLES:
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Width of the visible time window, 20 seconds by default; SetMaxDataCount replaces it
        /// with the seconds carried by the event.
        /// </summary>
        private TimeSpan _MaxCount = new TimeSpan(0, 0, 0, 20);
        private int _visibleLines;
        /// <summary>
        /// Every value accepted for this region, including values whose line is not on the plot.
        /// Nothing in this class removes entries, and SaveRecordedData exports a copy of it.
        /// </summary>
        private List<LineValue> _allReceivedLineValues;

        //MODEL:
        private PlotModel _Plotmodel;
        public PlotModel PlotModel
        {
            get { return _Plotmodel; }
            set
            {
                _Plotmodel = value;
                // Raising the notification lets a view bound to PlotModel pick up a replaced
                // instance.
                OnPropertyChanged("PlotModel");
            }
        }

        public int VisibleLines
        {
            get { return _visibleLines; }
            set { _visibleLines = value; }
        }

        /// <summary>
        /// This class only ever sets it to true, after visibility or window changes.
        /// </summary>
        public Boolean ForceUpdate { get; set; }
        public TimeSpan MaxCount
        {
            get
            {
                return _MaxCount;
            }
            set
            {
                _MaxCount = value;
            }
        }

        private string _RegionId;
        public String RegionId
        {
            get
            {
                return _RegionId;
            }
            set
            {
                _RegionId = value;
                // Publishes on every assignment, which needs _eventAggregator to be set already;
                // the constructor assigns it first.
                _eventAggregator.GetEvent<PlotComponentLoaded>().Publish(_RegionId);
            }
        }

        //CONSTRUCTOR:
        public OxyPlotterViewModel(EventAggregator eventAggregator)
        {
            // The aggregator and the value list are assigned before SetUpModel and Subscribe,
            // because both of those, and later handlers, use them.
            _eventAggregator = eventAggregator;
            _allReceivedLineValues = new List<LineValue>();
            PlotModel = new PlotModel { Title = LorvoRix_Resources.Plot_PlotTitle };
            // Must run before any line is added, since later code reads the axes by index 0 and 1.
            SetUpModel();
            Subscribe();
        }
        //Way to subscribe to all the needed events
        internal void Subscribe()
        {
            // Every subscribed event carries a Pair whose First is a region id, and each handler
            // filters on it.
            _eventAggregator.GetEvent<IsPausedLineEvent>().Subscribe(IsPausedLine);
            _eventAggregator.GetEvent<SaveRecordedDataEvent>().Subscribe(SaveRecordedData);
            _eventAggregator.GetEvent<MaxDataCountChangedEvent>().Subscribe(SetMaxDataCount);

            _eventAggregator.GetEvent<AddPlotLineEvent>().Subscribe(AddLine);
            _eventAggregator.GetEvent<RemovePlotLineEvent>().Subscribe(RemoveLine);
            _eventAggregator.GetEvent<IsLineShownEvent>().Subscribe(IsLineShown);

            _eventAggregator.GetEvent<ResetAllLinesEvent>().Subscribe(ResetAllLines);
            _eventAggregator.GetEvent<RemoveAllPlotLinesEvent>().Subscribe(RemoveAllLines);
            _eventAggregator.GetEvent<AddValueToPlotLineEvent>().Subscribe(AddValueToLine);
            _eventAggregator.GetEvent<ActiveLineAxisEvent>().Subscribe(ActiveLineAxis);

        }

        #region EVENT_FUNCTIONS

        //ACTIVATES ADITIONAL LINE AXIS:
        private void ActiveLineAxis(Pair<string, PlotLine> arg)
        {
            string regionId = arg.First;
            // Exact, case-sensitive comparison; a null RegionId or a null id in the event means
            // the event is ignored.
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                ManageExtraAxis(arg.Second);
            }
        }

        private void ManageExtraAxis(PlotLine pl)
        {
            // HasAxis chooses between adding an axis for the line and removing it.
            if (pl.HasAxis)
            {
                //SET THE AXIS ON:
                foreach (OxyPlot.Series.LineSeries lc in PlotModel.Series)
                {
                    if ((((int)lc.Tag)) == pl.Id)
                    {
                        // The series is found by Tag equal to pl.Id; if no series matches, no axis
                        // is added.
                        var newAxis = new LinearAxis
                        {
                            Position = AxisPosition.Left,
                            MajorGridlineStyle = LineStyle.None,
                            MinorGridlineStyle = LineStyle.None,
                            IsZoomEnabled = true,
                            IsPanEnabled = true,
                            PositionTier = pl.Id + 1,
                            TextColor = lc.Color,
                            TitleColor = lc.Color,
                            TicklineColor = lc.Color,
                            MinorTicklineColor = lc.Color,
                            Key = "" + pl.Id
                        };

                        PlotModel.Axes.Add(newAxis);

                        // Binds the series to the new axis instead of the default value axis.
                        lc.YAxisKey = "" + pl.Id;
                        break;
                    }
                }

            }
            else
            {
                //REMOVE THE AXIS:
                //DELETE AXIS
                foreach (OxyPlot.Axes.Axis ax in PlotModel.Axes)
                {
                    if (ax.Key != null)
                    {
                        if (ax.Key.Equals(pl.Id.ToString()))
                        {
                            // The loop stops right after Remove, so the collection is not
                            // enumerated again after it changes.
                            PlotModel.Axes.Remove(ax);
                            break;
                        }
                    }

                }

                foreach (OxyPlot.Series.LineSeries lc in PlotModel.Series)
                {
                    if ((((int)lc.Tag)) == pl.Id)
                    {

                        // A null YAxisKey puts the series back on the default value axis.
                        lc.YAxisKey = null;
                        break;
                    }
                }

            }
        }

        //RESET ALL LINES:
        private void ResetAllLines(Pair<string, object> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                // Only the points are cleared; series, axes and _allReceivedLineValues stay, so a
                // later save still contains the cleared values.
                for (int i = 0; i < PlotModel.Series.Count; i++)
                {
                    var lc = PlotModel.Series[i] as OxyPlot.Series.LineSeries;
                    lc.Points.Clear();
                }
            }
        }

        //ADD LINE EVENT:
        private void AddLine(Pair<string, PlotLine> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                AddLineSerie(arg.Second);
            }
        }

        //REMOVE ALL LINES EVENT:
        private void RemoveAllLines(Pair<string, object> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                PlotModel.Series.Clear();

                // Axes from index 2 onward are per-line axes; removing index 2 repeatedly empties
                // them, for example 4 axes become 3 and then 2, leaving the date and value axes.
                while (PlotModel.Axes.Count > 2)
                {
                    PlotModel.Axes.RemoveAt(2);
                }
            }
        }

        //Get line id by its name.
        private int FindIdFromTitle(string title)
        {
            // Returns -1 when no title matches; with duplicate titles the first series wins.
            int id = -1;
            for (int i = 0; i < PlotModel.Series.Count; i++)
            {          //Foreach series
                if (title == PlotModel.Series[i].Title)
                {         //If there is a match
                    id = (int)PlotModel.Series[i].Tag;
                    break;
                }
            }
            return id;
        }

        //ADD VALUE TO LINE EVENT:
        private void AddValueToLine(Pair<string, LineValue> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                LineValue lineValue = arg.Second;
                // Recorded before the lookup, so values for lines not on the plot are still saved
                // by SaveRecordedData.
                _allReceivedLineValues.Add(lineValue);
                int lineId = FindIdFromTitle(lineValue.LineName);
                if (lineId != -1)
                {
                    // The value is passed on as object; AddLineSerieValue decides how to turn it
                    // into a point.
                    AddLineSerieValue(lineId, lineValue.Datetime, lineValue.Value);
                }
            }
        }

        //IS PAUSED LINE EVENT:
        private void IsPausedLine(Pair<string, bool> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                bool isPaused = arg.Second;
                // Only dynamicPlotUpdate and UpdateAxisPos read this flag.
                _isPaused = isPaused;
            }
        }

        //MAXDATACOUNT CHANGED EVENT:
        private void SetMaxDataCount(Pair<string, int> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                int newCount = arg.Second;
                // The event carries whole seconds, for example 30 becomes a 30-second window,
                // applied at the next UpdateAxisPos call.
                MaxCount = new TimeSpan(0, 0, 0, newCount);
                ForceUpdate = true;
            }
        }

        //SAVER RECORDED DATA EVENT:
        private void SaveRecordedData(Pair<string, string> arg)
        {
            // The outer catch covers only the snapshot and starting the thread; exceptions raised
            // inside the thread are not caught here.
            try
            {
                string regionId = arg.First;
                if (RegionId != null && regionId != null && regionId.Equals(RegionId))
                {
                    string type = arg.Second;
                    // The background thread works on a copy. AddValueToLine can keep appending to
                    // _allReceivedLineValues while the file is being written.
                    List<LineValue> tempLineValList = new List<LineValue>();
                    for (int i = 0; i < _allReceivedLineValues.Count; i++)
                    {
                        LineValue lv = _allReceivedLineValues[i];
                        // The snapshot is taken on the calling thread before the worker starts.
                        tempLineValList.Add(new LineValue(lv.LineName, lv.Value, lv.Datetime));
                    }

                    //First make a list with all the names:
                    List<string> names = new List<string>();
                    for (int i = 0; i < tempLineValList.Count; i++)
                    {
                        LineValue lv = tempLineValList[i];
                        if (!names.Contains(lv.LineName))
                        {
                            names.Add(lv.LineName);
                        }
                    }

                    // The worker captures type and tempLineValList; any type other than csv or png
                    // does nothing.
                    Thread t = new Thread(delegate()
                    {
                        switch (type)
                        {
                            case "csv":
                                //Give the first timestamp meaning the headers will be set.
                                ExcelFileWriter excelFileWriter = new ExcelFileWriter(tempLineValList.Count > 0);
                                for (int i = 0; i < tempLineValList.Count; i++)
                                {
                                    LineValue lv = tempLineValList[i];
                                    // Each value is written as its ToString text after filtering.
                                    excelFileWriter.AddText(lv.Datetime, lv.LineName, filterValueString(lv.Value.ToString()));
                                }
                                try
                                {
                                    // Only IO and access errors from saving are caught and shown
                                    // in a message box.
                                    excelFileWriter.SaveFileWithDlg();
                                }
                                catch (System.Exception ioexception) when (ioexception is System.IO.IOException || ioexception is System.UnauthorizedAccessException)
                                {
                                    WPFMessageBoxView.Show(ioexception.Message,
                                                     "IO Exception",
                                                     WPFMessageBoxButtons.Ok,
                                                     WPFMessageBoxImage.Error, null);
                                }
                                break;
                            case "png":
                                // The dialog is shown from this worker thread, which is why the
                                // thread is set to STA before it starts.
                                var dlg = new Microsoft.Win32.SaveFileDialog();
                                dlg.Title = "Save plot as .png";
                                dlg.DefaultExt = ".png";
                                dlg.Filter = "PNG File (.png)|*.png";
                                if (dlg.ShowDialog() == true)
                                {
                                    try
                                    {
                                        // The file is created only after the user confirms a name;
                                        // cancelling writes nothing.
                                        using (var stream = System.IO.File.Create(dlg.FileName))
                                        {
                                            // Rendering is marshalled to the application
                                            // dispatcher with Invoke, which blocks this thread
                                            // until the export ends, so the stream is still open
                                            // while the image is written.
                                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                            {
                                                // The legend is forced on for the image and restored
                                                // afterwards, since SetUpModel hides it on screen.
                                                bool wasLegendVisible = PlotModel.IsLegendVisible;
                                                PlotModel.IsLegendVisible = true;
                                                // Renders a 900 by 600 pixel image on a white
                                                // background at 96 dpi.
                                                OxyPlot.Wpf.PngExporter.Export(PlotModel, stream, 900, 600, OxyColor.FromRgb(255, 255, 255), 96);
                                                PlotModel.IsLegendVisible = wasLegendVisible;
                                            }));
                                        }
                                        
                                    }
                                    catch (System.Exception ioexception) when (ioexception is System.IO.IOException || ioexception is System.UnauthorizedAccessException)
                                    {
                                        WPFMessageBoxView.Show(ioexception.Message,
                                                              "IO Exception",
                                                              WPFMessageBoxButtons.Ok,
                                                              WPFMessageBoxImage.Error, null);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    });
                    // SaveFileDialog and the WPF exporter need an STA thread.
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                }
            }
            catch (System.Exception e)
            {
                WPFMessageBoxView.Show(e.Message, "Exception", WPFMessageBoxButtons.Ok,
                                                         WPFMessageBoxImage.Warning, null);
            }
        }

        //NaN values would break the parsing of the saved file, so invalid data is removed here:
        private string filterValueString(string valueString)
        {
            // Only the exact text "NaN NaN" is removed; a lone "NaN" stays as written.
            return valueString.Replace("NaN NaN","");
        }

        //REMOVE LINE EVENT:
        private void RemoveLine(Pair<string, string> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                int lineAxisId = -1;
                string name = arg.Second;
                int ind = -1;
                for (int i = 0; i < PlotModel.Series.Count; i++)
                {
                    if (PlotModel.Series[i].Title == name)
                    {
                        ind = i;
                        // The removed series' Tag is kept to find its axis by key.
                        lineAxisId = (int)PlotModel.Series[i].Tag;
                        break;
                    }
                }

                //ABORT:
                if (ind == -1)
                    return;

                PlotModel.Series.RemoveAt(ind);
                //Delete axis too
                OxyPlot.Axes.Axis axiToDelete = null;
                // This loop only remembers a match, keeping the last one, and the removal happens
                // after the loop ends.
                foreach (OxyPlot.Axes.Axis n in PlotModel.Axes)
                {
                    if (n.Key != null)
                    {
                        if (n.Key.Equals(lineAxisId.ToString()))
                        {
                            axiToDelete = n;
                        }
                    }
                }
                if (axiToDelete != null)
                {
                    PlotModel.Axes.Remove(axiToDelete);
                }

                // Recounts after removal, which also sets ForceUpdate.
                UpdateVisibilityCount();
            }
        }

        //IS LINE SHOWN EVENT:
        private void IsLineShown(Pair<string, int> arg)
        {
            string regionId = arg.First;
            if (RegionId != null && regionId != null && regionId.Equals(RegionId))
            {
                int id = arg.Second;
                foreach (LineSeries lc in PlotModel.Series)
                {
                    if ((((int)lc.Tag) == id))
                    {
                        // The event carries only an id, so each event flips the state and a second
                        // event for the same id restores it.
                        lc.IsVisible = !lc.IsVisible;
                        UpdateVisibilityCount();
                        break;
                    }
                }
            }
        }
        #endregion





        #region CHART_FUNCTIONS
        //COUNTS THE VISIBLE LINES:
        private void UpdateVisibilityCount()
        {
            // Counts from zero each time, so the result always matches the current series.
            VisibleLines = 0;
            foreach (LineSeries s in PlotModel.Series)
            {
                if (s.IsVisible)
                    VisibleLines++;
            }
            ForceUpdate = true;
        }

        public void dynamicPlotUpdate()
        {
            // Points to drop are collected per series and removed after the scan, so indexes do
            // not shift while scanning. Each scan looks at triples i, i+1, i+2, so a series with
            // fewer than three points is left untouched.
            List<DataPoint> pointList = new List<DataPoint>();

            foreach (LineSeries lc in PlotModel.Series)
            {
                for (int i = 0; i < lc.Points.Count - 2; i++)
                {
                    DataPoint firstDP = lc.Points[i];
                    DataPoint secondDP = lc.Points[i + 1];
                    DataPoint thirdDP = lc.Points[i + 2];

                    DateTime fPoint = DateTimeAxis.ToDateTime(firstDP.X);
                    if (!_isPaused)
                    {
                        // While running, the first point is dropped when it is older than the
                        // window and the next point is also left of the axis minimum. Example with
                        // a 20-second window at 12:00:30 and minimum 12:00:10: points at 12:00:05
                        // then 12:00:08 drop the first, but if the next point is at 12:00:12 the
                        // first stays, so the line still enters from the left edge.
                        if ((fPoint.Add(MaxCount) < DateTime.Now) && (secondDP.X < PlotModel.Axes[0].Minimum))
                        {
                            pointList.Add(firstDP);
                        }
                        else if (secondDP.Y == firstDP.Y && secondDP.Y == thirdDP.Y)
                        {
                            pointList.Add(secondDP);
                        }
                    }
                    else
                    { //Paused
                        // While paused, only points right of the axis maximum are checked, and the
                        // following point is dropped if it is older than now minus MaxCount.
                        if (firstDP.X > PlotModel.Axes[0].Maximum)
                        {
                            if (secondDP.X < DateTimeAxis.ToDouble(DateTime.Now.Add(-MaxCount)))
                                pointList.Add(secondDP);
                        }
                    }
                }
                for (int i = 0; i < pointList.Count; i++)
                {
                    lc.Points.Remove(pointList[i]);
                }
                pointList.Clear();

            }
        }

        public void UpdateAxisPos()
        {
            // While paused the axis range is left alone; zoom and pan are disabled on this axis in
            // SetUpModel.
            if (!_isPaused)
            {
                // For example a 20-second MaxCount at 12:00:30 shows 12:00:10 to 12:00:30, stored
                // as OxyPlot date doubles.
                PlotModel.Axes[0].Minimum = DateTimeAxis.ToDouble(DateTime.Now.Add(-MaxCount));
                PlotModel.Axes[0].Maximum = DateTimeAxis.ToDouble(DateTime.Now);
            }
        }

        private void AddLineSerieValue(int id, DateTime dateTime, object value)
        {
            double d = 0.0;
            OxyPlot.Series.LineSeries lc = null;
            // The series is matched by Tag; with no match the value is dropped.
            foreach (OxyPlot.Series.LineSeries series in PlotModel.Series)
            {
                if ((int)series.Tag == id)
                {
                    lc = series;
                    break;
                }
            }
            if (lc == null)
                return;

            DataPoint point;
            // A DataPoint keeps its own X and ignores dateTime. int, float and double values are
            // plotted at dateTime's position.
            if (value is DataPoint)
            {
                point = (DataPoint)value;
            }
            else
            {
                // int, float and double become the Y value; any other non-string type leaves d at
                // 0.0, so the point is plotted at zero.
                if (value is int)
                    d = (int)value;
                else if (value is float)
                    d = (float)value;
                else if (value is double)
                    d = (double)value;
                else if (value is string)
                {
                    return;
                } 
                // X comes from dateTime converted to the date axis scale.
                point = new DataPoint(DateTimeAxis.ToDouble(dateTime), d);
            }

            lc.Points.Add(point);
        }

        private void AddLineSerie(PlotLine plotLine)
        {
            int serieCount = PlotModel.Series.Count;

            // With ten series already present, the new line is ignored without notice.
            if (serieCount >= MaxLineCount)
            {
                return;
            }

            OxyPlot.Series.LineSeries lc = new OxyPlot.Series.LineSeries
            {
                StrokeThickness = 2,
                MarkerSize = 0,
                Color = plotLine.Color,
                MarkerStroke = plotLine.Color,
                MarkerType = MarkerType.Circle,
                CanTrackerInterpolatePoints = false,
                Title = plotLine.Label,
                Tag = plotLine.Id,
                YAxisKey = plotLine.HasAxis ? plotLine.Id.ToString() : null
            };

            PlotModel.Series.Add(lc);
            if (plotLine.HasAxis)
            {
                // Runs after the series is added, because ManageExtraAxis looks the series up by
                // Tag to colour the axis.
                ManageExtraAxis(plotLine);
            }
            // Recounts visible lines and sets ForceUpdate.
            UpdateVisibilityCount();
        }

        private void SetUpModel()
        {
            // The legend sits outside at the top right and is hidden on screen; the png export
            // shows it only while rendering.
            PlotModel.Legends.Add(new Legend { LegendOrientation = LegendOrientation.Vertical, LegendPlacement = LegendPlacement.Outside, LegendPosition = LegendPosition.RightTop });
            PlotModel.IsLegendVisible = false;

            DateTimeAxis dateAxis = new DateTimeAxis
            {
                Position = AxisPosition.Bottom,
                Title = LorvoRix_Resources.Plot_AxisTitle_Date,
                StringFormat = "HH:mm:ss",
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineStyle = LineStyle.Solid,
                IntervalLength = 60,
                IsZoomEnabled = false,
                IsPanEnabled = false,
                Minimum = DateTimeAxis.ToDouble(DateTime.Now.Add(-MaxCount)),
                Maximum = DateTimeAxis.ToDouble(DateTime.Now)
            };

            // Added first so it is Axes[0], the index used for the time window.
            PlotModel.Axes.Add(dateAxis);

            LinearAxis valueAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                MajorGridlineStyle = LineStyle.Solid,
                MinorGridlineStyle = LineStyle.Solid,
                Title = LorvoRix_Resources.Plot_AxisTitle_Value,
                IsZoomEnabled = false,
                IsPanEnabled = false,
                MinimumRange = 1
            };

            // Added second so it is Axes[1]; RemoveAllLines keeps the first two axes.
            PlotModel.Axes.Add(valueAxis);
        }

        #endregion

    }
}
