using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Items;

namespace LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup
{
    public class AlarmShutdownViewModel : ViewModelBase, IAlarmShutdownViewModel
    {
        #region Fields

        private IEventAggregator _eventAggregator;
        
        public ICommunicationService _communicationService;
        
        private BelteTraConfigurationItem configurationItem;

        private BelteTraDevice _selectedDevice;

        private Symbol<byte> _powerUpResetAct; 
        private Symbol<byte> _analogInpHighAct;
        private Symbol<byte> _analogInpLowAct;
        private Symbol<byte> _supplyVoltHighAct;
        private Symbol<byte> _supplyVoltLowAct;
        private Symbol<byte> _ecuTempHighAct;
        private Symbol<byte> _ecuTempLowAct;
        private Symbol<byte> _posErrorAct;
        private Symbol<byte> _govHighSpeedAct;
        private Symbol<byte> _govLowSpeedAct;
        private Symbol<byte> _crankSynchFaultData;
        private Symbol<byte> _faultLatching;

        private bool _a2lFileLoaded;

        //Radio buttons
        private bool _isPowerUpResetChecked;
        private bool _isAnalogInpHighChecked;
        private bool _isAnalogInpLowChecked;
        private bool _isSupplyVoltHighChecked;
        private bool _isSupplyVoltLowChecked;
        private bool _isEcuTempHighChecked;
        private bool _isEcuTempLowChecked;
        private bool _isPosErrorChecked;
        private bool _isGovHighSpeedChecked;
        private bool _isGovLowSpeedChecked;
        private bool _isCrankSynchFaultDataChecked;

        
        private bool _isPwrUpShutdownChecked;
        private bool _isAnalogInpHighShutdownChecked;
        private bool _isAnalogInpLowShutdownChecked;
        private bool _isSupplyVoltHighShutdownChecked;
        private bool _isSupplyVoltLowShutdownChecked;
        private bool _isEcuTempHighShutdownChecked;
        private bool _isEcuTempLowShutdownChecked;
        private bool _isPosErrorShutdownChecked;
        private bool _isGovHighSpeedShutdownChecked;
        private bool _isGovLowSpeedShutdownChecked;
        private bool _isCrankSynchFaultDataShutdownChecked;
        


        private bool _isPwrUpAlarmChecked;
        private bool _isAnalogInpHighAlarmChecked;
        private bool _isAnalogInpLowAlarmChecked;
        private bool _isSupplyVoltHighAlarmChecked;
        private bool _isSupplyVoltLowAlarmChecked;
        private bool _isEcuTempHighAlarmChecked;
        private bool _isEcuTempLowAlarmChecked;
        private bool _isPosErrorAlarmChecked;
        private bool _isGovHighSpeedAlarmChecked;
        private bool _isGovLowSpeedAlarmChecked;
        private bool _isCrankSynchFaultDataAlarmChecked;

        
        
        private bool _isDefaultValuesSet;


        private bool _isAnalogPositionControlChosen;
       
        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmShutdownViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="communicationService">The communication service.</param>
        public AlarmShutdownViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Subscribe(ControlTypeSelected);

            // These defaults run before any device is bound, while _isDefaultValuesSet is still
            // false, so the setters only flip the paired radio buttons and never touch the
            // still-null symbols. Power-up reset and position error start on shutdown, all other
            // faults on alarm.
            IsPwrUpShutdownChecked = true;
            IsPosErrorShutdownChecked = true;
            IsAnalogInpHighAlarmChecked = true;
            IsAnalogInpLowAlarmChecked = true;
            IsSupplyVoltHighAlarmChecked = true;
            IsSupplyVoltLowAlarmChecked = true;
            IsEcuTempHighAlarmChecked = true;
            IsEcuTempLowAlarmChecked = true;
            IsGovHighSpeedAlarmChecked = true;
            IsGovLowSpeedAlarmChecked = true;
            IsCrankSynchFaultDataAlarmChecked = true;
        }

        #endregion


        #region Properties

        #region Data Items

