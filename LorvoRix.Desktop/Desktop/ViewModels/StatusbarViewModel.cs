/*
 * Turns events from the Prism event aggregator into bindable status bar state. It handles device
 * connect and disconnect, online and offline, login changes, fault codes, the device type, the
 * system mode and status messages, and exposes flags, indicator image paths and the five newest
 * messages with their colors. Handlers store what they receive in shared fields such as
 * `_connectedDevice`, `_systemMode`, the `Is*` flags and the `*Support` flags. The `Set*Button`
 * methods read those fields, so they must run after the fields they depend on are updated. Each
 * status message passes through `AddStatusbarText`, which keeps three aligned queues of at most
 * five entries and copies them, newest first, into fixed arrays for the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Resources.LanguageStrings;
using LorvoRix.Desktop.Interfaces;

namespace LorvoRix.Desktop.ViewModels
{
    /// <summary>
    /// The view model for the status bar. Most of its state arrives through event subscriptions
    /// made in the constructor; its commands either publish navigation shortcuts or open and close
    /// channels through the communication service.
    /// </summary>
    public class StatusbarViewModel : ViewModelBase, IStatusbarViewModel
    {
        private readonly ICommunicationService _communicationService;
        private readonly IConfigurationService _configurationService;
        private bool _isConnected;
        private string _isConnectedImg;
        private string _SystemModeImg;
        private string _DeviceRunningImg;
        private string _FaultCodeImg;
        private string _ConfigCoherentImg;
        /// <summary>
        /// These are pack-style resource paths into the common assembly. `IsConnectedImg` switches
        /// between this path and the one below, depending on the connection state.
        /// </summary>
        private string _connectedImg = "/LorvoRix.Common;component/Resources/Images/connection.png";
        private string _notConnectedImg = "/LorvoRix.Common;component/Resources/Images/notConnection.png";
        /// <summary>
        /// Shown as the mode or running image when a device is connected and supported but
        /// `_systemMode` matches none of the handled states.
        /// </summary>
        private string _buttonNotEnabled = "/LorvoRix.Common;component/Resources/Images/help-icon.png";
        /// <summary>
        /// The start state is offline and disconnected, so at first only `GoOnlineCommand` can
        /// execute.
        /// </summary>
        private bool _isOnline = false;
        private bool _pausedCommunication;
        private string _channelStatusMessage;
        private bool _isDisconnected = true;
        private bool _isOffline = true;
        /// <summary>
        /// Changed by `DeviceConnected`, `DeviceDisconnected` and `Offline`. The setter raises
        /// `PropertyChanged` even when the value does not change.
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                _isConnected = value;
                OnPropertyChanged("IsConnected");
            }
        }
        public string IsConnectedImg
        {
            get { return _isConnectedImg; }
            set
            {
                _isConnectedImg = value;
                OnPropertyChanged("IsConnectedImg");
            }
        }

        public string FaultCodeImg
        {
            get { return _FaultCodeImg; }
            set
            {
                _FaultCodeImg = value;
                OnPropertyChanged("FaultCodeImg");
            }
        }

        public string SystemModeImg
        {
            get { return _SystemModeImg; }
            set
            {
                _SystemModeImg = value;
                OnPropertyChanged("SystemModeImg");
            }
        }

        public string DeviceRunningImg
        {
            get { return _DeviceRunningImg; }
            set
            {
                _DeviceRunningImg = value;
                OnPropertyChanged("DeviceRunningImg");
            }
        }

        public string ConfigCoherentImg
        {
            get { return _ConfigCoherentImg; }
            set
            {
                _ConfigCoherentImg = value;
                OnPropertyChanged("ConfigCoherentImg");
            }
        }
        public bool IsDisconnected
        {
            get { return _isDisconnected; }
            set
            {
                _isDisconnected = value;
                OnPropertyChanged("IsDisconnected");
            }
        }
        public bool IsOffline
        {
            get { return _isOffline; }
            set
            {
                _isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }
        public bool IsOnline
        {
            get { return _isOnline; }
            set
            {
                _isOnline = value;
                OnPropertyChanged("IsOnline");
            }
        }

        public Site Site
        {
            get { return _site; }
            set
            {
                _site = value;
                OnPropertyChanged("Site");
            }
        }
        /// <summary>
        /// The length stays fixed at five after construction. `CopyMessageQueueToArray` overwrites
        /// the elements in place and raises the change notification itself, because the setter does
        /// not run then.
        /// </summary>
        public string[] MessageArray
        {
            get
            {
                return _MessageArray;
            }
            set
            {
                _MessageArray = value;
                OnPropertyChanged("MessageArray");
            }
        }
        public string[] MessageTypeArray
        {
            get
            {
                return _MessagetypeArray;
            }
            set
            {
                _MessagetypeArray = value;
                OnPropertyChanged("MessageTypeArray");
            }
        }
        public string[] UrgencyLevelColorArray
        {
            get
            {
                return _UrgencyLevelColorArray;
            }
            set
            {
                _UrgencyLevelColorArray = value;
                OnPropertyChanged("UrgencyLevelColorArray");
            }
        }
        /// <summary>
        /// Holds `Visibility` names as strings, one per message slot. The constructor sets them all
        /// to `Collapsed`, and `CopyMessageQueueToArray` sets a slot to `Visible` once a message
        /// fills it. This auto-property raises no notification; the copy method raises it by name.
        /// </summary>
        public string[] ErrorVisibility { get; set; }

        private string _selectedDeviceMessage;
        private IEventAggregator _eventAggregator;

        private Site _site;
        private ViewState _viewState;
        private bool _a2lFileLoaded;
        private readonly string _offlineMessage = string.Empty;
        private readonly string _onlineMessage = string.Empty;
        private bool _DeviceChosen = false;
        private Device _connectedDevice;
        /// <summary>
        /// These three queues are kept in lockstep. The same position in each one describes the
        /// same message: its text, its title with timestamp, and its color.
        /// </summary>
        private Queue MessageQueue;
        private Queue MessagetypeQueue;
        private Queue UrgencyLevelColorQueue;
        private string[] _MessageArray;
        private string[] _MessagetypeArray;
        private string[] _UrgencyLevelColorArray;
        /// <summary>
        /// The distinct fault messages seen since the last clear. `ViewFaultCode` uses it to decide
        /// whether a fault is new and should start the color switching.
        /// </summary>
        private List<string> FaultCodeList;
        /// <summary>
        /// Device-type image paths read by `SetSystemModeButton` and `SetDeviceRunningButton`. The
        /// default branch of `DevTypeSelected` resets all four.
        /// </summary>
        private string _deviceTypeDeviceRunningImg = "";
        private string _devicetypeDeviceNotRunningImg = "";
        private string _deviceTypeOperationModeImg = "";
        private string _deviceTypeConfigModeImg = "";
        public bool DeviceChosen
        {
            get { return _DeviceChosen; }
            set
            {
                _DeviceChosen = value;
                OnPropertyChanged("DeviceChosen");
            }
        }

        public string SelectedDeviceMessage
        {
            get
            {
                return _selectedDeviceMessage;
            }
            set
            {
                _selectedDeviceMessage = value;
                OnPropertyChanged("SelectedDeviceMessage");
            }
        }

        /// <summary>
        /// Wires commands and event handlers and initializes the message buffers. `FaultCodeList`
        /// is created before `FaultCodeCleared` is called, because that handler clears the list and
        /// would fail on a null reference otherwise.
        /// </summary>
        public StatusbarViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService,
                                  IConfigurationService configurationService)
        {
            // `GoOnline` can execute while `_isOffline` is true, and `GoOffline` while `_isOnline`
            // is true. `Online` and `Offline` call `RaiseCanExecuteChanged` so bound buttons
            // re-check these conditions.
            GoOnlineCommand = new DelegateCommand(GoOnline, CanGoOnline);
            GoOfflineCommand = new DelegateCommand(GoOffline, CanGoOffline);
            ViewLogCommand = new DelegateCommand(ViewLogStatus);
            OnlineStatusCommand = new DelegateCommand(OnlineStatus);
            FaultCodeStatusCommand = new DelegateCommand(FaultCodeStatus);
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _configurationService = configurationService;

            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(Authorize);
            _eventAggregator.GetEvent<OnlineEvent>().Subscribe(Online);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _eventAggregator.GetEvent<DeviceConnectedEvent>().Subscribe(DeviceConnected);
            _eventAggregator.GetEvent<DeviceDisconnectedEvent>().Subscribe(DeviceDisconnected);
            _eventAggregator.GetEvent<SiteLoadedEvent>().Subscribe(SiteLoaded);
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<ViewStateChangedEvent>().Subscribe(ViewStateChanged);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<CheckOnlineEvent>().Subscribe(checkOnline);
            _eventAggregator.GetEvent<PauseCommunicationEvent>().Subscribe(PausedCommunication);
            
            // The initial image is assigned to the backing field directly, so no change
            // notification is raised during construction.
            _channelStatusMessage = _offlineMessage;
            _selectedDeviceMessage = "";
            _isConnectedImg = _notConnectedImg;
            eventAggregator.GetEvent<StatusbarMessageEvent>().Subscribe(AddStatusbarText);
            eventAggregator.GetEvent<DeviceFaultCodeEvent>().Subscribe(ViewFaultCode);
            eventAggregator.GetEvent<FaultCodeViewedEvent>().Subscribe(FaultCodeViewed);
            eventAggregator.GetEvent<FaultCodeClearedEvent>().Subscribe(FaultCodeCleared);
            eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Subscribe(DevTypeSelected);
            _eventAggregator.GetEvent<SystemModeChangedEvent>().Subscribe(SystemModeChanged);

            MessageQueue = new Queue();
            MessagetypeQueue = new Queue();
            UrgencyLevelColorQueue = new Queue();
            _MessageArray = new string[5];
            _MessagetypeArray = new string[5];
            _UrgencyLevelColorArray = new string[5];
            this.ErrorVisibility = new string[5];
            // All five message slots start hidden until messages arrive.
            for (int i = 0; i < 5; i++)
            {
                this.ErrorVisibility[i] = System.Windows.Visibility.Collapsed.ToString();
            }
            // `Authorize` returns early when the level equals this value. The first `None`
            // notification is therefore silent, while a higher level posts a login message.
            _aLevel = AuthorizationLevel.None;
            FaultCodeList = new List<string>();
            // Sets the fault state to OK with no blinking. `FaultCodeSupport` is still false here,
            // so `SetFaultCodeButton` leaves `FaultCodeImg` empty.
            this.FaultCodeCleared(true);

        }

        /// <summary>
        /// The mode is stored before both buttons are refreshed, because both refresh methods read
        /// `_systemMode`.
        /// </summary>
        private void SystemModeChanged(SystemModeState obj)
        {
            _systemMode = obj;
            SetSystemModeButton(IsConnected);
            SetDeviceRunningButton(IsConnected);
        }
        /// <summary>
        /// While this flag is true, `CheckConnection` returns without polling any channel.
        /// </summary>
        private void PausedCommunication(bool pausedCommunication)
        {
            _pausedCommunication = pausedCommunication;
        }
        #region Communication Callbacks
        /// <summary>
        /// Remembers the device for `CheckConnection`, `CloseCommunication` and `checkOnline`, and
        /// derives a display name from its id. It marks the connection as up, refreshes the mode
        /// and running images, and posts a message. That message comes back to this class through
        /// its own `StatusbarMessageEvent` subscription and enters the message list. The method
        /// reads `device.Id` without a null check.
        /// </summary>
        public void DeviceConnected(Device device)
        {
            _connectedDevice = device;
            string deviceName = device.Id;
            // for nicer UI display
            if (deviceName.Equals("PelreVan3Plus"))
            {
                deviceName = "PelreVan+";
            }
            else if (deviceName.Equals("ZaltaRen-SDM"))
            {
                deviceName = "ZaltaRen-SDM";
            }
            else if (deviceName.Equals("JalraNia"))
            {
                deviceName = "PelreVan";
            }
            else if (deviceName.Equals("PelreVan8R"))
            {
                deviceName = "BelteTra8";
            }
            // The flags are set before the button refresh calls, because those calls receive the
            // new `IsConnected` value.
            IsDisconnected = false;
            IsConnected = true;
            IsConnectedImg = _connectedImg;
            SetSystemModeButton(IsConnected);
            SetDeviceRunningButton(IsConnected);

            OnlineStatusCommand.RaiseCanExecuteChanged();

            // `AddStatusbarText` appends a timestamp to the device name used as the message title
            // and shows the message in green, because the urgency is `None`.
            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Communication established", deviceName, UrgencyLevel.None));
           
        }
        /// <summary>
        /// Posts a warning only when a connection was up. When this runs after `Offline` has
        /// already cleared `IsConnected`, as in `CloseCommunication` and `checkOnline`, no message
        /// is posted. `device` is read only inside that branch, so it can be null when not
        /// connected.
        /// </summary>
        public void DeviceDisconnected(Device device)
        {
            if (IsConnected)
            {
                // for nicer UI display
                String deviceName = device.Id;
                if (deviceName.Equals("PelreVan3Plus"))
                {
                    deviceName = "PelreVan+";
                }
                else if (deviceName.Equals("ZaltaRen-SDM"))
                {
                    deviceName = "ZaltaRen-SDM";
                }
                else if (deviceName.Equals("JalraNia"))
                {
                    deviceName = "PelreVan";
                }
                else if (deviceName.Equals("PelreVan8R"))
                {
                    deviceName = "BelteTra8";
                }
    
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Communication disconnected", deviceName, UrgencyLevel.Warning));
            }
            // Clearing the remembered device stops `CheckConnection` from polling its channels.
            _connectedDevice = null;
            IsDisconnected = true;
            IsConnected = false;
            IsConnectedImg = _notConnectedImg;
            SetSystemModeButton(IsConnected);
            SetDeviceRunningButton(IsConnected);
            
            OnlineStatusCommand.RaiseCanExecuteChanged();
        }
        private AuthorizationLevel _aLevel { get; set; }
        /// <summary>
        /// Ignores repeated levels. Any level above `None` posts a login message naming the level;
        /// a return to `None` posts a logout warning. This comparison relies on the numeric order
        /// of `AuthorizationLevel`.
        /// </summary>
        public void Authorize(AuthorizationLevel level)
        {
            if (level == _aLevel)
            {
                return;
            }

            _aLevel = level;
            if (level > AuthorizationLevel.None)
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage(String.Format("You are logged in as {0}", level.ToString()), "Login Success", UrgencyLevel.None));
            }
            else
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("You are now logged out", "Logout", UrgencyLevel.Warning));
            }
        }
        /// <summary>
        /// The view state is only stored here.
        /// </summary>
        private void ViewStateChanged(ViewState viewState)
        {
            _viewState = viewState;
        }
        #endregion
        #region Button Control (CanExecute/Execute)
        /// <summary>
        /// Each of these four predicates mirrors the connection flag, so each returns true only
        /// while a device is connected.
        /// </summary>
        private bool IsOnlineStatus()
        {
            return _isConnected;
        }
        private bool CanReadItems()
        {
            return _isConnected;
        }
        private bool CanWriteItems()
        {
            return _isConnected;
        }
        private bool CanPersistItems()
        {
            return _isConnected;
        }
        public DelegateCommand GoOfflineCommand { get; private set; }
        public DelegateCommand GoOnlineCommand { get; private set; }
        public DelegateCommand ViewLogCommand { get; private set; }
        public DelegateCommand OnlineStatusCommand { get; private set; }
        public DelegateCommand FaultCodeStatusCommand { get; private set; }
        /// <summary>
        /// These three command actions publish a page shortcut, and the page change is left to
        /// whoever subscribes to `NavigatePageShortcutEvent`.
        /// </summary>
        public void ViewLogStatus()
        {
            _eventAggregator.GetEvent<NavigatePageShortcutEvent>().Publish(PageShortcut.ViewLog);
        }

        public void OnlineStatus()
        {
            _eventAggregator.GetEvent<NavigatePageShortcutEvent>().Publish(PageShortcut.Online);
        }
        public void FaultCodeStatus()
        {
            _eventAggregator.GetEvent<NavigatePageShortcutEvent>().Publish(PageShortcut.FaultCode);
        }
        /// <summary>
        /// Closes all channels, then marks the device disconnected. `GoOffline` runs `Offline`
        /// first, which clears `IsConnected`, so `DeviceDisconnected` posts no message here.
        /// </summary>
        public void CloseCommunication(CommunicationLostException ex)
        {
            GoOffline();
            DeviceDisconnected(_connectedDevice);
        }

        #endregion
        #region GoOffline/GoOnline
        /// <summary>
        /// The argument is not read. The method drops both the online and connected states at once
        /// and refreshes both commands, so Go Online becomes available and Go Offline is disabled.
        /// </summary>
        public void Offline(bool obj)
        {
            IsOffline = true;
            IsOnline = false;
            IsDisconnected = true;
            IsConnected = false;
            GoOnlineCommand.RaiseCanExecuteChanged();
            GoOfflineCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only the online flags change here. The connected state is set separately, by
        /// `DeviceConnected`.
        /// </summary>
        public void Online(bool obj)
        {
            IsOnline = true;
            IsOffline = false;
            GoOnlineCommand.RaiseCanExecuteChanged();
            GoOfflineCommand.RaiseCanExecuteChanged();
        }
        private bool CanGoOffline()
        {
            return _isOnline;
        }
        private bool CanGoOnline()
        {
            return _isOffline;
        }

        /// <summary>
        /// Closes every channel, then applies the offline state through `Offline`. If
        /// `CloseAllChannels` throws, `Offline` is skipped, the exception is discarded, and the
        /// flags stay as they were.
        /// </summary>
        private void GoOffline()
        {
            try
            {
                _communicationService.CloseAllChannels();
                Offline(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens communication with the port and protocol read from the configuration service. It
        /// changes no flags itself; `IsOnline` is set by `Online`, the `OnlineEvent` handler.
        /// Exceptions from any of the three calls are discarded.
        /// </summary>
        private void GoOnline()
        {
            try
            {
                Port p = _configurationService.GetPort();
                Protocol pr = _configurationService.GetProtocol();
                _communicationService.Open(p, pr);
            }
            catch (Exception)
            {
            }
        }
        
        #endregion

        /// <summary>
        /// Only a true value is recorded. Once set, the field is not reset by a false notification.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Goes through the property so the view is notified of the new site.
        /// </summary>
        private void SiteLoaded(Site loadedSite)
        {
            Site = loadedSite;
        }

        /// <summary>
        /// Replaces the remembered device with the selected node even when nothing is connected.
        /// `CheckConnection` only polls while `IsConnected` is true. The display name follows the
        /// same id mapping as `DeviceConnected`.
        /// </summary>
        private void DeviceNodeSelected(Device device)
        {
            _connectedDevice = device;
            String deviceName = device.Id;
            // for nicer UI display
            if (deviceName.Equals("PelreVan3Plus"))
            {
                deviceName = "PelreVan+";
            }
            else if (deviceName.Equals("ZaltaRen-SDM"))
            {
                deviceName = "ZaltaRen-SDM";
            }
            else if (deviceName.Equals("JalraNia"))
            {
                deviceName = "PelreVan";
            }
            else if (deviceName.Equals("PelreVan8R"))
            {
                deviceName = "BelteTra8";
            }
            SelectedDeviceMessage = deviceName;
        }

        
        /// <summary>
        /// Does nothing while communication is paused or no device is connected. Otherwise it asks
        /// each channel of the remembered device to check itself. The `checkOnline` method below
        /// handles `CheckOnlineEvent`.
        /// </summary>
        internal void CheckConnection()
        {
            if (_pausedCommunication)
            {
                return;
            }
            if (_connectedDevice != null && IsConnected)
            {
                foreach (ICommunicationChannel ch in _communicationService.GetChannels(_connectedDevice, false))
                {   // for the offline device, move on
                    // Channels whose protocol does not auto-connect are skipped and not checked.
                    if (!ch.Protocol.AutoConnect)
                    {
                        continue;
                    }

                    ch.CheckOnline();
                }
            }

        }
        /// <summary>
        /// A false report takes the channels down, marks the device disconnected and posts the
        /// broken-communication warning from the language resources. A true report is ignored.
        /// </summary>
        private void checkOnline(Boolean isOnline)
        {
            if (!isOnline)
            {
                GoOffline();
                DeviceDisconnected(_connectedDevice);
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
               new StatusbarMessage(LorvoRix_Resources.StatusMsg_Msg_BrokenComm, LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Warning));
            }
        }

        /// <summary>
        /// Each of the three fault flags calls `SetFaultCodeButton` on every set. A handler that
        /// sets all three therefore recomputes the image three times, and only the final
        /// combination counts: OK wins over error, and error wins over warning.
        /// </summary>
        public bool FaultCodeOk
        {
            get {
                return _FaultCodeOk;
            }
            set {
                _FaultCodeOk = value;
                OnPropertyChanged("FaultCodeOk");
                SetFaultCodeButton();
                }
        }
        public bool FaultCodeWarning
        {
            get
            {
                return _FaultCodeWarning;
            }
            set
            {
                _FaultCodeWarning = value;
                OnPropertyChanged("FaultCodeWarning");
                SetFaultCodeButton();
            }
        }
        public bool FaultCodeError
        {
            get
            {
                return _FaultCodeError;
            }
            set
            {
                _FaultCodeError = value;
                OnPropertyChanged("FaultCodeError");
                SetFaultCodeButton();
            }
        }
        private SystemModeState _systemMode;
        /// <summary>
        /// Blinks the fault icon when it is called repeatedly while a new fault is unviewed.
        /// Starting from warning on and error off, one call gives warning off and error on, and the
        /// next call gives warning on again. If both flags are equal, error is forced off before
        /// both are toggled. Both false becomes warning on and error on, and both true becomes
        /// warning off and error on. With `SwitchColor` off, the state settles on steady warning.
        /// Nothing changes while the state is OK.
        /// </summary>
        public void UpdateFaultAlert()
        {
            if (!FaultCodeOk)
            {
                if (SwitchColor)
                {
                    if (FaultCodeWarning == FaultCodeError)
                        FaultCodeError = false;
                    FaultCodeWarning = !FaultCodeWarning;
                    FaultCodeError = !FaultCodeError;
                }
                else
                {
                    FaultCodeWarning = true;
                    FaultCodeError = false;
                }
            }
        }
        /// <summary>
        /// Set to true by `ViewFaultCode` when a fault message is new. It is cleared by
        /// `FaultCodeViewed` and `FaultCodeCleared`.
        /// </summary>
        public bool SwitchColor {
            get
            {
                return _SwitchColor;
            }
            set
            {
                _SwitchColor = value;
                OnPropertyChanged("SwitchColor");
            }

        }
        /// <summary>
        /// Kept between calls. An urgency level outside the four handled cases reuses the previous
        /// message's color, or null if there was none yet.
        /// </summary>
        private string statusColor;
        /// <summary>
        /// Appends a line break and the current local time to the title of the published message
        /// object itself. It maps the urgency to a color name, then adds the message to the rolling
        /// buffer.
        /// </summary>
        private void AddStatusbarText(StatusbarMessage sbMessage)
        {
            sbMessage.TypeOfMessage = sbMessage.TypeOfMessage + "\r\n" + DateTime.Now;
            switch (sbMessage.UrgencyLevel)
            {
                case UrgencyLevel.None:
                    statusColor = Colors.DarkGreen.ToString(); break;
                case UrgencyLevel.Warning:
                    statusColor = Colors.Goldenrod.ToString(); break;
                case UrgencyLevel.Danger:
                    statusColor = Colors.DarkRed.ToString(); break;
                case UrgencyLevel.Info:
                    statusColor = Colors.MediumBlue.ToString(); break;
                default:
                    break;
            }
            // All three queues are enqueued in the same order, so their indices stay aligned.
            UrgencyLevelColorQueue.Enqueue(statusColor);
            MessageQueue.Enqueue(sbMessage.Message);
            MessagetypeQueue.Enqueue(sbMessage.TypeOfMessage);

            // Each call adds one entry and removes at most one, so the count never exceeds five.
            // When a sixth message arrives, the oldest entry is dropped from all three queues.
            if (MessageQueue.Count > 5)
            {
                UrgencyLevelColorQueue.Dequeue();
               MessageQueue.Dequeue();
               MessagetypeQueue.Dequeue();    
            }
            CopyMessageQueueToArray();

        }
        private void CopyMessageQueueToArray()
        {
            // `ToArray` returns entries oldest first, and the loop reverses them so slot 0 holds
            // the newest entry. For example, with queued A, B, C (A oldest), slot 0 gets C, slot 1
            // gets B, and slot 2 gets A.
            object[] messages = MessageQueue.ToArray();
            object[] messageTypes = MessagetypeQueue.ToArray();
            object[] urgencyLevelColors = UrgencyLevelColorQueue.ToArray();

                for (int i = 0; i < MessageQueue.Count; i++)
                {
                    this.ErrorVisibility[i] = Visibility.Visible.ToString();
                    MessageArray[i] = (string)messages[MessageQueue.Count - i-1];
                    MessageTypeArray[i] = (string)messageTypes[MessageQueue.Count - i - 1];
                    UrgencyLevelColorArray[i] = (string)urgencyLevelColors[MessageQueue.Count - i - 1];
                }
            
            // The arrays were changed in place rather than replaced, so bindings only re-read them
            // after these explicit notifications.
            OnPropertyChanged("MessageArray");
            OnPropertyChanged("MessageTypeArray");
            OnPropertyChanged("UrgencyLevelColorArray");

            OnPropertyChanged("ErrorVisibility");
           
        }
        /// <summary>
        /// The argument is not read. Besides resetting to OK with no blinking, it empties the list,
        /// so any fault code seen before counts as new again.
        /// </summary>
        private void FaultCodeCleared(bool faultCleared)
        {
          
            FaultCodeOk = true;
            FaultCodeWarning = false;
            FaultCodeError = false;
            SwitchColor = false;
            FaultCodeList.Clear();
        }
        /// <summary>
        /// Stops the blinking but leaves the current warning or error state and icon as they are.
        /// </summary>
        private void FaultCodeViewed(bool faultViewed)
        {
            SwitchColor = false;
          
        }
        private bool _FaultCodeOk;
        private bool _FaultCodeWarning;
        private bool _FaultCodeError;
        private bool _SwitchColor;
        /// <summary>
        /// Faults are deduplicated by their message text. Any fault switches the state to warning,
        /// but only a message not already in the list turns on `SwitchColor`. After
        /// `FaultCodeViewed`, the same code arriving again shows a steady warning instead of
        /// blinking.
        /// </summary>
        private void ViewFaultCode(FaultCode faultCode)
        {
            // have to add fault code to stored list
            Boolean existingCode = FaultCodeList.Contains(faultCode.Message);
            if (!existingCode)
            {
                FaultCodeList.Add(faultCode.Message);
            }
            
            FaultCodeOk = false;
            FaultCodeWarning = true;
            FaultCodeError = false;
            if (!existingCode)
            {
                SwitchColor = true;

            }
        }
        private bool _FaultCodeSupport;
        private bool _SystemModeSupport;
        /// <summary>
        /// Also refreshes the fault image. While this is false, `SetFaultCodeButton` shows no
        /// image, whatever the fault flags are.
        /// </summary>
        public bool FaultCodeSupport
        {
            get { return _FaultCodeSupport; }
            set
            {
                _FaultCodeSupport = value;
                OnPropertyChanged("FaultCodeSupport");
                SetFaultCodeButton();
            }
        }
        /// <summary>
        /// This setter does not refresh `SystemModeImg`; `DevTypeSelected` calls
        /// `SetSystemModeButton` after changing it.
        /// </summary>
        public bool SystemModeSupport
        {
            get { return _SystemModeSupport; }
            set
            {
                _SystemModeSupport = value;
                OnPropertyChanged("SystemModeSupport");
            }
        }
        private string _SystemModeToolTip;
        public string SystemModeToolTip
        {
            get { return _SystemModeToolTip; }
            set
            {
                _SystemModeToolTip = value;
                OnPropertyChanged("SystemModeToolTip");
            }
        }
        private bool _DeviceRunningSupport;
        public bool DeviceRunningSupport
        {
            get { return _DeviceRunningSupport; }
            set
            {
                _DeviceRunningSupport = value;
                OnPropertyChanged("DeviceRunningSupport");
            }
        }
        private string _DeviceRunningToolTip;
        public string DeviceRunningToolTip
        {
            get { return _DeviceRunningToolTip; }
            set
            {
                _DeviceRunningToolTip = value;
                OnPropertyChanged("DeviceRunningToolTip");
            }
        }
        private bool _ConfigCoherentSupport;
        public bool ConfigCoherentSupport
        {
            get { return _ConfigCoherentSupport; }
            set
            {
                _ConfigCoherentSupport = value;
                OnPropertyChanged("ConfigCoherentSupport");
            }
        }
    


        /// <summary>
        /// Choosing ZaltaRen turns off the mode, running and coherence indicators and turns on
        /// fault support. Every other type clears all indicator images and tooltips and refreshes
        /// the mode and running buttons.
        /// </summary>
        private void DevTypeSelected(ActiveDeviceType obj)
        {
            // Any device type marks a device as chosen.
            DeviceChosen = true;
            switch(obj)
            {
                case ActiveDeviceType.ZaltaRen:
                    SystemModeSupport = false;
                    DeviceRunningSupport = false;
                    ConfigCoherentSupport = false;
                    // Setting this to true runs `SetFaultCodeButton`, so the fault icon appears
                    // showing the current fault state.
                    FaultCodeSupport = true;
                    break;
                default:
                    _deviceTypeOperationModeImg = "";
                    _deviceTypeConfigModeImg = "";
                    SystemModeToolTip = "";
                    SystemModeSupport = false;
                    // Support was just set to false, so this call writes an empty mode image.
                    SetSystemModeButton(IsConnected);
                    _deviceTypeDeviceRunningImg = "";
                    _devicetypeDeviceNotRunningImg = "";
                    DeviceRunningToolTip = "";
                    DeviceRunningSupport = false;
                    SetDeviceRunningButton(IsConnected);
                    ConfigCoherentSupport = false;
                    FaultCodeSupport = false;
                    break;
            }
        }

        /// <summary>
        /// Picks the mode image. It is empty when the mode is unsupported or no device is
        /// connected. When connected, `ConfigMode` shows the config image, and `Operation`,
        /// `DeviceInit`, `SafeOperate` and `PrefOperate` show the operation image. Any other mode
        /// shows the help icon. For example, supported, connected and `DeviceInit` gives the
        /// operation image.
        /// </summary>
        private void SetSystemModeButton(bool isConnected)
        {
            if (SystemModeSupport)
            {
                if (isConnected)
                {
                    switch (_systemMode)
                    {
                        case SystemModeState.ConfigMode: SystemModeImg = _deviceTypeConfigModeImg; break;
                        case SystemModeState.Operation:
                        case SystemModeState.DeviceInit:
                        case SystemModeState.SafeOperate:
                        case SystemModeState.PrefOperate: SystemModeImg = _deviceTypeOperationModeImg; break;
                        default: SystemModeImg = _buttonNotEnabled; break;
                    }
                }
                else { SystemModeImg = ""; }
            }
            else { SystemModeImg = ""; }
            
        }
        /// <summary>
        /// Uses the same support and connection checks as the mode button. Here `DeviceInit` counts
        /// as not running, grouped with `ConfigMode`, although the mode button treats it as an
        /// operation state.
        /// </summary>
        private void SetDeviceRunningButton(bool isConnected)
        {
            if (DeviceRunningSupport)
            {
                if (isConnected)
                {
                    switch (_systemMode)
                    {
                        case SystemModeState.ConfigMode:
                        case SystemModeState.DeviceInit: DeviceRunningImg = _devicetypeDeviceNotRunningImg; break;
                        case SystemModeState.Operation:
                        case SystemModeState.SafeOperate:
                        case SystemModeState.PrefOperate: DeviceRunningImg = _deviceTypeDeviceRunningImg; break;
                        default: DeviceRunningImg = _buttonNotEnabled; break;
                    }
                }
                else { DeviceRunningImg = ""; }
            }
            else { DeviceRunningImg = ""; }
            
        }

        /// <summary>
        /// Chooses the icon by priority: OK first, then error, then warning, with no icon when no
        /// flag is set or fault codes are unsupported.
        /// </summary>
        private void SetFaultCodeButton()
        {
            if (FaultCodeSupport)
            {
                if (FaultCodeOk)
                {
                    this.FaultCodeImg = "/LorvoRix.Common;component/Resources/Images/OK-icon.png";
                }
                else if (FaultCodeError)
                {
                    this.FaultCodeImg = "/LorvoRix.Common;component/Resources/Images/Error-icon.png";
                }
                else if (FaultCodeWarning)
                {
                    this.FaultCodeImg = "/LorvoRix.Common;component/Resources/Images/Alert.png";
                }
                else
                {
                    this.FaultCodeImg = "";
                }
            }else
            {
                this.FaultCodeImg = "";
            }
        }
        /// <summary>
        /// Sets the coherence image to an empty path.
        /// </summary>
        private void SetConfigCoherentButton()
        {
            this.ConfigCoherentImg = "";
        }
    }
}
