/*
 * Runs position calibration for the selected BelteTra device from a view. Commands write control
 * symbols through the communication service's channel, poll a status symbol, and report the result
 * on the status bar. Event handlers keep the selected device, its symbols and the access flags
 * current. A device selection must load the symbols first. EnterCalModeBtn then picks auto (mode
 * 1) or manual (mode 2). Auto continues with AutoStart; manual continues with CatchCalClosing
 * (mode 3) and then CatchCalOpening; ExitCal aborts. Each path that finishes rereads
 * OperatingAngle and sets the mode back to 0, and Thread.Sleep blocks the calling thread
 * throughout.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Enumerations;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    /// <summary>
    /// Holds the calibration page state. CalibrationMode is the step marker the commands share: 0
    /// idle, 1 auto entered, 2 manual entered, 3 catch started. Every change to it also sets
    /// SelectModeEnabled.
    /// </summary>
    public class AutoFindCalViewModel : ViewModelBase, IAutoFindCalViewModel
    {
        #region Private fields

        /// <summary>
        /// Status reads, one every 500 ms, before a calibration that the device still reports as
        /// running counts as failed: 30 s.
        /// </summary>
        private const int MaxCalibrationStatusReads = 60;

        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Source of the per-device channel. Writes are guarded by GetIsOnline. The status polls in
        /// AutoStart and CatchCalOpening still read once while offline, and only the loop test then
        /// stops them.
        /// </summary>
        public ICommunicationService _communicationService;
        /// <summary>
        /// Set on device selection and used only by SetCalibrationMissingToDone. It is null when
        /// the device has no BelteTraConfigurationItem.
        /// </summary>
        private BelteTraConfigurationItem configurationItem;
        private AutoFindCalItem autoFindCalItem;
        private BelteTraDevice _selectedDevice;
        /// <summary>
        /// Only ever set to true; see A2LFileLoaded.
        /// </summary>
        private bool _a2lFileLoaded;
        private PositionItem positionItem;
        private bool _expertUserAccess;
        private bool _serviceUserAccess;
        private bool _customerUserAccess;
        private bool _selectModeEnabled;
        private int _calibrationMode;
        /// <summary>
        /// The Symbol fields are loaded by SetConfigItemsValues from the selected device's
        /// AutoFindCalItem and PositionItem. They stay null until such a device is selected.
        /// Commands set Value on them and then write the whole symbol.
        /// </summary>
        private Symbol<int> _operatingAngle;
        private Symbol<byte> _ManualModeSelected;
        private Symbol<byte> _BitsFrame0;
        private Symbol<byte> _EnterCalMode;
        private Symbol<byte> _CalMode;
        private Symbol<byte> _StartAutoCalMode;
        private Symbol<byte> _ExitCalMode;
        private Symbol<byte> _CatchCalMode;
        private Symbol<byte> _CalibStatus;
        private Symbol<byte> _ManualCalDone;

        #endregion
  
        #region Constructor / destructor

        public AutoFindCalViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            // Both the upload and the download event go to DeviceItemsUploaded, so the symbols are
            // reloaded after either transfer.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<AuthorizationChangedEvent>().Subscribe(AuthorizationChanged);
            

            // The commands are built without a can-execute delegate, so they never report
            // themselves as disabled.
            EnterCalModeCommand = new DelegateCommand(EnterCalModeBtn);
            AutoStartCommand = new DelegateCommand(AutoStart);
            ExitCalCommand = new DelegateCommand(ExitCal);
            CatchCalOpeningCommand = new DelegateCommand(CatchCalOpening);
            CatchCalClosingCommand = new DelegateCommand(CatchCalClosing);

            // Starting at None leaves all three access flags false until an
            // AuthorizationChangedEvent arrives.
            AuthorizationChanged(AuthorizationLevel.None);

        }
        #endregion

        #region Public Commands

        public DelegateCommand EnterCalModeCommand { get; private set; }
        public DelegateCommand AutoStartCommand { get; private set; }
        public DelegateCommand ExitCalCommand { get; private set; }
        public DelegateCommand CatchCalOpeningCommand { get; private set; }
        public DelegateCommand CatchCalClosingCommand { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Picks the calibration kind from ManualModeSelected. A value of 0 sends CalMode 0x01 and
        /// sets mode 1; a value of 1 sends CalMode 0x02 and sets mode 2; any other value does
        /// nothing. Offline, only the mode changes and nothing is sent. SetConfigItemsValues must
        /// have run first, because ManualModeSelected is read at once.
        /// </summary>
        private void EnterCalModeBtn()
        {
            if (ManualModeSelected.Value == 0)
            {
                if (_communicationService.GetIsOnline())
                {
                    this.EnterCalMode.Value = 0x01;
                    _communicationService.GetChannel(SelectedDevice).Write(this.EnterCalMode);

                    this.CalMode.Value = 0x01;
                    _communicationService.GetChannel(SelectedDevice).Write(this.CalMode);
                    // ForceDspData comes after the control writes, the same pattern every command
                    // here follows.
                    _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data
                }
                CalibrationMode = 1;
            }
            else if (ManualModeSelected.Value == 1)
            {
                if (_communicationService.GetIsOnline())
                {
                    this.EnterCalMode.Value = 0x01;
                    _communicationService.GetChannel(SelectedDevice).Write(this.EnterCalMode);

                    this.CalMode.Value = 0x02;
                    _communicationService.GetChannel(SelectedDevice).Write(this.CalMode);
                    _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data
                }
                CalibrationMode = 2;
            }
        }

        /// <summary>
        /// Runs auto calibration to its end in one blocking call. It writes BitsFrame0, writes
        /// OperatingAngle when the bit test passes, waits 100 ms, sets StartAutoCalMode, then polls
        /// CalibStatus. In the worst case the thread waits 0.1 s + 60 × 0.5 s + 0.5 s, about 30.6
        /// s, plus the time the reads take.
        /// </summary>
        private void AutoStart()
        {
            if (_communicationService.GetIsOnline())
            {
                _communicationService.GetChannel(SelectedDevice).Write(this.BitsFrame0);

                // OperatingAngle is written only when the converter's result, as a string, equals
                // "1". The converter is called with BitsFrame0's own value and parameter 0.
                IsBitSetConverter frameParam = new IsBitSetConverter();
                if ((frameParam.Convert(BitsFrame0.Value, BitsFrame0.Value.GetType(), 0, System.Globalization.CultureInfo.CurrentCulture)).ToString() == "1")
                {
                    _communicationService.GetChannel(SelectedDevice).Write(this.OperatingAngle);
                }

                System.Threading.Thread.Sleep(100);
                this.StartAutoCalMode.Value = 0x01;
                _communicationService.GetChannel(SelectedDevice).Write(this.StartAutoCalMode);
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data

            }

            this.CalibStatus.Value = 0x02;
            int statusReads = 0;
            do
            {
                try
                {
                    // The loop always runs at least once. It clears the status before each read,
                    // so a value left from a failed read never counts as a result. Polling goes on
                    // while the device reports 0 and the link is online, for at most
                    // MaxCalibrationStatusReads passes.
                    System.Threading.Thread.Sleep(500);
                    this.CalibStatus.Value = 0x00;
                    _communicationService.GetChannel(SelectedDevice).Read(this.CalibStatus);
                }
                catch (Exception ex)
                {
                    // A read error ends polling with CalibStatus at 0x00, so it is reported as a
                    // failure below.
                    break;
                }
            } while ((this.CalibStatus.Value == 0x00) && (_communicationService.GetIsOnline() == true) && (++statusReads < MaxCalibrationStatusReads));

            // Success needs exactly 0x01 and a live link. A 0x00 after 60 reads, any other nonzero
            // status, or a lost link all take the failure branch. Example: reads of 0, 0, 1 stop
            // after the third pass and succeed; a first read of 3 stops at once and fails.
            if ((this.CalibStatus.Value == 0x01) && (_communicationService.GetIsOnline() == true))
            {
                // On success WriteCnfgData is written as 1 and the local CalibrationDone flag is
                // set. That flag is not written to the device here.
                _selectedDevice.WriteCnfgData.Value = 1;
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.WriteCnfgData);
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration Complete", "Auto Calibration", UrgencyLevel.Normal));
                SetCalibrationMissingToDone();
            }
            else
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration Failure", "Auto Calibration", UrgencyLevel.Error));
            }

            // OperatingAngle is reread after 500 ms. Read errors are ignored so the mode still
            // resets.
            if (_communicationService.GetIsOnline() == true)
            {
                System.Threading.Thread.Sleep(500);
                try
                {
                    _communicationService.GetChannel(SelectedDevice).Read(this.OperatingAngle);
                }
                catch (Exception ex)
                {
                    //Do Nothing
                }
            }
            // Back to 0 on both outcomes, which re-enables mode selection.
            CalibrationMode = 0;

        }

        /// <summary>
        /// Aborts whichever calibration step is active. The warning is published even when offline,
        /// when nothing was sent.
        /// </summary>
        private void ExitCal()
        {
            if (_communicationService.GetIsOnline())
            {
                this.ExitCalMode.Value = 0x01;
                _communicationService.GetChannel(SelectedDevice).Write(this.ExitCalMode);
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data
            }
            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration Aborted", "Calibration Aborted", UrgencyLevel.Warning));

            if (_communicationService.GetIsOnline() == true)
            {
                System.Threading.Thread.Sleep(500);
                // As on the auto path, a read error is ignored so that the mode still returns to 0.
                try
                {
                    _communicationService.GetChannel(SelectedDevice).Read(this.OperatingAngle);
                }
                catch (Exception ex)
                {
                    //Do Nothing
                }
            }
            CalibrationMode = 0;
        }

        /// <summary>
        /// Starts the catch step of manual calibration. It resends BitsFrame0, waits 200 ms, and
        /// writes CatchCalMode as 0x01, each followed by ForceDspData. It does not wait for a
        /// result: mode 3 marks the step as open, and CatchCalOpening collects the result.
        /// </summary>
        private void CatchCalClosing()
        {
            if (_communicationService.GetIsOnline())
            {
                _communicationService.GetChannel(SelectedDevice).Write(this.BitsFrame0);
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data

                System.Threading.Thread.Sleep(200);
                this.CatchCalMode.Value = 0x01;
                _communicationService.GetChannel(SelectedDevice).Write(this.CatchCalMode);
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data
            }
            CalibrationMode = 3;

        }
        /// <summary>
        /// Writes CatchCalMode with whatever value it holds, since this method does not set it;
        /// after CatchCalClosing that is 0x01. It then polls ManualCalDone and finishes like
        /// AutoStart: WriteCnfgData is written on success, the angle is reread and the mode returns
        /// to 0.
        /// </summary>
        private void CatchCalOpening()
        {
            if (_communicationService.GetIsOnline())
            {
                _communicationService.GetChannel(SelectedDevice).Write(this.CatchCalMode);
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.ForceDspData); // ForceDsp Data
            }

            // This follows the same polling rules as auto calibration: it is cleared before each
            // read, polled while 0 and online for at most MaxCalibrationStatusReads passes, and a
            // read error stops it. Success requires exactly 0x01.
            this.ManualCalDone.Value = 0x02;
            int statusReads = 0;
            do
            {
                try
                {
                    System.Threading.Thread.Sleep(500);
                    this.ManualCalDone.Value = 0x00;
                    _communicationService.GetChannel(SelectedDevice).Read(this.ManualCalDone);
                }
                catch (Exception ex)
                {
                    // As in AutoStart, the break leaves ManualCalDone at 0, which is reported as
                    // failure.
                    break;
                }
            } while ((this.ManualCalDone.Value == 0) && (_communicationService.GetIsOnline() == true) && (++statusReads < MaxCalibrationStatusReads));

            if ((this.ManualCalDone.Value == 0x01) && (_communicationService.GetIsOnline() == true))
            {
                _selectedDevice.WriteCnfgData.Value = 1;
                _communicationService.GetChannel(SelectedDevice).Write(_selectedDevice.WriteCnfgData);
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration Complete", "Manual Calibration", UrgencyLevel.Normal));
                SetCalibrationMissingToDone();
            }
            else
            {
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Calibration Failure", "Manual Calibration", UrgencyLevel.Error));
            }


            if (_communicationService.GetIsOnline() == true)
            {
                System.Threading.Thread.Sleep(500);
                // As on the auto path, a read error is ignored so that the mode still returns to 0.
                try
                {
                    _communicationService.GetChannel(SelectedDevice).Read(this.OperatingAngle);
                }
                catch (Exception ex)
                {
                    //Do Nothing
                }
            }
            CalibrationMode = 0;
        }
        #endregion
       
        #region Private methods
        /// <summary>
        /// Marks calibration done only on the local configuration item. It needs a device with a
        /// BelteTraConfigurationItem, because configurationItem is otherwise null.
        /// </summary>
        private void SetCalibrationMissingToDone()
        {
            configurationItem.CalibrationDone.Value = 0x01;
        }

        /// <summary>
        /// None clears the flags. Every other level sets its own flag and the ones below it, and
        /// clears the ones above it.
        /// </summary>
        private void AuthorizationChanged(AuthorizationLevel level)
        {
            // A level not named in a case leaves all three flags unchanged.
            switch (level)
            {
                case AuthorizationLevel.None:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = false;
                    break;
                case AuthorizationLevel.Customer:
                    ExpertUserAccess = false;
                    ServiceUserAccess = false;
                    CustomerUserAccess = true;
                    break;
                case AuthorizationLevel.Service:
                    ExpertUserAccess = false;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;
                case AuthorizationLevel.Expert:
                    ExpertUserAccess = true;
                    ServiceUserAccess = true;
                    CustomerUserAccess = true;
                    break;
            }
        }

        /// <summary>
        /// A true event sets the flag and a false one leaves it as it was, so it never returns to
        /// false.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// A device that is not a BelteTraDevice sets SelectedDevice to null but keeps the items
        /// and symbols of the previous device.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            this.SelectedDevice = selectedDevice as BelteTraDevice;

            // get configuration item
            if (this.SelectedDevice != null)
            {
                // SingleOrDefault gives null when the device has no item of the type, and throws
                // InvalidOperationException when it has more than one, so such a device makes
                // selection fail.
                this.configurationItem = this.SelectedDevice
                    .ConfigurationItems
                    .Where(i => i is BelteTraConfigurationItem)
                    .Select(i => i as BelteTraConfigurationItem)
                    .SingleOrDefault();

                this.autoFindCalItem = this.SelectedDevice
                    .ConfigurationItems
                    .Where(i => i is AutoFindCalItem)
                    .Select(i => i as AutoFindCalItem)
                    .SingleOrDefault();

                this.positionItem = this.SelectedDevice
                    .ConfigurationItems
                    .Where(i => i is PositionItem)
                    .Select(i => i as PositionItem)
                    .SingleOrDefault();

                // SetConfigItemsValues reads autoFindCalItem and positionItem without null checks,
                // so a device lacking either item throws here.
                this.SetConfigItemsValues();

            }
        }
        /// <summary>
        /// Takes each symbol from the current items, so a reload after an upload or download picks
        /// up whatever objects the items now hold. Each setter raises PropertyChanged.
        /// </summary>
        private void SetConfigItemsValues()
        {
            this.ManualModeSelected = this.autoFindCalItem.ManualModeSelected;
            this.BitsFrame0 = this.autoFindCalItem.BitsFrame0;
            this.EnterCalMode = this.autoFindCalItem.EnterCalMode;
            this.CalMode = this.autoFindCalItem.CalMode;
            this.StartAutoCalMode = this.autoFindCalItem.StartAutoCalMode;
            this.ExitCalMode = this.autoFindCalItem.ExitCalMode;
            this.CatchCalMode = this.autoFindCalItem.CatchCalMode;
            this.CalibStatus = this.autoFindCalItem.CalibStatus;
            this.ManualCalDone = this.autoFindCalItem.ManualCalDone;

            this.OperatingAngle = this.positionItem.OperatingAngle;

            // Because the mode is reset here, a reload after a transfer also returns the page to
            // mode 0 and re-enables selection, even in the middle of a step.
            CalibrationMode = 0; // Variable to differentiate if page opened for first time. 
        }
        private void DeviceItemsUploaded(Device conDevice)
        {
            // This handler reloads for any BelteTraDevice, not only the selected one, but only
            // while some BelteTra device is selected.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                this.SetConfigItemsValues();
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// The access flags are set only through AuthorizationChanged. Each setter raises
        /// PropertyChanged even when the value is unchanged.
        /// </summary>
        public bool ExpertUserAccess
        {
            get
            {
                return this._expertUserAccess;
            }
            set
            {
                this._expertUserAccess = value;
                OnPropertyChanged("ExpertUserAccess");
            }
        }

        public bool ServiceUserAccess
        {
            get
            {
                return this._serviceUserAccess;
            }
            set
            {
                this._serviceUserAccess = value;
                OnPropertyChanged("ServiceUserAccess");
            }
        }

        public bool CustomerUserAccess
        {
            get
            {
                return this._customerUserAccess;
            }
            set
            {
                this._customerUserAccess = value;
                OnPropertyChanged("CustomerUserAccess");
            }
        }

        /// <summary>
        /// Setting it raises PropertyChanged but does not load the symbols; DeviceNodeSelected does
        /// that.
        /// </summary>
        public BelteTraDevice SelectedDevice
        {
            get
            {
                return this._selectedDevice;
            }
            set
            {
                this._selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Derived from CalibrationMode, which overwrites it on every set; it is true only while
        /// the mode is 0.
        /// </summary>
        public bool SelectModeEnabled
        {
            get
            {
                return this._selectModeEnabled;
            }
            set
            {
                this._selectModeEnabled = value;

                OnPropertyChanged("SelectModeEnabled");
            }
        }

        /// <summary>
        /// Example: AutoStart sets 0, so SelectModeEnabled becomes true and notifies before
        /// CalibrationMode does. CatchCalClosing sets 3, so it becomes false.
        /// </summary>
        public int CalibrationMode
        {
            get
            {
                return this._calibrationMode;
            }
            set
            {
                this._calibrationMode = value;
                if (value == 0)
                {
                    SelectModeEnabled = true;
                }
                else
                {
                    SelectModeEnabled = false;
                }
                this.OnPropertyChanged("CalibrationMode");
            }
        }
        /// <summary>
        /// Taken from the device's PositionItem. AutoStart may write it, and it is reread after
        /// each step that finishes or aborts.
        /// </summary>
        public Symbol<int> OperatingAngle
        {
            get
            {
                return _operatingAngle;
            }
            set
            {
                _operatingAngle = value;
                this.OnPropertyChanged("OperatingAngle");
            }
        }
        /// <summary>
        /// EnterCalModeBtn reads this: 0 selects auto and 1 selects manual.
        /// </summary>
        public Symbol<byte> ManualModeSelected
        {
            get { return _ManualModeSelected; }
            set
            {
                _ManualModeSelected = value;
                OnPropertyChanged("ManualModeSelected");
            }
        }
        public Symbol<byte> BitsFrame0
        {
            get { return _BitsFrame0; }
            set
            {
                _BitsFrame0 = value;
                OnPropertyChanged("BitsFrame0");
            }
        }
        public Symbol<byte> EnterCalMode
        {
            get { return _EnterCalMode; }
            set
            {
                _EnterCalMode = value;
                OnPropertyChanged("EnterCalMode");
            }
        }
        public Symbol<byte> CalMode
        {
            get { return _CalMode; }
            set
            {
                _CalMode = value;
                OnPropertyChanged("CalMode");
            }
        }
        public Symbol<byte> StartAutoCalMode
        {
            get { return _StartAutoCalMode; }
            set
            {
                _StartAutoCalMode = value;
                OnPropertyChanged("StartAutoCalMode");
            }
        }
        public Symbol<byte> ExitCalMode
        {
            get { return _ExitCalMode; }
            set
            {
                _ExitCalMode = value;
                OnPropertyChanged("ExitCalMode");
            }
        }
        public Symbol<byte> CatchCalMode
        {
            get { return _CatchCalMode; }
            set
            {
                _CatchCalMode = value;
                OnPropertyChanged("CatchCalMode");
            }
        }
        /// <summary>
        /// Polled by AutoStart: 0 keeps the poll going and 0x01 counts as success.
        /// </summary>
        public Symbol<byte> CalibStatus
        {
            get { return _CalibStatus; }
            set
            {
                _CalibStatus = value;
                OnPropertyChanged("CalibStatus");
            }
        }
        /// <summary>
        /// Polled by CatchCalOpening with the same rules as CalibStatus.
        /// </summary>
        public Symbol<byte> ManualCalDone
        {
            get { return _ManualCalDone; }
            set
            {
                _ManualCalDone = value;
                OnPropertyChanged("ManualCalDone");
            }

        }
        #endregion

    }
}
