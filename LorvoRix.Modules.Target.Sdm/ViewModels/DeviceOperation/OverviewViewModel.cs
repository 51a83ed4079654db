/*
 * Keeps an overview screen's bound symbol values in step with a connected SDM device by reacting
 * to aggregator events and exchanging operation items with the device over a communication
 * channel. DeviceNodeSelected copies the symbols of the device's single SdmOperationItem into the
 * bound properties, but only after a definition file has been reported loaded. DevConnected and
 * DeviceItemsUploaded switch on the upload flag that dynamicUpdate checks. When it is called,
 * dynamicUpdate checks the connection, writes all operation items after an edit ends and reads
 * them all back while no control has focus. The view sets the two focus flags through
 * GotControlFocus and LostControlFocus, and communication failures or going offline switch the
 * upload flag off.
 */
using Microsoft.Practices.Prism.Events;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Target.Sdm.Items;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvoRix.Modules.Target.Sdm.Entities;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Logging;


namespace LorvoRix.Modules.Target.Sdm.ViewModels.DeviceOperation
{
	/// <summary>
	/// Every property setter below raises change notification through
	/// ViewModelBase.OnPropertyChanged with the property's own name, so the view rebinds whenever a
	/// whole Symbol is replaced.
	/// </summary>
	public class OverviewViewModel : ViewModelBase, LorvoRix.Modules.Target.Sdm.Interfaces.DeviceOperation.IOverviewViewModel
	{

		/// <summary>
		/// Used in the constructor to subscribe to events and later to publish uploaded, status-bar
		/// and communication events.
		/// </summary>
		public IEventAggregator _eventAggregator;
		/// <summary>
		/// No channel is cached: every device exchange asks this service again with
		/// GetChannel(device, false).
		/// </summary>
		public ICommunicationService _communicationService;

		/// <summary>
		/// Result of the latest lookup of the SdmOperationItem in SelectedDevice.OperationItems,
		/// refreshed by three handlers; it is null when the device holds no such item.
		/// </summary>
		private SdmOperationItem operationItems;
		private SdmDevice _selectedDevice;

		private Common.Symbol<string> _TBI;
		private Common.Symbol<int> _CrankReset_NoOfTeeth;
		private Common.Symbol<int> _Cam_NoOfTeeth;
		private Common.Symbol<int> _PrcCrankReset_NoOfTeeth;
		private Common.Symbol<int> _EngM_EngineState;
		private Common.Symbol<int> _InjD_FuelConfirm_ST;
		private Common.Symbol<int> _Esg_SpValueSlewed;
		private Common.Symbol<int> _Cam_CamIndication;
		private Common.Symbol<int> _Cam_CrnRstIndication;
		private Common.Symbol<int> _Cam_PrCrResetIndication;
		private Common.Symbol<float> _Rte_EngineLoad;
		private Common.Symbol<int> _Rte_InjSkipMask;
		private Common.Symbol<int> _SkpF_InjSkipMask;
		private Common.Symbol<int> _Modb_SkpfEnable;
		private Common.Symbol<float> _SkpF_FuelInjDuration;
		private Common.Symbol<float> _Rte_FuelInjDuration;
		private Common.Symbol<int> _SkpF_SkipFireLevel;
		private Common.Symbol<int> _HprB_BalanceActive_f;
		private Common.Symbol<int> _HprB_StartBalancingCmd;
		private Common.Symbol<int> _HprB_StartBalancing_ST;
		private Common.Symbol<int> _HprB_KeyCmd_0;
		private Common.Symbol<int> _HprB_KeyCmd_1;
		private Common.Symbol<int> _HprB_state;
		private Common.Symbol<int> _Hyperbalance2Status;
		private Common.Symbol<int> _Espd_Value;
		private Common.Symbol<int> _InjD_FuelInjDuration_ms;
		private Common.Symbol<int> _InjD_FuelInjDurationB_ms;
		private Common.Symbol<int> _InpAnalog_4_20_uA_0;
		private Common.Symbol<int> _InpAnalog_4_20_uA_1;
		private Common.Symbol<float> _Inp_FuelDurData_C_0;
		private Common.Symbol<int> _Inp_FuelDurStep_C_0;
		private Common.Symbol<float> _Inp_FuelDurData_C_1;
		private Common.Symbol<int> _Inp_FuelDurStep_C_1;
		private Common.Symbol<float> _Inp_FuelDurData_C_2;
		private Common.Symbol<int> _Inp_FuelDurStep_C_2;
		private Common.Symbol<float> _Inp_FuelDurData_C_3;
		private Common.Symbol<int> _Inp_FuelDurStep_C_3;
		private Common.Symbol<float> _Inp_FuelDurData_C_4;
		private Common.Symbol<int> _Inp_FuelDurStep_C_4;
		private Common.Symbol<int> _SR_Boost;
		private Common.Symbol<int> _SR_SnsSply;
		private Common.Symbol<int> _SR_TInternal;
		private Common.Symbol<int> _SR_12VA;
		private Common.Symbol<int> _SR_12VD;
		private Common.Symbol<int> _SR_1P24V;
		private Common.Symbol<int> _SR_1V8;
		private Common.Symbol<int> _SR_24V;
		private Common.Symbol<int> _SR_2P24V;
		private Common.Symbol<int> _SR_2V6;
		private Common.Symbol<int> _SR_3V3;
		private Common.Symbol<int> _SR_5V;
		private Common.Symbol<int> _SR_6V;
		private Common.Symbol<int> _FM_StatusMast_0;
		private Common.Symbol<int> _FM_StatusMast_1;
		private Common.Symbol<int> _Rte_ShutdownEngine;
		/// <summary>
		/// Five (step, data) pairs built by SetOperationItemsValues and replaced entry by entry in
		/// LostControlFocus; it is null until a node has been selected with a definition file
		/// loaded.
		/// </summary>
		private ObservableCollection<KeyValuePair<int, float>> _FuelDurStep;

