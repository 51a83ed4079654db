/*
 * Keeps the list of symbols drawn in one plot window and drives the chart views only through
 * event-aggregator events, each tagged with ContainingRegionContext. Handlers that take a region
 * string act only when it equals this instance's region, so several plot windows can share the
 * same events. UsedValuesChanged matches an incoming symbol list against the current lines by
 * Name. It gives new lines an id and a palette colour, publishes add and remove events, then
 * replaces PlotSymbolList. UpdateValues may first read each symbol over an open channel, then
 * publishes one value or an undefined point per line. Subscribe runs in the constructor, so region
 * events are ignored until ContainingRegionContext is set.
 */
using System;
using OxyPlot;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Windows;
using Microsoft.Practices.Prism;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Plotter.Events;
using LorvoRix.Modules.Plotter.Views;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.PlotSymbols;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Practices.Unity.Utility;
using LorvoRix.Modules.WPFMessageBox;

namespace LorvoRix.Modules.Plotter.ViewModels
{
    public class PlotWindowViewModel : ViewModelBase, IPlotWindowViewModel
    {
        /// <summary>
        /// Equals the number of entries in the _lineColors palette below.
        /// </summary>
        private const int MaxLineCount = 10;
        /// <summary>
        /// Changed either through the MaxDataCount setter, which republishes, or by
        /// MaxDataCountChanged, which only raises PropertyChanged.
        /// </summary>
        private int _MaxDataCount = 20;
        /// <summary>
        /// A new window starts paused; PauseGraph flips this and tells the other views of the same
        /// region.
        /// </summary>
        private bool _isPaused = true;

        private IEventAggregator _eventAggregator;
        private ICommunicationService _communicationService;
        private Device _device;
        private bool _isOnline;
        private bool _isViewSpecificPlotChosen;
        private bool _isTrendDataReadActive;
        /// <summary>
        /// Set at the end of every UpdateValues to the inverse of _isTrendDataReadActive, so
        /// undefined points are sent for one cycle only after reading stops.
        /// </summary>
        private bool _hasStoredInactiveSymbol;
        private SystemModeState _systemMode;
        private Boolean _a2lfileLoaded;
        /// <summary>
        /// Static, so ids are unique across all plot windows in the process, while each window has
        /// its own colour palette.
        /// </summary>
        private static int _lineId;




        public DelegateCommand SetCalValuesCommand { get; private set; } = null;
        public DelegateCommand<String> SaveRecordCommand { get; private set; } = null;
        public DelegateCommand PauseGraphCommand { get; private set; } = null;
        public DelegateCommand ResetCommand { get; private set; } = null;
        public DelegateCommand<PlotLineInfo> IsLineShownCommand { get; private set; } = null;
        private String _ContainingRegionContext;
        public String ContainingRegionContext
        {
            get { return _ContainingRegionContext; }
            set
            {
                _ContainingRegionContext = value;
                OnPropertyChanged("ContainingRegionContext");
            }

        }

        public bool IsPaused
        {
            get { return _isPaused; }
            set
            {
                _isPaused = value;
                OnPropertyChanged("IsPaused");
            }
        }

        public int MaxDataCount
        {
            get { return _MaxDataCount; }
            set
            {
                if (_MaxDataCount != value)
                {
                    _MaxDataCount = value;
                    OnPropertyChanged("MaxDataCount");
                    // This instance is subscribed to the same event, but its handler writes the
                    // field directly, so the publish does not loop back into this setter.
                    _eventAggregator.GetEvent<MaxDataCountChangedEvent>().Publish(new Pair<string, int>(ContainingRegionContext, MaxDataCount));
                }

            }

        }

