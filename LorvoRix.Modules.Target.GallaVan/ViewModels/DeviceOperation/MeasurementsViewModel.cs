/*
 * Keeps a set of measurement symbols from the selected GallaVan device as properties that notify
 * on change, and refreshes their values when asked. Device selection, setup-item upload and
 * setup-item download each find the device's measurements item and copy its symbols into the
 * properties. An upload or download also sets the _isUpload flag. dynamicUpdate, called from
 * outside, reads the item's repeated values only while that flag is set and a device is selected.
 * A failed connection check, an offline event, a reported communication exception or a pause
 * clears the flag, and ending a pause restores the saved value.
 */
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Properties;
using LorvoRix.Modules.Target.GallaVan.Items;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation
{
    /// <summary>
    /// Each public symbol property points at the same Symbol object held by the device's
    /// measurements item, so a read through the communication service is seen through these
    /// properties.
    /// </summary>
    public class MeasurementsViewModel : ViewModelBase, IMeasurementsViewModel
    {

        #region Fields       
#pragma warning disable 0169, 0649
        /// <summary>
        /// The _event aggregator.
        /// </summary>
        public IEventAggregator _eventAggregator;

        /// <summary>
        /// The _communication service.
        /// </summary>
        public ICommunicationService _communicationService;
        /// <summary>
        /// Gates dynamicUpdate. It becomes true only in DeviceItemsUploaded or when a pause ends
        /// with a saved true; every other handler only clears it.
        /// </summary>
        private bool _isUpload;
        /// <summary>
        /// The value of _isUpload saved at the last pause or upload, restored when the pause ends.
        /// </summary>
        private bool _tempUploadStatus;
        /// <summary>
        /// The measurements item last found on the selected device, looked up again on each
        /// selection, upload and refresh.
        /// </summary>
        private GallaVanMeasurementsItem measurementItems;
        private bool _a2lFileLoaded;
        private GallaVanDevice _selectedDevice;
        /// <summary>
        /// Backing fields for the symbol properties below, filled only by SetConfigItemsValues.
        /// </summary>
        private Symbol<float> _Esg_SpValueSlewed;
        private Symbol<Int32> _EngM_EngineState;
        private Symbol<Byte> _InjD_FuelConfirm_ST;
        private Symbol<Int32> _Rte_InjSkipMask;
        private Symbol<float> _SkpF_FuelInjDuration;
        private Symbol<Int32> _Modb_SkpfEnable;
        private Symbol<float> _Rte_FuelInjDuration;
        private Symbol<Int32> _SkpF_SkipFuelLevel;
        private Symbol<Byte> _HprB_BalanceActive_f;
        private Symbol<Byte> _HprB_state;
        private Symbol<Byte> _Hyperbalance2Status;
        private Symbol<Byte> _HyperbalanceConfig;
        private Symbol<Byte> _HprB_StartBalancingCmd_1;
        private Symbol<Byte> _HprB_StartBalancingCmd_2;
        private Symbol<Byte> _HprB_StartBalancing_ST_1;
        private Symbol<Byte> _HprB_StartBalancing_ST_2;
        private Symbol<Byte> _HprB_KeyCmd_0_0;
        private Symbol<Byte> _HprB_KeyCmd_0_1;
        private Symbol<Byte> _HprB_KeyCmd_1_0;
        private Symbol<Byte> _HprB_KeyCmd_1_1;
        private Symbol<int> _Cam_NoOfTeeth;
        private Symbol<float> _Rte_EngineLoad;
#pragma warning restore


        #endregion

        #region C'tor

        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementsViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="communicationService">
        /// The communication service.
        /// </param>
        public MeasurementsViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(this.A2LFileLoaded);
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(this.DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(this.DeviceItemsUploaded);
            // Downloads are routed to the same handler as uploads, so either one arms refreshing.
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(this.DeviceItemsUploaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(this.Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(this.DevConnected);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(this.PauseCommunicationChanged);
        }

        #endregion

        #region Methods

        private void A2LFileLoaded(bool a2lFileLoaded)
        {

        }
        /// <summary>
        /// Pausing saves the refresh flag and clears it; resuming restores whatever was
        /// saved, so an offline event during a pause is undone when the pause ends.
        /// </summary>
        private void PauseCommunicationChanged(bool pauseComm)
        {
            // Pausing twice in a row loses the saved state. The first pause saves true and clears
            // the flag, the second saves false, so the resume leaves refreshing off.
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
        /// <summary>
        /// A connected device that is not a GallaVanDevice sets SelectedDevice to null, which
        /// stops dynamicUpdate from doing anything.
        /// </summary>
        private void DevConnected(Device device)
        {
            // Only the device changes here; the measurement properties and the upload flag are
            // left as they were until a selection or upload event arrives.
            this.SelectedDevice = device as GallaVanDevice;
        }
        private void Offline(bool obj)
        {
            // The payload is ignored; any offline event stops refreshing until the next upload or
            // download.
            this._isUpload = false;
        }
        private void DeviceNodeSelected(Device selectedDevice)
        {
            this.SelectedDevice = selectedDevice as GallaVanDevice;
            if (this.SelectedDevice != null)
            {
                // SingleOrDefault yields null when the device has no measurements item and throws
                // InvalidOperationException when it has more than one.
                measurementItems = SelectedDevice.OperationItems.Where(i => i is GallaVanMeasurementsItem).Select(i => i as GallaVanMeasurementsItem).SingleOrDefault();
                // SetConfigItemsValues reads every symbol from the item, so it needs a non-null
                // item here.
                SetConfigItemsValues(measurementItems);
            }
        }

        /// <summary>
        /// Acts only when the event's device is a GallaVanDevice and is the selected device, so
        /// the items are read from the device that raised the event.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is GallaVanDevice && conDevice == this.SelectedDevice)
            {
                measurementItems = SelectedDevice.OperationItems.Where(i => i is GallaVanMeasurementsItem).Select(i => i as GallaVanMeasurementsItem).SingleOrDefault();
                SetConfigItemsValues(measurementItems);
                // Setting the saved status as well means a later pause and resume brings
                // refreshing back on.
                _isUpload = true;
                _tempUploadStatus = _isUpload;
            }
        }
        public void dynamicUpdate()
        {
            // Both conditions are needed. The flag alone is not enough, because DevConnected or
            // DeviceNodeSelected can set SelectedDevice to null while the flag stays set.
            if (_isUpload && this.SelectedDevice != null)
            {
                // A lost connection clears the flag and returns without reading. Refreshing then
                // stays off until another upload or download event, or a resume whose saved status
                // is true.
                if(!_communicationService.GetChannel(SelectedDevice, false).CheckConnection())
                {
                    _isUpload = false;
                    return;
                }
                    
                // The item is looked up again on every refresh, so the properties follow whatever
                // item the device holds now.
                measurementItems = SelectedDevice.OperationItems.Where(i => i is GallaVanMeasurementsItem).Select(i => i as GallaVanMeasurementsItem).SingleOrDefault();
                SetConfigItemsValues(measurementItems);
                try
                {
                    // The single item is wrapped in a one-element list, which is the form
                    // ReadAllRepeatedValues takes.
                    _communicationService.ReadAllRepeatedValues(SelectedDevice, new List<Item>()
                    {
                        measurementItems
                    });
                }
                catch (SymbolNotFoundException ex)
                {
                    // Only a missing symbol is caught; the status bar text is the exception
                    // message, a colon and the symbol name, at Debug urgency. Any other exception
                    // goes to the caller of dynamicUpdate.
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message + ": " + ex.Symbol.Name, ex.Message, UrgencyLevel.Debug));
                }
            }
        }
        /// <summary>
        /// Only publishes the exception; unlike sendCommunicationEvent it leaves the upload flag as
        /// it is.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            this._eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        public void sendCommunicationEvent(CommunicationException ex)
        {
            this._eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            // Clearing the flag stops dynamicUpdate from reading again after a communication
            // error.
            this._isUpload = false;
        }


        /// <summary>
        /// Copies the item's 22 symbol references into the matching properties, one notification
        /// each.
        /// </summary>
        private void SetConfigItemsValues(GallaVanMeasurementsItem operationItem)
        {
            this.Esg_SpValueSlewed = operationItem.Esg_SpValueSlewed;
            this.EngM_EngineState = operationItem.EngM_EngineState;
            this.InjD_FuelConfirm_ST = operationItem.InjD_FuelConfirm_ST;
            this.Rte_InjSkipMask = operationItem.Rte_InjSkipMask;
            this.SkpF_FuelInjDuration = operationItem.SkpF_FuelInjDuration;
            this.Modb_SkpfEnable = operationItem.Modb_SkpfEnable;
            this.Rte_FuelInjDuration = operationItem.Rte_FuelInjDuration;
            this.SkpF_SkipFuelLevel = operationItem.SkpF_SkipFuelLevel;
            this.HprB_BalanceActive_f = operationItem.HprB_BalanceActive_f;
            this.HprB_state = operationItem.HprB_state;
            this.Hyperbalance2Status = operationItem.Hyperbalance2Status;
            this.HyperbalanceConfig = operationItem.HyperbalanceConfig;
            this.HprB_StartBalancingCmd_1 = operationItem.HprB_StartBalancingCmd_1;
            this.HprB_StartBalancingCmd_2 = operationItem.HprB_StartBalancingCmd_2;
            this.HprB_StartBalancing_ST_1 = operationItem.HprB_StartBalancing_ST_1;
            this.HprB_StartBalancing_ST_2 = operationItem.HprB_StartBalancing_ST_2;
            this.HprB_KeyCmd_0_0 = operationItem.HprB_KeyCmd_0_0;
            this.HprB_KeyCmd_0_1 = operationItem.HprB_KeyCmd_0_1;
            this.HprB_KeyCmd_1_0 = operationItem.HprB_KeyCmd_1_0;
            this.HprB_KeyCmd_1_1 = operationItem.HprB_KeyCmd_1_1;
            this.Cam_NoOfTeeth = operationItem.Cam_NoOfTeeth;
            this.Rte_EngineLoad = operationItem.Rte_EngineLoad;

        }
        #endregion

        // Properties
        public GallaVanDevice SelectedDevice { get { return _selectedDevice; } set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); } }
        /// <summary>
        /// Each setter raises a change notification with the property's name on every assignment
        /// and makes no equality check of its own.
        /// </summary>
        public Symbol<float> Esg_SpValueSlewed { get { return _Esg_SpValueSlewed; } set { _Esg_SpValueSlewed = value; OnPropertyChanged("Esg_SpValueSlewed"); } }
        public Symbol<Int32> EngM_EngineState { get { return _EngM_EngineState; } set { _EngM_EngineState = value; OnPropertyChanged("EngM_EngineState"); } }
        public Symbol<Byte> InjD_FuelConfirm_ST { get { return _InjD_FuelConfirm_ST; } set { _InjD_FuelConfirm_ST = value; OnPropertyChanged("InjD_FuelConfirm_ST"); } }
        public Symbol<Int32> Rte_InjSkipMask { get { return _Rte_InjSkipMask; } set { _Rte_InjSkipMask = value; OnPropertyChanged("Rte_InjSkipMask"); } }
        public Symbol<float> SkpF_FuelInjDuration { get { return _SkpF_FuelInjDuration; } set { _SkpF_FuelInjDuration = value; OnPropertyChanged("SkpF_FuelInjDuration"); } }
        public Symbol<Int32> Modb_SkpfEnable { get { return _Modb_SkpfEnable; } set { _Modb_SkpfEnable = value; OnPropertyChanged("Modb_SkpfEnable"); } }
        public Symbol<float> Rte_FuelInjDuration { get { return _Rte_FuelInjDuration; } set { _Rte_FuelInjDuration = value; OnPropertyChanged("Rte_FuelInjDuration"); } }
        public Symbol<Int32> SkpF_SkipFuelLevel { get { return _SkpF_SkipFuelLevel; } set { _SkpF_SkipFuelLevel = value; OnPropertyChanged("SkpF_SkipFuelLevel"); } }
        public Symbol<Byte> HprB_BalanceActive_f { get { return _HprB_BalanceActive_f; } set { _HprB_BalanceActive_f = value; OnPropertyChanged("HprB_BalanceActive_f"); } }
        public Symbol<Byte> HprB_state { get { return _HprB_state; } set { _HprB_state = value; OnPropertyChanged("HprB_state"); } }
        public Symbol<Byte> Hyperbalance2Status { get { return _Hyperbalance2Status; } set { _Hyperbalance2Status = value; OnPropertyChanged("Hyperbalance2Status"); } }
        public Symbol<Byte> HyperbalanceConfig { get { return _HyperbalanceConfig; } set { _HyperbalanceConfig = value; OnPropertyChanged("HyperbalanceConfig"); } }
        public Symbol<Byte> HprB_StartBalancingCmd_1 { get { return _HprB_StartBalancingCmd_1; } set { _HprB_StartBalancingCmd_1 = value; OnPropertyChanged("HprB_StartBalancingCmd_1"); } }
        public Symbol<Byte> HprB_StartBalancingCmd_2 { get { return _HprB_StartBalancingCmd_2; } set { _HprB_StartBalancingCmd_2 = value; OnPropertyChanged("HprB_StartBalancingCmd_2"); } }
        public Symbol<Byte> HprB_StartBalancing_ST_1 { get { return _HprB_StartBalancing_ST_1; } set { _HprB_StartBalancing_ST_1 = value; OnPropertyChanged("HprB_StartBalancing_ST_1"); } }
        public Symbol<Byte> HprB_StartBalancing_ST_2 { get { return _HprB_StartBalancing_ST_2; } set { _HprB_StartBalancing_ST_2 = value; OnPropertyChanged("HprB_StartBalancing_ST_2"); } }
        public Symbol<Byte> HprB_KeyCmd_0_0 { get { return _HprB_KeyCmd_0_0; } set { _HprB_KeyCmd_0_0 = value; OnPropertyChanged("HprB_KeyCmd_0_0"); } }
        public Symbol<Byte> HprB_KeyCmd_0_1 { get { return _HprB_KeyCmd_0_1; } set { _HprB_KeyCmd_0_1 = value; OnPropertyChanged("HprB_KeyCmd_0_1"); } }
        public Symbol<Byte> HprB_KeyCmd_1_0 { get { return _HprB_KeyCmd_1_0; } set { _HprB_KeyCmd_1_0 = value; OnPropertyChanged("HprB_KeyCmd_1_0"); } }
        public Symbol<Byte> HprB_KeyCmd_1_1 { get { return _HprB_KeyCmd_1_1; } set { _HprB_KeyCmd_1_1 = value; OnPropertyChanged("HprB_KeyCmd_1_1"); } }
        public Symbol<int> Cam_NoOfTeeth { get { return _Cam_NoOfTeeth; } set { _Cam_NoOfTeeth = value; OnPropertyChanged("Cam_NoOfTeeth"); } }
        public Symbol<float> Rte_EngineLoad { get { return _Rte_EngineLoad; } set { _Rte_EngineLoad = value; OnPropertyChanged("Rte_EngineLoad"); } }

    }
}