		public OverviewViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
		{
			_eventAggregator = eventAggregator;
			_communicationService = communicationService;
			// The handlers are subscribed once, at construction. This instance is also a
			// subscriber of the DeviceOperationItemsUploadedEvent that DevConnected publishes, so
			// its own publish reaches DeviceItemsUploaded.
			_eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
			_eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
	        _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
		}

        /// <summary>
        /// Reads every operation item from a newly connected device and, if the reads succeed,
        /// announces the upload. A device that is not an SdmDevice leaves SelectedDevice null and
        /// stops here.
        /// </summary>
        void DevConnected(Device device)
        {
            SelectedDevice = device as SdmDevice;
            if (SelectedDevice == null) return;
            try
            { 
                Item readItem = null;
                // The loop stops at the first null read result, so readItem ends up null if any
                // read returned null or if the device has no items. In that case neither the
                // uploaded event nor the success message is published.
                foreach (Item item in SelectedDevice.GetOperationItems())
                {
                    readItem = _communicationService.GetChannel(SelectedDevice, false).ReadItem(item);
                    if(readItem == null)
                        break;
                }
                if(readItem!=null)
                {
                    // Among the subscribers is this class's DeviceItemsUploaded, which rebuilds
                    // TBI and looks up operationItems again.
                    this._eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Publish((SelectedDevice));
                       this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                           new StatusbarMessage(String.Format("Operation parameters updated from device"), "Read Items", LorvoRix.Common.Enumerations.UrgencyLevel.Information));
                }
                // This is set after any connect that did not throw, even when a read returned
                // null, so dynamicUpdate starts exchanging items on its next call.
                _isUpload = true;
            }
            catch(Exception ex)
            {
                
                // An exception from GetChannel or ReadItem skips the line that sets _isUpload, so
                // the flag keeps whatever value it had before; the message text adds the exception
                // message on a new line.
                this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                        new StatusbarMessage(@"Failed to upload params from device. " +"\r\n" + ex.Message, "Read Operation Items", LorvoRix.Common.Enumerations.UrgencyLevel.Error));
            }
            
        }

        /// <summary>
        /// Set by DevConnected and DeviceNodeSelected with an "as SdmDevice" cast, so any other
        /// device type makes it null. That null stops dynamicUpdate from talking to a device.
        /// </summary>
        public SdmDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); }
        }


        /// <summary>
        /// The bool payload is ignored: any OfflineEvent stops dynamicUpdate's reads and writes
        /// until a connect or upload event sets _isUpload again.
        /// </summary>
        private void Offline(bool obj)
        {
            _isUpload = false;
        }

        /// <summary>
        /// Only fills the bound properties once A2LFileLoaded has received true. Selecting a node
        /// before that only changes SelectedDevice, and the symbols stay as they were.
        /// </summary>
        void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as SdmDevice;
			if (SelectedDevice != null && _a2lFileLoaded)
            {
                    
                    // SingleOrDefault yields null when the device has no SdmOperationItem and
                    // throws InvalidOperationException when it has more than one, so exactly one
                    // such item is expected.
                    operationItems =(
                                    from i in SelectedDevice.OperationItems
                                    where i is SdmOperationItem
                                    select i as SdmOperationItem).SingleOrDefault();
                SetOperationItemsValues(operationItems);
                // A fresh Symbol is created on every selection, with Name, Title and Value all set
                // to the same text, and assigning it raises a change notification for TBI.
                TBI = new Symbol<string> { Name = "TBI", Title = "TBI" };TBI.Value = "TBI";

            }
        }

        /// <summary>
        /// Reacts to an SdmDevice payload by rebuilding TBI, looking up operationItems again and
        /// enabling polling. It does not call SetOperationItemsValues, so the bound symbol
        /// properties are not reassigned here.
        /// </summary>
        void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is SdmDevice)
            {
                
                TBI = new Symbol<string> { Name = "TBI", Title = "TBI" };TBI.Value = "TBI";

                // The lookup reads SelectedDevice, not the event's conDevice, so it takes the item
                // of whichever device was last selected or connected.
                operationItems =
                               (
                                from i in SelectedDevice.OperationItems
                                where i is SdmOperationItem
                                select i as SdmOperationItem).SingleOrDefault();
                _isUpload = true;
            }
        }

        /// <summary>
        /// Only a true payload changes anything: once set, _a2lFileLoaded stays true, and a later
        /// false event does not clear it.
        /// </summary>
        void A2LFileLoaded(bool a2lFileLoaded)
        {
	        if(a2lFileLoaded)
	        {
	        	_a2lFileLoaded = a2lFileLoaded;
	        }
            
        }

        public Common.Symbol<string> TBI
        {
            get { return _TBI; }
            set { _TBI = value; OnPropertyChanged("TBI"); }
        }

        /// <summary>
        /// Each Symbol property from here to Rte_ShutdownEngine follows the same plain pattern: the
        /// backing field is replaced and then the matching name is notified. They are filled
        /// together by SetOperationItemsValues.
        /// </summary>
        public Common.Symbol<int> CrankReset_NoOfTeeth
        {
            get { return _CrankReset_NoOfTeeth; }
            set { _CrankReset_NoOfTeeth = value; OnPropertyChanged("CrankReset_NoOfTeeth"); }
        }

        public Common.Symbol<int> Cam_NoOfTeeth
        {
            get { return _Cam_NoOfTeeth; }
            set { _Cam_NoOfTeeth = value; OnPropertyChanged("Cam_NoOfTeeth"); }
        }

        public Common.Symbol<int> PrcCrankReset_NoOfTeeth
        {
            get { return _PrcCrankReset_NoOfTeeth; }
            set { _PrcCrankReset_NoOfTeeth = value; OnPropertyChanged("PrcCrankReset_NoOfTeeth"); }
        }

        public Common.Symbol<int> EngM_EngineState
        {
            get { return _EngM_EngineState; }
            set { _EngM_EngineState = value; OnPropertyChanged("EngM_EngineState"); }
        }

        public Common.Symbol<int> InjD_FuelConfirm_ST
        {
            get { return _InjD_FuelConfirm_ST; }
            set { _InjD_FuelConfirm_ST = value; OnPropertyChanged("InjD_FuelConfirm_ST"); }
        }

        public Common.Symbol<int> Esg_SpValueSlewed
        {
            get { return _Esg_SpValueSlewed; }
            set { _Esg_SpValueSlewed = value; OnPropertyChanged("Esg_SpValueSlewed"); }
        }

        public Common.Symbol<int> Cam_CamIndication
        {
            get { return _Cam_CamIndication; }
            set { _Cam_CamIndication = value; OnPropertyChanged("Cam_CamIndication"); }
        }

        public Common.Symbol<int> Cam_CrnRstIndication
        {
            get { return _Cam_CrnRstIndication; }
            set { _Cam_CrnRstIndication = value; OnPropertyChanged("Cam_CrnRstIndication"); }
        }

        public Common.Symbol<int> Cam_PrCrResetIndication
        {
            get { return _Cam_PrCrResetIndication; }
            set { _Cam_PrCrResetIndication = value; OnPropertyChanged("Cam_PrCrResetIndication"); }
        }

        public Common.Symbol<float> Rte_EngineLoad
        {
            get { return _Rte_EngineLoad; }
            set { _Rte_EngineLoad = value; OnPropertyChanged("Rte_EngineLoad"); }
        }

        public Common.Symbol<int> Rte_InjSkipMask
        {
            get { return _Rte_InjSkipMask; }
            set { _Rte_InjSkipMask = value; OnPropertyChanged("Rte_InjSkipMask"); }
        }

        public Common.Symbol<int> SkpF_InjSkipMask
        {
            get { return _SkpF_InjSkipMask; }
            set { _SkpF_InjSkipMask = value; OnPropertyChanged("SkpF_InjSkipMask"); }
        }

        public Common.Symbol<int> Modb_SkpfEnable
        {
            get { return _Modb_SkpfEnable; }
            set { _Modb_SkpfEnable = value; OnPropertyChanged("Modb_SkpfEnable"); }
        }

        public Common.Symbol<float> SkpF_FuelInjDuration
        {
            get { return _SkpF_FuelInjDuration; }
            set { _SkpF_FuelInjDuration = value; OnPropertyChanged("SkpF_FuelInjDuration"); }
        }

        public Common.Symbol<float> Rte_FuelInjDuration
        {
            get { return _Rte_FuelInjDuration; }
            set { _Rte_FuelInjDuration = value; OnPropertyChanged("Rte_FuelInjDuration"); }
        }

        public Common.Symbol<int> SkpF_SkipFireLevel
        {
            get { return _SkpF_SkipFireLevel; }
            set { _SkpF_SkipFireLevel = value; OnPropertyChanged("SkpF_SkipFireLevel"); }
        }

        public Common.Symbol<int> HprB_BalanceActive_f
        {
            get { return _HprB_BalanceActive_f; }
            set { _HprB_BalanceActive_f = value; OnPropertyChanged("HprB_BalanceActive_f"); }
        }

        public Common.Symbol<int> HprB_StartBalancingCmd
        {
            get { return _HprB_StartBalancingCmd; }
            set { _HprB_StartBalancingCmd = value; OnPropertyChanged("HprB_StartBalancingCmd"); }
        }

        public Common.Symbol<int> HprB_StartBalancing_ST
        {
            get { return _HprB_StartBalancing_ST; }
            set { _HprB_StartBalancing_ST = value; OnPropertyChanged("HprB_StartBalancing_ST"); }
        }

        public Common.Symbol<int> HprB_KeyCmd_0
        {
            get { return _HprB_KeyCmd_0; }
            set { _HprB_KeyCmd_0 = value; OnPropertyChanged("HprB_KeyCmd_0"); }
        }

        public Common.Symbol<int> HprB_KeyCmd_1
        {
            get { return _HprB_KeyCmd_1; }
            set { _HprB_KeyCmd_1 = value; OnPropertyChanged("HprB_KeyCmd_1"); }
        }

        public Common.Symbol<int> HprB_state
        {
            get { return _HprB_state; }
            set { _HprB_state = value; OnPropertyChanged("HprB_state"); }
        }

        public Common.Symbol<int> Hyperbalance2Status
        {
            get { return _Hyperbalance2Status; }
            set { _Hyperbalance2Status = value; OnPropertyChanged("Hyperbalance2Status"); }
        }

        public Common.Symbol<int> Espd_Value
        {
            get { return _Espd_Value; }
            set { _Espd_Value = value; OnPropertyChanged("Espd_Value"); }
        }

        public Common.Symbol<int> InjD_FuelInjDuration_ms
        {
            get { return _InjD_FuelInjDuration_ms; }
            set { _InjD_FuelInjDuration_ms = value; OnPropertyChanged("InjD_FuelInjDuration_ms"); }
        }

        public Common.Symbol<int> InjD_FuelInjDurationB_ms
        {
            get { return _InjD_FuelInjDurationB_ms; }
            set { _InjD_FuelInjDurationB_ms = value; OnPropertyChanged("InjD_FuelInjDurationB_ms"); }
        }

        public Common.Symbol<int> InpAnalog_4_20_uA_0
        {
            get { return _InpAnalog_4_20_uA_0; }
            set { _InpAnalog_4_20_uA_0 = value; OnPropertyChanged("InpAnalog_4_20_uA_0"); }
        }

        public Common.Symbol<int> InpAnalog_4_20_uA_1
        {
            get { return _InpAnalog_4_20_uA_1; }
            set { _InpAnalog_4_20_uA_1 = value; OnPropertyChanged("InpAnalog_4_20_uA_1"); }
        }

        public Common.Symbol<float> Inp_FuelDurData_C_0
        {
            get { return _Inp_FuelDurData_C_0; }
            set { _Inp_FuelDurData_C_0 = value; OnPropertyChanged("Inp_FuelDurData_C_0"); }
        }

        public Common.Symbol<int> Inp_FuelDurStep_C_0
        {
            get { return _Inp_FuelDurStep_C_0; }
            set { _Inp_FuelDurStep_C_0 = value; OnPropertyChanged("Inp_FuelDurStep_C_0"); }
        }

        public Common.Symbol<float> Inp_FuelDurData_C_1
        {
            get { return _Inp_FuelDurData_C_1; }
            set { _Inp_FuelDurData_C_1 = value; OnPropertyChanged("Inp_FuelDurData_C_1"); }
        }

        public Common.Symbol<int> Inp_FuelDurStep_C_1
        {
            get { return _Inp_FuelDurStep_C_1; }
            set { _Inp_FuelDurStep_C_1 = value; OnPropertyChanged("Inp_FuelDurStep_C_1"); }
        }

        public Common.Symbol<float> Inp_FuelDurData_C_2
        {
            get { return _Inp_FuelDurData_C_2; }
            set { _Inp_FuelDurData_C_2 = value; OnPropertyChanged("Inp_FuelDurData_C_2"); }
        }

        public Common.Symbol<int> Inp_FuelDurStep_C_2
        {
            get { return _Inp_FuelDurStep_C_2; }
            set { _Inp_FuelDurStep_C_2 = value; OnPropertyChanged("Inp_FuelDurStep_C_2"); }
        }

        public Common.Symbol<float> Inp_FuelDurData_C_3
        {
            get { return _Inp_FuelDurData_C_3; }
            set { _Inp_FuelDurData_C_3 = value; OnPropertyChanged("Inp_FuelDurData_C_3"); }
        }

        public Common.Symbol<int> Inp_FuelDurStep_C_3
        {
            get { return _Inp_FuelDurStep_C_3; }
            set { _Inp_FuelDurStep_C_3 = value; OnPropertyChanged("Inp_FuelDurStep_C_3"); }
        }

        public Common.Symbol<float> Inp_FuelDurData_C_4
        {
            get { return _Inp_FuelDurData_C_4; }
            set { _Inp_FuelDurData_C_4 = value; OnPropertyChanged("Inp_FuelDurData_C_4"); }
        }

        public Common.Symbol<int> Inp_FuelDurStep_C_4
        {
            get { return _Inp_FuelDurStep_C_4; }
            set { _Inp_FuelDurStep_C_4 = value; OnPropertyChanged("Inp_FuelDurStep_C_4"); }
        }

        public Common.Symbol<int> SR_Boost
        {
            get { return _SR_Boost; }
            set { _SR_Boost = value; OnPropertyChanged("SR_Boost"); }
        }

        public Common.Symbol<int> SR_SnsSply
        {
            get { return _SR_SnsSply; }
            set { _SR_SnsSply = value; OnPropertyChanged("SR_SnsSply"); }
        }

        public Common.Symbol<int> SR_TInternal
        {
            get { return _SR_TInternal; }
            set { _SR_TInternal = value; OnPropertyChanged("SR_TInternal"); }
        }

        public Common.Symbol<int> SR_12VA
        {
            get { return _SR_12VA; }
            set { _SR_12VA = value; OnPropertyChanged("SR_12VA"); }
        }

        public Common.Symbol<int> SR_12VD
        {
            get { return _SR_12VD; }
            set { _SR_12VD = value; OnPropertyChanged("SR_12VD"); }
        }

        public Common.Symbol<int> SR_1P24V
        {
            get { return _SR_1P24V; }
            set { _SR_1P24V = value; OnPropertyChanged("SR_1P24V"); }
        }

        public Common.Symbol<int> SR_1V8
        {
            get { return _SR_1V8; }
            set { _SR_1V8 = value; OnPropertyChanged("SR_1V8"); }
        }

        public Common.Symbol<int> SR_24V
        {
            get { return _SR_24V; }
            set { _SR_24V = value; OnPropertyChanged("SR_24V"); }
        }

        public Common.Symbol<int> SR_2P24V
        {
            get { return _SR_2P24V; }
            set { _SR_2P24V = value; OnPropertyChanged("SR_2P24V"); }
        }

        public Common.Symbol<int> SR_2V6
        {
            get { return _SR_2V6; }
            set { _SR_2V6 = value; OnPropertyChanged("SR_2V6"); }
        }

        public Common.Symbol<int> SR_3V3
        {
            get { return _SR_3V3; }
            set { _SR_3V3 = value; OnPropertyChanged("SR_3V3"); }
        }

        public Common.Symbol<int> SR_5V
        {
            get { return _SR_5V; }
            set { _SR_5V = value; OnPropertyChanged("SR_5V"); }
        }

        public Common.Symbol<int> SR_6V
        {
            get { return _SR_6V; }
            set { _SR_6V = value; OnPropertyChanged("SR_6V"); }
        }

        public Common.Symbol<int> FM_StatusMast_0
        {
            get { return _FM_StatusMast_0; }
            set { _FM_StatusMast_0 = value; OnPropertyChanged("FM_StatusMast_0"); }
        }

        public Common.Symbol<int> FM_StatusMast_1
        {
            get { return _FM_StatusMast_1; }
            set { _FM_StatusMast_1 = value; OnPropertyChanged("FM_StatusMast_1"); }
        }

        public Common.Symbol<int> Rte_ShutdownEngine
        {
            get { return _Rte_ShutdownEngine; }
            set { _Rte_ShutdownEngine = value; OnPropertyChanged("Rte_ShutdownEngine"); }
        }

        /// <summary>
        /// Bound list of five pairs whose key is an Inp_FuelDurStep_C_n value and whose value is
        /// the matching Inp_FuelDurData_C_n value. For example, step 100 with data 2.5 becomes the
        /// pair (100, 2.5).
        /// </summary>
        public ObservableCollection<KeyValuePair<int, float>> FuelDurStep
        {
            get { return _FuelDurStep; }
            set { _FuelDurStep = value; OnPropertyChanged("FuelDurStep"); }
        }




        /// <summary>
        /// True while dynamicUpdate may exchange items with the device. DevConnected and
        /// DeviceItemsUploaded set it; Offline, a failed CheckConnection and sendCommunicationEvent
        /// clear it.
        /// </summary>
        private bool _isUpload;
        /// <summary>
        /// Gate for DeviceNodeSelected; only A2LFileLoaded sets it, and only to true.
        /// </summary>
        private bool _a2lFileLoaded;
        /// <summary>
        /// One cycle of device exchange that depends on the focus flags. Trace: GotControlFocus
        /// sets _ControlHasFocus, so reads pause and values being edited are not overwritten.
        /// LostControlFocus then sets _ControlHasLostFocus, and the next call clears
        /// _ControlHasFocus, writes every item, reads every item back and clears the lost-focus
        /// flag.
        /// </summary>
        public void dynamicUpdate()
        {
            // The focus flag is cleared before the exchange, so the read-back in this same cycle
            // is not blocked by a control that has just been left.
            if (_ControlHasLostFocus)
                _ControlHasFocus = false;
            if (_isUpload && SelectedDevice != null)
            {
                // A failed connection check only clears _isUpload. No event is published, and no
                // item is written or read until a connect or upload event sets the flag again.
                if(!_communicationService.GetChannel(SelectedDevice,false).CheckConnection())
                {
                    _isUpload = false;
                }
                else
                {
                

                operationItems =
                                (
                                from i in SelectedDevice.OperationItems
                                where i is SdmOperationItem
                                select i as SdmOperationItem).SingleOrDefault();

                // A write happens only in the cycle right after LostControlFocus. Every item from
                // GetOperationItems is written, not just the edited one.
                if (_ControlHasLostFocus)
                {
                    foreach (Item item in SelectedDevice.GetOperationItems())
                    {
                        _communicationService.GetChannel(SelectedDevice,false).WriteItem(item);
                    }
                }
                    // The read also runs in the write cycle, because _ControlHasFocus was cleared
                    // above, so the device's stored values come straight back after a write.
                    if (!_ControlHasFocus)
                {
                    foreach (Item item in SelectedDevice.GetOperationItems())
                    {
                        _communicationService.GetChannel(SelectedDevice,false).ReadItem(item);
                    }
                }
                }
            }
            // Cleared on every call, including calls where no exchange took place because
            // _isUpload was false or no device was selected. In those cases a finished edit is not
            // written later.
            _ControlHasLostFocus = false;
        }

	    /// <summary>
	    /// Set by LostControlFocus and consumed by the next dynamicUpdate call.
	    /// </summary>
	    private bool _ControlHasLostFocus;

	    /// <summary>
	    /// Set by GotControlFocus and cleared by dynamicUpdate only after a lost-focus signal;
	    /// while it is true, periodic reads are suspended.
	    /// </summary>
	    private bool _ControlHasFocus;

	    /// <summary>
	    /// Called by the view when an editing control loses focus. It copies the current step and
	    /// data values into the chart pairs and flags a write for the next dynamicUpdate.
	    /// </summary>
	    public void LostControlFocus()
        {
	        // The index assignments need the five entries created in SetOperationItemsValues. The
	        // collection is null until a device node has been selected with a loaded definition
	        // file.
	        if(FuelDurStep!=null)
	        {
	        	// KeyValuePair cannot be changed in place, so each slot is replaced with a new
	        	// pair. That raises a Replace change on the ObservableCollection instead of
	        	// rebuilding the whole list.
	        	FuelDurStep[0] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_0.Value, Inp_FuelDurData_C_0.Value);
				FuelDurStep[1] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_1.Value, Inp_FuelDurData_C_1.Value);
				FuelDurStep[2] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_2.Value, Inp_FuelDurData_C_2.Value);
				FuelDurStep[3] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_3.Value, Inp_FuelDurData_C_3.Value);
				FuelDurStep[4] = new KeyValuePair<int, float>(Inp_FuelDurStep_C_4.Value, Inp_FuelDurData_C_4.Value);
	        }
            // This is set even when FuelDurStep is null, so a write still happens on the next
            // cycle.
            _ControlHasLostFocus = true;
        }

        /// <summary>
        /// Marks that a control is being edited, which stops dynamicUpdate from reading until a
        /// lost-focus signal has been handled.
        /// </summary>
        public void GotControlFocus()
        {
            _ControlHasFocus = true;
        }

        /// <summary>
        /// Only forwards the exception to subscribers; unlike sendCommunicationEvent, it leaves
        /// _isUpload as it is, so polling continues.
        /// </summary>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            this._eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }

        /// <summary>
        /// Besides forwarding the exception, this stops dynamicUpdate's exchanges until
        /// DevConnected or DeviceItemsUploaded sets _isUpload again.
        /// </summary>
        public void sendCommunicationEvent(CommunicationException ex)
        {
            this._eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            _isUpload = false;
        }
        

        /// <summary>
        /// Points every bound property at the matching symbol of the given item and builds
        /// FuelDurStep. Symbol is a reference type, because TBI.Value can be assigned through a
        /// property, so the view and the item share the same symbol objects, and a value edited
        /// through a binding is set on the item's own symbol.
        /// </summary>
        private void SetOperationItemsValues(SdmOperationItem operationItem)
        {
            // The parameter is dereferenced without a check, so the item must exist.
            this.CrankReset_NoOfTeeth = operationItem.CrankReset_NoOfTeeth;
		    this.Cam_NoOfTeeth = operationItem.Cam_NoOfTeeth;
		    this.PrcCrankReset_NoOfTeeth = operationItem.PrcCrankReset_NoOfTeeth;
		    this.EngM_EngineState = operationItem.EngM_EngineState;
		    this.InjD_FuelConfirm_ST = operationItem.InjD_FuelConfirm_ST;
		    this.Esg_SpValueSlewed = operationItem.Esg_SpValueSlewed;
		    this.Cam_CamIndication = operationItem.Cam_CamIndication;
		    this.Cam_CrnRstIndication = operationItem.Cam_CrnRstIndication;
		    this.Cam_PrCrResetIndication = operationItem.Cam_PrCrResetIndication;
		    this.Rte_EngineLoad = operationItem.Rte_EngineLoad;
		    this.Rte_InjSkipMask = operationItem.Rte_InjSkipMask;
		    this.SkpF_InjSkipMask = operationItem.SkpF_InjSkipMask;
		    this.Modb_SkpfEnable = operationItem.Modb_SkpfEnable;
		    this.SkpF_FuelInjDuration = operationItem.SkpF_FuelInjDuration;
		    this.Rte_FuelInjDuration = operationItem.Rte_FuelInjDuration;
		    this.SkpF_SkipFireLevel = operationItem.SkpF_SkipFireLevel;
		    this.HprB_BalanceActive_f = operationItem.HprB_BalanceActive_f;
		    this.HprB_StartBalancingCmd = operationItem.HprB_StartBalancingCmd;
		    this.HprB_StartBalancing_ST = operationItem.HprB_StartBalancing_ST;
		    this.HprB_KeyCmd_0 = operationItem.HprB_KeyCmd_0;
		    this.HprB_KeyCmd_1 = operationItem.HprB_KeyCmd_1;
		    this.HprB_state = operationItem.HprB_state;
		    this.Hyperbalance2Status = operationItem.Hyperbalance2Status;
		    this.Espd_Value = operationItem.Espd_Value;
		    this.InjD_FuelInjDuration_ms = operationItem.InjD_FuelInjDuration_ms;
		    this.InjD_FuelInjDurationB_ms = operationItem.InjD_FuelInjDurationB_ms;
		    this.InpAnalog_4_20_uA_0 = operationItem.InpAnalog_4_20_uA_0;
		    this.InpAnalog_4_20_uA_1 = operationItem.InpAnalog_4_20_uA_1;
		    this.Inp_FuelDurData_C_0 = operationItem.Inp_FuelDurData_C_0;
		    this.Inp_FuelDurStep_C_0 = operationItem.Inp_FuelDurStep_C_0;
		    this.Inp_FuelDurData_C_1 = operationItem.Inp_FuelDurData_C_1;
		    this.Inp_FuelDurStep_C_1 = operationItem.Inp_FuelDurStep_C_1;
		    this.Inp_FuelDurData_C_2 = operationItem.Inp_FuelDurData_C_2;
		    this.Inp_FuelDurStep_C_2 = operationItem.Inp_FuelDurStep_C_2;
		    this.Inp_FuelDurData_C_3 = operationItem.Inp_FuelDurData_C_3;
		    this.Inp_FuelDurStep_C_3 = operationItem.Inp_FuelDurStep_C_3;
		    this.Inp_FuelDurData_C_4 = operationItem.Inp_FuelDurData_C_4;
		    this.Inp_FuelDurStep_C_4 = operationItem.Inp_FuelDurStep_C_4;
		    // This block must follow the ten Inp_ assignments above because it reads their Value.
		    // Assigning a new collection notifies the view, and LostControlFocus relies on these
		    // five entries being in order 0 to 4.
		    this.FuelDurStep = new ObservableCollection<KeyValuePair<int, float>>();
		    FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_0.Value, Inp_FuelDurData_C_0.Value));
		    FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_1.Value, Inp_FuelDurData_C_1.Value));
		    FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_2.Value, Inp_FuelDurData_C_2.Value));
		    FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_3.Value, Inp_FuelDurData_C_3.Value));
		    FuelDurStep.Add(new KeyValuePair<int, float>(Inp_FuelDurStep_C_4.Value, Inp_FuelDurData_C_4.Value));
		    // The remaining symbols are not part of FuelDurStep and can be assigned in any order.
		    this.SR_Boost = operationItem.SR_Boost;
		    this.SR_SnsSply = operationItem.SR_SnsSply;
		    this.SR_TInternal = operationItem.SR_TInternal;
		    this.SR_12VA = operationItem.SR_12VA;
		    this.SR_12VD = operationItem.SR_12VD;
		    this.SR_1P24V = operationItem.SR_1P24V;
		    this.SR_1V8 = operationItem.SR_1V8;
		    this.SR_24V = operationItem.SR_24V;
		    this.SR_2P24V = operationItem.SR_2P24V;
		    this.SR_2V6 = operationItem.SR_2V6;
		    this.SR_3V3 = operationItem.SR_3V3;
		    this.SR_5V = operationItem.SR_5V;
		    this.SR_6V = operationItem.SR_6V;
		    this.FM_StatusMast_0 = operationItem.FM_StatusMast_0;
		    this.FM_StatusMast_1 = operationItem.FM_StatusMast_1;
		    this.Rte_ShutdownEngine = operationItem.Rte_ShutdownEngine;
		    

        }

	    
	}
}