        /// <summary>
        /// One palette slot; AttachedId holds the line id using the colour, and -1 marks the slot
        /// as free.
        /// </summary>
        private class LineColors
        {
            public int AttachedId { get; set; }
            public System.Windows.Media.Color LineColor { get; set; }
        }
        /// <summary>
        /// Ten colours per window: once all slots are taken, getLineColor returns Black for further
        /// lines and records nothing.
        /// </summary>
        LineColors[] _lineColors = new LineColors[]
        {
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkRed},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkCyan},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkOliveGreen},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkMagenta},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkSlateGray},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkSlateBlue},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkOrchid},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkBlue},
            new LineColors() { AttachedId= -1, LineColor = Colors.DeepPink},
            new LineColors() { AttachedId= -1, LineColor = Colors.DarkGoldenrod}
        };


        /// <summary>
        /// In the constructor some commands are initialized and the Event handler are set.
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="communicationService"></param>
        public PlotWindowViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            SetCalValuesCommand = new DelegateCommand(SetCalValues);
            SaveRecordCommand = new DelegateCommand<String>(SaveRecord);
            PauseGraphCommand = new DelegateCommand(PauseGraph);
            ResetCommand = new DelegateCommand(Reset);
            IsLineShownCommand = new DelegateCommand<PlotLineInfo>(IsLineShown);

            PlotSymbolList = new ObservableCollection<PlotLineInfo>();
          
            // Handlers are attached before any region is assigned; each region-scoped handler
            // checks for a null ContainingRegionContext and does nothing until it is set.
            Subscribe();
            // No direct channel reads happen in UpdateValues until an IsTrendViewAutoUpdating
            // event for this region sets this to true.
            IsStandAlone = false;
            _isTrendDataReadActive = true;
            // Starting true means no undefined points are published while reading is inactive from
            // the first cycle.
            _hasStoredInactiveSymbol = true;
            _systemMode = default(SystemModeState);
        }

        /// <summary>
        /// setting the event handler
        /// </summary>
        public void Subscribe()
        {
            //eventhandler for all used plot values in the graph
            _eventAggregator.GetEvent<SelectedValuesChanged>().Subscribe(UsedValuesChanged);

            //select and set the new device
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceSelected);
            // This event and node selection share one handler, and neither is filtered by region.
            _eventAggregator.GetEvent<DeviceUsedInPlotChangedEvent>().Subscribe(DeviceSelected);
            //removing all lines in the graph if the device is changing
            _eventAggregator.GetEvent<RemoveAllPlotLinesEvent>().Subscribe(RemoveAllLines);
            //setting default lineInfos if the new plot is loaded
            _eventAggregator.GetEvent<PlotValueSelectedLoadedEvent>().Subscribe(PlotSelecterLoaded);

            //toggle between reading values from device (online) or from recorded 
            _eventAggregator.GetEvent<OnlineEvent>().Subscribe(IsOnline);
            // Both events carry a bool and share one handler, which simply stores it.
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(IsOnline);

            //controling reading of active plot values
            _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Subscribe(IsViewSpecificPlotChosen);

            //Indicating if informationsource must be read - normally through ActivePlotView
            _eventAggregator.GetEvent<TrendDataReadActive>().Subscribe(IsTrendDataReadActive);
            _eventAggregator.GetEvent<IsTrendViewAutoUpdating>().Subscribe(IsTrendViewAutoUpdating);
            // eventhandling from the controllogic module
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            _eventAggregator.GetEvent<SystemModeChangedEvent>().Subscribe(SystemModeChanged);

            //setting maxdatacound if changed in other modules
            _eventAggregator.GetEvent<MaxDataCountChangedEvent>().Subscribe(MaxDataCountChanged);
            // PauseGraph publishes this event, so this instance also receives its own toggle and
            // writes the same IsPaused value again.
            _eventAggregator.GetEvent<IsPausedLineEvent>().Subscribe(LinePauseChanged);
            //To get information about loaded a2l file in OneXplorer
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
        }

        /// <summary>
        /// Assign loaded a2lfileInformation
        /// </summary>
        /// <param name="obj"></param>
        public void A2LFileLoaded(bool obj)
        {
            _a2lfileLoaded = obj;
        }

        /// <summary>
        /// Modify IsPaused Property of viewmodel for DynamicMapLabel and StaticMapLabel If IsPausedLine is Paused
        /// </summary>
        /// <param name="arg"></param>
        private void LinePauseChanged(Pair<string, bool> arg)
        {
            String regionId = arg.First;
            // The region-filter pattern used by every region-scoped handler: a null region on
            // either side, or another window's region, is ignored.
            if (ContainingRegionContext != null && regionId != null && regionId.Equals(ContainingRegionContext))
            {
                IsPaused = arg.Second;
            }
        }

        /// <summary>
        /// Set current system mode
        /// </summary>
        /// <param name="systemMode"></param>
        private void SystemModeChanged(SystemModeState systemMode)
        {
            _systemMode = systemMode;
            CheckSystemMode();
        }

        /// <summary>
        /// Set visibilty of Plot Linesymbols depending on system mode
        /// </summary>
        private void CheckSystemMode()
        {
            foreach (PlotLineInfo psi in PlotSymbolList)
            {
                // Visibility is recomputed from scratch here, so any other change to IsVisible
                // lasts only until the next call; UpdateValues calls this every cycle.
                if (_systemMode != SystemModeState.ENGINE_RUN && psi.PlotSymbol.SystemModeDependant)
                {
                    psi.PlotSymbol.IsVisible = false;
                }
                else
                {
                    psi.PlotSymbol.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Set symbols to plot depending on authorization mode
        /// </summary>
        /// <param name="authLevel"></param>
        private void AuthorizationChanged(AuthorizationLevel authLevel)
        {
            // Authorization only ever removes lines. For example, with three lines needing levels
            // 0, 1 and 2 and authLevel 1, two symbols are kept; the counts differ, so the level-2
            // line is dropped. Raising the level later does not bring it back.
            if (PlotSymbolList.Count > 0)
            {
                List<PlotSymbol> symbolsToPlot = new List<PlotSymbol>();
                foreach (var plotLine in PlotSymbolList)
                {
                    if (plotLine.PlotSymbol.AuthorizationLevelRequired <= authLevel)
                    {
                        symbolsToPlot.Add(plotLine.PlotSymbol);
                    }
                }

                if (symbolsToPlot.Count != PlotSymbolList.Count)
                {
                    // Sends the filtered list through the normal reconciliation under this
                    // window's own region, so it passes the region check and releases colours
                    // there.
                    UsedValuesChanged(new Pair<string, List<PlotSymbol>>(ContainingRegionContext, symbolsToPlot));
                }
            }
        }

        /// <summary>
        /// will be called if a TrendView Autoouptates
        /// </summary>
        private void IsTrendViewAutoUpdating(Pair<string, bool> arg)
        {
            String leadView = arg.First;
            if (ContainingRegionContext != null && leadView != null && leadView.Equals(ContainingRegionContext))
            {
                // Controls whether UpdateValues reads symbols over the communication channels
                // itself.
                IsStandAlone = arg.Second;
            }
        }

        /// <summary>
        /// Setting Plot if View is specific
        /// </summary>
        /// <param name="isViewSpecificPlotChosen"></param>
        private void IsViewSpecificPlotChosen(bool isViewSpecificPlotChosen)
        {
            _isViewSpecificPlotChosen = isViewSpecificPlotChosen;
        }

        /// <summary>
        /// Plot Symbols is done by TelegramViewController if TdrDataIsActive False
        /// </summary>
        /// <param name="arg"></param>
        private void IsTrendDataReadActive(Pair<String, bool> arg)
        {
            String regionId = arg.First;
            if (ContainingRegionContext != null && regionId != null && regionId.Equals(ContainingRegionContext))
            {
                // While false, UpdateValues publishes undefined points instead of symbol values,
                // and only on the first inactive cycle.
                _isTrendDataReadActive = arg.Second;
            }
        }

        /// <summary>
        /// Current Device of Viewmodel
        /// </summary>
        public Device ActualDevice
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
            }
        }
        private bool _IsStandAlone;
        public Boolean IsStandAlone
        {
            get
            {
                return _IsStandAlone;
            }
            set
            {
                _IsStandAlone = value;
                OnPropertyChanged("IsStandAlone");
            }
        }
        /// <summary>
        /// Online value from DeviceNavigation.
        /// </summary>
        /// <param name="isOnline"></param>
        void IsOnline(bool isOnline)
        {
            _isOnline = isOnline;
        }

        /// <summary>
        /// setting the MaxDataCount
        /// </summary>
        private void MaxDataCountChanged(Pair<string, int> arg)
        {
            String regionId = arg.First;
            if (ContainingRegionContext != null && regionId != null && regionId.Equals(ContainingRegionContext))
            {
                // The field is written without the property setter so this handler does not
                // republish MaxDataCountChangedEvent.
                _MaxDataCount = arg.Second;
                OnPropertyChanged("MaxDataCount");
            }
        }

        /// <summary>
        /// will be called as soon as the viewmodel of the PlotView is initialized. (PlotLineInfos are new set and done)
        /// sets the equal selected values.
        /// </summary>
        private void PlotSelecterLoaded(Pair<string, bool> arg)
        {
            String regionId = arg.First;
            if (ContainingRegionContext != null && regionId != null && regionId.Equals(ContainingRegionContext))
            {
                Boolean useSelectorView = arg.Second;
                List<PlotSymbol> plotSymbols = new List<PlotSymbol>();
                foreach (PlotLineInfo plotLineInfo in PlotSymbolList)
                {
                    plotSymbols.Add(plotLineInfo.PlotSymbol);
                }
                // Echoes back the current symbols and device so the newly loaded selector shows
                // what is already plotted.
                _eventAggregator.GetEvent<LoadPrevUsedSelectedValues>().Publish(new Pair<string, List<PlotSymbol>>(ContainingRegionContext, plotSymbols));
                //Needed For Visible Plotting
                _eventAggregator.GetEvent<LoadDeviceUsedInPlotEvent>().Publish(new Pair<string, Device>(ContainingRegionContext, _device));
            }
        }

        /// <summary>
        /// Called if AddValues to Plot
        /// </summary>
        /// <param name="arg"></param>
        private void UsedValuesChanged(Pair<string, List<PlotSymbol>> arg)
        {
            // Lines are matched by PlotSymbol.Name. A matched line keeps its Id, colour and label
            // but takes the incoming PlotSymbol object.
            String regionId = arg.First;
            if (ContainingRegionContext != null && regionId != null && regionId.Equals(ContainingRegionContext))
            {
                // Built separately from PlotSymbolList, so removed lines can still be found in the
                // old list during the second pass.
                ObservableCollection<PlotLineInfo> psl = new ObservableCollection<PlotLineInfo>();
                List<PlotSymbol> ps = arg.Second;

                foreach (PlotSymbol plotSymbol in ps)
                {
                    Boolean found = false;
                    foreach (var plotLine in PlotSymbolList)
                    {
                        if (plotSymbol.Name.Equals(plotLine.PlotSymbol.Name))
                        {
                            plotLine.PlotSymbol = plotSymbol;
                            psl.Add(plotLine);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // The new line info is given a reference to this view model.
                        PlotLineInfo newLineInfo = new PlotLineInfo(this);

                        newLineInfo.Id = getNewLineId();
                        newLineInfo.PlotSymbol = plotSymbol;
                        newLineInfo.Color = getLineColor(newLineInfo.Id);
                        newLineInfo.Visible = true;
                        // Title is shown in the list when present, but the chart line itself is
                        // registered under Name in AddLine.
                        newLineInfo.Label = (plotSymbol.Title != null ? plotSymbol.Title : plotSymbol.Name);
                        newLineInfo.Axis = false;
                        psl.Add(newLineInfo);
                        AddLine(newLineInfo);
                    }
                }

                // Second pass: lines whose names are missing from the new list release their
                // colour and are removed from the chart by Name, the title AddLine gave them.
                foreach (var plotLine in PlotSymbolList)
                {
                    Boolean found = false;
                    foreach (PlotSymbol plotSymbol in ps)
                    {
                        if (plotLine.PlotSymbol.Name.Equals(plotSymbol.Name))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found) // deleted
                    {
                        // free color and remove from graph
                        freeLineColor(plotLine.Id);
                        RemoveLine(plotLine.PlotSymbol.Name);
                    }
                }
                // Replacing the collection, rather than editing it, raises PropertyChanged for the
                // whole list; visibility is then applied to the new set.
                PlotSymbolList = psl;
                CheckSystemMode();
            }
        }

        private int getNewLineId()
        {
            // Pre-increment makes the first id 1, so an id can never equal the -1 free marker.
            return ++_lineId;
        }

        private System.Windows.Media.Color getLineColor(int id)
        {
            System.Windows.Media.Color lc = Colors.Black;

            Boolean found = false;
            foreach (LineColors c in _lineColors)
            {
                if (c.AttachedId == id)
                {
                    lc = c.LineColor;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                foreach (LineColors c in _lineColors)
                {
                    if (c.AttachedId == -1)
                    {
                        c.AttachedId = id;
                        lc = c.LineColor;
                        break;
                    }
                }
            }
            return lc;
        }

        /// <summary>
        /// Releases the first slot holding this id; an id that got Black because the palette was
        /// full matches no slot, and the call does nothing.
        /// </summary>
        private void freeLineColor(int id)
        {
            foreach (LineColors c in _lineColors)
            {
                if (c.AttachedId == id)
                {
                    c.AttachedId = -1;
                    return;
                }
            }
        }

        /// <summary>
        /// Called if new device is chosen.
        /// </summary>
        private void DeviceSelected(Device dev)
        {
            // Reselecting the current device keeps the existing lines untouched.
            if (_device == dev)
            {
                return;
            }

            _device = null; //Device should be defined anew. If subsription is done first this 
            //Causes launch of two SelectedValueSelectViews

            if (_device != dev)//null means: the same device was choosen again. (Because else the viewmodel would have been changed as well)
            {
                // This branch runs only for a non-null new device; passing null just clears
                // _device and leaves the lines in place.
                _device = dev;
                PlotSymbolList = new ObservableCollection<PlotLineInfo>();
                // This instance also receives the event and clears PlotSymbolList, which is
                // already the empty collection created just above.
                _eventAggregator.GetEvent<RemoveAllPlotLinesEvent>().Publish(new Pair<string, object>(ContainingRegionContext, null));//remove all Lines from graph
            }
        }

        /// <summary>
        /// for each plotsymbol the value is calculated
        /// </summary>
        public void UpdateValues()
        {
            CheckSystemMode();
            // Indexed by each symbol's ChannelID, so the list position must match the channel id.
            List<ICommunicationChannel> channelsAsArray = _communicationService.GetOpenChannels();

            foreach (PlotLineInfo pli in PlotSymbolList)
            {

                // Direct reads happen only when the window updates itself, a device is set and the
                // service reports online.
                if (IsStandAlone && _device != null && _communicationService.GetIsOnline())
                {
                    try
                    {
                        if (channelsAsArray[pli.PlotSymbol.Symbol.ChannelID].Protocol is CanCcpProtocol)
                        {
                            // CAN CCP channels are read only once an A2L file has been loaded and
                            // the channel is connected; other protocols are read unconditionally.
                            if (_a2lfileLoaded && channelsAsArray[pli.PlotSymbol.Symbol.ChannelID].IsConnected)
                            {
                                // Read gets the symbol itself; the value plotted below is taken
                                // from GetValue on the same symbol.
                                channelsAsArray[pli.PlotSymbol.Symbol.ChannelID].Read(pli.PlotSymbol.Symbol);
                            }
                        }
                        else
                        {
                            channelsAsArray[pli.PlotSymbol.Symbol.ChannelID].Read(pli.PlotSymbol.Symbol);

                        }
                    }
                    catch (CommunicationException)
                    {

                    }
                    catch (Exception)
                    {

                    }
                }

                // Example: reading active, so points are sent and the flag ends false; reading
                // turns inactive, and since the flag is still false undefined points are sent
                // once; the flag then becomes true and later inactive cycles send nothing.
                if (_isTrendDataReadActive || !_hasStoredInactiveSymbol)
                {
                    LineValue lv = null;
                    if (_isTrendDataReadActive && pli.PlotSymbol.IsVisible)
                    {

                        // The value string is parsed as a float with the current culture; if
                        // parsing fails, no point is sent for this line in this cycle.
                        if (float.TryParse(pli.PlotSymbol.GetValue(), out float scalingProcessed))
                        {
                            lv = new LineValue(pli.PlotSymbol.Symbol.Title, scalingProcessed, DateTime.Now);
                        }

                    }
                    else
                    {

                        // Hidden symbols, and all lines in the first inactive cycle, get
                        // DataPoint.Undefined, which leaves a gap in the line.
                        lv = new LineValue(pli.PlotSymbol.Symbol.Title, DataPoint.Undefined, DateTime.Now);

                    }
                    if (lv != null)
                    {
                        _eventAggregator.GetEvent<AddValueToPlotLineEvent>().Publish(new Pair<string, LineValue>(ContainingRegionContext, lv));
                    }
                }

            }

            _hasStoredInactiveSymbol = !_isTrendDataReadActive;
        }

        /// <summary>
        /// Calibration Read Thread
        /// </summary>
        private void SetCalValues()
        {
            // The selector window runs on its own thread with its own dispatcher, so each
            // invocation opens an independent window.
            Thread newWindowThread = new Thread(() =>
            {
                // Gives the new thread a synchronization context bound to its own dispatcher, so
                // work posted from it stays on this thread.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(System.Windows.Threading.Dispatcher.CurrentDispatcher));

                Window plotCalSetter = new Window();
                plotCalSetter.Title = "Set Plot Values";
                plotCalSetter.Content = new PlotValuesSelecterView(ContainingRegionContext);
                plotCalSetter.SizeToContent = SizeToContent.Width;
                plotCalSetter.ResizeMode = ResizeMode.CanResizeWithGrip;
                plotCalSetter.Height = 400;

                plotCalSetter.Closed += (s, e) =>
                {
                    // Queues shutdown of this thread's dispatcher; Dispatcher.Run below then
                    // processes it and returns, letting the thread end.
                    plotCalSetter.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
                };

                plotCalSetter.ShowDialog();

                System.Windows.Threading.Dispatcher.Run();

            });
            // WPF windows require a single-threaded apartment, so this must be set before Start.
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.Start();
        }

        /// <summary>
        /// Resets all lineinfo, but let the plotsymbols
        /// </summary>
        private void Reset()
        {
            // Only the chart views are told to reset; PlotSymbolList and the colour assignments
            // stay as they are.
            _eventAggregator.GetEvent<ResetAllLinesEvent>().Publish(new Pair<string, object>(ContainingRegionContext, null));

        }

        /// <summary>
        /// Removals all Lines from Dynamicplot and staticplot
        /// </summary>
        /// <param name="arg"></param>
        private void RemoveAllLines(Pair<string, object> arg)
        {
            String regionId = arg.First;
            if (ContainingRegionContext != null && regionId != null && regionId.Equals(ContainingRegionContext))
            {
                // Cleared in place, which raises CollectionChanged, while DeviceSelected and
                // UsedValuesChanged replace the collection instead.
                PlotSymbolList.Clear();
            }
        }

        /// <summary>
        /// is called by service and if the cyclic timer overdue
        /// </summary>
        public void dynamicUpdate()
        {
            UpdateValues();
        }

        /// <summary>
        /// Record Data in StaticMapView
        /// </summary>
        private void SaveRecord(String type)
        {
            _eventAggregator.GetEvent<SaveRecordedDataEvent>().Publish(new Pair<string, string>(ContainingRegionContext, type));
        }

        /// <summary>
        /// IsPaused Property gives information to DynamicMapLabel and StaticMapLabel if Pause Button was clicked
        /// </summary>
        private void PauseGraph()
        {
            // The new state is published so the other views of this region, such as the map
            // labels, follow the toggle.
            IsPaused = !IsPaused;
            _eventAggregator.GetEvent<IsPausedLineEvent>().Publish(new Pair<string, bool>(ContainingRegionContext, IsPaused));
        }

        private void AddLine(PlotLineInfo newLineInfo)
        {
            // The chart line is keyed by Name and Id; the WPF colour is converted by RGB only, so
            // its alpha channel is dropped.
            _eventAggregator.GetEvent<AddPlotLineEvent>().Publish(new Pair<string, PlotLine>(ContainingRegionContext,
                new PlotLine() { Id = newLineInfo.Id, Label = newLineInfo.PlotSymbol.Name, Unit = newLineInfo.PlotSymbol.DisplayUnit, HasAxis = newLineInfo.Axis, Color = OxyColor.FromRgb(newLineInfo.Color.R, newLineInfo.Color.G, newLineInfo.Color.B) }));
            //Add initial value to the newly added graph line (to indicate (green linked) that the graph is in operation
            if (_isTrendDataReadActive && newLineInfo.PlotSymbol.IsVisible)
            {
                _eventAggregator.GetEvent<AddValueToPlotLineEvent>().Publish(new Pair<string, LineValue>(ContainingRegionContext, new LineValue(newLineInfo.PlotSymbol.Name, newLineInfo.PlotSymbol.GetValue(), DateTime.Now)));
            }
            else
            {
                _eventAggregator.GetEvent<AddValueToPlotLineEvent>().Publish(new Pair<string, LineValue>(ContainingRegionContext, new LineValue(newLineInfo.PlotSymbol.Name, DataPoint.Undefined, DateTime.Now)));

            }
        }

        private void RemoveLine(String name)
        {
            _eventAggregator.GetEvent<RemovePlotLineEvent>().Publish(new Pair<string, String>(ContainingRegionContext, name));
        }

        private void IsLineShown(PlotLineInfo pli)
        {
            // The event carries only the line id, so receivers must toggle on their own; the local
            // Visible flag is flipped after publishing.
            _eventAggregator.GetEvent<IsLineShownEvent>().Publish(new Pair<string, int>(ContainingRegionContext, pli.Id));
            pli.Visible = !pli.Visible;

        }

        /// <summary>
        /// Replaced as a whole by UsedValuesChanged and DeviceSelected, which raises
        /// PropertyChanged. RemoveAllLines clears it in place instead.
        /// </summary>
        public ObservableCollection<PlotLineInfo> PlotSymbolList {
            get { return _PlotSymbolList; }
            set { _PlotSymbolList = value; OnPropertyChanged("PlotSymbolList"); }
        }
        ObservableCollection<PlotLineInfo> _PlotSymbolList;

        internal void PublishActiveLineAxisChanged(int Id, Boolean hasAxis, String unit)
        {
            // Only Id, Unit and HasAxis are filled; receivers find the existing line by Id.
            PlotLine line = new PlotLine();
            line.Id = Id;
            line.Unit = unit;
            line.HasAxis = hasAxis;
            _eventAggregator.GetEvent<ActiveLineAxisEvent>().Publish(new Pair<string, PlotLine>(ContainingRegionContext, line));
        }

    }


}
