/*
 * Tracks the selected GallaVan device for the overview and, once an A2L file is loaded, reads one
 * symbol over each CAN CCP channel of that device that has HasProp set. For each successful read
 * it publishes a ValidProperInstalledEvent pairing the station name with Vpi for the value 0, or
 * Vec for any other value. It uses the same _isUpload and _tempUploadStatus flags as the
 * measurements view model, driven by pause, offline, upload and communication-error events. Here
 * dynamicUpdate only checks the connection and clears the flag; it reads no values.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Items;
using LorvoRix.Modules.Target.GallaVan.Properties;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation
{
    /// <summary>
    ///  The overview view model.
    /// </summary>
    public class OverviewViewModel : ViewModelBase, IOverviewViewModel
    {
        #region Fields

        /// <summary>
        /// The _event aggregator.
        /// </summary>
        public IEventAggregator _eventAggregator;

        /// <summary>
        /// The _communication service.
        /// </summary>
        public ICommunicationService _communicationService;
        /// <summary>
        /// Set by operation-item upload or download, cleared by offline, pause, a failed connection
        /// check or a reported communication exception.
        /// </summary>
        private bool _isUpload;
        private bool _a2lFileLoaded;
        /// <summary>
        /// The upload flag saved at a pause or upload, restored when the pause ends.
        /// </summary>
        private bool _tempUploadStatus;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OverviewViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="communicationService">
        /// The communication service.
        /// </param>
        public OverviewViewModel(IEventAggregator eventAggregator,  ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(this.DeviceNodeSelected);
            // Listens to the operation-item upload and download events, both routed to
            // DeviceItemsUploaded.
            _eventAggregator.GetEvent<DeviceOperationItemsUploadedEvent>().Subscribe(this.DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceOperationItemsDownloadedEvent>().Subscribe(this.DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(this.A2LFileLoaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(this.Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(this.DevConnected);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(this.PauseCommunicationChanged);
        }

        #endregion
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
            this.SelectedDevice = device as GallaVanDevice;
        }

        private void Offline(bool obj)
        {
            this._isUpload = false;
        }

        #region Methods

        /// <summary>
        /// The device node selected.
        /// </summary>
        /// <param name="selectedDevice">
        /// The selected device.
        /// </param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // Any device that is not a GallaVanDevice sets SelectedDevice to null, which makes
            // A2LFileLoaded and dynamicUpdate do nothing.
            this.SelectedDevice = selectedDevice as GallaVanDevice;
        }

        /// <summary>
        /// The device items uploaded.
        /// </summary>
        /// <param name="conDevice">
        /// The device.
        /// </param>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Any GallaVanDevice arms refreshing, whether or not it is the selected one.
            if (conDevice is Entities.GallaVanDevice)
            {
                this._isUpload = true;
                _tempUploadStatus = _isUpload;
            }
        }

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            _a2lFileLoaded = a2lFileLoaded;

            // Both conditions are needed, so a file loaded before any device is selected triggers
            // no read.
            if (a2lFileLoaded && this.SelectedDevice != null)
            {
                List<ICommunicationChannel> channels = _communicationService.GetChannels(this.SelectedDevice, false);
                // A null or empty channel list is skipped without reading.
                if (channels != null && channels.Count > 0)
                {
                    foreach (ICommunicationChannel channel in channels)
                    {
                        // Only MfcCanCcpChannel instances whose HasProp is true are read; every
                        // other channel is passed over.
                        if (channel is MfcCanCcpChannel)
                        {
                            if (((MfcCanCcpChannel)channel).HasProp)
                            {
                                // Every exception is swallowed inside the loop, so a failing
                                // channel publishes nothing and the next channel is still tried.
                                // With no BB2 control item, SetConfigItemsValues throws on the
                                // null item and ends up here too.
                                try
                                {
                                    GallaVanBB2CtrlOpItem item = SelectedDevice.OperationItems.Where(i => i is GallaVanBB2CtrlOpItem).Select(i => i as GallaVanBB2CtrlOpItem).SingleOrDefault();
                                    SetConfigItemsValues(item);
                                    channel.Read(this.ValidProprInstalled);
                                    // The station name comes from the channel's protocol taken as
                                    // a CanCcpProtocol. For example, a read value of 0 publishes
                                    // Vpi, and 1 or -1 publishes Vec.
                                    _eventAggregator.GetEvent<ValidProperInstalledEvent>().Publish(new Pair<string, ValidProperInstalled>((channel.Protocol as CanCcpProtocol).StationName, this.ValidProprInstalled.Value == 0 ? ValidProperInstalled.Vpi : ValidProperInstalled.Vec));
                                }
                                catch (CommunicationException)
                                {
                                }
                                catch (System.Exception)
                                {
                                }                                    
                            }
                        }
                    }
                }
            }
        }
        public void dynamicUpdate()
        {
            if (_isUpload && this.SelectedDevice != null)
            {
                // A lost connection clears the flag and returns; when connected, nothing further
                // is done.
                if (!_communicationService.GetChannel(SelectedDevice, false).CheckConnection())
                {
                    _isUpload = false;
                    return;
                }
            }
        }
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            this._eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }
        public void sendCommunicationEvent(CommunicationException ex)
        {
           this._eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            // Also clears the upload flag, unlike sendLostCommunicationEvent.
            this._isUpload = false;
         }


        /// <summary>
        /// dataItem must not be null, since its symbol is read directly.
        /// </summary>
        private void SetConfigItemsValues(GallaVanBB2CtrlOpItem dataItem)
        {
            this.ValidProprInstalled = dataItem.ValidProprInstalled;
        }
        #endregion


        // Properties
        public GallaVanDevice SelectedDevice { get; set; }
        /// <summary>
        /// The symbol filled by channel.Read in A2LFileLoaded; its Value decides which status is
        /// published.
        /// </summary>
        public Symbol<sbyte> ValidProprInstalled { get; set; }
    }
}
