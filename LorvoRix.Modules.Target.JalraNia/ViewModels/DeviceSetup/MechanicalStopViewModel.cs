/*
 * Backs a device setup view for a JalraNia device that offers one reset-calibration action, driven
 * by Prism events published elsewhere. Selecting a device node picks the device and caches its
 * configuration and operation items. Connect, disconnect, offline and pause events keep a private
 * connection flag, and the A2L event latches a loaded flag. The reset command checks those flags
 * and the cached operation item, asks for confirmation, writes two values to the device through a
 * channel from the communication service, and reports the outcome as status bar or exception
 * events. Authorization events switch three access flags the view can bind to.
 */
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Items;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Modules.WPFMessageBox.Views;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Enumerations;

namespace LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup
{
    public class MechanicalStopViewModel : ViewModelBase, IMechanicalStopViewModel
    {
        #region Fields

        IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;
        JalraNiaConfigurationItem configurationItem;
        /// <summary>
        /// Operation item cached by DeviceNodeSelected and read by the reset command for its mode
        /// check.
        /// </summary>
        JalraNiaOperationItem operationItems;
        JalraNiaDevice _selectedDevice;
        /// <summary>
        /// Latched true by an A2L loaded event carrying true; no handler here resets it.
        /// </summary>
        bool _a2lFileLoaded;
        /// <summary>
        /// Connection flag that gates the reset command; only DevConnected sets it, and disconnect
        /// and offline events clear it.
        /// </summary>
        bool _isConnected;
        /// <summary>
        /// Holds the value of _isConnected from the moment communication was paused, so the resume
        /// can restore it.
        /// </summary>
        bool _tempConnectionStatus;
        Symbol<byte> _bitsFrame0;
        bool _expertUserAccess;
        bool _serviceUserAccess;
        bool _customerUserAccess;

        #endregion Fields

        #region Constructor

