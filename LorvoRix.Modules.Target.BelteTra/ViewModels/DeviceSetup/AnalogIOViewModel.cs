/*
 * Mirrors the analog input and output settings of the selected BelteTra device for binding. It
 * holds the same Symbol objects found in that device's AnalogIOItem, so check-flag changes write
 * straight into those symbols. DeviceNodeSelected and the upload and download events call
 * SetConfigItemsValues, which swaps every symbol in and then sets _isDefaultValuesSet. Assigning
 * AnalogInConfig or AnalogOutput raises the matching check flag, and a raised flag writes its
 * value back into the symbol. ControlTypeSelectedEvent only toggles IsAnalogPositionControlChosen.
 */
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
    /// <summary>
    /// Every symbol field starts null until the first SetConfigItemsValues, so any setter that
    /// dereferences a symbol has to wait for that load or check for null.
    /// </summary>
    public class AnalogIOViewModel : ViewModelBase, IAnalogIOViewModel
    {
        private Symbol<byte> _analogInConfig;
        private Symbol<float> _voltageMin;
        private Symbol<float> _voltageMax;
        private Symbol<float> _voltDiagMin;
        private Symbol<float> _voltDiagMax;
        private Symbol<float> _currentMin;
        private Symbol<float> _currentMax;
        private Symbol<float> _currDiagMin;
        private Symbol<float> _currDiagMax;
        private Symbol<float> _currOutpMin;
        private Symbol<float> _currOutpMax;

        private Symbol<int> _posMin;
        private Symbol<int> _posMax;
        private Symbol<float> _outpCurrMin;
        private Symbol<float> _outpCurrMax;
        private Symbol<ushort> _speedMin;
        private Symbol<ushort> _speedMax;

        private readonly IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;

        private BelteTraConfigurationItem configurationItem;

        private BelteTraDevice _selectedDevice;

        private bool _a2lFileLoaded;

        private bool _isCurrentChecked;
        private bool _isVoltsChecked;
        private bool _isInputNoneChecked;
        /// <summary>
        /// Starts false and is set true only at the end of SetConfigItemsValues, and nothing clears
        /// it, so later device selections load with the input write-back already active.
        /// </summary>
        private bool _isDefaultValuesSet;

        private bool _isOutputNoneChecked;
        private bool _isActPosChecked;
        private bool _isPosSetpointChecked;
        private bool _isActSpeedChecked;
        private bool _isAnalogPositionControlChosen;

        private Symbol<int> _analogOutput;

        public  AnalogIOViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<ControlTypeSelectedEvent>().Subscribe(ControlTypeSelected);
            
            // _isDefaultValuesSet is still false here, so this only records the flag;
            // AnalogInConfig is still null, and the write path in IsInputNoneChecked must stay
            // closed.
            IsInputNoneChecked = true;
        }

        private void ControlTypeSelected(ControlTypes controlType)
        {
           // Any control type other than these two leaves IsAnalogPositionControlChosen as it was.
           if (controlType == ControlTypes.AnalogPositionControl)
            {
                IsAnalogPositionControlChosen = true;
            }else if(controlType == ControlTypes.Speed)
            {
                IsAnalogPositionControlChosen = false;    
            }
        }

        public Symbol<byte> AnalogInConfig {
            get { return _analogInConfig; }
            set
            {
                // Values 0 and 1 select voltage and current input, and any other value selects
                // none. The new symbol is stored first, so the check setters write into it.
                _analogInConfig = value;
                // The byte is matched by its text, so 0 gives "0". Only the matching flag is
                // raised, and the other flags keep their values. On the first load the flag is
                // only recorded. On later loads it writes back through the new symbol: a stored 1
                // is written as 1 again, but a stored 5 takes the default branch and is rewritten
                // as 2. A null symbol throws here after the field has already been replaced.
                switch (value.Value.ToString())
                {
                    case "0":
                        IsVoltsChecked = true;
                        break;
                    case "1":
                        IsCurrentChecked = true;
                        break;
                    default:
                        IsInputNoneChecked = true;
                        break;
                }

                OnPropertyChanged("AnalogInConfig");
            }
        }

        /// <summary>
        /// These range properties only store the symbol and notify; they compare nothing and touch
        /// no check flag.
        /// </summary>
        public Symbol<float> VoltageMin {
            get { return _voltageMin; }
            set
            {
                _voltageMin = value;
                OnPropertyChanged("VoltageMin");
            }
        }

        public Symbol<float> VoltageMax {
            get { return _voltageMax; }
            set
            {
                _voltageMax = value;
                OnPropertyChanged("VoltageMax");
            }
        }

        public Symbol<float> VoltDiagMin {
            get { return _voltDiagMin; }
            set
            {
                _voltDiagMin = value;
                OnPropertyChanged("VoltDiagMin");
            }
        }

        public Symbol<float> VoltDiagMax {
            get { return _voltDiagMax; }
            set
            {
                _voltDiagMax = value;
                OnPropertyChanged("VoltDiagMax");
            }
        }

        public Symbol<float> CurrentMin {
            get { return _currentMin; }
            set
            {
                _currentMin = value;
                OnPropertyChanged("CurrentMin");
            }
        }

        public Symbol<float> CurrentMax {
            get { return _currentMax; }
            set
            {
                _currentMax = value;
                OnPropertyChanged("CurrentMax");
            }
        }

        public Symbol<float> CurrDiagMin {
            get { return _currDiagMin; }
            set
            {
                _currDiagMin = value;
                OnPropertyChanged("CurrDiagMin");
            }
        }

        public Symbol<float> CurrDiagMax {
            get { return _currDiagMax; }
            set
            {
                _currDiagMax = value;
                OnPropertyChanged("CurrDiagMax");
            }
        }

        public Symbol<float> CurrOutpMin {
            get { return _currOutpMin; }
            set
            {
                _currOutpMin = value;
                OnPropertyChanged("CurrOutpMin");
            }
        }

        public Symbol<float> CurrOutpMax {
            get { return _currOutpMax; }
            set
            {
               _currOutpMax = value;
                OnPropertyChanged("CurrOutpMax");
            }
        }

       

        public Symbol<int>PosMin {
            get { return _posMin; }
            set
            {
                _posMin = value;
                OnPropertyChanged("PosMin");
            }
        }

        public Symbol<int> PosMax {
            get { return _posMax; }
            set
            {
                _posMax = value;
                OnPropertyChanged("PosMax");
            }
        }

        public Symbol<float> OutpCurrMin {
            get { return _outpCurrMin; }
            set
            {
                _outpCurrMin = value;
                OnPropertyChanged("OutpCurrMin");
            }
        }

        public Symbol<float> OutpCurrMax {
            get { return _outpCurrMax; }
            set
            {
                _outpCurrMax = value;
                OnPropertyChanged("OutpCurrMax");
            }
        }

        public Symbol<ushort> SpeedMin {
            get { return _speedMin; }
            set
            {
                _speedMin = value;
                OnPropertyChanged("SpeedMin");
            }
        }

        public Symbol<ushort> SpeedMax {
            get { return _speedMax; }
            set
            {
            _speedMax = value;
                OnPropertyChanged("SpeedMax");
            }
        }

        public bool IsAnalogPositionControlChosen
        {
            get { return _isAnalogPositionControlChosen; }
            set
            {
                _isAnalogPositionControlChosen = value;
                OnPropertyChanged("IsAnalogPositionControlChosen");
            }
        }

        public bool IsInputNoneChecked
        {
            get { return _isInputNoneChecked; }
            set
            {
                // Writes only once loading has finished, and only for a true value, so clearing
                // this flag leaves AnalogInConfig unchanged.
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        AnalogInConfig.Value = 2;
                    }
                }
                _isInputNoneChecked = value;
                OnPropertyChanged("IsInputNoneChecked");
            }
        }

        public bool IsVoltsChecked
        {
            get { return _isVoltsChecked; }
            set
            {
                // Same gate as IsInputNoneChecked; a true value after loading writes 0.
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        AnalogInConfig.Value = 0;
                    }
                }
                _isVoltsChecked = value;
                OnPropertyChanged("IsVoltsChecked");
            }
        }

        public bool IsCurrentChecked
        {
            get { return _isCurrentChecked; }
            set
            {
                // Same gate as IsInputNoneChecked; a true value after loading writes 1.
                if (_isDefaultValuesSet)
                {
                    if (value)
                    {
                        AnalogInConfig.Value = 1;
                    }
                }
                _isCurrentChecked = value;
                OnPropertyChanged("IsCurrentChecked");
            }
        }

        /// <summary>
        /// As with AnalogInConfig, the matching flag is set on every assignment, including the first
        /// load. A value outside the four AnalogOutputTypes throws, and the symbol is then not
        /// stored.
        /// </summary>
        public Symbol<int> AnalogOutput {
            get { return _analogOutput; }
            set
            {
                var previousOutput = _analogOutput;
                // Stored before the switch because the flag setters write through the AnalogOutput
                // getter, so for a valid value they write that same value back into the new
                // symbol.
                _analogOutput = value;
                switch (value.Value)
                {
                    case ((int)AnalogOutputTypes.OFF):
                        IsOutputNoneChecked = true;
                        break;
                    case ((int)AnalogOutputTypes.Act_Pos):
                        IsActPosChecked = true;
                        break;
                    case ((int)AnalogOutputTypes.Pos_Set_Point):
                        IsPosSetpointChecked = true;
                        break;
                    case ((int)AnalogOutputTypes.Act_Speed):
                        IsActSpeedChecked = true;
                        break;
                    default:
                        _analogOutput = previousOutput;
                        throw  new NotImplementedException("Invalid AnalogOutput Value Exception");
                }

                OnPropertyChanged("AnalogOutput");
            }
        }

        /// <summary>
        /// Unlike the input flags, the output flags are not gated by _isDefaultValuesSet, so they
        /// write back during the first load too; raising one does not clear the other three.
        /// </summary>
        public bool IsOutputNoneChecked
        {
            get { return _isOutputNoneChecked; }
            set
            {
                // The null check covers a flag set before any symbol is stored. Both operands are
                // bool, so & behaves as a logical and here.
                if (value&(AnalogOutput != null))
                {
                    AnalogOutput.Value =  ((int)AnalogOutputTypes.OFF);
                }
                _isOutputNoneChecked = value;
                OnPropertyChanged("IsOutputNoneChecked");
            }
        }

        public bool IsActPosChecked
        {
            get { return _isActPosChecked; }
            set
            {
                // Same rule as IsOutputNoneChecked, writing Act_Pos.
                if (value & (AnalogOutput != null))
                {
                    AnalogOutput.Value = ((int)AnalogOutputTypes.Act_Pos);
                }
                _isActPosChecked = value;
                OnPropertyChanged("IsActPosChecked");
            }
        }

        public bool IsPosSetpointChecked
        {
            get { return _isPosSetpointChecked; }
            set
            {
                if (value & (AnalogOutput != null))
                {
                    // Same rule as IsOutputNoneChecked, writing Pos_Set_Point.
                    AnalogOutput.Value = ((int)AnalogOutputTypes.Pos_Set_Point);
                }
                _isPosSetpointChecked = value;
                OnPropertyChanged("IsPosSetpointChecked");
            }
        }

        public bool IsActSpeedChecked
        {
            get { return _isActSpeedChecked; }
            set
            {
                if (value & (AnalogOutput != null))
                {
                    // Same rule as IsOutputNoneChecked, writing Act_Speed.
                    AnalogOutput.Value = ((int)AnalogOutputTypes.Act_Speed);
                }
                _isActSpeedChecked = value;
                OnPropertyChanged("IsActSpeedChecked");
            }
        }
        
        /// <summary>
        /// Only a true event is recorded, so once set the flag stays set and a later false event is
        /// ignored.
        /// </summary>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Clears SelectedDevice when the node is not an BelteTra device, and in that case loads
        /// nothing.
        /// </summary>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            SelectedDevice = selectedDevice as BelteTraDevice;

            if (SelectedDevice != null)
            {
                // SingleOrDefault yields null when the device has no BelteTraConfigurationItem and
                // throws InvalidOperationException when it has more than one.
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is BelteTraConfigurationItem).Select(i => i as BelteTraConfigurationItem).SingleOrDefault();

                SetConfigItemsValues();
            }
        }

        private void SetConfigItemsValues()
        {
            // A device without an AnalogIOItem gives null here, and the next line then throws
            // NullReferenceException before any symbol is replaced; more than one such item throws
            // InvalidOperationException.
            var selectedItem = SelectedDevice.ConfigurationItems.Where(i => i is AnalogIOItem).Select(i => i as AnalogIOItem).SingleOrDefault();

            // AnalogInConfig goes first; on the first load its flag setter only records the flag
            // because _isDefaultValuesSet is still false.
            AnalogInConfig = selectedItem.AnalogInConfig;
            VoltageMin = selectedItem.VoltageMin;
            VoltageMax = selectedItem.VoltageMax;
            CurrentMin = selectedItem.CurrentMin;
            CurrentMax = selectedItem.CurrentMax;
            VoltDiagMin = selectedItem.VoltDiagMin;
            VoltDiagMax = selectedItem.VoltDiagMax;
            CurrDiagMin = selectedItem.CurrDiagMin;
            CurrDiagMax = selectedItem.CurrDiagMax;
            CurrOutpMin = selectedItem.CurrOutpMin;
            CurrOutpMax = selectedItem.CurrOutpMax;
            // An AnalogOutput value outside the four types throws here. PosMin through SpeedMax
            // then keep whatever symbols they held before, and this call does not set
            // _isDefaultValuesSet.
            AnalogOutput = selectedItem.AnalogOutput;
            PosMin = selectedItem.PosMin;
            PosMax = selectedItem.PosMax;
            OutpCurrMin = selectedItem.OutpCurrMin;
            OutpCurrMax = selectedItem.OutpCurrMax;
            SpeedMin = selectedItem.SpeedMin;
            SpeedMax = selectedItem.SpeedMax;

            // Set only after every symbol is in place. From here on, input checkboxes write into
            // AnalogInConfig.
            _isDefaultValuesSet = true;
        }

        private void DeviceItemsUploaded(Device conDevice)
        {
            // Handles both upload and download events. The symbols are reloaded from
            // SelectedDevice, not from conDevice, and nothing happens before a device is selected.
            if (conDevice is BelteTraDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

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
