/*
 * Drives the operation overview for a stand-alone device, reacting to aggregator events for device
 * and engine selection, A2L loading, going offline and finished item uploads. On an upload or a
 * device selection (the latter only once an A2L load has been reported) it builds three views from
 * the device: the output channel view models, the pulse chart of the selected bitstream, and one
 * settings row per cylinder. ShowBitStream turns the selected bitstream's patterns into chained
 * pulse items bound two-way to those patterns. dynamicUpdate re-reads live operation and cylinder
 * measurements, but only after an upload and while the channel's connection check passes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using LorvoRix.ChartControls;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceOperation;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Unity;
using LorvoRix.Modules.Common.DranoTix.Entities;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceOperation
{
    public class OverviewViewModel : ViewModelBase, LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceOperation.IOverviewViewModel
    {
        #region Fields
        private List<BitstreamItem> _availableBitstreamItems;
        private ObservableCollection<OutputViewModel> _outputViewModels;

        public IEventAggregator _eventAggregator;
        /// <summary>
        /// Pulse items for the chart, rebuilt from scratch by ShowBitStream each time the selected
        /// bitstream changes.
        /// </summary>
        private ObservableCollection<PulseItem> _pulseItems;
        private CollectionViewSource _pulseItemsViewSource;
        private DranoTixStandAloneDevice _selectedDevice;
        private BitstreamItem _selectedBitstreamItem;
        private int _selectedBitstreamIndex;
        private bool _isOpVisible;
        private Symbol<int> _ignDiagEngAvg;
        private Symbol<int> _globalBitpatternRef;
        private Symbol<int> _numberOfCylinders;
        private Symbol<long> _rteCounter;
        public ICommunicationService _communicationService;
        /// <summary>
        /// One row per cylinder, filled by readCylinderSettings; each row holds item objects taken
        /// directly from the device's per-cylinder lists.
        /// </summary>
        private ObservableCollection<CylinderSettings> _items;
        private CollectionViewSource _itemsViewSource;
        private Engine _selectedEngine;
        /// <summary>
        /// Gates dynamicUpdate: set true only at the end of a handled upload, and cleared by the
        /// offline event or by a failed connection check.
        /// </summary>
        private bool _isUpload = false;
        private bool _a2lFileLoaded; //flag to see if a2l file has been loaded.
        #endregion

        #region Commands
        public DelegateCommand<BitstreamItem> BitstreamSelectedCommand { get; private set; }
        public DelegateCommand<object> OutputSelectedCommand { get; private set; }
        public DelegateCommand<object> OutputUnselectedCommand { get; private set; }
        #endregion

        #region constructor
        /// <summary>
        /// Creates no collections, commands or subscriptions; every field keeps its default value.
        /// </summary>
        public OverviewViewModel()
        {
        }

        /// <summary>
        /// Wires up all event handlers, then creates the pulse and cylinder collections and wraps
        /// each in a CollectionViewSource so bound views can be refreshed or filtered.
        /// </summary>
        public OverviewViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<EngineNodeSelectedEvent>().Subscribe(EngineNodeSelected);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);

            _communicationService = communicationService;
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);

            _pulseItems = new ObservableCollection<PulseItem>();
            _outputViewModels = new ObservableCollection<OutputViewModel>();

            _pulseItemsViewSource = new CollectionViewSource();
            _pulseItemsViewSource.Source = _pulseItems;

            OutputSelectedCommand = new DelegateCommand<object>(OutputSelected);
            OutputUnselectedCommand = new DelegateCommand<object>(OutputUnselected);
            BitstreamSelectedCommand = new DelegateCommand<BitstreamItem>(BitstreamSelected);
            _items = new ObservableCollection<CylinderSettings>();
            _itemsViewSource = new CollectionViewSource();
            _itemsViewSource.Source = _items;
        }

        /// <summary>
        /// Stops live polling; dynamicUpdate does nothing until another upload sets the flag again.
        /// </summary>
        private void Offline(bool obj)
        {
            _isUpload = false;
        }
        #endregion

        private void DeviceItemsUploaded(Device conDevice)
        {
            // Uploads from other device types are ignored. The uploaded device becomes
            // SelectedDevice, which the steps use.
            if (conDevice is DranoTixStandAloneDevice)
            {
                // Runs before ShowBitStream, and ShowBitStream still draws the previously selected
                // bitstream. UpdateOutput then switches the selection to the device's first
                // bitstream and redraws.
                SelectedDevice = (DranoTixStandAloneDevice)conDevice;
                ShowBitStream();                    
                SelectedDevice.UpdateCylinders();
                UpdateOutput();

                // SingleOrDefault returns null when there is no OperationItem, and throws when
                // there is more than one, so the device is expected to hold at most one.
                var oprel = SelectedDevice.OperationItems.Where(i => i is OperationItem).Select(i => i as OperationItem).SingleOrDefault();
                // Rebuilds the cylinder rows with the count held in the uploaded operation item,
                // which may differ from the count used at selection time.
                readCylinderSettings(oprel.NumberOfCylinders.Value);
                _isUpload = true;
            }
        }
        #region Properties
        public Engine SelectedEngine
        {
            get
            {
                return _selectedEngine;
            }
            set
            {
                _selectedEngine = value;
                OnPropertyChanged("SelectedEngine");
            }
        }
        public ObservableCollection<CylinderSettings> Items
        {
            get
            { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged("Items");
            }
        }
        public CollectionViewSource ItemsViewSource
        {
            get
            {
                return _itemsViewSource;
            }
            set
            {
                _itemsViewSource = value;
                OnPropertyChanged("ItemsViewSource");
            }
        }

        /// <summary>
        /// The getter stores true and returns it, and the setter discards its value, so a binding
        /// always reads true.
        /// </summary>
        public bool IsOpVisible
        {
            get
            {
                _isOpVisible = true;
                return _isOpVisible;
            }
            set
            {
            }
        }

        public Symbol<int> IgnDiagEngAvg
        {
            get { return _ignDiagEngAvg; }
            set
            {
                _ignDiagEngAvg = value;
                OnPropertyChanged("IgnDiagEngAvg");
            }
        }

        public Symbol<int> GlobalBitpatternRef
        {
            get { return _globalBitpatternRef; }
            set
            {
                _globalBitpatternRef = value;
                OnPropertyChanged("GlobalBitpatternRef");
            }
        }

        public Symbol<long> RteCounter
        {
            get { return _rteCounter; }
            set
            {
                _rteCounter = value;
                OnPropertyChanged("RteCounter");
            }
        }

        public Symbol<int> NumberOfCylinders
        {
            get { return _numberOfCylinders; }
            set
            {
                _numberOfCylinders = value;
                OnPropertyChanged("NumberOfCylinders");
            }
        }

        public List<BitstreamItem> AvailableBitstreamItems
        {
            get { return _availableBitstreamItems; }
            set
            {
                _availableBitstreamItems = value;
                OnPropertyChanged("AvailableBitstreamItems");
            }
        }

        public int SelectedBitstreamIndex
        {
            get { return _selectedBitstreamIndex; }
            set
            {
                _selectedBitstreamIndex = value;
                OnPropertyChanged("SelectedBitstreamIndex");
            }
        }

        public ObservableCollection<OutputViewModel> OutputViewModels
        {
            get { return _outputViewModels; }
            set
            {
                _outputViewModels = value;                
            }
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
        /// Setting a bitstream redraws the pulse chart first, then pushes the same bitstream into
        /// every existing output view model's EditBitstream, and only then raises the change
        /// notification.
        /// </summary>
        public BitstreamItem SelectedBitstreamItem
        {
            get { return _selectedBitstreamItem; }
            set
            {
                _selectedBitstreamItem = value;
                ShowBitStream();
                foreach (var outputViewModel in OutputViewModels)
                {
                    outputViewModel.EditBitstream = SelectedBitstreamItem;
                }
                OnPropertyChanged("SelectedBitstreamItem");
            }
        }

        #endregion

        #region Subscribers
        /// <summary>
        /// Only a true value is stored, and nothing shown resets the flag, so once a load is
        /// reported, later device selections keep filling the overview.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }
        #endregion

        
        /// <summary>
        /// Null selections from the command are ignored, so the current bitstream and chart stay
        /// unchanged.
        /// </summary>
        private void BitstreamSelected(BitstreamItem item)
        {
            if(item != null)
                SelectedBitstreamItem = item;
        }


        private void OutputSelected(object obj)
        {
            var cylinder = obj as Cylinder;
            if (cylinder != null)
            {
                var output = cylinder.Output;
            }
        }

        private void OutputUnselected(object obj)
        {
            var cylinder = obj as Cylinder;
            if (cylinder != null)
            {
                var output = cylinder.Output;
            }
        }

        /// <summary>
        /// The clear happens before the checks, so a null selection or one with no patterns leaves
        /// the chart empty. The view is refreshed only when patterns exist.
        /// </summary>
        public void ShowBitStream()
        {
            _pulseItems.Clear();
            if (_selectedBitstreamItem != null && _selectedBitstreamItem.Patterns.Count > 0)
            {
                PulseItem lastPulse = null;
                var lastDuration = 0D;
                var lastX = 0D;
                // Patterns whose offset or duration is zero or negative are skipped entirely and
                // do not move the running position. Each rising edge is placed at the previous
                // rising edge plus the previous duration plus this pattern's offset.
                foreach (var pattern in _selectedBitstreamItem.Patterns.Where(p => p.Offset.Value > 0 && p.Duration.Value > 0))
                {
                    // Example: patterns (offset 10, duration 5) and (offset 3, duration 4) give
                    // XRising 10 + 0 + 0 = 10 for the first, then 3 + 10 + 5 = 18 for the second.
                    var pulse = new PulseItem
                    {
                        MinOffset = _selectedBitstreamItem.MinOffset,
                        MinDuration = _selectedBitstreamItem.MinDuration,
                        XRising = pattern.Offset.Value + lastX + lastDuration,
                        Offset = pattern.Offset.Value,
                        Y = 1,
                        Duration = pattern.Duration.Value,
                        IsMeasurementVisible = true,
                        Tag = pattern
                    };
                    // The two-way bindings tie the pulse's Offset and Duration to the pattern's
                    // Value members, so edits made on the chart flow back into the bitstream
                    // pattern, and changes to the pattern show on the pulse.
                    var offBinding = new Binding();
                    offBinding.Source = pattern;
                    offBinding.Path = new PropertyPath("Offset.Value");
                    offBinding.Mode = BindingMode.TwoWay;

                    pulse.SetBinding(PulseItem.OffsetProperty, offBinding);

                    var durBinding = new Binding();
                    durBinding.Source = pattern;
                    durBinding.Path = new PropertyPath("Duration.Value");
                    durBinding.Mode = BindingMode.TwoWay;

                    pulse.SetBinding(PulseItem.DurationProperty, durBinding);

                    // Links neighbours in both directions, so each pulse can reach the one before
                    // and the one after it. The first pulse has no previous and the last has no
                    // next.
                    if (lastPulse != null)
                    {
                        pulse.PreviousPulse = lastPulse;
                        lastPulse.NextPulse = pulse;
                    }
                    _pulseItems.Add(pulse);
                    lastPulse = pulse;
                    lastDuration = pulse.Duration;
                    lastX = pulse.XRising;

                }

                PulseItemsViewSource.View.Refresh();
            }
        }

        /// <summary>
        /// Appends a single cylinder row built from the given items. It does not clear existing
        /// rows; readCylinderSettings clears them before its loop.
        /// </summary>
        private void CylinderSettings(short cylinderNumber, IgnitionOrderItem firOrder, BitstreamMapItem bitpattern, IgnitionModeItem mode, IgnitionCoilCurrItem coilCurr, IgnitionDiagSampleItem diagSample, IgnitionDiagCurrItem diagCurr, SparkVoltageItem sparkVoltage, IgnitionFilteredItem cavgKv, IgnitionVarianceItem covKv)
        {
            _items.Add(new CylinderSettings
            {
                Cylinder = cylinderNumber,
                FiringOrder = firOrder,
                Bitstream = bitpattern,
                ModeVal = mode,
                Current = coilCurr,
                DiagSample = diagSample,
                PrimCurr = diagCurr,
                RawKv = sparkVoltage,
                CavgKv = cavgKv,
                CovKv = covKv,
            });
        }

        private void ClearCylinderSettings()
        {
            _items.Clear();
        }
        //set necessary parameters if either device or engine is changed from within tree.
        private void EngineNodeSelected(Engine selectedEngine)
        {
            SelectedEngine = selectedEngine;
        }
        #region Helpers

        /// <summary>
        /// adds items to cylinderSettingsTab (bitstream, firing order, mode, current, num of coils & diag sample)
        /// </summary>
        private void readCylinderSettings(int noOfCylinders)
        {
            // With zero or a negative count, or with no selected device, the loop adds nothing and
            // the rows simply end up empty.
            ClearCylinderSettings();
            for (short i = 1; i <= noOfCylinders; i++)
            {
                if (SelectedDevice != null)
                {
                    CylinderSettings(i,
                     SelectedDevice.IgnitionOrderList.IgnitionOrderItems[i - 1],
                     SelectedDevice.BitstreamMapList.BitstreamMapItems[i - 1],
                     SelectedDevice.IgnitionModeList.IgnitionModeItems[i - 1],
                     SelectedDevice.IgnitionCoilCurrList.IgnitionCoilCurrItems[i - 1],
                     SelectedDevice.IgnitionDiagSampleList.IgnitionDiagSampleItems[i - 1],
                     SelectedDevice.IgnitionDiagCurrList.IgnitionDiagCurrItems[i - 1],
                     SelectedDevice.SparkVoltageList.SparkVoltageItems[i - 1],
                     SelectedDevice.IgnitionFilteredList.IgnitionFilteredItems[i - 1],
                     SelectedDevice.IgnitionVarianceList.IgnitionVarianceItems[i - 1]
                 );
                }
            }
            OnPropertyChanged("CylinderSettings");
        }

        /// <summary>
        /// The as-cast yields null for other device types, and that null still replaces the
        /// previous selection before the check.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as DranoTixStandAloneDevice;
            if (SelectedDevice != null &&  _a2lFileLoaded) //if it is varispartstandalone device and a2lfile has been loaded
            {
                // Unlike the upload path, selection also publishes the bitstream list, resets the
                // index to the first entry and exposes the live operation symbols for binding.
                AvailableBitstreamItems = SelectedDevice.BitstreamList.BitstreamItems;
                SelectedBitstreamIndex = 0;

                var oprel = SelectedDevice.OperationItems.Where(i => i is OperationItem).Select(i => i as OperationItem).SingleOrDefault();
                GlobalBitpatternRef = oprel.IgnDiagGlobalBitRef;
                IgnDiagEngAvg = oprel.IgnDiagEngAvgSparkSecBrkDwn;
                RteCounter = oprel.RteCounter;
                readCylinderSettings(oprel.NumberOfCylinders.Value);
                UpdateOutput();
            }
        }
        #endregion
        #region dynamic overview
        /// <summary>
        /// Passes the exception to subscribers of the aggregator event; nothing is handled here.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {                                    
                _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        public void sendCommunicationEvent(CommunicationException ex)
        {            
                _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
        }


        /// <summary>
        /// Read parameters in operation and cylinder settings and update continuous
        /// </summary>
        public void dynamicUpdate()
        {
            if (_isUpload)
            {
                if (SelectedDevice != null)
                {
                    // A failed check clears the upload flag, so every later call returns at once
                    // until a new upload completes.
                    if (!_communicationService.GetChannel(SelectedDevice, false).CheckConnection())
                    {
                        _isUpload = false;
                        return;
                    }
                    // Reads the operation item and the four measurement lists (filtered, variance,
                    // spark voltage and diagnostic current) that back the live columns of the
                    // cylinder rows. Static settings such as firing order or mode are not re-read.
                    var op = SelectedDevice.OperationItems.Where(i => i is OperationItem).Select(i => i as OperationItem).SingleOrDefault();
                    _communicationService.GetChannel(SelectedDevice, false).ReadItem(op);
                    _communicationService.GetChannel(SelectedDevice, false).ReadItem(SelectedDevice.IgnitionFilteredList);
                    _communicationService.GetChannel(SelectedDevice, false).ReadItem(SelectedDevice.IgnitionVarianceList);
                    _communicationService.GetChannel(SelectedDevice, false).ReadItem(SelectedDevice.SparkVoltageList);
                    _communicationService.GetChannel(SelectedDevice, false).ReadItem(SelectedDevice.IgnitionDiagCurrList);
                }
            }
        }
        #endregion

        /// <summary>
        /// Requires a non-null SelectedDevice; both callers set and check it first. If the device
        /// has no bitstreams, the output list stays empty and the selected bitstream and chart are
        /// left as they were.
        /// </summary>
        private void UpdateOutput()
        {
            _outputViewModels.Clear();
            var selectedBitStreamItem = SelectedDevice.BitstreamList.BitstreamItems.FirstOrDefault();
            if (selectedBitStreamItem != null)
            {
                // The output list has just been cleared, so the setter's loop touches no view
                // model here; it only redraws the chart for the device's first bitstream.
                SelectedBitstreamItem = selectedBitStreamItem;
                foreach (OutputChannelItem oc in SelectedDevice.OutputChannels)
                {
                    var outputViewModel = new OutputViewModel();
                    outputViewModel.OutputChannel = oc;
                    // Each output starts out editing its own channel's bitstream, not the one just
                    // selected. Only a later change of SelectedBitstreamItem overwrites every
                    // output's EditBitstream.
                    outputViewModel.EditBitstream = oc.BitstreamItem;
                    outputViewModel.Device = SelectedDevice;
                    outputViewModel.Cummin = oc.Cummin;                    

                    outputViewModel.Checked = outputViewModel.Checked;

                    _outputViewModels.Add(outputViewModel);
                }
            }
        }

    }
}
