/*
 * Exposes the test-mode symbols of the selected GallaVan device as bindable properties and keeps
 * them refreshed. Events subscribed in the constructor drive the flow: a node selection, or a
 * finished upload or download, finds the device's single GallaVanTestModeItem and copies its
 * symbol references into the properties. The _isUpload flag gates dynamicUpdate, which re-reads
 * the item's repeated values from the device. A failed connection check, a communication error,
 * going offline or a pause clears that flag. Injector selection converts between list labels (an
 * "all" entry, then 1 to 20) and the zero-based solenoid index symbol.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Items;
using LorvoRix.Modules.Target.GallaVan.Entities;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation
{
    public class TestModeViewModel : ViewModelBase, ITestModeViewModel
    {
        #region Declarations

        public IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        GallaVanTestModeItem testModeItem;

        /// <summary>
        /// _isUpload allows dynamicUpdate to poll; it becomes true only after an upload or download
        /// completes. _tempUploadStatus keeps its value while communication is paused.
        /// </summary>
        bool _isUpload, _a2lFileLoaded, _tempUploadStatus;

        private GallaVanDevice _selectedDevice;
        private List<string> _NoOfCylList;
        private Symbol<byte> _TstMEnable;
        private Symbol<byte> _TstMModbEnable;
        private Symbol<int> _TstMSolenoidIndex;
        /// <summary>
        /// Position in NoOfCylList, not an injector index: 0 is the "all injectors" entry and n is
        /// injector n.
        /// </summary>
        private int _selectedInjectorIndex;
        private Symbol<int> _TstMInjDur;
        private Symbol<int> _TstMSolActFreq;
        private Symbol<byte> _TstMFuelConf;
        private Symbol<byte> _TstMSkpFActive;
        private Symbol<byte> _TstMAlarm;
        private Symbol<int> _TstM_TDCA1_Speed;
        #endregion

        #region Constructor
        public TestModeViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            //Event Registrations
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);

            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunicationChanged);

            // The command receives one of the labels from NoOfCylList.
            NoOfCylSelectedCommand = new DelegateCommand<string>(NoOfCylSelected);

            NoOfCylList = new List<string>();
            // The list is filled once here and never rebuilt, so its positions stay fixed for
            // SelectedInjectorIndex.
            FillNoOfCylList();
        }

        /// <summary>
        /// On pause the current upload flag is saved and cleared. On resume it is restored, which
        /// undoes any change to _isUpload made while paused. An upload that completes during the
        /// pause updates the saved copy too, so it still counts after resuming.
        /// </summary>
        private void PauseCommunicationChanged(bool pauseComm)
        {
            if (pauseComm)
            {
                _tempUploadStatus = _isUpload;
                _isUpload = false;
            }
            else
            {
                _isUpload = _tempUploadStatus;
            }
        }

        private void DevConnected(Device device)
        {
            // The as cast yields null for a non-GallaVan device, which clears the selection and
            // stops polling through the null check in dynamicUpdate.
            SelectedDevice = device as GallaVanDevice;
        }

        private void Offline(bool obj)
        {
            _isUpload = false;
        }

        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as GallaVanDevice;
            if (SelectedDevice != null)
            {
                // SingleOrDefault throws if the device holds more than one test item and returns
                // null if it holds none. SetConfigItemsValues dereferences the result, so the
                // device is expected to carry exactly one.
                testModeItem = SelectedDevice.OperationItems.Where(i => i is GallaVanTestModeItem).Select(i => i as GallaVanTestModeItem).SingleOrDefault();
                SetConfigItemsValues(testModeItem);

                // Converts the device-side index into a list position: an index of 2 selects
                // position 3, the label "3".
                SelectedInjectorIndexChanged(TstMSolenoidIndex.Value);
            }
        }

        /// <summary>
        /// Handles both upload and download completion. The test item is taken from SelectedDevice,
        /// not from conDevice, so nothing is done while no device is selected.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is GallaVanDevice && SelectedDevice != null)
            {
                testModeItem = SelectedDevice.OperationItems.Where(i => i is GallaVanTestModeItem).Select(i => i as GallaVanTestModeItem).SingleOrDefault();
                SetConfigItemsValues(testModeItem);
                SelectedInjectorIndexChanged(TstMSolenoidIndex.Value);
                _isUpload = true;
                _tempUploadStatus = _isUpload;
            }
        }

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            _a2lFileLoaded = a2lFileLoaded;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Does nothing until an upload or download has finished and a device is selected. Each
        /// call re-reads the test item's values and rebinds the properties.
        /// </summary>
        public void dynamicUpdate()
        {
            if (_isUpload && SelectedDevice != null)
            {
                // When the channel reports no connection, polling stops and stays off until the
                // next upload or download event sets _isUpload again.
                if (!_communicationService.GetChannel(SelectedDevice, false).CheckConnection())
                {
                    _isUpload = false;
                    return;
                }

                // The item is looked up again on every poll rather than taken from the
                // testModeItem field, so it follows the device's current item list.
                testModeItem = SelectedDevice.OperationItems.Where(i => i is GallaVanTestModeItem).Select(i => i as GallaVanTestModeItem).SingleOrDefault();
                try
                {
                    _communicationService.ReadAllRepeatedValues(SelectedDevice,
                            new List<Item>() { testModeItem });
                }
                catch (SymbolNotFoundException ex)
                {
                    // A missing symbol is only reported on the status bar. The properties below
                    // are still reassigned, and polling continues on the next call.
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message + ": " + ex.Symbol.Name, ex.Message, UrgencyLevel.Error));
                }

                // The setters always raise PropertyChanged, even when the references have not
                // changed, so bindings refresh after every read.
                SetConfigItemsValues(testModeItem);
            }
        }
        /// <summary>
        /// Only publishes the event. Unlike sendCommunicationEvent, it leaves _isUpload set.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        public void sendCommunicationEvent(CommunicationException ex)
        {
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            // Clearing the flag stops dynamicUpdate until the next completed upload or download.
            _isUpload = false;
        }
        #endregion

        #region Command Functions
        private void FillNoOfCylList()
        {
            // The "all" label takes position 0, so positions 1 to 20 match the injector numbers
            // written after it.
            NoOfCylList.Add(SDM_Resources.Op_TstM_SelectAllInj);
            for (int i = 1; i <= 20; i++)
            {
                NoOfCylList.Add(i.ToString());
            }
        }

        private void SelectedInjectorIndexChanged(int index)
        {
            // Indexes 0 to 19 map to list positions 1 to 20. Any larger value, including the 0xFF
            // written for "all" (255), selects position 0.
            if (index < 20)
            {
                SelectedInjectorIndex = index + 1;
            }
            else
            {
                SelectedInjectorIndex = 0;
            }
        }

        private void NoOfCylSelected(string obj)
        {
            // The comparison is an exact string match against the resource label; 0xFF is the
            // value that marks all injectors.
            if (obj == SDM_Resources.Op_TstM_SelectAllInj)
            {
                TstMSolenoidIndex.Value = 0xFF;
            }
            else
            {
                // Labels are one-based and the symbol is zero-based: selecting "5" writes 4.
                // int.Parse throws on any label that is neither a number nor the "all" text.
                TstMSolenoidIndex.Value = int.Parse(obj) - 1;
            }
        }

        public DelegateCommand<string> NoOfCylSelectedCommand { get; private set; }
        #endregion

        #region Property Change Functions
        /// <summary>
        /// Only references are copied, because Symbol&lt;T&gt; is a class (its Value is assigned
        /// through a property getter elsewhere in this class). Writes through these properties
        /// therefore land on the item's own symbols. A null item throws NullReferenceException.
        /// </summary>
        private void SetConfigItemsValues(GallaVanTestModeItem operationItem)
        {
            TstMEnable = operationItem.TstMEnable;
            TstMModbEnable = operationItem.TstMModbEnable;
            TstMSolenoidIndex = operationItem.TstMSolenoidIndex;
            TstMInjDur = operationItem.TstMInjDur;
            TstMSolActFreq = operationItem.TstMSolActFreq;
            TstMFuelConf = operationItem.TstMFuelConf;
            TstMSkpFActive = operationItem.TstMSkpFActive;
            TstMAlarm = operationItem.TstMAlarm;
            TstM_TDCA1_Speed = operationItem.TstM_TDCA1_Speed;
        }

        /// <summary>
        /// Setting this property raises a change notification even when the same device is assigned
        /// again.
        /// </summary>
        public GallaVanDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }
        public List<string> NoOfCylList
        {
            get { return _NoOfCylList; }
            set
            {
                _NoOfCylList = value;
                OnPropertyChanged("NoOfCylList");
            }
        }

        public Symbol<byte> TstMEnable
        {
            get { return _TstMEnable; }
            set
            {
                _TstMEnable = value;
                OnPropertyChanged("TstMEnable");
            }
        }

        public Symbol<byte> TstMModbEnable
        {
            get { return _TstMModbEnable; }
            set
            {
                _TstMModbEnable = value;
                OnPropertyChanged("TstMModbEnable");
            }
        }

        /// <summary>
        /// Holds a zero-based injector index, or 0xFF for all injectors, in the units used by the
        /// device.
        /// </summary>
        public Symbol<int> TstMSolenoidIndex
        {
            get { return _TstMSolenoidIndex; }
            set
            {
                _TstMSolenoidIndex = value;
                OnPropertyChanged("TstMSolenoidIndex");
            }
        }

        /// <summary>
        /// Changing this property does not write to the device; only NoOfCylSelected updates
        /// TstMSolenoidIndex.
        /// </summary>
        public int SelectedInjectorIndex
        {
            get { return _selectedInjectorIndex; }
            set
            {
                _selectedInjectorIndex = value;
                OnPropertyChanged("SelectedInjectorIndex");
            }
        }

        public Symbol<int> TstMInjDur
        {
            get { return _TstMInjDur; }
            set
            {
                _TstMInjDur = value;
                OnPropertyChanged("TstMInjDur");
            }
        }

        public Symbol<int> TstMSolActFreq
        {
            get { return _TstMSolActFreq; }
            set
            {
                _TstMSolActFreq = value;
                OnPropertyChanged("TstMSolActFreq");
            }
        }

        public Symbol<byte> TstMFuelConf
        {
            get { return _TstMFuelConf; }
            set
            {
                _TstMFuelConf = value;
                OnPropertyChanged("TstMFuelConf");
            }
        }

        public Symbol<byte> TstMSkpFActive
        {
            get { return _TstMSkpFActive; }
            set
            {
                _TstMSkpFActive = value;
                OnPropertyChanged("TstMSkpFActive");
            }
        }

        public Symbol<byte> TstMAlarm
        {
            get { return _TstMAlarm; }
            set
            {
                _TstMAlarm = value;
                OnPropertyChanged("TstMAlarm");
            }
        }

        /// <summary>
        /// This is the last of the nine symbols that SetConfigItemsValues rebinds on every
        /// selection, upload and poll.
        /// </summary>
        public Symbol<int> TstM_TDCA1_Speed
        {
            get { return _TstM_TDCA1_Speed; }
            set
            {
                _TstM_TDCA1_Speed = value;
                OnPropertyChanged("TstM_TDCA1_Speed");
            }
        }
       #endregion
    }
}
