/*
 * Shows diagnostic and position symbols of a GallaVanDevice and keeps them current by polling.
 * Prism events drive the state. Selecting a device node, or an upload or download of its setup
 * items, finds the device's diagnostics item and position-operation item and copies their symbols
 * into bindable properties, and an upload or download also switches polling on. While polling is
 * on, each dynamicUpdate call rereads both items through the communication service and copies them
 * again. Going offline, a failed connection check, a communication exception or a pause switches
 * polling off, and a resume restores the flag saved when the pause began.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Entities;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Modules.Target.GallaVan.Items;
using System.Windows;
using Microsoft.Win32;
using LorvoRix.Modules.WPFMessageBox;
using LorvoRix.Common.Enumerations;
using System.Windows.Controls;

namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation
{
    /// <summary>
    /// The event handlers write the two item fields and the polling flags, and dynamicUpdate reads
    /// them. Every bindable property is filled only by the two SetConfigItemsValues overloads and
    /// UpdateDiagChkBoxes, and every setter raises a change notification so bound controls refresh.
    /// </summary>
    public class DiagnosticsViewModel : ViewModelBase, IDiagnosticsViewModel
    {
        #region Fields
        /// <summary>
        /// Used to subscribe in the constructor, and to publish status-bar messages from
        /// dynamicUpdate and communication events from the two send methods.
        /// </summary>
        public IEventAggregator _eventAggregator;
        /// <summary>
        /// Supplies the channel whose connection is checked before each poll, and performs the
        /// repeated reads of the two items.
        /// </summary>
        public ICommunicationService _communicationService;
		/// <summary>
		/// Gate for dynamicUpdate. It becomes true only through an upload or download event for a
		/// GallaVanDevice, or through a resume that restores a saved true. Offline, a failed
		/// connection check, sendCommunicationEvent and the start of a pause each set it false.
		/// </summary>
		private bool _isUpload = false;
        /// <summary>
        /// Holds the value of _isUpload saved when a pause starts, so the resume can put it back.
        /// DeviceItemsUploaded also sets it true, so after an upload a resume leaves polling
        /// running.
        /// </summary>
        private bool _tempUploadStatus = false;
        /// <summary>
        /// Most recent diagnostics item looked up in SelectedDevice.OperationItems. It is replaced
        /// on each selection, upload or download, and poll, rather than kept from an earlier
        /// device.
        /// </summary>
        private GallaVanDiagnosticsItem diagnosticsItems;
        /// <summary>
        /// Most recent position-operation item, looked up and replaced at the same points as
        /// diagnosticsItems.
        /// </summary>
        private GallaVanBB2PosOpItem operationPosItems;
        private bool _a2lFileLoaded;
         
        #endregion

        #region Event Subscription
        #region constructor
        /// <summary>
        /// Intialization of Events
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="communicationService"></param>
        public DiagnosticsViewModel(IEventAggregator eventAggregator,
            ICommunicationService communicationService)
        {
            // Both services are stored before the subscriptions below, because the GetEvent calls
            // go through the _eventAggregator field.
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            #region Events

            //Event for device node selection in DeviceExplorer
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            // Selecting a node copies that device's current item values into the properties, but
            // does not change whether polling runs.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            // Upload and download share one handler. A download therefore copies the items and
            // switches polling on exactly as an upload does.
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            // The offline payload is ignored. Any publish of this event stops polling, whatever
            // its value.
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            // Pause and resume arrive as one boolean event: true saves and clears the polling
            // flag, false restores it.
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunicationChanged);

            #endregion
        }



        #endregion

        #region Event Payload Methods
        private void A2LFileLoaded(Boolean a2lFileLoaded)
        {
            _a2lFileLoaded = a2lFileLoaded;
        }

        /// <summary>
        /// Trace: with polling on, a pause stores true in _tempUploadStatus and clears _isUpload,
        /// and the resume sets _isUpload back to true. With two pause events in a row, the second
        /// saves the already cleared false, so the resume that follows leaves polling off.
        /// </summary>
        private void PauseCommunicationChanged(Boolean pauseComm)
        {
            // Polling stops for the pause and the saved copy brings it back on resume.
            if (pauseComm)
            {
                _tempUploadStatus = _isUpload;
                // The flag is saved before it is cleared, so the resume sees the value polling had
                // just before the pause.
                _isUpload = false;
            }
            else
            {
                // Restores the saved value, true or false. That is the value from the last pause,
                // or true if an upload or download came later. With neither, it is the initial
                // false.
                _isUpload = _tempUploadStatus;
            }
        }
        /// <summary>
        /// Unlike DeviceNodeSelected, this only swaps SelectedDevice. The item fields and bound
        /// properties keep the previous device's values until the next selection, upload or
        /// download, or poll.
        /// </summary>
        private void DevConnected(Device device)
        {
            // Any device type other than GallaVanDevice gives null through the as cast, which
            // clears the selection.
            SelectedDevice = device as GallaVanDevice;
        }
        /// <summary>
        /// Trace: polling is on, a pause saves true, an offline event clears _isUpload, and the
        /// resume restores true from _tempUploadStatus. Polling therefore restarts after an offline
        /// event that arrived during a pause.
        /// </summary>
        private void Offline(Boolean obj)
        {
            _isUpload = false;
        }
        /// <summary>
        /// Get the selected DeviceNode of DeviceExplorer
        /// </summary>
        /// <param name="selectedDevice"></param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // A node that is not a GallaVanDevice sets SelectedDevice to null, which still raises
            // the change notification.
            SelectedDevice = selectedDevice as GallaVanDevice;
            // For a null selection the copy below is skipped, so the properties keep showing the
            // last device's values.
            if (SelectedDevice != null)
            {
                // The Where and Select pair keeps items that pass the is test, derived types
                // included, and casts them. SingleOrDefault gives null when no item matches and
                // throws InvalidOperationException when more than one does.
                diagnosticsItems = SelectedDevice.OperationItems.Where(i => i is GallaVanDiagnosticsItem).Select(i => i as GallaVanDiagnosticsItem).SingleOrDefault();
                // The diagnostics overload is chosen from the static type of the field. It sets
                // the short-circuit flags first and then the symbol properties.
                SetConfigItemsValues(diagnosticsItems);
                // Looked up separately from the diagnostics item, so the two items may sit
                // anywhere in OperationItems and in either order.
                operationPosItems = SelectedDevice.OperationItems.Where(i => i is GallaVanBB2PosOpItem).Select(i => i as GallaVanBB2PosOpItem).SingleOrDefault();
                // The position overload runs after the diagnostics one. If the diagnostics lookup
                // or copy throws, the position properties are not refreshed.
                SetConfigItemsValues(operationPosItems);
            }
        }

        /// <summary>
        /// Handles both upload and download events for any device type. Only GallaVanDevice
        /// payloads act.
        /// </summary>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // The payload is only type-checked. The items below are taken from SelectedDevice, so
            // nothing is done while no device is selected.
            if (conDevice is GallaVanDevice && SelectedDevice != null)
            {
                // Looking the items up again means the fields follow whatever objects
                // OperationItems holds after the transfer, not the ones found at selection time.
                diagnosticsItems = SelectedDevice.OperationItems.Where(i => i is GallaVanDiagnosticsItem).Select(i => i as GallaVanDiagnosticsItem).SingleOrDefault();
                SetConfigItemsValues(diagnosticsItems);
                operationPosItems = SelectedDevice.OperationItems.Where(i => i is GallaVanBB2PosOpItem).Select(i => i as GallaVanBB2PosOpItem).SingleOrDefault();
                SetConfigItemsValues(operationPosItems);
                
                // Polling is switched on only after both items are copied. Both flags are set, so
                // polling runs at once even while a pause is in effect, and the later resume keeps
                // it running.
                _isUpload = true;
                _tempUploadStatus = _isUpload;
            }
        }
        #endregion
        #region Logic to Set and Get of Diagnostics BoolItem from Device

        /// <summary>
        /// Performs a dynamic read of new values
        /// </summary>
        public void dynamicUpdate()
        {
            if (_isUpload && SelectedDevice != null)
            {

                // A lost connection clears _isUpload without publishing anything.
                // _tempUploadStatus keeps its value, so polling stays off until the next upload or
                // download event, or a resume after a pause that saved true.
                if (_communicationService.GetChannel(SelectedDevice, false).CheckConnection() == false)
                {
                    _isUpload = false;
                    // Returns before any read or copy, so the properties keep their last values.
                    return;
                }

                // Looked up again on every poll rather than taken from the fields, so each read
                // goes to the items the device holds now.
                diagnosticsItems = SelectedDevice.OperationItems.Where(i => i is GallaVanDiagnosticsItem).Select(i => i as GallaVanDiagnosticsItem).SingleOrDefault();
                operationPosItems = SelectedDevice.OperationItems.Where(i => i is GallaVanBB2PosOpItem).Select(i => i as GallaVanBB2PosOpItem).SingleOrDefault();

                try
                {

                    // The position item is read before the diagnostics item, each passed as a
                    // one-element list. If the first read throws, the second is not attempted.
                    _communicationService.ReadAllRepeatedValues(SelectedDevice, new List<Item> { operationPosItems });
                    _communicationService.ReadAllRepeatedValues(SelectedDevice, new List<Item> { diagnosticsItems });
                }
                catch (SymbolNotFoundException ex)
                {
                    // Only SymbolNotFoundException is handled. It becomes a critical status-bar
                    // message with the missing symbol's name, and polling stays on, so the message
                    // is published again on each poll while the read keeps throwing. Any other
                    // exception leaves dynamicUpdate before the copy below.
                    _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(ex.Message + ": " + ex.Symbol.Name, ex.Message, UrgencyLevel.Critical));
                }

                // The copy also runs after a handled exception, so values not read in this poll
                // are shown as they were.
                SetConfigItemsValues(diagnosticsItems);
                SetConfigItemsValues(operationPosItems);


            }


        }

        /// <summary>
        /// Sends lost communication event upon subscribed exception during working of dynamic update
        /// </summary>
        /// <param name="ex"></param>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            // Publishes the exception only. Unlike sendCommunicationEvent it leaves _isUpload
            // unchanged, so the next dynamicUpdate still runs and its connection check decides
            // whether polling stops.
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }

        /// <summary>
        /// Sends communication exception event upon subscribed exception during working of dynamic update
        /// </summary>
        /// <param name="ex"></param>
        public void sendCommunicationEvent(CommunicationException ex)
        {
            // Publishes first, then stops polling. The saved flag is untouched, so a pause already
            // in progress when this runs still restores the true it saved when it resumes.
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
            _isUpload = false;
        }

        /// <summary>
        /// Folds the four short-circuit symbols of each of the 20 cylinder entries into one flag,
        /// true as soon as any of them reads non-zero. Each flag is computed from the symbols'
        /// Value at the moment of the call, so it changes only when this method runs again.
        /// </summary>
        private void UpdateDiagChkBoxes(GallaVanDiagnosticsItem operationItem)
        {
            // Example: DiagShrtCutToBatHighCylAA1 0, DiagShrtCutToBatLowCylAA1 0,
            // DiagShrtCutToGrndHighCylAA1 3 gives true. The || stops at the first non-zero symbol,
            // so DiagShrtCutToGrndLowCylAA1 is not read. All four at 0 gives false.
            DiagShrtCutCylAA1 = (operationItem.DiagShrtCutToBatHighCylAA1.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAA1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAA1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAA1.Value != 0);

            DiagShrtCutCylAA2 = (operationItem.DiagShrtCutToBatHighCylAA2.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAA2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAA2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAA2.Value != 0);

            DiagShrtCutCylAA3 = (operationItem.DiagShrtCutToBatHighCylAA3.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAA3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAA3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAA3.Value != 0);

            DiagShrtCutCylAA4 = (operationItem.DiagShrtCutToBatHighCylAA4.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAA4.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAA4.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAA4.Value != 0);

            DiagShrtCutCylAB1 = (operationItem.DiagShrtCutToBatHighCylAB1.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAB1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAB1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAB1.Value != 0);

            DiagShrtCutCylAB2 = (operationItem.DiagShrtCutToBatHighCylAB2.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAB2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAB2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAB2.Value != 0);

            DiagShrtCutCylAB3 = (operationItem.DiagShrtCutToBatHighCylAB3.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAB3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAB3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAB3.Value != 0);

            DiagShrtCutCylAC1 = (operationItem.DiagShrtCutToBatHighCylAC1.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAC1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAC1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAC1.Value != 0);

            DiagShrtCutCylAC2 = (operationItem.DiagShrtCutToBatHighCylAC2.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAC2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAC2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAC2.Value != 0);

            DiagShrtCutCylAC3 = (operationItem.DiagShrtCutToBatHighCylAC3.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylAC3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylAC3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylAC3.Value != 0);

            // The B groups repeat the A layout: four entries in BA and three each in BB and BC. A
            // cylinder added to the item needs a line here as well as its own flag property and
            // over-current assignment.
            DiagShrtCutCylBA1 = (operationItem.DiagShrtCutToBatHighCylBA1.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBA1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBA1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBA1.Value != 0);

            DiagShrtCutCylBA2 = (operationItem.DiagShrtCutToBatHighCylBA2.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBA2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBA2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBA2.Value != 0);

            DiagShrtCutCylBA3 = (operationItem.DiagShrtCutToBatHighCylBA3.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBA3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBA3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBA3.Value != 0);

            DiagShrtCutCylBA4 = (operationItem.DiagShrtCutToBatHighCylBA4.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBA4.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBA4.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBA4.Value != 0);

            DiagShrtCutCylBB1 = (operationItem.DiagShrtCutToBatHighCylBB1.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBB1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBB1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBB1.Value != 0);

            DiagShrtCutCylBB2 = (operationItem.DiagShrtCutToBatHighCylBB2.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBB2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBB2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBB2.Value != 0);

            DiagShrtCutCylBB3 = (operationItem.DiagShrtCutToBatHighCylBB3.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBB3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBB3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBB3.Value != 0);

            DiagShrtCutCylBC1 = (operationItem.DiagShrtCutToBatHighCylBC1.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBC1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBC1.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBC1.Value != 0);

            DiagShrtCutCylBC2 = (operationItem.DiagShrtCutToBatHighCylBC2.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBC2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBC2.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBC2.Value != 0);

            // Last of the 20 flags. Each assignment raises its own change notification, so one
            // refresh raises 20 of them even when no flag changed.
            DiagShrtCutCylBC3 = (operationItem.DiagShrtCutToBatHighCylBC3.Value != 0 ||
                                operationItem.DiagShrtCutToBatLowCylBC3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndHighCylBC3.Value != 0 ||
                                operationItem.DiagShrtCutToGrndLowCylBC3.Value != 0);
        }

        //Set values
        private void SetConfigItemsValues(GallaVanDiagnosticsItem operationItem)
        {
            // Runs on every selection, upload or download, and poll, so the flags are recomputed
            // each time the symbol properties below are reassigned.
            UpdateDiagChkBoxes(operationItem);

            // Over-current entries are passed on as the Symbol objects themselves, not folded into
            // booleans like the short-circuit entries. The view reads each symbol's value
            // directly.
            DiagOverCurrentCylAA1 = operationItem.DiagOverCurrentCylAA1;
            DiagOverCurrentCylAA2 = operationItem.DiagOverCurrentCylAA2;
            DiagOverCurrentCylAA3 = operationItem.DiagOverCurrentCylAA3;
            DiagOverCurrentCylAA4 = operationItem.DiagOverCurrentCylAA4;
            DiagOverCurrentCylAB1 = operationItem.DiagOverCurrentCylAB1;
            DiagOverCurrentCylAB2 = operationItem.DiagOverCurrentCylAB2;
            DiagOverCurrentCylAB3 = operationItem.DiagOverCurrentCylAB3;
            DiagOverCurrentCylAC1 = operationItem.DiagOverCurrentCylAC1;
            DiagOverCurrentCylAC2 = operationItem.DiagOverCurrentCylAC2;
            DiagOverCurrentCylAC3 = operationItem.DiagOverCurrentCylAC3;
            DiagOverCurrentCylBA1 = operationItem.DiagOverCurrentCylBA1;
            DiagOverCurrentCylBA2 = operationItem.DiagOverCurrentCylBA2;
            DiagOverCurrentCylBA3 = operationItem.DiagOverCurrentCylBA3;
            DiagOverCurrentCylBA4 = operationItem.DiagOverCurrentCylBA4;
            DiagOverCurrentCylBB1 = operationItem.DiagOverCurrentCylBB1;
            DiagOverCurrentCylBB2 = operationItem.DiagOverCurrentCylBB2;
            DiagOverCurrentCylBB3 = operationItem.DiagOverCurrentCylBB3;
            DiagOverCurrentCylBC1 = operationItem.DiagOverCurrentCylBC1;
            DiagOverCurrentCylBC2 = operationItem.DiagOverCurrentCylBC2;
            DiagOverCurrentCylBC3 = operationItem.DiagOverCurrentCylBC3;

            // These three byte symbols come from the same diagnostics item and are refreshed with
            // it.
            FltM_StatusMask_0 = operationItem.FltM_StatusMask_0;
            FltM_StatusMask_1 = operationItem.FltM_StatusMask_1;
            Rte_ShutdownEngine = operationItem.Rte_ShutdownEngine;
        }
        #endregion


        /// <summary>
        /// Sets the position operation values
        /// </summary>
        /// <param name="operationPosItem"></param>
        private void SetConfigItemsValues(GallaVanBB2PosOpItem operationPosItem)
        { 
            // Copies the 14 position symbols as they are, with no derived flags. The call sites
            // pick this overload through the static type of operationPosItems.
            CrankWarningFault = operationPosItem.CrankWarningFault;
            CrankRstWarningFault= operationPosItem.CrankRstWarningFault;
            CamWarningFault= operationPosItem.CamWarningFault;
            NrCrankTeethFault= operationPosItem.NrCrankTeethFault;
            NrCrkTeethWarnFault= operationPosItem.NrCrkTeethWarnFault;
            CrankMissingFault= operationPosItem.CrankMissingFault;
            CrkRstMissingFault= operationPosItem.CrkRstMissingFault;
            CamMissingFault= operationPosItem.CamMissingFault;
            CrankSensorLostFault= operationPosItem.CrankSensorLostFault;
            CrkRstLostFault= operationPosItem.CrkRstLostFault;
            CamLostFault= operationPosItem.CamLostFault;
            CrankInpActive= operationPosItem.CrankInpActive;
            CrankResetInpActive= operationPosItem.CrankResetInpActive;
            CamInpActive= operationPosItem.CamInpActive;
        }


        #endregion

        #region Properties are triggered when value property of UI changed
        /// <summary>
        /// The setter raises a change notification on every assignment, including null and the same
        /// device again. Anything bound to it refreshes on each node selection or connect event.
        /// </summary>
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

        /// <summary>
        /// Backing field for SelectedDevice. The lookups read it, and dynamicUpdate skips polling
        /// while it is null.
        /// </summary>
        private GallaVanDevice _selectedDevice;
        //Byte
        private Symbol<Byte> _FltM_StatusMask_0;
        /// <summary>
        /// Each setter in this region stores the value and raises the change by a literal name. A
        /// renamed property needs its string changed too, or bound controls stop updating.
        /// </summary>
        public Symbol<Byte> FltM_StatusMask_0
        {
            get { return _FltM_StatusMask_0; }
            set
            {
                _FltM_StatusMask_0 = value;
                // There is no equality check, so a poll that assigns the same symbol object still
                // notifies.
                OnPropertyChanged("FltM_StatusMask_0");
            }
        }
        private Symbol<Byte> _FltM_StatusMask_1;
        public Symbol<Byte> FltM_StatusMask_1
        {
            get { return _FltM_StatusMask_1; }
            set
            {
                _FltM_StatusMask_1 = value;
                OnPropertyChanged("FltM_StatusMask_1");
            }
        }
        private Symbol<Byte> _Rte_ShutdownEngine;
        public Symbol<Byte> Rte_ShutdownEngine
        {
            get { return _Rte_ShutdownEngine; }
            set
            {
                _Rte_ShutdownEngine = value;
                OnPropertyChanged("Rte_ShutdownEngine");
            }
        }

        /// <summary>
        /// One property per cylinder entry, 20 in all, in the same order as the short-circuit
        /// flags. Each is filled from the diagnostics item property of the same name.
        /// </summary>
        private Symbol<Byte> _DiagOverCurrentCylAA1;
        public Symbol<Byte> DiagOverCurrentCylAA1
        {
            get { return _DiagOverCurrentCylAA1; }
            set
            {
                _DiagOverCurrentCylAA1 = value;
                OnPropertyChanged("DiagOverCurrentCylAA1");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAA2;
        public Symbol<Byte> DiagOverCurrentCylAA2
        {
            get { return _DiagOverCurrentCylAA2; }
            set
            {
                _DiagOverCurrentCylAA2 = value;
                OnPropertyChanged("DiagOverCurrentCylAA2");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAA3;
        public Symbol<Byte> DiagOverCurrentCylAA3
        {
            get { return _DiagOverCurrentCylAA3; }
            set
            {
                _DiagOverCurrentCylAA3 = value;
                OnPropertyChanged("DiagOverCurrentCylAA3");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAA4;
        public Symbol<Byte> DiagOverCurrentCylAA4
        {
            get { return _DiagOverCurrentCylAA4; }
            set
            {
                _DiagOverCurrentCylAA4 = value;
                OnPropertyChanged("DiagOverCurrentCylAA4");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAB1;
        public Symbol<Byte> DiagOverCurrentCylAB1
        {
            get { return _DiagOverCurrentCylAB1; }
            set
            {
                _DiagOverCurrentCylAB1 = value;
                OnPropertyChanged("DiagOverCurrentCylAB1");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAB2;
        public Symbol<Byte> DiagOverCurrentCylAB2
        {
            get { return _DiagOverCurrentCylAB2; }
            set
            {
                _DiagOverCurrentCylAB2 = value;
                OnPropertyChanged("DiagOverCurrentCylAB2");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAB3;
        public Symbol<Byte> DiagOverCurrentCylAB3
        {
            get { return _DiagOverCurrentCylAB3; }
            set
            {
                _DiagOverCurrentCylAB3 = value;
                OnPropertyChanged("DiagOverCurrentCylAB3");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAC1;
        public Symbol<Byte> DiagOverCurrentCylAC1
        {
            get { return _DiagOverCurrentCylAC1; }
            set
            {
                _DiagOverCurrentCylAC1 = value;
                OnPropertyChanged("DiagOverCurrentCylAC1");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAC2;
        public Symbol<Byte> DiagOverCurrentCylAC2
        {
            get { return _DiagOverCurrentCylAC2; }
            set
            {
                _DiagOverCurrentCylAC2 = value;
                OnPropertyChanged("DiagOverCurrentCylAC2");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylAC3;
        public Symbol<Byte> DiagOverCurrentCylAC3
        {
            get { return _DiagOverCurrentCylAC3; }
            set
            {
                _DiagOverCurrentCylAC3 = value;
                OnPropertyChanged("DiagOverCurrentCylAC3");
            }
        }

        /// <summary>
        /// B-bank over-current entries. Like the A entries, they are reassigned on every poll.
        /// </summary>
        private Symbol<Byte> _DiagOverCurrentCylBA1;
        public Symbol<Byte> DiagOverCurrentCylBA1
        {
            get { return _DiagOverCurrentCylBA1; }
            set
            {
                _DiagOverCurrentCylBA1 = value;
                OnPropertyChanged("DiagOverCurrentCylBA1");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBA2;
        public Symbol<Byte> DiagOverCurrentCylBA2
        {
            get { return _DiagOverCurrentCylBA2; }
            set
            {
                _DiagOverCurrentCylBA2 = value;
                OnPropertyChanged("DiagOverCurrentCylBA2");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBA3;
        public Symbol<Byte> DiagOverCurrentCylBA3
        {
            get { return _DiagOverCurrentCylBA3; }
            set
            {
                _DiagOverCurrentCylBA3 = value;
                OnPropertyChanged("DiagOverCurrentCylBA3");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBA4;
        public Symbol<Byte> DiagOverCurrentCylBA4
        {
            get { return _DiagOverCurrentCylBA4; }
            set
            {
                _DiagOverCurrentCylBA4 = value;
                OnPropertyChanged("DiagOverCurrentCylBA4");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBB1;
        public Symbol<Byte> DiagOverCurrentCylBB1
        {
            get { return _DiagOverCurrentCylBB1; }
            set
            {
                _DiagOverCurrentCylBB1 = value;
                OnPropertyChanged("DiagOverCurrentCylBB1");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBB2;
        public Symbol<Byte> DiagOverCurrentCylBB2
        {
            get { return _DiagOverCurrentCylBB2; }
            set
            {
                _DiagOverCurrentCylBB2 = value;
                OnPropertyChanged("DiagOverCurrentCylBB2");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBB3;
        public Symbol<Byte> DiagOverCurrentCylBB3
        {
            get { return _DiagOverCurrentCylBB3; }
            set
            {
                _DiagOverCurrentCylBB3 = value;
                OnPropertyChanged("DiagOverCurrentCylBB3");
            }

        }

        private Symbol<Byte> _DiagOverCurrentCylBC1;
        public Symbol<Byte> DiagOverCurrentCylBC1
        {
            get { return _DiagOverCurrentCylBC1; }
            set
            {
                _DiagOverCurrentCylBC1 = value;
                OnPropertyChanged("DiagOverCurrentCylBC1");
            }
        }

        private Symbol<Byte> _DiagOverCurrentCylBC2;
        public Symbol<Byte> DiagOverCurrentCylBC2
        {
            get { return _DiagOverCurrentCylBC2; }
            set
            {
                _DiagOverCurrentCylBC2 = value;
                OnPropertyChanged("DiagOverCurrentCylBC2");
            }
        }

        /// <summary>
        /// Last over-current entry, set in the same pass as DiagShrtCutCylBC3 from the same item.
        /// </summary>
        private Symbol<Byte> _DiagOverCurrentCylBC3;
        public Symbol<Byte> DiagOverCurrentCylBC3
        {
            get { return _DiagOverCurrentCylBC3; }
            set
            {
                _DiagOverCurrentCylBC3 = value;
                OnPropertyChanged("DiagOverCurrentCylBC3");
            }
        }

        //BOOL
        private Boolean _DiagShrtCutCylAA1;
        /// <summary>
        /// The flag properties have public setters, but any value written through them is replaced
        /// the next time UpdateDiagChkBoxes runs.
        /// </summary>
        public Boolean DiagShrtCutCylAA1
        {
            get { return _DiagShrtCutCylAA1; }
            set
            {
                _DiagShrtCutCylAA1 = value;
                OnPropertyChanged("DiagShrtCutCylAA1");
            }
        }

        private Boolean _DiagShrtCutCylAA2;
        public Boolean DiagShrtCutCylAA2
        {
            get { return _DiagShrtCutCylAA2; }
            set
            {
                _DiagShrtCutCylAA2 = value;
                OnPropertyChanged("DiagShrtCutCylAA2");
            }
        }

        private Boolean _DiagShrtCutCylAA3;
        public Boolean DiagShrtCutCylAA3
        {
            get { return _DiagShrtCutCylAA3; }
            set
            {
                _DiagShrtCutCylAA3 = value;
                OnPropertyChanged("DiagShrtCutCylAA3");
            }
        }

        private Boolean _DiagShrtCutCylAA4;
        public Boolean DiagShrtCutCylAA4
        {
            get { return _DiagShrtCutCylAA4; }
            set
            {
                _DiagShrtCutCylAA4 = value;
                OnPropertyChanged("DiagShrtCutCylAA4");
            }
        }

        private Boolean _DiagShrtCutCylAB1;
        public Boolean DiagShrtCutCylAB1
        {
            get { return _DiagShrtCutCylAB1; }
            set
            {
                _DiagShrtCutCylAB1 = value;
                OnPropertyChanged("DiagShrtCutCylAB1");
            }
        }

        private Boolean _DiagShrtCutCylAB2;
        public Boolean DiagShrtCutCylAB2
        {
            get { return _DiagShrtCutCylAB2; }
            set
            {
                _DiagShrtCutCylAB2 = value;
                OnPropertyChanged("DiagShrtCutCylAB2");
            }
        }

        private Boolean _DiagShrtCutCylAB3;
        public Boolean DiagShrtCutCylAB3
        {
            get { return _DiagShrtCutCylAB3; }
            set
            {
                _DiagShrtCutCylAB3 = value;
                OnPropertyChanged("DiagShrtCutCylAB3");
            }
        }

        private Boolean _DiagShrtCutCylAC1;
        public Boolean DiagShrtCutCylAC1
        {
            get { return _DiagShrtCutCylAC1; }
            set
            {
                _DiagShrtCutCylAC1 = value;
                OnPropertyChanged("DiagShrtCutCylAC1");
            }
        }

        private Boolean _DiagShrtCutCylAC2;
        public Boolean DiagShrtCutCylAC2
        {
            get { return _DiagShrtCutCylAC2; }
            set
            {
                _DiagShrtCutCylAC2 = value;
                OnPropertyChanged("DiagShrtCutCylAC2");
            }
        }

        private Boolean _DiagShrtCutCylAC3;
        public Boolean DiagShrtCutCylAC3
        {
            get { return _DiagShrtCutCylAC3; }
            set
            {
                _DiagShrtCutCylAC3 = value;
                OnPropertyChanged("DiagShrtCutCylAC3");
            }
        }

        /// <summary>
        /// B-bank flags, written by UpdateDiagChkBoxes from the BA, BB and BC short-circuit
        /// symbols.
        /// </summary>
        private Boolean _DiagShrtCutCylBA1;
        public Boolean DiagShrtCutCylBA1
        {
            get { return _DiagShrtCutCylBA1; }
            set
            {
                _DiagShrtCutCylBA1 = value;
                OnPropertyChanged("DiagShrtCutCylBA1");
            }
        }

        private Boolean _DiagShrtCutCylBA2;
        public Boolean DiagShrtCutCylBA2
        {
            get { return _DiagShrtCutCylBA2; }
            set
            {
                _DiagShrtCutCylBA2 = value;
                OnPropertyChanged("DiagShrtCutCylBA2");
            }
        }

        private Boolean _DiagShrtCutCylBA3;
        public Boolean DiagShrtCutCylBA3
        {
            get { return _DiagShrtCutCylBA3; }
            set
            {
                _DiagShrtCutCylBA3 = value;
                OnPropertyChanged("DiagShrtCutCylBA3");
            }
        }

        private Boolean _DiagShrtCutCylBA4;
        public Boolean DiagShrtCutCylBA4
        {
            get { return _DiagShrtCutCylBA4; }
            set
            {
                _DiagShrtCutCylBA4 = value;
                OnPropertyChanged("DiagShrtCutCylBA4");
            }
        }

        private Boolean _DiagShrtCutCylBB1;
        public Boolean DiagShrtCutCylBB1
        {
            get { return _DiagShrtCutCylBB1; }
            set
            {
                _DiagShrtCutCylBB1 = value;
                OnPropertyChanged("DiagShrtCutCylBB1");
            }
        }

        private Boolean _DiagShrtCutCylBB2;
        public Boolean DiagShrtCutCylBB2
        {
            get { return _DiagShrtCutCylBB2; }
            set
            {
                _DiagShrtCutCylBB2 = value;
                OnPropertyChanged("DiagShrtCutCylBB2");
            }
        }

        private Boolean _DiagShrtCutCylBB3;
        public Boolean DiagShrtCutCylBB3
        {
            get { return _DiagShrtCutCylBB3; }
            set
            {
                _DiagShrtCutCylBB3 = value;
                OnPropertyChanged("DiagShrtCutCylBB3");
            }
        }

        private Boolean _DiagShrtCutCylBC1;
        public Boolean DiagShrtCutCylBC1
        {
            get { return _DiagShrtCutCylBC1; }
            set
            {
                _DiagShrtCutCylBC1 = value;
                OnPropertyChanged("DiagShrtCutCylBC1");
            }
        }

        private Boolean _DiagShrtCutCylBC2;
        public Boolean DiagShrtCutCylBC2
        {
            get { return _DiagShrtCutCylBC2; }
            set
            {
                _DiagShrtCutCylBC2 = value;
                OnPropertyChanged("DiagShrtCutCylBC2");
            }
        }

        /// <summary>
        /// Last flag: the OR of the four non-zero tests on the short-circuit symbols for BC3.
        /// </summary>
        private Boolean _DiagShrtCutCylBC3;
        public Boolean DiagShrtCutCylBC3
        {
            get { return _DiagShrtCutCylBC3; }
            set
            {
                _DiagShrtCutCylBC3 = value;
                OnPropertyChanged("DiagShrtCutCylBC3");
            }
        }

        //Position operation
        private Symbol<byte> _CrankWarningFault;
        /// <summary>
        /// These position symbols are replaced on selection, on upload and on each poll, through
        /// SetConfigItemsValues for GallaVanBB2PosOpItem.
        /// </summary>
        public Symbol<byte> CrankWarningFault
        {
            get { return _CrankWarningFault; }
            set
            {
                _CrankWarningFault = value;
                OnPropertyChanged("CrankWarningFault");
            }
        }

        /// <summary>
        /// Position symbols follow the same store-and-notify pattern as the diagnostics symbols,
        /// but their values come from GallaVanBB2PosOpItem.
        /// </summary>
        private Symbol<byte> _CrankRstWarningFault;
        public Symbol<byte> CrankRstWarningFault
        {
            get { return _CrankRstWarningFault; }
            set
            {
                _CrankRstWarningFault = value;
                OnPropertyChanged("CrankRstWarningFault");
            }
        }

        private Symbol<byte> _CamWarningFault;
        public Symbol<byte> CamWarningFault
        {
            get { return _CamWarningFault; }
            set
            {
                _CamWarningFault = value;
                OnPropertyChanged("CamWarningFault");
            }
        }

        private Symbol<byte> _NrCrankTeethFault;
        public Symbol<byte> NrCrankTeethFault
        {
            get { return _NrCrankTeethFault; }
            set
            {
                _NrCrankTeethFault = value;
                OnPropertyChanged("NrCrankTeethFault");
            }
        }
        private Symbol<byte> _NrCrkTeethWarnFault;
        public Symbol<byte> NrCrkTeethWarnFault
        {
            get { return _NrCrkTeethWarnFault; }
            set
            {
                _NrCrkTeethWarnFault = value;
                OnPropertyChanged("NrCrkTeethWarnFault");
            }
        }
        private Symbol<byte> _CrankMissingFault;
        public Symbol<byte> CrankMissingFault
        {
            get { return _CrankMissingFault; }
            set
            {
                _CrankMissingFault = value;
                OnPropertyChanged("CrankMissingFault");
            }
        }
        private Symbol<byte> _CrkRstMissingFault;
        public Symbol<byte> CrkRstMissingFault
        {
            get { return _CrkRstMissingFault; }
            set
            {
                _CrkRstMissingFault = value;
                OnPropertyChanged("CrkRstMissingFault");
            }
        }
        private Symbol<byte> _CamMissingFault;
        public Symbol<byte> CamMissingFault
        {
            get { return _CamMissingFault; }
            set
            {
                _CamMissingFault = value;
                OnPropertyChanged("CamMissingFault");
            }
        }
        /// <summary>
        /// The lost-signal symbols are copied in the same pass as the missing and warning symbols,
        /// so a poll refreshes them together.
        /// </summary>
        private Symbol<byte> _CrankSensorLostFault;
        public Symbol<byte> CrankSensorLostFault
        {
            get { return _CrankSensorLostFault; }
            set
            {
                _CrankSensorLostFault = value;
                OnPropertyChanged("CrankSensorLostFault");
            }
        }
        private Symbol<byte> _CrkRstLostFault;
        public Symbol<byte> CrkRstLostFault
        {
            get { return _CrkRstLostFault; }
            set
            {
                _CrkRstLostFault = value;
                OnPropertyChanged("CrkRstLostFault");
            }
        }
        private Symbol<byte> _CamLostFault;
        public Symbol<byte> CamLostFault
        {
            get { return _CamLostFault; }
            set
            {
                _CamLostFault = value;
                OnPropertyChanged("CamLostFault");
            }
        }
        /// <summary>
        /// The input-active symbols are assigned after the 11 fault symbols in the same pass, so
        /// all 14 position properties come from the same copy.
        /// </summary>
        private Symbol<byte> _CrankInpActive;
        public Symbol<byte> CrankInpActive
        {
            get { return _CrankInpActive; }
            set
            {
                _CrankInpActive = value;
                OnPropertyChanged("CrankInpActive");
            }
        }
        private Symbol<byte> _CrankResetInpActive;
        public Symbol<byte> CrankResetInpActive
        {
            get { return _CrankResetInpActive; }
            set
            {
                _CrankResetInpActive= value;
                OnPropertyChanged("CrankResetInpActive");
            }
        }
        private Symbol<byte> _CamInpActive;
        public Symbol<byte> CamInpActive
        {
            get { return _CamInpActive; }
            set
            {
                // Last position property. SetConfigItemsValues for GallaVanBB2PosOpItem assigns it
                // after the other 13.
                _CamInpActive= value;
                OnPropertyChanged("CamInpActive");
            }
        }
        #endregion
    }
}
