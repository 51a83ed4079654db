/*
 * Shows live values for the one GallaVanTuneEpccMeasurementsItem of the selected GallaVan device
 * and keeps them in bindable properties. Event-aggregator handlers track which device is selected
 * and turn polling on after an upload or download. They turn it off when the device goes offline
 * and hold it while communication is paused. Each dynamicUpdate call, while polling is on,
 * re-reads the item's repeated values over the communication service and copies its symbols into
 * the properties. It then refreshes a five-entry list that pairs each step symbol with its data
 * symbol.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Items;
using Device = LorvoRix.Common.Entities.Device;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation
{
    public class TuneEpccMeasurementsViewModel : ViewModelBase, ITuneEpccMeasurementsViewModel
    {
        /// <summary>
        /// Both services come from the constructor; the aggregator is used for subscribing and
        /// publishing, and the communication service for connection checks and reads.
        /// </summary>
        public IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        private GallaVanTuneEpccMeasurementsItem operationItems;
        private GallaVanDevice _selectedDevice;
        /// <summary>
        /// Gates the read in dynamicUpdate; only DeviceItemsUploaded sets it to true, directly or
        /// through a later resume from pause.
        /// </summary>
        private bool _isUpload;
        private bool _a2lFileLoaded = false;
        /// <summary>
        /// Holds the polling flag across a pause, so that ending the pause restores the state it
        /// had before.
        /// </summary>
        private bool _tempUploadStatus;
        private Symbol<float> _Espd_Value;
        /// <summary>
        /// Always five entries once built, index n pairing Inp_FuelDurStep_C_n (key) with
        /// Inp_FuelDurData_C_n (value); null until SetConfigItemsValues first runs.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, float>> _FuelDurStep;
        private Symbol<float> _Rte_FuelInjDuration_ms;
        private Symbol<float> _Rte_FuelInjDurationB_ms;
        private Symbol<int> _InpAnalog_4_20_1;
        private Symbol<int> _InpAnalog_4_20_2;
        private Symbol<float> _Inp_FuelDurData_C_0;
        private Symbol<int> _Inp_FuelDurStep_C_0;
        private Symbol<float> _Inp_FuelDurData_C_1;
        private Symbol<int> _Inp_FuelDurStep_C_1;
        private Symbol<float> _Inp_FuelDurData_C_2;
        private Symbol<int> _Inp_FuelDurStep_C_2;
        private Symbol<float> _Inp_FuelDurData_C_3;
        private Symbol<int> _Inp_FuelDurStep_C_3;
        private Symbol<float> _Inp_FuelDurData_C_4;
        private Symbol<int> _Inp_FuelDurStep_C_4;


        public TuneEpccMeasurementsViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            // Handlers stay subscribed for the lifetime of the aggregator's references to this
            // view model.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Downloads are handled exactly like uploads, so either one refreshes the symbols and
            // turns polling on.
            _eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunicationChanged);
        }
        // ReSharper disable once UnusedParameter.Local
        private void PauseCommunicationChanged(bool pauseComm)
        {
            // Pausing saves the flag and stops polling; for example, polling on, then pause gives
            // saved true and flag false, and resume sets the flag back to true.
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

        // ReSharper disable once UnusedParameter.Local
        private void DevConnected(Device device)
        {
            // A device of another type yields null, which makes dynamicUpdate skip reading.
            SelectedDevice = device as GallaVanDevice;
        }
        public GallaVanDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        private void Offline(bool obj)
        {
            _isUpload = false;
        }

        // ReSharper disable once UnusedParameter.Local
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // When the selection is not a GallaVanDevice the property becomes null and the symbol
            // properties keep their previous values.
            SelectedDevice = selectedDevice as GallaVanDevice;
            if (SelectedDevice != null)
            {
                // SingleOrDefault throws if the device holds more than one such item;
                // SetConfigItemsValues needs a non-null item, so the device is expected to hold
                // exactly one.
                operationItems =
                    SelectedDevice.OperationItems.Where(i => i is GallaVanTuneEpccMeasurementsItem)
                        .Select(i => i as GallaVanTuneEpccMeasurementsItem)
                        .SingleOrDefault();
                SetConfigItemsValues(operationItems);
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Events for devices other than the current selection are ignored, so an upload on a
            // second device does not start polling here.
            if (conDevice is GallaVanDevice && conDevice.Equals(SelectedDevice))
            {
                operationItems =
                    SelectedDevice.OperationItems.Where(i => i is GallaVanTuneEpccMeasurementsItem)
                        .Select(i => i as GallaVanTuneEpccMeasurementsItem)
                        .SingleOrDefault();
                SetConfigItemsValues(operationItems);
                _isUpload = true;
                // Keeping the saved flag in step means a pause followed by a resume still leaves
                // polling on after this upload.
                _tempUploadStatus = _isUpload;
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            _a2lFileLoaded = a2lFileLoaded;
        }
        /// <summary>
        /// Each call reads fresh values only while polling is on and a device is selected, then
        /// always refreshes the FuelDurStep pairs from the current symbols.
        /// </summary>
        public void dynamicUpdate()
        {
            if (_isUpload && SelectedDevice != null)
            {
                //check for connection state 
                // A failed connection check stops polling. Only a later upload or download event
                // sets _isUpload back to true.
                if (_communicationService.GetChannel(SelectedDevice, false).CheckConnection() == false)
                {
                    _isUpload = false;
                }
                else
                {
                    // The item is looked up again on every call, so it follows any change to the
                    // device's item list since the last upload.
                    operationItems =
                    SelectedDevice.OperationItems.Where(i => i is GallaVanTuneEpccMeasurementsItem)
                        .Select(i => i as GallaVanTuneEpccMeasurementsItem)
                        .SingleOrDefault();

                    try
                    {
                        // Only SymbolNotFoundException is caught here; any other exception from
                        // the read passes to the caller of dynamicUpdate.
                        _communicationService.ReadAllRepeatedValues(SelectedDevice, new List<Item> { operationItems });
                    }
                    catch (SymbolNotFoundException ex)
                    {
                        // The status bar text joins the exception message with the missing
                        // symbol's name, at high urgency.
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message + ": " + ex.Symbol.Name, ex.Message, UrgencyLevel.High));
                    }
                    // Runs after a missing-symbol error too, so values read before the failure
                    // still reach the properties.
                    SetConfigItemsValues(operationItems);
                }
                
            }

            // Entries are replaced in place by index rather than rebuilt, so bound views see item
            // replacements instead of a new collection; indices 0 to 4 exist because
            // SetConfigItemsValues always adds five. For example, if Inp_FuelDurStep_C_0 holds 3
            // and Inp_FuelDurData_C_0 holds 1.5, index 0 becomes the pair (3, 1.5).
            if (FuelDurStep != null)
            {
                FuelDurStep[0] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_0.Value, Inp_FuelDurData_C_0.Value);
                FuelDurStep[1] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_1.Value, Inp_FuelDurData_C_1.Value);
                FuelDurStep[2] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_2.Value, Inp_FuelDurData_C_2.Value);
                FuelDurStep[3] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_3.Value, Inp_FuelDurData_C_3.Value);
                FuelDurStep[4] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_4.Value, Inp_FuelDurData_C_4.Value);

            }           
        }

        /// <summary>
        /// Publishes only; unlike sendCommunicationEvent it leaves the polling flag unchanged.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }

        public void sendCommunicationEvent(CommunicationException ex)
        {
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            // Stops polling until the next upload or download event turns it back on.
            _isUpload = false;
        }

        /// <summary>
        /// Assigns each symbol of the item to its property, raising one change notification apiece.
        /// It must run before the list is built, because the pairs read their values back through
        /// those properties.
        /// </summary>
        private void SetConfigItemsValues(GallaVanTuneEpccMeasurementsItem operationItem)
        {
            Espd_Value = operationItem.Espd_Value;
            Rte_FuelInjDuration_ms = operationItem.Rte_FuelInjDuration_ms;
            Rte_FuelInjDurationB_ms = operationItem.Rte_FuelInjDurationB_ms;
            InpAnalog_4_20_1 = operationItem.InpAnalog_4_20_1;
            InpAnalog_4_20_2 = operationItem.InpAnalog_4_20_2;
            Inp_FuelDurData_C_0 = operationItem.Inp_FuelDurData_C_0;
            Inp_FuelDurStep_C_0 = operationItem.Inp_FuelDurStep_C_0;
            Inp_FuelDurData_C_1 = operationItem.Inp_FuelDurData_C_1;
            Inp_FuelDurStep_C_1 = operationItem.Inp_FuelDurStep_C_1;
            Inp_FuelDurData_C_2 = operationItem.Inp_FuelDurData_C_2;
            Inp_FuelDurStep_C_2 = operationItem.Inp_FuelDurStep_C_2;
            Inp_FuelDurData_C_3 = operationItem.Inp_FuelDurData_C_3;
            Inp_FuelDurStep_C_3 = operationItem.Inp_FuelDurStep_C_3;
            Inp_FuelDurData_C_4 = operationItem.Inp_FuelDurData_C_4;
            Inp_FuelDurStep_C_4 = operationItem.Inp_FuelDurStep_C_4;
            // A fresh collection on every call replaces the whole FuelDurStep binding, unlike
            // dynamicUpdate, which only swaps entries.
            FuelDurStep = new ObservableCollection<KeyValuePair<int, float>>();
            FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_0.Value, Inp_FuelDurData_C_0.Value));
            FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_1.Value, Inp_FuelDurData_C_1.Value));
            FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_2.Value, Inp_FuelDurData_C_2.Value));
            FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_3.Value, Inp_FuelDurData_C_3.Value));
            FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_4.Value, Inp_FuelDurData_C_4.Value));

        }


        #region Configuration Items


        /// <summary>
        /// Every setter in this region raises its notification on each assignment, even when the
        /// same symbol is assigned again.
        /// </summary>
        public Symbol<float> Espd_Value
        {
            get { return _Espd_Value; }
            set
            {
                _Espd_Value = value;
                OnPropertyChanged("Espd_Value");
            }
        }
        /// <summary>
        /// Setting this property swaps the whole collection; dynamicUpdate changes its entries
        /// through the indexer instead.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> FuelDurStep
        {

            get { return _FuelDurStep; }
            set
            {
                _FuelDurStep = value;
                OnPropertyChanged("FuelDurStep");
            }
        }
        public Symbol<float> Rte_FuelInjDuration_ms
        {
            get { return _Rte_FuelInjDuration_ms; }
            set
            {
                _Rte_FuelInjDuration_ms = value;
                OnPropertyChanged("Rte_FuelInjDuration_ms");
            }
        }
        public Symbol<float> Rte_FuelInjDurationB_ms
        {
            get { return _Rte_FuelInjDurationB_ms; }
            set
            {
                _Rte_FuelInjDurationB_ms = value;
                OnPropertyChanged("Rte_FuelInjDurationB_ms");
            }
        }
        /// <summary>
        /// Integer symbol, unlike the float symbols around it; it is shown as it stands and takes
        /// no part in the FuelDurStep pairs.
        /// </summary>
        public Symbol<int> InpAnalog_4_20_1
        {
            get { return _InpAnalog_4_20_1; }
            set
            {
                _InpAnalog_4_20_1 = value;
                OnPropertyChanged("InpAnalog_4_20_1");
            }
        }
        public Symbol<int> InpAnalog_4_20_2
        {
            get { return _InpAnalog_4_20_2; }
            set
            {
                _InpAnalog_4_20_2 = value;
                OnPropertyChanged("InpAnalog_4_20_2");
            }
        }
        /// <summary>
        /// Supplies the value half of FuelDurStep[0]; its step counterpart supplies the key.
        /// </summary>
        public Symbol<float> Inp_FuelDurData_C_0
        {
            get { return _Inp_FuelDurData_C_0; }
            set
            {
                _Inp_FuelDurData_C_0 = value;
                OnPropertyChanged("Inp_FuelDurData_C_0");
            }
        }
        public Symbol<int> Inp_FuelDurStep_C_0
        {
            get { return _Inp_FuelDurStep_C_0; }
            set
            {
                _Inp_FuelDurStep_C_0 = value;
                OnPropertyChanged("Inp_FuelDurStep_C_0");
            }
        }
        public Symbol<float> Inp_FuelDurData_C_1
        {
            get { return _Inp_FuelDurData_C_1; }
            set
            {
                _Inp_FuelDurData_C_1 = value;
                OnPropertyChanged("Inp_FuelDurData_C_1");
            }
        }
        public Symbol<int> Inp_FuelDurStep_C_1
        {
            get { return _Inp_FuelDurStep_C_1; }
            set
            {
                _Inp_FuelDurStep_C_1 = value;
                OnPropertyChanged("Inp_FuelDurStep_C_1");
            }
        }
        public Symbol<float> Inp_FuelDurData_C_2
        {
            get { return _Inp_FuelDurData_C_2; }
            set
            {
                _Inp_FuelDurData_C_2 = value;
                OnPropertyChanged("Inp_FuelDurData_C_2");
            }
        }
        public Symbol<int> Inp_FuelDurStep_C_2
        {
            get { return _Inp_FuelDurStep_C_2; }
            set
            {
                _Inp_FuelDurStep_C_2 = value;
                OnPropertyChanged("Inp_FuelDurStep_C_2");
            }
        }
        public Symbol<float> Inp_FuelDurData_C_3
        {
            get { return _Inp_FuelDurData_C_3; }
            set
            {
                _Inp_FuelDurData_C_3 = value;
                OnPropertyChanged("Inp_FuelDurData_C_3");
            }
        }
        public Symbol<int> Inp_FuelDurStep_C_3
        {
            get { return _Inp_FuelDurStep_C_3; }
            set
            {
                _Inp_FuelDurStep_C_3 = value;
                OnPropertyChanged("Inp_FuelDurStep_C_3");
            }
        }
        public Symbol<float> Inp_FuelDurData_C_4
        {
            get { return _Inp_FuelDurData_C_4; }
            set
            {
                _Inp_FuelDurData_C_4 = value;
                OnPropertyChanged("Inp_FuelDurData_C_4");
            }
        }
        /// <summary>
        /// Supplies the key half of FuelDurStep[4], the last of the five pairs.
        /// </summary>
        public Symbol<int> Inp_FuelDurStep_C_4
        {
            get { return _Inp_FuelDurStep_C_4; }
            set
            {
                _Inp_FuelDurStep_C_4 = value;
                OnPropertyChanged("Inp_FuelDurStep_C_4");
            }
        }
        #endregion

    }
}
