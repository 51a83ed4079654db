/*
 * A WPF view model that edits the spark bitstream of a stand-alone DranoTix device. It subscribes
 * to device-selection, items-uploaded and A2L-loaded events, then loads the device's bitstream
 * list, configuration symbols, output channels and per-cylinder TDC values. The selected
 * BitstreamItem's Patterns (offset/duration pairs) are drawn as a chain of chart PulseItems linked
 * through PreviousPulse/NextPulse, with each pulse's Tag pointing at its pattern entry. Chart
 * clicks add or remove pulses, keeping the links, the relative offsets and Patterns in step.
 * WriteBitStream rebuilds Patterns from the pulses and sends the item over the device's channel.
 * Node selection loads data only after an A2L-loaded event carrying true has arrived.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using LorvoRix.ChartControls;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Validation;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup
{
    public class BitstreamViewModel : ViewModelBase, IBitstreamViewModel
    {
        #region Private Members

        /// <summary>
        /// Bitstream items offered for selection, taken from the selected device's bitstream list
        /// when a device node is selected.
        /// </summary>
        private List<BitstreamItem> _availableBitstreamItems;

        private ICommunicationService _communicationService;
        private ObservableCollection<OutputViewModel> _outputViewModels;
        /// <summary>
        /// Used to subscribe in the constructor and to publish communication exceptions from
        /// WriteBitStream.
        /// </summary>
        public IEventAggregator _eventAggregator;
        /// <summary>
        /// Chart pulses for the selected bitstream item. New pulses are appended in any order, so
        /// time order comes from the sorted view and the PreviousPulse/NextPulse links, not from
        /// this collection.
        /// </summary>
        private ObservableCollection<PulseItem> _pulseItems;
        private CollectionViewSource _pulseItemsViewSource;
        private DranoTixStandAloneDevice _selectedDevice;
        private BitstreamItem _selectedBitstreamItem;

        private int _selectedBitstreamIndex;
        private Symbol<double> _postDelay;
        private Symbol<double> _prePosition;

        private Symbol<int> _ControlMode100Energy1;
        private Symbol<int> _ControlMode100Energy2;

        /// <summary>
        /// Backing field for ObnetecVisible. UpdateOutput sets it to true when any output has
        /// Cummin set.
        /// </summary>
        private bool _ObnetecVisible;

        private IntValidator _numberOfCylindersValidator;
        /// <summary>
        /// Gate for DeviceNodeSelected. A2LFileLoaded only stores true, so once set it stays set.
        /// </summary>
        private bool _a2lFileLoaded = false;

        #endregion

        #region TDC
        /// <summary>
        /// One TDC row per cylinder, rebuilt by readCylinderTdcItems.
        /// </summary>
        private ObservableCollection<CylinderTdcItem> _items;
        private CollectionViewSource _itemsViewSource;
        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
        private string _sparkAdvance = "TBI";

        #region Constructor

        public BitstreamViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;

            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);

            _communicationService = communicationService;

            _pulseItems = new ObservableCollection<PulseItem>();
            _outputViewModels = new ObservableCollection<OutputViewModel>();

            _pulseItemsViewSource = new CollectionViewSource();
            // Sorting by XRising keeps the view in time order even though AddPulseAtPosition
            // appends new pulses at the end of _pulseItems.
            _pulseItemsViewSource.SortDescriptions.Add(new SortDescription("XRising", ListSortDirection.Ascending));
            _pulseItemsViewSource.Source = _pulseItems;

            OutputSelectedCommand = new DelegateCommand<object>(OutputSelected);
            OutputUnselectedCommand = new DelegateCommand<object>(OutputUnselected);

            WriteBitStreamCommand = new DelegateCommand<object>(WriteBitStream);
            BitstreamSelectedCommand = new DelegateCommand<BitstreamItem>(BitstreamSelected);
            _items = new ObservableCollection<CylinderTdcItem>();
            _itemsViewSource = new CollectionViewSource();
            _itemsViewSource.Source = _items;
        }

        /// <summary>
        /// A false argument is ignored, so a later event cannot switch the gate off again.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
                _a2lFileLoaded = a2lFileLoaded;
        }

        #endregion
        public String  SparkAdvance
        {
            get { return _sparkAdvance; }
            set
            {
                _sparkAdvance = value;
                OnPropertyChanged("SparkAdvance");
            }
        }

        public List<BitstreamItem> AvailableBitstreamItems
        {
            get
            {
                
                return _availableBitstreamItems;
            }
            set
            {
                _availableBitstreamItems = value;
                OnPropertyChanged("AvailableBitstreamItems");
            }
        }

        /// <summary>
        /// Left edge of the free gap in AddPulseAtPosition when the new pulse has no pulse before
        /// it.
        /// </summary>
        public Symbol<double> PrePosition
        {
            get
            {
                return _prePosition;
            }
            set
            {
                _prePosition = value;
                OnPropertyChanged("PrePosition");
            }
        }

        public Symbol<double> PostDelay
        {
            get
            {
                return _postDelay;
            }
            set
            {
                _postDelay = value;
                OnPropertyChanged("PostDelay");
            }
        }

        public Symbol<int> ControlMode100Energy1
        {
            get
            {
                return _ControlMode100Energy1;
            }
            set
            {
                _ControlMode100Energy1 = value;
                OnPropertyChanged("ControlMode100Energy1");

            }
        }

        public Symbol<int> ControlMode100Energy2
        {
            get
            {
                return _ControlMode100Energy2;
            }
            set
            {
                _ControlMode100Energy2 = value;
                OnPropertyChanged("ControlMode100Energy2");
            }
        }

        public Boolean ObnetecVisible
        {
            get { return _ObnetecVisible; }
            set
            {
                _ObnetecVisible = value;
                OnPropertyChanged("ObnetecVisible");
            }
        }
        public int SelectedBitstreamIndex
        {
            get
            {
                return _selectedBitstreamIndex;
            }
            set
            {
                _selectedBitstreamIndex = value;
                OnPropertyChanged("SelectedBitstreamIndex");
            }

        }

        public DelegateCommand<object> WriteBitStreamCommand { get; private set; }
        public DelegateCommand<BitstreamItem> BitstreamSelectedCommand { get; private set; }
        public DelegateCommand<object> OutputSelectedCommand { get; private set; }
        public DelegateCommand<object> OutputUnselectedCommand { get; private set; }

        public ObservableCollection<OutputViewModel> OutputViewModels
        {
            get { return _outputViewModels; }
            set { _outputViewModels = value; }
        }

        public ObservableCollection<PulseItem> PulseItems
        {
            get { return _pulseItems; }
            set
            {
                _pulseItems = value;
                OnPropertyChanged("PulseItems");
            }
        }

        public CollectionViewSource PulseItemsViewSource
        {
            get { return _pulseItemsViewSource; }
            set
            {
                _pulseItemsViewSource = value;
                OnPropertyChanged("PulseItemsViewSource");
            }
        }

        #region TDC
        public ObservableCollection<CylinderTdcItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged("Items");
            }
        }

        public CollectionViewSource ItemsViewSource
        {
            get { return _itemsViewSource; }
            set
            {
                _itemsViewSource = value;
                OnPropertyChanged("ItemsViewSource");
            }
        }
        #endregion

        public DranoTixStandAloneDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");

            }
        }

        /// <summary>
        /// Redraws the chart from the new item before notifying, then points every existing output
        /// view model's EditBitstream at it. This replaces the per-channel items that UpdateOutput
        /// assigned.
        /// </summary>
        public BitstreamItem SelectedBitstreamItem
        {
            get { return _selectedBitstreamItem; }
            set
            {
                _selectedBitstreamItem = value;
                ShowBitStream();
                foreach (OutputViewModel outputViewModel in OutputViewModels)
                {
                    outputViewModel.EditBitstream = SelectedBitstreamItem;
                }
                OnPropertyChanged("SelectedBitstreamItem");
            }
        }

        #region TDC
        /// <summary>
        /// Clears and refills the TDC rows for cylinders 1..noOfCylinders, with row i taking
        /// CylinderTdcItems[i-1]. The list must hold at least noOfCylinders entries. With no
        /// selected device no rows are added, so the list ends empty.
        /// </summary>
        private void readCylinderTdcItems(int noOfCylinders, CylinderTdcListItem cylTdc)
        {
            _items.Clear();
            for (short i = 1; i <= noOfCylinders; i++)
            {
                if(SelectedDevice!=null)
                    _items.Add(new CylinderTdcItem() {Cylinder = i, CylinderTdc = cylTdc.CylinderTdcItems[i-1].CylinderTdc}); 
            } 
            OnPropertyChanged("CylinderTdcItem");
        }
        #endregion
        /// <summary>
        /// Finds the free gap around the clicked X and, if it is wider than MinDuration, inserts a
        /// pulse there. The gap runs from the previous pulse's end plus MinOffset (or PrePosition)
        /// to the next pulse's rising edge minus MinOffset (or XMax). Example: previous XRising 10,
        /// Duration 5, MinOffset 1 and next XRising 30 give a gap of 16 to 29. A click at 20 with
        /// MinDuration 2 and DefaultDuration 4 gives Duration 4 and Offset 20-16+1 = 5, which is
        /// the distance from the previous pulse's end at 15.
        /// </summary>
        public void AddPulseAtPosition(ChartDoubleClickEventArgs chartPosition)
        {

            bool isAdded = false;
            double newDuration = 0;
            double newOffset = 0;
            double newXRising = chartPosition.X;
            PulseItem nextPulse = null;
            PulseItem previousPulse = null;
            double availablePeriodStart = 0;
            double availablePeriodStop = 0;
            int insertIndex = 0;
            /*************************************** process next pulse *********************************
             */
            List<PulseItem> orderList = _pulseItems.OrderBy(p => p.XRising).ToList();
            if (orderList.Count > 0)
            {
                // A pulse that lies right of the click and whose predecessor lies left of it is
                // the one the click falls before. In a consistent chain only one pulse can match,
                // and SingleOrDefault throws if several do.
                nextPulse = orderList.Where(p => p.XRising > chartPosition.X && p.PreviousPulse != null && p.PreviousPulse.XRising < chartPosition.X).SingleOrDefault();
                if (nextPulse != null)
                {
                    // The new entry goes into Patterns just before the entry of the following
                    // pulse, so pattern order follows time order.
                    insertIndex = _selectedBitstreamItem.Patterns.IndexOf(nextPulse.Tag as SparkPulseItem);
                    previousPulse = nextPulse.PreviousPulse;
                }
                else
                {
                    // No pulse straddles the click, so the click is either before the chain head
                    // (new pulse becomes first, insertIndex stays 0) or after every pulse.
                    nextPulse = orderList.Where(p => p.XRising > chartPosition.X && p.PreviousPulse == null).SingleOrDefault();
                    if (nextPulse != null)
                        previousPulse = null;
                    else
                    {
                        nextPulse = null;
                        // The click is after every pulse, so the new pulse follows the last one
                        // and its entry goes after the entries of all drawn pulses.
                        previousPulse = orderList.Last();
                        insertIndex = orderList.Count();
                    }
                }
            }
            if (previousPulse != null)
                availablePeriodStart = previousPulse.XRising + previousPulse.Duration + _selectedBitstreamItem.MinOffset;
            else
            {
                availablePeriodStart = this.PrePosition.Value;
            }

            if (nextPulse != null)
                availablePeriodStop = nextPulse.XRising - _selectedBitstreamItem.MinOffset;
            else
                availablePeriodStop = _selectedBitstreamItem.XMax;

            // With no pulses at all, both neighbours are null and the gap is PrePosition to XMax.
            double availableSpace = availablePeriodStop - availablePeriodStart;

            if (availableSpace > _selectedBitstreamItem.MinDuration)
            {
                isAdded = true;
                if (chartPosition.X + _selectedBitstreamItem.MinDuration < availablePeriodStop)
                {
                    if (chartPosition.X + _selectedBitstreamItem.DefaultDuration < availablePeriodStop)
                        newDuration = _selectedBitstreamItem.DefaultDuration;
                    else
                        newDuration = _selectedBitstreamItem.MinDuration;

                    // Offset is measured from the end of the previous pulse, which is
                    // availablePeriodStart minus MinOffset, hence the added MinOffset.
                    newOffset = chartPosition.X - availablePeriodStart + _selectedBitstreamItem.MinOffset;
                }
                else
                {
                    // There is too little room right of the click, so the pulse takes the whole
                    // gap at the minimum offset. XRising moves to the start of the gap.
                    newDuration = availableSpace;
                    // Example with the gap 16 to 29: a click at 28 fails 28+2 < 29, so the pulse
                    // gets Duration 13, Offset 1 and XRising 16, ending at 29.
                    newOffset = _selectedBitstreamItem.MinOffset;
                    newXRising = availablePeriodStart;
                }
            }

            if (isAdded)
            {
                PulseItem newPulseItem = new PulseItem();
                newPulseItem.MinOffset = _selectedBitstreamItem.MinOffset;
                newPulseItem.MinDuration = _selectedBitstreamItem.MinDuration;
                newPulseItem.XRising = newXRising;
                newPulseItem.Offset = newOffset;
                newPulseItem.Y = 1;
                newPulseItem.Duration = newDuration;

                _pulseItems.Add(newPulseItem);

                if (previousPulse != null)
                {
                    newPulseItem.PreviousPulse = previousPulse;
                    previousPulse.NextPulse = newPulseItem;
                }

                if (nextPulse != null)
                {
                    newPulseItem.NextPulse = nextPulse;
                    nextPulse.PreviousPulse = newPulseItem;
                    // The next pulse's offset is relative to the end of its predecessor, which is
                    // now the new pulse. In the example, 30-(20+4) = 6.
                    nextPulse.Offset = nextPulse.XRising - (newPulseItem.XRising + newPulseItem.Duration);
                }

                // The pattern entry starts with the same values as the chart pulse. The two-way
                // bindings below let later drags of the pulse update the entry in Patterns.
                SparkPulseItem newSparkPulseItem = new SparkPulseItem() { Offset = new Symbol<double>() { Value = newPulseItem.Offset, Name = "PulseOffset" }, Duration = new Symbol<double>() { Value = newPulseItem.Duration, Name = "PulseDuration" } };

                Binding offsetBinding = new Binding() { Source = newSparkPulseItem, Path = new PropertyPath("Offset.Value"), Mode = BindingMode.TwoWay };
                newPulseItem.SetBinding(PulseItem.OffsetProperty, offsetBinding);

                Binding durationBinding = new Binding() { Source = newSparkPulseItem, Path = new PropertyPath("Duration.Value"), Mode = BindingMode.TwoWay };
                newPulseItem.SetBinding(PulseItem.DurationProperty, durationBinding);

                int count = _selectedBitstreamItem.Patterns.Count;
                // Inserting and then removing the element at the old count drops the final
                // element, so Patterns keeps its length.
                _selectedBitstreamItem.Patterns.Insert(insertIndex, newSparkPulseItem);
                _selectedBitstreamItem.Patterns.RemoveAt(count);
                // Tag links the pulse to its pattern entry, so RemovePulseItem can find and remove
                // it.
                newPulseItem.Tag = newSparkPulseItem;

                PrintPulses();
                PrintPulseItems();
            }


        }

        /// <summary>
        /// Console dump of the chart pulses in rising-edge order, printed after every change.
        /// </summary>
        public void PrintPulseItems()
        {
            Console.WriteLine("---PulsItems---");
            foreach (PulseItem p in _pulseItems.OrderBy(p => p.XRising))
            {
                Console.WriteLine(String.Format("XRising:{0}, Offset:{1}, Duration:{2}", p.XRising, p.Offset, p.Duration));
            }
            Console.WriteLine("---------------");
        }

        /// <summary>
        /// Console dump of Patterns in stored order. Every entry must be a SparkPulseItem for the
        /// cast in the loop.
        /// </summary>
        public void PrintPulses()
        {
            Console.WriteLine("---SparkPulse---");
            foreach (SparkPulseItem p in _selectedBitstreamItem.Patterns)
            {
                Console.WriteLine(String.Format("Offset:{0}, Duration:{1}", p.Offset.Value, p.Duration.Value));
            }
            Console.WriteLine("---------------");
        }



        /// <summary>
        /// Unlinks the pulse from its neighbours. The following pulse absorbs the removed pulse's
        /// offset and duration, so its absolute position does not move. Example: removed Offset 5,
        /// Duration 4 and next Offset 6 give next Offset 15. The pattern entry is removed by
        /// reference, through Tag.
        /// </summary>
        public void RemovePulseItem(PulseItem item)
        {
            if (item.PreviousPulse != null)
            {
                if (item.NextPulse != null)
                {
                    item.PreviousPulse.NextPulse = item.NextPulse;
                    item.NextPulse.PreviousPulse = item.PreviousPulse;
                    item.NextPulse.Offset = item.NextPulse.Offset + item.Offset + item.Duration;
                }
                else
                {
                    item.PreviousPulse.NextPulse = null;
                }
            }
            else
            {
                if (item.NextPulse != null)
                {
                    item.NextPulse.PreviousPulse = null;
                    item.NextPulse.Offset = item.NextPulse.Offset + item.Offset + item.Duration;
                }
            }
            _pulseItems.Remove(item);
            _selectedBitstreamItem.Patterns.Remove(item.Tag as SparkPulseItem);

            PrintPulses();
            PrintPulseItems();
        }

        /// <summary>
        /// Rebuilds the chart from Patterns, skipping entries whose offset or duration is not
        /// positive. Each rising edge is the pattern offset after the previous pulse's end, and the
        /// first is counted from 0. Example: offsets 10 and 5 with durations 3 and 4 give XRising
        /// 10 and 10+3+5 = 18.
        /// </summary>
        public void ShowBitStream()
        {
            _pulseItems.Clear();
            if (_selectedBitstreamItem != null && _selectedBitstreamItem.Patterns.Count > 0)
            {
                PulseItem previousPulse = null;
                double previousDuration = 0;
                double previousXRising = 0;

                foreach (SparkPulseItem spi in _selectedBitstreamItem.Patterns.Where(p => p.Offset.Value > 0 && p.Duration.Value > 0))
                {

                    PulseItem pulseItem = new PulseItem() {MinOffset = _selectedBitstreamItem.MinOffset, MinDuration = _selectedBitstreamItem.MinDuration, XRising = spi.Offset.Value + previousXRising + previousDuration, Offset=spi.Offset.Value, Y=1, Duration = spi.Duration.Value, IsMeasurementVisible = true, Tag = spi };
                    // Two-way bindings keep chart edits and the pattern entry's symbol values in
                    // sync.
                    Binding offsetBinding = new Binding() { Source = spi, Path = new PropertyPath("Offset.Value"), Mode = BindingMode.TwoWay };
                    pulseItem.SetBinding(PulseItem.OffsetProperty, offsetBinding);
                    Binding durationBinding = new Binding() { Source = spi, Path = new PropertyPath("Duration.Value"), Mode = BindingMode.TwoWay };
                    pulseItem.SetBinding(PulseItem.DurationProperty, durationBinding);

                    if (previousPulse != null)
                    {
                        pulseItem.PreviousPulse = previousPulse;
                        previousPulse.NextPulse = pulseItem;
                    }
                    _pulseItems.Add(pulseItem);
                    previousPulse = pulseItem;
                    previousDuration = pulseItem.Duration;
                    previousXRising = pulseItem.XRising;

                }
                // The sorted view is refreshed only after a rebuild with patterns. An empty item
                // just leaves _pulseItems cleared.
                PulseItemsViewSource.View.Refresh();
                PrintPulses();
                PrintPulseItems();
            }
        }

        /// <summary>
        /// Rebuilds the pattern list from the chart pulses in rising-edge order, then writes it.
        /// With no pulses the list is sent empty.
        /// </summary>
        public void WriteBitStream(object obj)
        {
            // Patterns is replaced, not merged. Each pulse is then re-tagged and rebound to its
            // new entry, because the old entries are no longer in the list.
            _selectedBitstreamItem.Patterns.Clear();

            if (_pulseItems.Count > 0)
            {
                foreach (PulseItem pulseItem in _pulseItems.OrderBy(p => p.XRising))
                {
                    SparkPulseItem sparkPulseItem = new SparkPulseItem { Offset = new Symbol<double>() { Name = "PulseOffset", Value = pulseItem.Offset }, Duration = new Symbol<double>() { Name = "PulseDuration", Value = pulseItem.Duration } };
                    _selectedBitstreamItem.Patterns.Add(sparkPulseItem);
                    pulseItem.Tag = sparkPulseItem;
                    pulseItem.SetBinding(PulseItem.OffsetProperty, new Binding() { Source = sparkPulseItem, Path = new PropertyPath("Offset.Value"), Mode = BindingMode.TwoWay });
                    pulseItem.SetBinding(PulseItem.DurationProperty, new Binding() { Source = sparkPulseItem, Path = new PropertyPath("Duration.Value"), Mode = BindingMode.TwoWay });
                }
                // Pads Patterns to 10 entries with CreateSparkPulseItem(i). For example, 3 pulses
                // add 7 entries with i = 0 to 6. With 10 or more pulses nothing is added.
                for (int i = 0; i < 10 - _pulseItems.Count; i++)
                {
                    _selectedBitstreamItem.Patterns.Add(SparkPulseItem.CreateSparkPulseItem(i));
                }
            }
            try
            {
                // Only CommunicationException is handled. It is logged with the device Id and
                // published so other modules can react, and no retry is made.
                _communicationService.GetChannel(SelectedDevice, false).WriteItem(_selectedBitstreamItem);
            }
            catch (CommunicationException ce)
            {
                log.Error(String.Format("Communication Error for device {0}", SelectedDevice.Id), ce);
                _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ce);
            }
        }

        /// <summary>
        /// A null command parameter leaves the current selection unchanged.
        /// </summary>
        private void BitstreamSelected(BitstreamItem item)
        {
            if (item != null)
                SelectedBitstreamItem = item;
        }

        private void OutputSelected(object obj)
        {
            Cylinder selectedCylinder = obj as Cylinder;
            if (selectedCylinder != null)
            {
                OutputChannelItem output = selectedCylinder.Output as OutputChannelItem;
                //Currently not need to do anything here, the output view model is sinchronized via OneWayBinding
            }

        }

        private void OutputUnselected(object obj)
        {
            Cylinder selectedCylinder = obj as Cylinder;
            if (selectedCylinder != null)
            {
                OutputChannelItem output = selectedCylinder.Output as OutputChannelItem;
            }
        }

        /// <summary>
        /// Acts only on DranoTix stand-alone devices. The uploaded device becomes SelectedDevice,
        /// which each step uses.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Other device types are ignored and SelectedDevice stays as it was. Unlike node
            // selection, this path does not check whether an A2L file is loaded.
            if (conDevice is DranoTixStandAloneDevice)
            {
                SelectedDevice = (DranoTixStandAloneDevice)conDevice;
                // This redraws the item that was already selected. UpdateOutput then reselects the
                // device's first bitstream item, which triggers a second redraw.
                ShowBitStream(
                    );
                SelectedDevice.UpdateCylinders();
                UpdateOutput();
                updateEngineConfig();
            }

           
        }

        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The as-cast sets SelectedDevice to null for any other device type. NumberOfCylinders
            // then reports 0.
            SelectedDevice = selectedDevice as DranoTixStandAloneDevice;
            if (SelectedDevice != null)
            {
                if (_a2lFileLoaded)
                {
                    AvailableBitstreamItems = SelectedDevice.BitstreamList.BitstreamItems;
                    SelectedBitstreamIndex = 0;
                    // Exactly one ConfigurationItem is expected among the configuration items;
                    // SingleOrDefault throws if there are several.
                    var configItem =
                        SelectedDevice.ConfigurationItems.Where(i => i is ConfigurationItem)
                                      .Select(i => i as ConfigurationItem)
                                      .SingleOrDefault();
                    PrePosition = configItem.PrePosition;
                    PostDelay = configItem.PostDelay;
                    ControlMode100Energy1 = configItem.ControlMode100Energy1;
                    ControlMode100Energy2 = configItem.ControlMode100Energy2;

                    UpdateOutput();

                    var engineConfigItem =
                    SelectedDevice.EngineConfigItems.Where(i => i is EngineConfigItem)
                                  .Select(i => i as EngineConfigItem)
                                  .SingleOrDefault();
                    // The validator is set before the TDC rows are read and NumberOfCylinders is
                    // re-announced, so the indexer can validate the new count.
                    NumberOfCylindersValidator = SelectedDevice.NumberOfCylindersValidator;
                    readCylinderTdcItems(NumberOfCylinders, engineConfigItem.CylinderTdcList);
                    OnPropertyChanged("NumberOfCylinders");
                }                 
            }
        }

        /// <summary>
        /// Re-reads the TDC rows from the device's single EngineConfigItem for the current cylinder
        /// count, then re-announces the count.
        /// </summary>
        private void updateEngineConfig()
        {
            var engineConfigItem =
            SelectedDevice.EngineConfigItems.Where(i => i is EngineConfigItem)
                            .Select(i => i as EngineConfigItem)
                            .SingleOrDefault();
            
            readCylinderTdcItems(NumberOfCylinders, engineConfigItem.CylinderTdcList);
            OnPropertyChanged("NumberOfCylinders");
        }
       

        /// <summary>
        /// Rebuilds one output view model per output channel. If the device has no bitstream items,
        /// the list stays empty and the selection is unchanged.
        /// </summary>
        private void UpdateOutput()
        {
            //Clear Output outputVM's
            _outputViewModels.Clear();

            var selectedBitStreamItem = SelectedDevice.BitstreamList.BitstreamItems.FirstOrDefault();
            if (selectedBitStreamItem != null)
            {
                // The collection was just cleared, so the setter's loop over OutputViewModels does
                // nothing here. Each new output therefore keeps its own channel's BitstreamItem.
                SelectedBitstreamItem = selectedBitStreamItem;
                foreach (OutputChannelItem outputChannel in SelectedDevice.OutputChannels)
                {
                    OutputViewModel outputViewModel = new OutputViewModel();
                    outputViewModel.OutputChannel = outputChannel;
                    outputViewModel.EditBitstream = outputChannel.BitstreamItem;
                    outputViewModel.Device = SelectedDevice;
                    outputViewModel.Cummin = outputChannel.Cummin;
                    outputViewModel.Checked = outputViewModel.Checked;
                    //Obnetec input is visible only when at least 1 output is Obnetec
                    if (outputViewModel.Cummin)
                    {
                        // This only ever sets the flag to true. Outputs that are not Obnetec never
                        // hide the input again.
                        ObnetecVisible = true;
                    }
                    OutputViewModels.Add(outputViewModel);
                }
            }
        }



        public IntValidator NumberOfCylindersValidator
        {
            get
            {
                return _numberOfCylindersValidator;
            }

            set
            {
                _numberOfCylindersValidator = value;
                OnPropertyChanged("NumberOfCylindersValidator");
            }
        }

        /// <summary>
        /// Reads and writes the device's target symbol directly. The getter returns 0 with no
        /// device; the setter needs a selected device.
        /// </summary>
        public int NumberOfCylinders
        {
            get
            {
                if (SelectedDevice == null)
                    return 0;
                return SelectedDevice.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value;
            }
            set
            {
                SelectedDevice.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value = value;
                OnPropertyChanged("NumberOfCylinders");
            }

         }
        /// <summary>
        /// Accepts only Cylinder instances. TypeItemsFilter is its exact complement.
        /// </summary>
        private bool CylindersFilter(object item)
        {
            var selectedCylinder = item as Cylinder;
            if (selectedCylinder != null)
            {
                return true;
            }

            return false;
        }

        private bool TypeItemsFilter(object item)
        {
            var selectedCylinder = item as Cylinder;
            if (selectedCylinder != null)
            {
                return false;
            }

            return true;
        }

        #region IDataErrorInfo
        /// <summary>
        /// Indexed Property for Databinding by Error Provider
        /// </summary>
        /// <param name="columnName">Property Name</param>
        /// <returns>Error Message</returns>
        public string this[string columnName]
        {
            // Only NumberOfCylinders is validated, using the string form of the value. Other
            // columns, or a missing validator, return null, which means no error.
            get
            {
                string result = null;
                if (columnName == "NumberOfCylinders")
                    if (this.NumberOfCylindersValidator != null)
                        result = this.NumberOfCylindersValidator.Validate(NumberOfCylinders.ToString());
                return result;

            }
        }
        #endregion
    }
}
