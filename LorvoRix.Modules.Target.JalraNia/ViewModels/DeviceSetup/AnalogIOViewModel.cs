/*
 * Shows the analog input settings of the JalraNia device picked in the device tree, and writes
 * edits straight into that device's configuration items. Prism events drive it. Selecting a node
 * binds the Symbol properties to the device's AnalogIOItem and binds BitsFrame0 to its
 * JalraNiaConfigurationItem; upload or download events bind the AnalogIOItem Symbols again from
 * the same device. The two commands fill the eleven current interpolation points with fixed
 * spreads computed by a TransformationConverter. InputSource and the BusControlling and
 * CurrentControlling flags keep each other in step, and a node selection must bind every Symbol
 * before the commands or flags are used.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.JalraNia.Items;

namespace LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup
{
    /// <summary>
    /// View model for the analog input setup page, built around the JalraNia device picked in
    /// the device tree. Every Symbol property wraps a value held by the device's AnalogIOItem, so
    /// an edit made here goes straight into that item.
    /// </summary>
    public class AnalogIOViewModel : ViewModelBase, IAnalogIOViewModel
    {
        #region - Private Members -

        /// <summary>
        /// The shown code uses the aggregator only in the constructor, to subscribe the four
        /// handlers below.
        /// </summary>
        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;

        /// <summary>
        /// Holds the JalraNiaConfigurationItem found on the last selection of a JalraNia node, and
        /// supplies BitsFrame0; each such selection replaces it.
        /// </summary>
        private JalraNiaConfigurationItem configurationItem;

        private JalraNiaDevice _selectedDevice;
        private bool _a2lFileLoaded;
        /// <summary>
        /// Shared by both commands to turn each point's position on a 0 to 100 scale back into the
        /// value stored in the Symbol; it is created once, in the constructor.
        /// </summary>
        private TransformationConverter transformConverter;

        /// <summary>
        /// Written both by the InputSource setter and by the BusControlling and CurrentControlling
        /// setters; the flag setters change its Value in place and never replace the Symbol.
        /// </summary>
        private Symbol<byte> _InputSource;
        private bool _BusControlling;
        private bool _CurrentControlling;
        private string _busType;
        private Symbol<float> _currDiagMin;
        private Symbol<float> _currDiagMax;
        private Symbol<Byte> _bitsFrame0;
        /// <summary>
        /// Eleven interpolation points, numbered 0 to 10. Each is bound by reference to the
        /// matching Symbol in the selected device's AnalogIOItem.
        /// </summary>
        private Symbol<float> _currentIntPValue0;
        private Symbol<float> _currentIntPValue1;
        private Symbol<float> _currentIntPValue2;
        private Symbol<float> _currentIntPValue3;
        private Symbol<float> _currentIntPValue4;
        private Symbol<float> _currentIntPValue5;
        private Symbol<float> _currentIntPValue6;
        private Symbol<float> _currentIntPValue7;
        private Symbol<float> _currentIntPValue8;
        private Symbol<float> _currentIntPValue9;
        private Symbol<float> _currentIntPValue10;
        #endregion

        #region - Public Members -

        /// <summary>
        /// Constructor which takes an ICommunicationService
        /// </summary>
        /// <param name="communicationService"></param>
        public AnalogIOViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;

            // Uploads and downloads share one handler, because in both cases the bound Symbols
            // only need to be read again from the selected device.
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<DeviceSetupItemsDownloadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);

            // Each command writes into the Value of the currently bound point Symbols, so it needs
            // a selected JalraNia device first; before that, the point properties are null.
            Choose0_20maCommand = new DelegateCommand(Choose0_20ma);
            Choose4_20maCommand = new DelegateCommand(Choose4_20ma);

            transformConverter = new TransformationConverter();

            // The bus type starts as this label, and no method in this class changes it
            // afterwards.
            BusType = "CAN-CCP";
        }

        /// <summary>
        /// Writes eleven points. The first three all get 0, and the rest rise in steps of 12.5 from
        /// 12.5 up to 100, so point 3 gets 12.5 and point 10 gets 100.
        /// </summary>
        private void Choose4_20ma()
        {
            // Uses the same six converter parameters as Choose0_20ma; the two commands differ only
            // in the input positions they convert.
            double[] parameters = new double[6] { 0, 32767, 0, 100, 0, 100 };
            CurrentIntPValue0.Value = (float) Convert.ToDouble(transformConverter.ConvertBack(0, null, parameters, null));
            CurrentIntPValue1.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(0, null, parameters, null));
            CurrentIntPValue2.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(0, null, parameters, null));
            CurrentIntPValue3.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(12.5, null, parameters, null));
            CurrentIntPValue4.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(25, null, parameters, null));
            CurrentIntPValue5.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(37.5, null, parameters, null));
            CurrentIntPValue6.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(50, null, parameters, null));
            CurrentIntPValue7.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(62.5, null, parameters, null));
            CurrentIntPValue8.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(75, null, parameters, null));
            CurrentIntPValue9.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(87.5, null, parameters, null));
            CurrentIntPValue10.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(100, null, parameters, null));
        }

        /// <summary>
        /// Spreads the eleven points evenly in steps of 10 from 0 to 100. The trailing comments
        /// give the current each position stands for; for example, position 50 on point 5 stands
        /// for 10 mA.
        /// </summary>
        private void Choose0_20ma()
        {
            double[] parameters = new double[6] { 0, 32767, 0, 100, 0, 100 };
            CurrentIntPValue0.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(0, null, parameters, null));    //0mA
            CurrentIntPValue1.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(10, null, parameters, null));   //2mA
            CurrentIntPValue2.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(20, null, parameters, null));   //4mA
            CurrentIntPValue3.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(30, null, parameters, null));   //6mA
            CurrentIntPValue4.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(40, null, parameters, null));   //8mA
            CurrentIntPValue5.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(50, null, parameters, null));   //10mA
            CurrentIntPValue6.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(60, null, parameters, null));   //12mA
            CurrentIntPValue7.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(70, null, parameters, null));   //14mA
            CurrentIntPValue8.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(80, null, parameters, null));   //16mA
            CurrentIntPValue9.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(90, null, parameters, null));   //18mA
            CurrentIntPValue10.Value = (float)Convert.ToDouble(transformConverter.ConvertBack(100, null, parameters, null));   //20mA
        }

        #endregion

        #region - Methods -

        /// <summary>
        /// Executes when an A2L file is loaded
        /// </summary>
        /// <param name="a2lFileLoaded"></param>
        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // Only a true value is stored, and a false event leaves an earlier true in place, so
            // once set the flag stays true.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Executes when a device node is selected
        /// </summary>
        /// <param name="selectedDevice"></param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // If the node is not a JalraNiaDevice, the cast yields null. SelectedDevice then
            // becomes null and nothing is rebound, so the Symbol properties keep those of the
            // previously selected device.
            SelectedDevice = selectedDevice as Entities.JalraNiaDevice;
            if (SelectedDevice != null)
            {
                // The device must hold exactly one JalraNiaConfigurationItem: with more than one,
                // SingleOrDefault throws, and with none it returns null, which the next line then
                // reads from.
                configurationItem = SelectedDevice.ConfigurationItems.Where(i => i is JalraNiaConfigurationItem ).Select(i => i as JalraNiaConfigurationItem).SingleOrDefault();
                BitsFrame0 = configurationItem.BitsFrame0;

                // Must run after SelectedDevice is set, because it reads the items from that
                // property.
                SetConfigItemsValues();
            }

        }

        /// <summary>
        /// Sets values entered in the PCF to inputs bound in this VM
        /// </summary>
        private void SetConfigItemsValues()
        {
            // Exactly one AnalogIOItem is expected, as with the configuration item. The properties
            // below take its Symbol objects by reference, so later changes to their Value land in
            // the item itself.
            var analogIOConfigItem = SelectedDevice.ConfigurationItems.Where(i => i is AnalogIOItem).Select(i => i as AnalogIOItem).SingleOrDefault();

            // Assigning InputSource runs its setter, which also sets the two controlling flags and
            // may rewrite the item's source value to 1.
            InputSource = analogIOConfigItem.InputSource;
            CurrDiagMin = analogIOConfigItem.CurrDiagMin;
            CurrDiagMax = analogIOConfigItem.CurrDiagMax;

            CurrentIntPValue0 = analogIOConfigItem.CurrentIntPValue0;
            CurrentIntPValue1 = analogIOConfigItem.CurrentIntPValue1;
            CurrentIntPValue2 = analogIOConfigItem.CurrentIntPValue2;
            CurrentIntPValue3 = analogIOConfigItem.CurrentIntPValue3;
            CurrentIntPValue4 = analogIOConfigItem.CurrentIntPValue4;
            CurrentIntPValue5 = analogIOConfigItem.CurrentIntPValue5;
            CurrentIntPValue6 = analogIOConfigItem.CurrentIntPValue6;
            CurrentIntPValue7 = analogIOConfigItem.CurrentIntPValue7;
            CurrentIntPValue8 = analogIOConfigItem.CurrentIntPValue8;
            CurrentIntPValue9 = analogIOConfigItem.CurrentIntPValue9;
            CurrentIntPValue10 = analogIOConfigItem.CurrentIntPValue10;

        }

        /// <summary>
        /// Executes when device (node or ECU) items are uploaded
        /// </summary>
        /// <param name="conDevice"></param>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // The passed device only gates this call by its type. The Symbols are read again from
            // SelectedDevice, not from conDevice, and BitsFrame0 keeps the binding from the last
            // node selection.
            if (conDevice is Entities.JalraNiaDevice && SelectedDevice != null)
            {
                SetConfigItemsValues();
            }
        }

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Set only by DeviceNodeSelected, and null whenever a node of another device type was
        /// picked last.
        /// </summary>
        public JalraNiaDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        public Symbol<byte> InputSource
        {
            get { return _InputSource; }
            set
            {
                // The Symbol must be stored before the switch, because the flag setters called
                // below write through _InputSource; the assigned Symbol must not be null.
                _InputSource = value;
                // A source of 1 selects current control and 3 selects bus control. Any other value
                // falls to the default case, where setting CurrentControlling to true rewrites the
                // Symbol's Value to 1; for example, a source of 0 becomes 1 as soon as it is
                // bound.
                switch (_InputSource.Value)
                {
                    case 1:
                        BusControlling = false;
                        CurrentControlling = true;
                        break;

                    case 3:      
                        BusControlling = true;
                        CurrentControlling = false;
                        break;
                    default:
                        BusControlling = false;
                        CurrentControlling = true;
                        break;
                }

                OnPropertyChanged("InputSource");
                
            }
        }

        public bool BusControlling
        {
            get { return _BusControlling; }
            set
            {
                // Only a true value touches the source, setting its Value to 3. A false value
                // changes just this flag and leaves the source and the other flag as they are.
                // InputSource must already be bound.
                _BusControlling = value;
                if (value == true)
                {
                    _InputSource.Value = 3;
                }

                OnPropertyChanged("BusControlling");
            }
        }

        public bool CurrentControlling
        {
            get { return _CurrentControlling; }
            set
            {
                // This mirrors BusControlling: true sets the source Value to 1, and false only
                // stores the flag.
                _CurrentControlling = value;
                if (value == true)
                {
                    _InputSource.Value = 1;
                }

                OnPropertyChanged("CurrentControlling");
            }
        }

        public string BusType
        {
            get { return _busType; }
            set
            {
                _busType = value;

                OnPropertyChanged("BusType");
            }
        }

        /// <summary>
        /// The diagnostic limits are bound by reference to the AnalogIOItem Symbols, like the
        /// interpolation points.
        /// </summary>
        public Symbol<float> CurrDiagMin
        {
            get { return _currDiagMin; }
            set
            {
                _currDiagMin = value;

                OnPropertyChanged("CurrDiagMin");
            }
        }

        public Symbol<float> CurrDiagMax
        {
            get { return _currDiagMax; }
            set
            {
                _currDiagMax = value;

                OnPropertyChanged("CurrDiagMax");
            }
        }

        /// <summary>
        /// Unlike the other Symbols, which come from the AnalogIOItem, BitsFrame0 comes from the
        /// JalraNiaConfigurationItem, and only a node selection binds it.
        /// </summary>
        public Symbol<byte> BitsFrame0
        {
            get { return _bitsFrame0; }
            set
            {
                _bitsFrame0 = value;

                OnPropertyChanged("BitsFrame0");
            }
        }

        /// <summary>
        /// Each point setter swaps the bound Symbol and raises a change even when the same Symbol
        /// is assigned again. The commands change Value inside the Symbol and do not pass through
        /// these setters.
        /// </summary>
        public Symbol<float> CurrentIntPValue0
        {
            get { return _currentIntPValue0; }
            set
            {
                _currentIntPValue0 = value;

                OnPropertyChanged("CurrentIntPValue0");
            }
        }
        public Symbol<float> CurrentIntPValue1
        {
            get { return _currentIntPValue1; }
            set
            {
                _currentIntPValue1 = value;

                OnPropertyChanged("CurrentIntPValue1");
            }
        }
        public Symbol<float> CurrentIntPValue2
        {
            get { return _currentIntPValue2; }
            set
            {
                _currentIntPValue2 = value;

                OnPropertyChanged("CurrentIntPValue2");
            }
        }
        public Symbol<float> CurrentIntPValue3
        {
            get { return _currentIntPValue3; }
            set
            {
                _currentIntPValue3 = value;

                OnPropertyChanged("CurrentIntPValue3");
            }
        }
        public Symbol<float> CurrentIntPValue4
        {
            get { return _currentIntPValue4; }
            set
            {
                _currentIntPValue4 = value;

                OnPropertyChanged("CurrentIntPValue4");
            }
        }
        public Symbol<float> CurrentIntPValue5
        {
            get { return _currentIntPValue5; }
            set
            {
                _currentIntPValue5 = value;

                OnPropertyChanged("CurrentIntPValue5");
            }
        }
        public Symbol<float> CurrentIntPValue6
        {
            get { return _currentIntPValue6; }
            set
            {
                _currentIntPValue6 = value;

                OnPropertyChanged("CurrentIntPValue6");
            }
        }
        public Symbol<float> CurrentIntPValue7
        {
            get { return _currentIntPValue7; }
            set
            {
                _currentIntPValue7 = value;

                OnPropertyChanged("CurrentIntPValue7");
            }
        }
        public Symbol<float> CurrentIntPValue8
        {
            get { return _currentIntPValue8; }
            set
            {
                _currentIntPValue8 = value;

                OnPropertyChanged("CurrentIntPValue8");
            }
        }
        public Symbol<float> CurrentIntPValue9
        {
            get { return _currentIntPValue9; }
            set
            {
                _currentIntPValue9 = value;

                OnPropertyChanged("CurrentIntPValue9");
            }
        }
        public Symbol<float> CurrentIntPValue10
        {
            get { return _currentIntPValue10; }
            set
            {
                _currentIntPValue10 = value;

                OnPropertyChanged("CurrentIntPValue10");
            }
        }
        /// <summary>
        /// The constructor sets both commands. They are created without a can-execute check, so
        /// they stay enabled even before any device is selected.
        /// </summary>
        public DelegateCommand Choose0_20maCommand { get; private set; }
        public DelegateCommand Choose4_20maCommand { get; private set; }
        #endregion
    }
}
