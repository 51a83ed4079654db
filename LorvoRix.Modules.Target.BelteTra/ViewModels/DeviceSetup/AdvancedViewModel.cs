/*
 * Holds the state behind the device setup view's advanced settings section, and runs its
 * calibration reset. The constructor subscribes handlers to aggregator events for device
 * selection, connection, offline, pausing, item transfer and authorization; those handlers keep
 * the selected device, its single operation item, a connected flag and the access flags up to
 * date. ResetCalBtn reads that state: it needs a connected device whose operation item reports
 * mode 2 or 6, asks for confirmation, then writes two values to the device's "PersistSymbol" one
 * second apart. The outcome goes to the status bar, or a communication exception is published as
 * an event.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.WPFMessageBox.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;
using Item = LorvoRix.Common.Item;
using LorvoRix.Modules.WPFMessageBox.Views;
using AuthorizationLevel = LorvoRix.Common.AuthorizationLevel;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    public class AdvancedViewModel : ViewModelBase, IAdvancedViewModel
    {
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Supplies the channels that ResetCalBtn writes through; it is public, so other code can
        /// read or replace it.
        /// </summary>
        public ICommunicationService _communicationService;

        private BelteTraDevice _selectedDevice;
        /// <summary>
        /// The one BelteTraOperationItem of the selected device, set by DeviceNodeSelected;
        /// ResetCalBtn reads its StMAMode before it writes anything.
        /// </summary>
        private BelteTraOperationItem operationItems;

        /// <summary>
        /// The gate for ResetCalBtn: connect events set it, while disconnect, offline and
        /// resume-from-pause events clear it or restore it.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// The connection state saved when communication pauses, so that resuming can restore it.
        /// </summary>
        private bool _tempConnectionStatus;

        /// <summary>
        /// Backing fields for the three access flags; AuthorizationChanged is the only place they
        /// are set.
        /// </summary>
        private bool _expertUserAccess;
        private bool _serviceUserAccess;
        private bool _customerUserAccess;

        #region Delegate Commands
        /// <summary>
        /// Bound to ResetCalBtn with no can-execute check, so the method itself does every
        /// precondition check and shows a message box when one fails.
        /// </summary>
        public DelegateCommand ResetCalibrationCommand { get; private set; }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator">Gets the event aggregator.</param>
        /// <param name="communicationService">Gets the communication service.</param>
        public AdvancedViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            // Both the uploaded and the downloaded item events are routed to DeviceItemsUploaded.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DevDisconnected);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunicationChanged);

            ResetCalibrationCommand = new DelegateCommand(ResetCalBtn);
        }

        /// <summary>
        /// Handles the authorization changed event.
        /// </summary>
        /// <param name="level">The authorization level.</param>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            // Only None clears flags. The other cases set their flags to true and leave the rest
            // unchanged, so a change from Expert to User leaves ExpertUserAccess and
            // ServiceUserAccess true. Any level not listed changes nothing.
            switch (level)
            {
                case AuthorizationLevel.None:
                    {
                        ExpertUserAccess = false;
                        ServiceUserAccess = false;
                        CustomerUserAccess = false;
                    }
                    break;
                case AuthorizationLevel.User:
                    {
                        CustomerUserAccess = true;
                    }
                    break;
                case AuthorizationLevel.Service:
                    {
                        ServiceUserAccess = true;
                        CustomerUserAccess = true;
                    }
                    break;
                case AuthorizationLevel.Expert:
                    {
                        ExpertUserAccess = true;
                        ServiceUserAccess = true;
                        CustomerUserAccess = true;
                    }
                    break;
            }
        }

        #region Event Handler

        private void DeviceNodeSelected(Common.Entities.Device selectedDevice)
        {
            SelectedDevice = selectedDevice as BelteTraDevice;
            if (SelectedDevice != null)
            {
                // SingleOrDefault yields null when the device has no BelteTraOperationItem and
                // throws when it has more than one. If the selection is not an BelteTraDevice, the
                // previous operationItems stays as it was.
                operationItems = SelectedDevice.OperationItems
                    .Where(i => i is BelteTraOperationItem).Select(i => i as BelteTraOperationItem).SingleOrDefault();
            }
        }

        private void SetConfigItemsValues()
        {
            
        }

        /// <summary>
        /// Takes both upload and download notifications and ignores devices that are not
        /// BelteTraDevice.
        /// </summary>
        private void DeviceItemsUploaded(Common.Entities.Device conDevice)
        {
            if (conDevice is BelteTraDevice)
            {
                SetConfigItemsValues();
            }
        }

        /// <summary>
        /// A connection is tracked only once some device has been selected; a connected
        /// BelteTraDevice then replaces the selection.
        /// </summary>
        private void DevConnected(Device obj)
        {
            // With nothing selected yet, a connect event is ignored and _isConnected stays false,
            // so ResetCalBtn will refuse to run.
            if (_selectedDevice != null && obj is BelteTraDevice)
            {
                SelectedDevice = (BelteTraDevice)obj;
                _isConnected = true;
            }
        }

        private void DevDisconnected(Device obj)
        {
            // When no device is selected, the flag is left unchanged.
            if (_selectedDevice != null)
            {
                _isConnected = false;
            }
        }

        private void Offline(bool obj)
        {
            // Unlike DevDisconnected, this clears the flag whether or not a device is selected,
            // and whatever the event's value is.
            _isConnected = false;
        }

        private void PauseCommunicationChanged(bool pauseComm)
        {
            // For example, a connected device paused (saved true), then reported offline (flag
            // false), becomes connected again on resume, because the saved value overwrites the
            // flag. Two pauses in a row without a resume overwrite the saved value.
            if (pauseComm)
            {
                _tempConnectionStatus = _isConnected;
            }
            else
            {
                _isConnected = _tempConnectionStatus;
            }
        }
        #endregion

        /// <summary>
        /// Resets the calibration. Seding custom native-request
        /// </summary>
        private void ResetCalBtn()
        {
            WPFMessageBoxButtons buttons = new WPFMessageBoxButtons();

            // The checks run in this order: connection, then mode, then confirmation. Each failure
            // shows its own message and sends nothing.
            if (_isConnected)
            {
                // This reads the operation item captured at selection time. The device replaced by
                // DevConnected does not refresh it.
                if (operationItems.StMAMode.Value == 2 || operationItems.StMAMode.Value == 6)
                {
                    WPFMessageBoxResult result = LorvoRix.Modules.WPFMessageBox.Views.WPFMessageBoxView.Show("Attention! Calibration will be resetted to factory defaults. Do you want to continue?", "Confirmation", buttons, null);

                    // Any answer other than Yes ends the method silently.
                    if (result == WPFMessageBoxResult.Yes)
                    {
                        try
                        {
                            // The wait cursor stays for the whole sequence, including both
                            // one-second pauses, which block the calling thread.
                            using (new WaitCursor())
                            {

                                // Each write gets its channel from the service separately; the
                                // same device and the same false argument are used both times.
                                var channel = _communicationService.GetChannel(_selectedDevice, false);

                                //Write the value to device
                                Symbol<int> symbolWrite = new Symbol<int>();
                                symbolWrite.Name = "PersistSymbol";
                                symbolWrite.Value = 2;
                                symbolWrite.Title = "PersistSymbol";
                                // The two writes must stay in this order, with the pause between
                                // them, so that the second value reaches the device after the
                                // first.
                                channel.Write(symbolWrite);

                                System.Threading.Thread.Sleep(1000); //Supposed to make sure 'reset'  is done first.

                                //Write back as Idle
                                var channel1 = _communicationService.GetChannel(_selectedDevice, false);
                                Symbol<int> symbolWrite1 = new Symbol<int>();
                                symbolWrite1.Name = "PersistSymbol";
                                symbolWrite1.Value = 3;
                                symbolWrite1.Title = "PersistSymbol";
                                channel1.Write(symbolWrite1);

                                System.Threading.Thread.Sleep(1000);
                            }

                            // Published only after both writes and both pauses finish without an
                            // exception.
                            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Reset Calibration command has been sent to the device.", "Command sent.", UrgencyLevel.Confirmation));
                        }
                        catch (CommunicationProtocolErrorException exc)
                        {
                            // Protocol errors are shown on the status bar as critical, using their
                            // own message text.
                            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(exc.Message, LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Critical));
                        }
                        catch (CommunicationException ex)
                        {
                            // Other communication exceptions are handed to the aggregator rather
                            // than shown here. Exception types not caught here leave the method.
                            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
                        }
                    }
                }
                else
                {
                    LorvoRix.Modules.WPFMessageBox.Views.WPFMessageBoxView.Show("Device must be in 'Idle' or 'Error' mode to accept new configuration.\nCanceling reset of calibration.", "Confirmation", WPFMessageBoxButtons.OK, null);
                }

            }
            else
            {
                LorvoRix.Modules.WPFMessageBox.Views.WPFMessageBoxView.Show("Device must be connected.\nCanceling reset of calibration.", "Confirmation", WPFMessageBoxButtons.OK, null);
            }
        }

        /// <summary>
        /// Gets or sets the selected device.
        /// </summary>
        public BelteTraDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                // Raises the change notification on every assignment, even when the value is the
                // same; DevConnected and DeviceNodeSelected both go through here.
                OnPropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Gets or sets the expert user access.
        /// </summary>
        public bool ExpertUserAccess
        {
            get { return _expertUserAccess; }
            set
            {
                // Set only from AuthorizationChanged; the notification lets bound controls show or
                // enable expert-only parts.
                _expertUserAccess = value;
                OnPropertyChanged("ExpertUserAccess");
            }
        }

        /// <summary>
        /// Gets or sets the service user access.
        /// </summary>
        public bool ServiceUserAccess
        {
            get { return _serviceUserAccess; }
            set
            {
                _serviceUserAccess = value;
                OnPropertyChanged("ServiceUserAccess");
            }
        }

        /// <summary>
        /// Gets or sets the customer user access.
        /// </summary>
        public bool CustomerUserAccess
        {
            get { return _customerUserAccess; }
            set
            {
                _customerUserAccess = value;
                OnPropertyChanged("CustomerUserAccess");
            }
        }

        
    }
}
