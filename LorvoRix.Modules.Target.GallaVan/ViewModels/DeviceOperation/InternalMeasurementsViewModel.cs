using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Items;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Common.Exceptions;


namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation
{
    /// <summary>
    /// The view model stays on the latest selected device, and it reads the device's measurement
    /// symbols only when dynamicUpdate is called while an upload has been flagged.
    /// </summary>
    public class InternalMeasurementsViewModel : ViewModelBase, IInternalMeasurementsViewModel
    {
       #region Variables

        /// <summary>
        /// Eventaggregator
        /// </summary>
        public IEventAggregator _eventAggregator;
        /// <summary>
        /// Communication service 
        /// </summary>
        public ICommunicationService _communicationService;
        /// <summary>
        /// The upload status
        /// </summary>
        private bool _isUpload;
        /// <summary>
        /// gets the temporary upload status
        /// </summary>
        private bool _tempUploadStatus;
        /// <summary>
        /// The operation items
        /// </summary>
        private GallaVanInternalMeasurementsItem internalMeasurementItems;
        /// <summary>
        /// Gets the a2l file loaded
        /// </summary>
        /// <value>The a2l file loaded.</value>
        private bool _a2lFileLoaded;

       /// <summary>
       /// Gets the selected device
       /// </summary>
       /// <value>The selected device</value>
       private GallaVanDevice _selectedDevice;

       /// <summary>
       /// The internal temperature symbol
       /// </summary>
       private Symbol<int> _SR_TInternal;
       /// <summary>
       /// The 1V2 symbol
       /// </summary>
       private Symbol<int> _SR_1V2;
       /// <summary>
       /// The _12 V D symbol
       /// </summary>
       private Symbol<int> _SR_12VD;
       /// <summary>
       /// The _2 v5 Reference symbol
       /// </summary>
       private Symbol<int> _SR_2V5Ref;
       /// <summary>
       /// The _5 V A symbol
       /// </summary>
       private Symbol<int> _SR_5VA;
       /// <summary>
       /// The _24 V symbol
       /// </summary>
       private Symbol<int> _SR_24V;

       /// <summary>
       /// The _2 P24 V symbol
       /// </summary>
       private Symbol<int> _SR_2P24V;

       /// <summary>
       /// The _2 V6 symbol
       /// </summary>
       private Symbol<int> _SR_2V6;

       /// <summary>
       /// The _3 V A symbol
       /// </summary>
       private Symbol<int> _SR_3VA3;

       /// <summary>
       /// The _5 V symbol
       /// </summary>
       private Symbol<int> _SR_5V;

       /// <summary>
       /// The _6 V symbol
       /// </summary>
       private Symbol<int> _SR_6V;

       /// <summary>
       /// The _115 V A diag symbol
       /// </summary>
       private Symbol<int> _SR_115VADiag;

       /// <summary>
       /// The _115 V B diag symbol
       /// </summary>
       private Symbol<int> _SR_115VBDiag;

       #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalMeasurementsViewModel" /> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="communicationService">The communication service.</param>
        public InternalMeasurementsViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            this._eventAggregator = eventAggregator;
            this._communicationService = communicationService;

            // Subscriptions are made once in the constructor and are never released in this class.
            this._eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(
                                 new Action<bool>(A2LFileLoaded));
            //Subscribe To Device Node Selected Event For Operation
            this._eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(new Action<Device>(DeviceNodeSelected));

            //Subscribe To Device Items Uploaded Event
            this._eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(new Action<Device>(DeviceItemsUploaded));

            // A download refreshes the values the same way an upload does, so both events use one
            // handler.
            this._eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(new Action<Device>(DeviceItemsUploaded));
            this._eventAggregator.GetEvent<OfflineEvent>().Subscribe(new Action<bool>(Offline));
            //Subscribe To Device Connected Event
            this._eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(new Action<Device>(DevConnected));
            //If the Pause communicate event is raised
            this._eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(new Action<bool>(PauseCommunicationChanged));
        }
        #endregion

        #region Events

        /// <summary>
        /// Called when [a2l file loaded].
        /// </summary>
        /// <param name="a2lFileLoaded">if set to <c>true</c> [a2l file loaded].</param>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // The stored flag is not read anywhere in this class.
            this._a2lFileLoaded = a2lFileLoaded;
        }

        /// <summary>
        /// Pauses the communication changed.
        /// </summary>
        /// <param name="pauseComm">if set to <c>true</c> [pause comm].</param>
        private void PauseCommunicationChanged(bool pauseComm)
        {
            if (pauseComm)
            {
                // Pausing records the current refresh state and stops the refresh, so that
                // resuming can bring back the state that was in effect before the pause.
                _tempUploadStatus = _isUpload;
                _isUpload = false;
            }
            else
            {
                // Resuming sets the refresh flag from the value saved at pause time. Upload,
                // download and device-item events also update that saved value, so an upload that
                // arrives during a pause is kept when communication resumes.
                _isUpload = _tempUploadStatus;
            }
        }

        /// <summary>
        /// Called when [dev connected].
        /// </summary>
        private void DevConnected(Device device)
        {
            // A connection only changes the selected device. It does not start the refresh; that
            // waits for an upload or download event.
            SelectedDevice = device as GallaVanDevice;
        }

        /// <summary>
        /// Called when [offline].
        /// </summary>
        /// <param name="obj">if set to <c>true</c> [obj].</param>
        private void Offline(bool obj)
        {
            // Going offline stops the refresh but leaves the saved pause value alone, so a resume
            // that comes later can turn the refresh back on.
            _isUpload = false;
        }

        /// <summary>
        /// Triggered when the device is selected in the browse menu,
        /// used to get the reference to the selected device for further operations
        /// </summary>
        /// <param name="selectedDevice">The device.</param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The cast gives null for devices of another type, so selecting one of those clears
            // the selection and leaves the stored symbols as they were.
            SelectedDevice = selectedDevice as GallaVanDevice;
            // This check stops SetConfigItemsValues from running on a non-GallaVan device. A
            // GallaVan device that has no measurements item still passes a null item.
            if (SelectedDevice != null)
            {
                //Operation Items
                internalMeasurementItems = SelectedDevice.OperationItems
                                 .Where(i => i is GallaVanInternalMeasurementsItem)
                                 .Select(i => i as GallaVanInternalMeasurementsItem)
                                 .SingleOrDefault();
               
                //call to initialize the values and display in the view
                SetConfigItemsValues(internalMeasurementItems);
            }
        }
        /// <summary>
        /// Triggered when the device configuration items are uploaded or downloaded,
        /// used to refresh the values of the selected device
        /// </summary>
        /// <param name="conDevice">The device.</param>
        private void DeviceItemsUploaded(Device conDevice)
        {
            if (conDevice is GallaVanDevice && conDevice == SelectedDevice)
            {
                // This reads conDevice, so the values come from the device that raised the event,
                // which is the one shown.
                internalMeasurementItems = ((GallaVanDevice)conDevice).OperationItems
                                 .Where(i => i is GallaVanInternalMeasurementsItem)
                                 .Select(i => i as GallaVanInternalMeasurementsItem)
                                 .SingleOrDefault();


                //call to initialize the values and display in the view
                SetConfigItemsValues(internalMeasurementItems);
                // This is the only place that turns on the periodic refresh, and it also updates
                // the saved pause state so that a later resume does not turn it off again.
                _isUpload = true;
                _tempUploadStatus = _isUpload;
            }
        }
       /// <summary>
       /// dynamic values
       /// </summary>
        public void dynamicUpdate()
        {
            if (_isUpload && SelectedDevice != null)
            {
                // Passes false to GetChannel, and the result is dereferenced directly, so a null
                // channel would throw here instead of stopping the refresh.
                if (!_communicationService.GetChannel(SelectedDevice, false).CheckConnection())
                {
                    _isUpload = false;
                    return;
                }
                // Looks up the measurements item again on every tick rather than keeping the
                // stored one, so the symbols follow whatever OperationItems holds for the
                // currently selected device. SingleOrDefault throws if the device carries more
                // than one such item, and gives null if it carries none.
                internalMeasurementItems = SelectedDevice.OperationItems
                                   .Where(i => i is GallaVanInternalMeasurementsItem)
                                   .Select(i => i as GallaVanInternalMeasurementsItem)
                                   .SingleOrDefault();

                // Rebinds the properties before the read, so the symbols being refreshed are the
                // ones the view is showing.
                SetConfigItemsValues(internalMeasurementItems);

                try
                {
                    // Only a missing symbol is handled here; any other exception from the read
                    // leaves this method. The public sendLostCommunicationEvent and
                    // sendCommunicationEvent methods give callers a way to report such failures.
                    this._communicationService.ReadAllRepeatedValues(SelectedDevice, new List<Common.Item>() { internalMeasurementItems });
                }
                catch (SymbolNotFoundException symExp)
                {
                    // The status bar text adds the missing symbol's name to the message, for
                    // example "message: SR_5V", while the second argument keeps the plain message.
                    // The flag is not cleared, so the next tick tries again.
                    this._eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(symExp.Message + ": " + symExp.Symbol.Name,
                                                                   symExp.Message, UrgencyLevel.High));
                }
                   
            }
                
            
        }

        /// <summary>
        /// Sends the lost communication event.
        /// </summary>
        /// <param name="ex">The Exception</param>
        public void sendLostCommunicationEvent(Common.Exceptions.CommunicationLostException ex)
        {
            this._eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        /// <summary>
        /// Sends the communication event.
        /// </summary>
        /// <param name="ex">The Exception</param> 
        public void sendCommunicationEvent(Common.Exceptions.CommunicationException ex)
        {
            this._eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            // A communication error stops the refresh. The lost-communication method above leaves
            // the flag unchanged.
            _isUpload = false;
        }
       /// <summary>
        /// set the config items values
       /// </summary>
       /// <param name="operationItem">The operation items.</param>
        private void SetConfigItemsValues(GallaVanInternalMeasurementsItem operationItem)
        {
            // The item must not be null, since every property is read from it without a check. The
            // properties share the item's own Symbol instances, so values that the read stores in
            // the item also appear in the view.
            SR_TInternal = operationItem.SR_TInternal;
            SR_1V2 = operationItem.SR_1V2;
            SR_12VD = operationItem.SR_12VD;
            SR_2V5Ref = operationItem.SR_2V5Ref;
            SR_3VA3 = operationItem.SR_3VA3;
            SR_24V = operationItem.SR_24V;
            SR_2P24V = operationItem.SR_2P24V;
            SR_2V6 = operationItem.SR_2V6;
            SR_5VA = operationItem.SR_5VA;
            SR_5V = operationItem.SR_5V;
            SR_6V = operationItem.SR_6V;
            SR_115VADiag = operationItem.SR_115VADiag;
            SR_115VBDiag = operationItem.SR_115VBDiag;

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the selected GallaVanDevice.
        /// </summary>
        public GallaVanDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                this._selectedDevice = value;
                // This raises the change notification even when the same device is assigned again.
                this.OnPropertyChanged("SelectedDevice");
            }
        }
        /// <summary>
        /// Gets or sets the SR_TInternal..
        /// </summary>  
        public Symbol<int> SR_TInternal
        {
            get { return _SR_TInternal; }
            set
            {
                this._SR_TInternal = value;
                OnPropertyChanged("SR_TInternal");
            }
        }

        /// <summary>
        /// Gets or sets the SR_1V2.
        /// </summary>
        public Symbol<int> SR_1V2
        {
            get { return _SR_1V2; }
            set
            {
                this._SR_1V2 = value;
                OnPropertyChanged("SR_1V2");
            }
        }

        /// <summary>
        /// Gets or sets the SR_12VD.
        /// </summary>
        public Symbol<int> SR_12VD
        {
            get { return _SR_12VD; }
            set
            {
                this._SR_12VD = value;
                OnPropertyChanged("SR_12VD");
            }
        }

        /// <summary>
        /// Gets or sets the SR_2V5Ref.
        /// </summary>
        public Symbol<int> SR_2V5Ref
        {
            get { return _SR_2V5Ref; }
            set
            {
                this._SR_2V5Ref = value;
                OnPropertyChanged("SR_2V5Ref");
            }
        }
        /// <summary>
        /// Gets or sets the SR_5VA.
        /// </summary>
        public Symbol<int> SR_5VA
        {
            get { return _SR_5VA; }
            set
            {
                this._SR_5VA = value;
                OnPropertyChanged("SR_5VA");
            }
        }

        /// <summary>
        /// Gets or sets the SR_24V.
        /// </summary>
        public Symbol<int> SR_24V
        {
            get { return _SR_24V; }
            set
            {
                this._SR_24V = value;
                OnPropertyChanged("SR_24V");
            }
        }
        /// <summary>
        /// Gets or sets the _SR_2P24V.
        /// </summary>
        public Symbol<int> SR_2P24V
        {
            get { return _SR_2P24V; }
            set
            {
                this._SR_2P24V = value;
                OnPropertyChanged("SR_2P24V");
            }
        }
        /// <summary>
        /// Gets or sets the _SR_2V6.
        /// </summary>
        public Symbol<int> SR_2V6
        {
            get { return _SR_2V6; }
            set
            {
                this._SR_2V6 = value;
                OnPropertyChanged("SR_2V6");
            }
        }
        /// <summary>
        /// Gets or sets the _SR_3VA3.
        /// </summary>
        public Symbol<int> SR_3VA3
        {
            get { return _SR_3VA3; }
            set
            {
                this._SR_3VA3 = value;
                OnPropertyChanged("SR_3VA3");
            }
        }

        /// <summary>
        /// Gets or sets the _SR_5V.
        /// </summary>
        public Symbol<int> SR_5V
        {
            get { return _SR_5V; }
            set
            {
                this._SR_5V = value;
                OnPropertyChanged("SR_5V");
            }
        }
        /// <summary>
        /// Gets or sets the _SR_6V.
        /// </summary>
        public Symbol<int> SR_6V
        {
            get { return _SR_6V; }
            set
            {
                this._SR_6V = value;
                OnPropertyChanged("SR_6V");
            }
        }
        /// <summary>
        /// Gets or sets the _SR_115VADiag.
        /// </summary>
        public Symbol<int> SR_115VADiag
        {
            get { return _SR_115VADiag; }
            set
            {
                this._SR_115VADiag = value;
                OnPropertyChanged("SR_115VADiag");
            }
        }

        /// <summary>
        /// Gets or sets the _SR_115VBDiag.
        /// </summary>
        public Symbol<int> SR_115VBDiag
        {
            get { return _SR_115VBDiag; }
            set
            {
                this._SR_115VBDiag = value;
                OnPropertyChanged("SR_115VBDiag");
            }
        }
        #endregion
    }
}