        /// <summary>
        /// Gets or sets the power up reset act.
        /// </summary>
        /// <value>The power up reset act.</value>
        public Symbol<byte> PowerUpResetAct
        {
            get { return _powerUpResetAct; }
            set
            {
                _powerUpResetAct = value;
                // Codes are 0 = no action, 1 = shutdown, 2 = alarm. Any other value leaves the
                // check boxes unchanged. Code 0 clears only the enable box, so the shutdown/alarm
                // choice survives for when the fault is enabled again.
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        // Because _isDefaultValuesSet is true here, this setter writes back into
                        // the symbol just assigned; the written value always matches the one read,
                        // e.g. 0 stays 0.
                        IsPowerUpResetChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsPowerUpResetChecked = true;
                        IsPwrUpShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsPowerUpResetChecked = true;
                        // Setting the alarm flag also clears the shutdown flag through the alarm
                        // setter, keeping the pair mutually exclusive.
                        IsPwrUpAlarmChecked = true;
                    }
                }
                OnPropertyChanged("PowerUpResetAct");
            }
        }

        /// <summary>
        /// Gets or sets the analog inp high act.
        /// </summary>
        /// <value>The analog inp high act.</value>
        public Symbol<byte> AnalogInpHighAct
        {
            get { return _analogInpHighAct; }
            set
            {
                _analogInpHighAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsAnalogInpHighChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsAnalogInpHighChecked = true;
                        IsAnalogInpHighShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsAnalogInpHighChecked = true;
                        IsAnalogInpHighAlarmChecked = true;
                    }
                }
                OnPropertyChanged("AnalogInpHighAct");
            }
        }

        /// <summary>
        /// Gets or sets the analog inp low act.
        /// </summary>
        /// <value>The analog inp low act.</value>
        public Symbol<byte> AnalogInpLowAct
        {
            get { return _analogInpLowAct; }
            set
            {
                _analogInpLowAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsAnalogInpLowChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsAnalogInpLowChecked = true;
                        IsAnalogInpLowShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsAnalogInpLowChecked = true;
                        IsAnalogInpLowAlarmChecked = true;
                    }
                }
                OnPropertyChanged("AnalogInpLowAct");
            }
        }


        /// <summary>
        /// Gets or sets the supply volt high act.
        /// </summary>
        /// <value>The supply volt high act.</value>
        public Symbol<byte> SupplyVoltHighAct
        {
            get { return _supplyVoltHighAct; }
            set
            {
                _supplyVoltHighAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsSupplyVoltHighChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsSupplyVoltHighChecked = true;
                        IsSupplyVoltHighShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsSupplyVoltHighChecked = true;
                        IsSupplyVoltHighAlarmChecked = true;
                    }
                }
                OnPropertyChanged("SupplyVoltHighAct");
            }
        }

        /// <summary>
        /// Gets or sets the supply volt low act.
        /// </summary>
        /// <value>The supply volt low act.</value>
        public Symbol<byte> SupplyVoltLowAct
        {
            get { return _supplyVoltLowAct; }
            set
            {
                _supplyVoltLowAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsSupplyVoltLowChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsSupplyVoltLowChecked = true;
                        IsSupplyVoltLowShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsSupplyVoltLowChecked = true;
                        IsSupplyVoltLowAlarmChecked = true;
                    }
                }
                OnPropertyChanged("SupplyVoltLowAct");
            }
        }

        /// <summary>
        /// Gets or sets the ecu temp high act.
        /// </summary>
        /// <value>The ecu temp high act.</value>
        public Symbol<byte> EcuTempHighAct
        {
            get { return _ecuTempHighAct; }
            set
            {
                _ecuTempHighAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsEcuTempHighChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsEcuTempHighChecked = true;
                        IsEcuTempHighShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsEcuTempHighChecked = true;
                        IsEcuTempHighAlarmChecked = true;
                    }
                }
                OnPropertyChanged("EcuTempHighAct");
            }
        }

        /// <summary>
        /// Gets or sets the ecu temp low act.
        /// </summary>
        /// <value>The ecu temp low act.</value>
        public Symbol<byte> EcuTempLowAct
        {
            get { return _ecuTempLowAct; }
            set
            {
                _ecuTempLowAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsEcuTempLowChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsEcuTempLowChecked = true;
                        IsEcuTempLowShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsEcuTempLowChecked = true;
                        IsEcuTempLowAlarmChecked = true;
                    }
                }
                OnPropertyChanged("EcuTempLowAct");
            }
        }

        /// <summary>
        /// Gets or sets the position error act.
        /// </summary>
        /// <value>The position error act.</value>
        public Symbol<byte> PosErrorAct
        {
            get { return _posErrorAct; }
            set
            {
                _posErrorAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsPosErrorChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsPosErrorChecked = true;
                        IsPosErrorShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsPosErrorChecked = true;
                        IsPosErrorAlarmChecked = true;
                    }
                }
                OnPropertyChanged("PosErrorAct");
            }
        }
        /// <summary>
        /// Gets or sets the gov high speed act.
        /// </summary>
        /// <value>The gov high speed act.</value>
        public Symbol<byte> GovHighSpeedAct
        {
            get { return _govHighSpeedAct; }
            set
            {
                _govHighSpeedAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsGovHighSpeedChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsGovHighSpeedChecked = true;
                        IsGovHighSpeedShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsGovHighSpeedChecked = true;
                        IsGovHighSpeedAlarmChecked = true;
                    }
                }
                OnPropertyChanged("GovHighSpeedAct");
            }
        }

        /// <summary>
        /// Gets or sets the gov low speed act.
        /// </summary>
        /// <value>The gov low speed act.</value>
        public Symbol<byte> GovLowSpeedAct
        {
            get { return _govLowSpeedAct; }
            set
            {
                _govLowSpeedAct = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsGovLowSpeedChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsGovLowSpeedChecked = true;
                        IsGovLowSpeedShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsGovLowSpeedChecked = true;
                        IsGovLowSpeedAlarmChecked = true;
                    }
                }
                OnPropertyChanged("GovLowSpeedAct");
            }
        }

        /// <summary>
        /// Gets or sets the crank synch fault data.
        /// </summary>
        /// <value>The crank synch fault data.</value>
        public Symbol<byte> CrankSynchFaultData
        {
            get { return _crankSynchFaultData; }
            set
            {
                _crankSynchFaultData = value;
                if (_isDefaultValuesSet)
                {
                    //none
                    if (value.Value == 0)
                    {
                        IsCrankSynchFaultDataChecked = false;
                    }
                        //shutdown
                    else if (value.Value == 1)
                    {
                        IsCrankSynchFaultDataChecked = true;
                        IsCrankSynchFaultDataShutdownChecked = true;
                    }
                        //alarm
                    else if (value.Value == 2)
                    {
                        IsCrankSynchFaultDataChecked = true;
                        IsCrankSynchFaultDataAlarmChecked = true;
                    }
                }
                OnPropertyChanged("CrankSynchFaultData");
            }
        }
        
        /// <summary>
        /// Gets or sets the fault latching.
        /// </summary>
        /// <value>The fault latching.</value>
        public Symbol<byte> FaultLatching
        {
            get { return _faultLatching; }
            set
            {
                _faultLatching = value;
                OnPropertyChanged("FaultLatching");
                // The check box has no field of its own, so it is notified whenever the symbol it
                // reads from is replaced.
                OnPropertyChanged("IsEnableFaultLatchingChecked");
            }
        }

        #endregion


        #region Radio buttons

        /// <summary>
        /// Called when a control type is selected.
        /// </summary>
        /// <param name="controlType">Type of the control.</param>
        private void ControlTypeSelected(ControlTypes controlType)
        {
            // Any other control type leaves the current choice unchanged.
            if (controlType == ControlTypes.AnalogPosition)
                IsAnalogPositionControlChosen = true;
            else
                if (controlType == ControlTypes.InternalTarget)
                    IsAnalogPositionControlChosen = false;
        }

        /// <summary>
        /// Gets or sets the is analog position control chosen.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog position control chosen; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogPositionControlChosen
        {
            get { return _isAnalogPositionControlChosen; }
            set 
            { 
                _isAnalogPositionControlChosen = value;
                OnPropertyChanged("IsAnalogPositionControlChosen");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is power up reset checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is power up reset checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsPowerUpResetChecked
        {
            get { return _isPowerUpResetChecked; }
            set
            {
                _isPowerUpResetChecked = value;
                OnPropertyChanged("IsPowerUpResetChecked");
                // When the fault is enabled, the code comes from whichever of the pair is
                // selected: alarm gives 2, otherwise 1, so a fresh enable with neither flag set
                // defaults to shutdown.
                if (_isDefaultValuesSet)
                {
                    // Before a device is loaded the symbol is null, so this write is guarded by
                    // _isDefaultValuesSet.
                    if (value == false)
                        PowerUpResetAct.Value = 0;
                    else
                        if (IsPwrUpAlarmChecked)
                            PowerUpResetAct.Value = 2;
                        else
                            PowerUpResetAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is analog inp high checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog inp high checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogInpHighChecked
        {
            get { return _isAnalogInpHighChecked; }
            set
            {
                _isAnalogInpHighChecked = value;
                OnPropertyChanged("IsAnalogInpHighChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        AnalogInpHighAct.Value = 0;
                    else
                        if (IsAnalogInpHighAlarmChecked)
                            AnalogInpHighAct.Value = 2;
                        else
                            AnalogInpHighAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is analog inp low checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog inp low checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogInpLowChecked
        {
            get { return _isAnalogInpLowChecked; }
            set
            {
                _isAnalogInpLowChecked = value;
                OnPropertyChanged("IsAnalogInpLowChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        AnalogInpLowAct.Value = 0;
                    else
                        if (IsAnalogInpLowAlarmChecked)
                            AnalogInpLowAct.Value = 2;
                        else
                            AnalogInpLowAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is supply volt high checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is supply volt high checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupplyVoltHighChecked
        {
            get { return _isSupplyVoltHighChecked; }
            set
            {
                _isSupplyVoltHighChecked = value;
                OnPropertyChanged("IsSupplyVoltHighChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        SupplyVoltHighAct.Value = 0;
                    else
                        if (IsSupplyVoltHighAlarmChecked)
                            SupplyVoltHighAct.Value = 2;
                        else
                            SupplyVoltHighAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is supply volt low checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is supply volt low checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupplyVoltLowChecked
        {
            get { return _isSupplyVoltLowChecked; }
            set
            {
                _isSupplyVoltLowChecked = value;
                OnPropertyChanged("IsSupplyVoltLowChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        SupplyVoltLowAct.Value = 0;
                    else
                        if (IsSupplyVoltLowAlarmChecked)
                            SupplyVoltLowAct.Value = 2;
                        else
                            SupplyVoltLowAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ecu temp high checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ecu temp high checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEcuTempHighChecked
        {
            get { return _isEcuTempHighChecked; }
            set
            {
                _isEcuTempHighChecked = value;
                OnPropertyChanged("IsEcuTempHighChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        EcuTempHighAct.Value = 0;
                    else
                        if (IsEcuTempHighAlarmChecked)
                            EcuTempHighAct.Value = 2;
                        else
                            EcuTempHighAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ecu temp low checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ecu temp low checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEcuTempLowChecked
        {
            get { return _isEcuTempLowChecked; }
            set
            {
                _isEcuTempLowChecked = value;
                OnPropertyChanged("IsEcuTempLowChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        EcuTempLowAct.Value = 0;
                    else
                        if (IsEcuTempLowAlarmChecked)
                            EcuTempLowAct.Value = 2;
                        else
                            EcuTempLowAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is pos error checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is pos error checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsPosErrorChecked
        {
            get { return _isPosErrorChecked; }
            set
            {
                _isPosErrorChecked = value;
                OnPropertyChanged("IsPosErrorChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        PosErrorAct.Value = 0;
                    else
                        if (IsPosErrorAlarmChecked)
                            PosErrorAct.Value = 2;
                        else
                            PosErrorAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gov high speed checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gov high speed checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsGovHighSpeedChecked
        {
            get { return _isGovHighSpeedChecked; }
            set
            {
                _isGovHighSpeedChecked = value;
                OnPropertyChanged("IsGovHighSpeedChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        GovHighSpeedAct.Value = 0;
                    else
                        if (IsGovHighSpeedAlarmChecked)
                            GovHighSpeedAct.Value = 2;
                        else
                            GovHighSpeedAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gov low speed checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gov low speed checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsGovLowSpeedChecked
        {
            get { return _isGovLowSpeedChecked; }
            set
            {
                _isGovLowSpeedChecked = value;
                OnPropertyChanged("IsGovLowSpeedChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        GovLowSpeedAct.Value = 0;
                    else
                        if (IsGovLowSpeedAlarmChecked)
                            GovLowSpeedAct.Value = 2;
                        else
                            GovLowSpeedAct.Value = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is crank synch fault data checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is crank synch fault data checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsCrankSynchFaultDataChecked
        {
            get { return _isCrankSynchFaultDataChecked; }
            set
            {
                _isCrankSynchFaultDataChecked = value;
                OnPropertyChanged("IsCrankSynchFaultDataChecked");
                if (_isDefaultValuesSet)
                {
                    if (value == false)
                        CrankSynchFaultData.Value = 0;
                    else
                        if (IsCrankSynchFaultDataAlarmChecked)
                            CrankSynchFaultData.Value = 2;
                        else
                            CrankSynchFaultData.Value = 1;
                }
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this instance is enable fault latching checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enable fault latching checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnableFaultLatchingChecked
        {
            // Read straight from the symbol; this throws if the page is bound before a device
            // supplies FaultLatching. Only the value 1 counts as enabled.
            get { return FaultLatching.Value == 1; }
            set
            {
                // Writes are ignored until a device has been loaded, so a click before then leaves
                // the check box showing the symbol's value.
                if (_isDefaultValuesSet)
                {
                    if (value)
                        FaultLatching.Value = 1;
                    else
                        FaultLatching.Value = 0;
                }
            }
        }
        #endregion


        #region Radio Buttons BackgroundColor

        /// <summary>
        /// Gets or sets a value indicating whether this instance is pwr up shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is pwr up shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsPwrUpShutdownChecked
        {
            get { return _isPwrUpShutdownChecked; }
            set 
            {
                // Choosing shutdown first clears the alarm choice, then records 1. Setting false
                // alone never writes a code, so clearing one of the pair leaves the symbol as the
                // other setter left it.
                if (value)
                {
                    IsPwrUpAlarmChecked = false;
                    if (_isDefaultValuesSet)
                    {
                        PowerUpResetAct.Value = 1;
                    }
                }
                _isPwrUpShutdownChecked = value;
                OnPropertyChanged("IsPwrUpShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is analog inp high shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog inp high shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogInpHighShutdownChecked
        {
            get { return _isAnalogInpHighShutdownChecked; }
            set
            {
                if (value)
                {
                    // Unlike the power-up pair, this setter writes the symbol even before a device
                    // is loaded; in that state the symbol is null.
                    IsAnalogInpHighAlarmChecked = false;
                    AnalogInpHighAct.Value = 1;
                    // PreviousValue is set equal to Value, so the new code is treated as the
                    // baseline rather than a pending change.
                    AnalogInpHighAct.PreviousValue = AnalogInpHighAct.Value;
                }
                _isAnalogInpHighShutdownChecked = value;
                OnPropertyChanged("IsAnalogInpHighShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is analog inp low shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog inp low shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogInpLowShutdownChecked
        {
            get { return _isAnalogInpLowShutdownChecked; }
            set
            {
                if (value)
                {
                    IsAnalogInpLowAlarmChecked = false;
                    AnalogInpLowAct.Value = 1;
                    AnalogInpLowAct.PreviousValue = AnalogInpLowAct.Value;
                }
                _isAnalogInpLowShutdownChecked = value;
                OnPropertyChanged("IsAnalogInpLowShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is supply volt high shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is supply volt high shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupplyVoltHighShutdownChecked
        {
            get { return _isSupplyVoltHighShutdownChecked; }
            set
            {
                if (value)
                {
                    IsSupplyVoltHighAlarmChecked = false;
                    SupplyVoltHighAct.Value = 1;
                    SupplyVoltHighAct.PreviousValue = SupplyVoltHighAct.Value;                    
                }
                _isSupplyVoltHighShutdownChecked = value;
                OnPropertyChanged("IsSupplyVoltHighShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is supply volt low shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is supply volt low shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupplyVoltLowShutdownChecked
        {
            get { return _isSupplyVoltLowShutdownChecked; }
            set
            {
                if (value)
                {
                    IsSupplyVoltLowAlarmChecked = false;
                    SupplyVoltLowAct.Value = 1;
                    SupplyVoltLowAct.PreviousValue = SupplyVoltLowAct.Value;
                }
                _isSupplyVoltLowShutdownChecked = value;
                OnPropertyChanged("IsSupplyVoltLowShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ecu temp high shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ecu temp high shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEcuTempHighShutdownChecked
        {
            get { return _isEcuTempHighShutdownChecked; }
            set
            {
                if (value)
                {
                    IsEcuTempHighAlarmChecked = false;
                    EcuTempHighAct.Value = 1;
                    EcuTempHighAct.PreviousValue = EcuTempHighAct.Value;
                }
                _isEcuTempHighShutdownChecked = value;
                OnPropertyChanged("IsEcuTempHighShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ecu temp low shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ecu temp low shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEcuTempLowShutdownChecked
        {
            get { return _isEcuTempLowShutdownChecked; }
            set
            {
                if (value)
                {
                    IsEcuTempLowAlarmChecked = false;
                    EcuTempLowAct.Value = 1;
                    EcuTempLowAct.PreviousValue = EcuTempLowAct.Value;
                }
                _isEcuTempLowShutdownChecked = value;
                OnPropertyChanged("IsEcuTempLowShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is pos error shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is pos error shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsPosErrorShutdownChecked
        {
            get { return _isPosErrorShutdownChecked; }
            set
            {
                if (value)
                {
                    IsPosErrorAlarmChecked = false;

                    // Guarded so the constructor defaults can set this flag before any symbol
                    // exists.
                    if (_isDefaultValuesSet)
                    {
                        PosErrorAct.Value = 1;
                        PosErrorAct.PreviousValue = PosErrorAct.Value;
                    }
                }
                _isPosErrorShutdownChecked = value;
                OnPropertyChanged("IsPosErrorShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gov high speed shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gov high speed shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsGovHighSpeedShutdownChecked
        {
            get { return _isGovHighSpeedShutdownChecked; }
            set
            {
                if (value)
                {
                    IsGovHighSpeedAlarmChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        GovHighSpeedAct.Value = 1;
                        GovHighSpeedAct.PreviousValue = GovHighSpeedAct.Value;
                    }
                }
                _isGovHighSpeedShutdownChecked = value;
                OnPropertyChanged("IsGovHighSpeedShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gov low speed shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gov low speed shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsGovLowSpeedShutdownChecked
        {
            get { return _isGovLowSpeedShutdownChecked; }
            set
            {
                if (value)
                {
                    IsGovLowSpeedAlarmChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        GovLowSpeedAct.Value = 1;
                        GovLowSpeedAct.PreviousValue = GovLowSpeedAct.Value;
                    }
                }
                _isGovLowSpeedShutdownChecked = value;
                OnPropertyChanged("IsGovLowSpeedShutdownChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is crank synch fault data shutdown checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is crank synch fault data shutdown checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsCrankSynchFaultDataShutdownChecked
        {
            get { return _isCrankSynchFaultDataShutdownChecked; }
            set
            {
                if (value)
                {
                    IsCrankSynchFaultDataAlarmChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        CrankSynchFaultData.Value = 1;
                        CrankSynchFaultData.PreviousValue = CrankSynchFaultData.Value;
                    }
                }
                _isCrankSynchFaultDataShutdownChecked = value;
                OnPropertyChanged("IsCrankSynchFaultDataShutdownChecked");
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is pwr up alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is pwr up alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsPwrUpAlarmChecked
        {
            get { return _isPwrUpAlarmChecked; }
            set
            {
                if (value)
                {
                    // Clearing shutdown before storing alarm keeps exactly one of the pair true;
                    // the order does not recurse because the shutdown setter only reacts to true.
                    IsPwrUpShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        PowerUpResetAct.Value = 2;
                    }
                }
                _isPwrUpAlarmChecked = value;
                OnPropertyChanged("IsPwrUpAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is analog inp high alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog inp high alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogInpHighAlarmChecked
        {
            get { return _isAnalogInpHighAlarmChecked; }
            set
            {
                if (value)
                {
                    IsAnalogInpHighShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        AnalogInpHighAct.Value = 2;
                        AnalogInpHighAct.PreviousValue = AnalogInpHighAct.Value;
                    }
                }
                _isAnalogInpHighAlarmChecked = value;
                OnPropertyChanged("IsAnalogInpHighAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is analog inp low alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is analog inp low alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnalogInpLowAlarmChecked
        {
            get { return _isAnalogInpLowAlarmChecked; }
            set
            {
                if (value)
                {
                    IsAnalogInpLowShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        AnalogInpLowAct.Value = 2;
                        AnalogInpLowAct.PreviousValue = AnalogInpLowAct.Value;
                    }
                }
                _isAnalogInpLowAlarmChecked = value;
                OnPropertyChanged("IsAnalogInpLowAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is supply volt high alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is supply volt high alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupplyVoltHighAlarmChecked
        {
            get { return _isSupplyVoltHighAlarmChecked; }
            set
            {
                if (value)
                {
                    IsSupplyVoltHighShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        SupplyVoltHighAct.Value = 2;
                        SupplyVoltHighAct.PreviousValue = SupplyVoltHighAct.Value;
                    }
                }
                _isSupplyVoltHighAlarmChecked = value;
                OnPropertyChanged("IsSupplyVoltHighAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is supply volt low alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is supply volt low alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupplyVoltLowAlarmChecked
        {
            get { return _isSupplyVoltLowAlarmChecked; }
            set
            {
                if (value)
                {
                    IsSupplyVoltLowShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        SupplyVoltLowAct.Value = 2;
                        SupplyVoltLowAct.PreviousValue = SupplyVoltLowAct.Value;
                    }
                }
                _isSupplyVoltLowAlarmChecked = value;
                OnPropertyChanged("IsSupplyVoltLowAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ecu temp high alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ecu temp high alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEcuTempHighAlarmChecked
        {
            get { return _isEcuTempHighAlarmChecked; }
            set
            {
                if (value)
                {
                    IsEcuTempHighShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        EcuTempHighAct.Value = 2;
                        EcuTempHighAct.PreviousValue = EcuTempHighAct.Value;
                    }
                }
                _isEcuTempHighAlarmChecked = value;
                OnPropertyChanged("IsEcuTempHighAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ecu temp low alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ecu temp low alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsEcuTempLowAlarmChecked
        {
            get { return _isEcuTempLowAlarmChecked; }
            set
            {
                if (value)
                {
                    IsEcuTempLowShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        EcuTempLowAct.Value = 2;
                        EcuTempLowAct.PreviousValue = EcuTempLowAct.Value;
                    }
                }
                _isEcuTempLowAlarmChecked = value;
                OnPropertyChanged("IsEcuTempLowAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is pos error alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is pos error alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsPosErrorAlarmChecked
        {
            get { return _isPosErrorAlarmChecked; }
            set
            {
                if (value)
                {
                    IsPosErrorShutdownChecked = false;
                    if (_isDefaultValuesSet)
                    {
                        PosErrorAct.Value = 2;
                        PosErrorAct.PreviousValue = PosErrorAct.Value;
                    }
                }
                _isPosErrorAlarmChecked = value;
                OnPropertyChanged("IsPosErrorAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gov high speed alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gov high speed alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsGovHighSpeedAlarmChecked
        {
            get { return _isGovHighSpeedAlarmChecked; }
            set
            {
                if (value)
                {
                    IsGovHighSpeedShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        GovHighSpeedAct.Value = 2;
                        GovHighSpeedAct.PreviousValue = GovHighSpeedAct.Value;
                    }
                }
                _isGovHighSpeedAlarmChecked = value;
                OnPropertyChanged("IsGovHighSpeedAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gov low speed alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gov low speed alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsGovLowSpeedAlarmChecked
        {
            get { return _isGovLowSpeedAlarmChecked; }
            set
            {
                if (value)
                {
                    IsGovLowSpeedShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        GovLowSpeedAct.Value = 2;
                        GovLowSpeedAct.PreviousValue = GovLowSpeedAct.Value;
                    }
                }
                _isGovLowSpeedAlarmChecked = value;
                OnPropertyChanged("IsGovLowSpeedAlarmChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is crank synch fault data alarm checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is crank synch fault data alarm checked; otherwise, <c>false</c>.
        /// </value>
        public bool IsCrankSynchFaultDataAlarmChecked
        {
            get { return _isCrankSynchFaultDataAlarmChecked; }
            set
            {
                if (value)
                {
                    IsCrankSynchFaultDataShutdownChecked = false;

                    if (_isDefaultValuesSet)
                    {
                        CrankSynchFaultData.Value = 2;
                        CrankSynchFaultData.PreviousValue = CrankSynchFaultData.Value;
                    }
                }
                _isCrankSynchFaultDataAlarmChecked = value;
                OnPropertyChanged("IsCrankSynchFaultDataAlarmChecked");
            }
        }
        #endregion

        #endregion


        #region Methods
        /// <summary>
        /// Invoked when an A2L file was loaded.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // A false notification is ignored, so once set the flag never goes back to false here.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Called when [device node selected].
        /// </summary>
        /// <param name="selectedDevice">The selected device.</param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // Any device that is not an BelteTraDevice becomes null and leaves the current values
            // in place.
            SelectedDevice = selectedDevice as BelteTraDevice;
            if (SelectedDevice != null)
            {
                //get BelteTraConfigurationItem
                configurationItem = SelectedDevice.ConfigurationItems
                    .Where(i => (i as BelteTraConfigurationItem) != null)
                    .Select(i => i as BelteTraConfigurationItem)
                    .SingleOrDefault();
                SetConfigItemsValues();
            }
        }

        /// <summary>
        /// Sets the alarm shutdown values from the device's configuration items.
        /// </summary>
        private void SetConfigItemsValues()
        {
            //sets alarm shutdown values
            var configItems = SelectedDevice.ConfigurationItems
                                    .Where(i => i is AlarmShutdownItem)
                                    .Select(i => i as AlarmShutdownItem).SingleOrDefault();
            // The flag is raised before the symbols are assigned, so on every load, the first
            // included, each assigned symbol drives its row's radio buttons.
            _isDefaultValuesSet = true;
            PowerUpResetAct = configItems.PowerUpResetAct;
            AnalogInpHighAct = configItems.AnalogInpHighAct;
            AnalogInpLowAct = configItems.AnalogInpLowAct;
            SupplyVoltHighAct = configItems.SupplyVoltageHighAct;
            SupplyVoltLowAct = configItems.SupplyVoltageLowAct;
            EcuTempHighAct = configItems.EcuTempHighAct;
            EcuTempLowAct = configItems.EcuTempLowAct;
            PosErrorAct = configItems.PosErrorAct;
            GovHighSpeedAct = configItems.GovSpeedHighAct;
            GovLowSpeedAct = configItems.GovSpeedLowAct;
            CrankSynchFaultData = configItems.CrankSynchFaultData;
            FaultLatching = configItems.FaultLatching;
        }
           
            
        
        /// <summary>
        /// Invoked when ItemsSend, or ItemsUploaded was invoked.
        /// </summary>
        /// <param name="conDevice">The device.</param>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Both the upload and the download event land here; the values are re-read from
            // SelectedDevice, not from conDevice, so it only acts as a type filter.
            if (conDevice as BelteTraDevice != null && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        #endregion
        /// <summary>
        /// Gets or sets the selected device.
        /// </summary>
        /// <value>The selected device.</value>
        public BelteTraDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }
    }
}