        public MechanicalStopViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            // DeviceNodeSelected must run before uploads, connects or resets have any effect,
            // because those handlers check or use the selected device.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            // Downloaded items go to the same handler as uploaded ones.
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DevConnected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DevDisconnected);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PauseCommunicationChanged);

            // No can-execute check is given, so the command stays enabled and ResetCalibrationBtn
            // checks the connection and A2L state itself.
            ResetCalibrationCommand = new DelegateCommand(ResetCalibrationBtn);
        }

        #endregion Constructor

        #region Authorization

        /// <summary>
        /// Expert, Service and User set their own and lower flags to true and clear higher ones,
        /// so going from Expert to User drops expert access. None clears all flags.
        /// Unlisted levels change nothing.
        /// </summary>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            switch (level)
            {
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;

                case AuthorizationLevel.Service:
                    ExpertUserAccess = false;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;

                case AuthorizationLevel.User:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = true;
                    break;

                case AuthorizationLevel.None:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = false;
                    break;

                default:
                    break;
            }
        }

        #endregion Authorization

        #region Methods

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // A false value is ignored, so once set the flag stays true for the life of the view
            // model.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        private void DeviceNodeSelected(Device selectedDevice)
        {
            // A device of any other type sets SelectedDevice to null and leaves the items cached
            // from the previous selection in place.
            SelectedDevice = selectedDevice as JalraNiaDevice;

            if (SelectedDevice != null)
            {
                // SingleOrDefault yields null when the device has no JalraNiaConfigurationItem and
                // throws when it has two or more, and the next line expects exactly one.
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is JalraNiaConfigurationItem).Select(i => i as JalraNiaConfigurationItem).SingleOrDefault();
                BitsFrame0 = configurationItem.BitsFrame0;

                operationItems = SelectedDevice.OperationItems.Where(i => i is JalraNiaOperationItem).Select(i => i as JalraNiaOperationItem).SingleOrDefault();

                SetConfigItemsValues();
            }
        }

        private void SetConfigItemsValues()
        {
            _ = SelectedDevice.ConfigurationItems.Where(i => i is MechanicalStopItem).Select(i => i as MechanicalStopItem).SingleOrDefault();
        }

        private void DeviceItemsUploaded(Device conDevice)
        {
            // Only JalraNia devices trigger a refresh, and only after a node has been selected;
            // the event's device is not compared with the selected one.
            if (conDevice is JalraNiaDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        /// <summary>
        /// A connect event is only applied when a device was already selected here. The selection
        /// is then replaced by the connected device. Connect events for devices that are not an
        /// JalraNiaDevice are ignored.
        /// </summary>
        private void DevConnected(Device obj)
        {
            if (_selectedDevice != null && obj is JalraNiaDevice)
            {
                SelectedDevice = (JalraNiaDevice)obj;

                _isConnected = true;
            }
        }

        private void DevDisconnected(Device obj)
        {
            // Unlike DevConnected, this handler does not check the device type: any disconnect
            // clears the flag once a device is selected.
            if (_selectedDevice != null)
            {
                _isConnected = false;
            }
        }

        private void Offline(bool obj)
        {
            // The bool argument is ignored; either value marks the device as disconnected.
            _isConnected = false;
        }

        private void PauseCommunicationChanged(bool pauseComm)
        {
            // Pausing saves the current flag and resuming writes it back, so the saved value
            // replaces any change made to _isConnected while communication was paused.
            if (pauseComm)
            {
                _tempConnectionStatus = _isConnected;
            }
            else
            {
                _isConnected = _tempConnectionStatus;
            }
        }

        #endregion Methods

        #region Button Commands

        private void ResetCalibrationBtn()
        {
            WPFMessageBoxButtons buttons = new WPFMessageBoxButtons();
            // The connection flag and the A2L flag must both be true. Otherwise a message box
            // explains why and nothing is written.
            if (_isConnected == true && _a2lFileLoaded)
            {
                // 3 is the device's idle mode
                if (operationItems.StMaMode.Value != 3)
                {
                    // A device that is not idle gets no write; the user is told and the method
                    // ends.
                    _ = WPFMessageBoxView.Show("Device must be in 'Idle' mode to accept new configuration.\nCanceling reset of calibration.", "Confirmation", WPFMessageBoxButtons.OK, null);
                }
                else
                {
                    WPFMessageBoxResult result = WPFMessageBoxView.Show("Attention! Calibration will be resetted to factory defaults. Do you want to continue?", "Confirmation", buttons, null);

                    // Any result other than Yes returns before anything is written.
                    if (!result.Equals(WPFMessageBoxResult.Yes))
                        return;

                    try
                    {
                        // The wait cursor is shown for the whole write sequence. The using block
                        // disposes it at the end, also when a write throws.
                        using (new WaitCursor())
                        {
                            // PersistSymbol is written first with 2 and then with 3, and each
                            // write is followed by a one-second pause. The Sleep calls block the
                            // calling thread for about two seconds in total.
                            _communicationService.GetChannel(_selectedDevice, false).Write(new Symbol<int> { Name = "PersistSymbol", Title = "PersistSymbol", Value = 2 });
                            System.Threading.Thread.Sleep(1000);
                            _communicationService.GetChannel(_selectedDevice, false).Write(new Symbol<int> { Name = "PersistSymbol", Title = "PersistSymbol", Value = 3 });
                            System.Threading.Thread.Sleep(1000);
                        }

                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Reset Calibration command has been sent to the device.", "Command sent.", UrgencyLevel.High));
                    }
                    catch (CommunicationProtocolErrorException exception)
                    {
                        // Protocol errors become a status bar message under the communication
                        // error title. If this exception type derives from CommunicationException,
                        // its catch must stay first, because C# rejects a catch that follows one
                        // for its base type.
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(exception.Message, LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Medium));
                    }
                    catch (CommunicationException exception)
                    {
                        // Other communication failures are published as an event for subscribers
                        // to handle, and any other exception type propagates out of the command.
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(exception);
                    }
                }
            }
            else
            {
                _ = WPFMessageBoxView.Show("Device must be connected and a2l file must be loaded.\nCanceling reset of calibration.", "Confirmation", WPFMessageBoxButtons.OK, null);
            }
        }

        #endregion Button Commands

        #region Properties

        public DelegateCommand ResetCalibrationCommand { get; private set; }

        public JalraNiaDevice SelectedDevice
        {
            get { return _selectedDevice; }
            // Each setter in this class raises PropertyChanged on every assignment, even when the
            // value is unchanged.
            set { _selectedDevice = value; OnPropertyChanged("SelectedDevice"); }
        }

        public Symbol<byte> BitsFrame0
        {
            get { return _bitsFrame0; }
            set { _bitsFrame0 = value; OnPropertyChanged("BitsFrame0"); }
        }

        public bool ExpertUserAccess
        {
            get { return _expertUserAccess; }
            set
            {
                _expertUserAccess = value;
                OnPropertyChanged("ExpertUserAccess");
            }
        }

        public bool ServiceUserAccess
        {
            get { return _serviceUserAccess; }
            set
            {
                _serviceUserAccess = value;
                OnPropertyChanged("ServiceUserAccess");
            }
        }

        public bool CustomerUserAccess
        {
            get { return _customerUserAccess; }
            set
            {
                _customerUserAccess = value;
                OnPropertyChanged("CustomerUserAccess");
            }
        }

        #endregion Properties
    }
}
