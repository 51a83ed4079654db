/*
 * A WPF view model that shows the engine configuration of the selected standalone device for
 * binding and lets the user edit it. It listens on the event aggregator for three events. Node
 * selection and setup-item upload copy the device's engine config symbols into bindable properties
 * and rebuild the per-cylinder TDC rows. The loaded-file event arms the node-selection path, which
 * does nothing until that event has arrived with true. Choosing a position-sensor string writes
 * its index into PosSensConfig and sets one of five visibility flags, four commands swap channel
 * numbers or firing orders between neighbouring cylinders, and NumberOfCylinders rebuilds the
 * cylinder list after validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Items;
using LorvoRix.Common.Validation;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup
{
	/// <summary>
	/// View model implementation of the engine configuration
	/// </summary>
	public class EngineConfigViewModel : ViewModelBase, IEngineConfigViewModel, IDataErrorInfo
	{
        #region private fields

		/// <summary>
		/// CylindersViewSource shows only the Cylinder entries of the device's cylinder
		/// configuration, and TypeItemsViewSource shows the engine type's configuration items with
		/// any Cylinder entries filtered out.
		/// </summary>
		private CollectionViewSource _cylindersViewSource;
		private CollectionViewSource _typeItemsViewSource;

		private ICommunicationService _communicationService;

		private DranoTixStandAloneDevice _selectedDevice;
		private IEventAggregator _eventAggregator;

        private List<string> _availableSensors;
		/// <summary>
		/// SelectedSensorsIndex is a position in AvailableSensors. Index n selects posSensn because
		/// _sensorList is built in that order.
		/// </summary>
		private int _selectedSensorsIndex;
		/// <summary>
		/// Written only by the SelectedSensors setter and read back into SelectedSensorsIndex on
		/// the next node selection, so the chosen option survives switching between devices.
		/// </summary>
		private int _lastChosenSensorIndex = 0;
		private string _selectedSensors;
		private List<string> _sensorList;
        
        /// <summary>
        /// These symbols are the objects taken from the device's EngineConfigItem, not new ones.
        /// Symbol&lt;int&gt; is a class, so writing PosSensConfig.Value in SelectedSensors changes
        /// the object the device item handed out.
        /// </summary>
        private Symbol<int> _posSensConfig;       
        private Symbol<int> _crankRefPosStart;
        private Symbol<int> _crankRefPosEnd;
        private Symbol<int> _crankEdgeDetect;
        private Symbol<int> _numberOfGearTeeth;
        private Symbol<int> _crankNumMissing;
        private Symbol<int> _resetPosition;
        private Symbol<int> _camEdgeDetect;
        private Symbol<int> _camNrExtraPulses;
        private Symbol<int> _camSynchCfgType;
        private Symbol<int> _crankRstEdgeDetect;

	    private SelectionItem _cylinderAlignment;
		
        /// <summary>
        /// The number in parentheses equals both the list position in _sensorList and the value
        /// SelectedSensors writes into PosSensConfig. These strings are compared by value, so the
        /// setter only reacts to an exact match.
        /// </summary>
        private string posSens0 = "CRANK_N_CRANK_RESET (0)";
        private string posSens1 = "CRANK_N_CRANK_RESET_CAM (1)";
        private string posSens2 = "CRANK_N_CAM (2)";
        private string posSens3 = "CRANK_NX_CAM (3)";
        private string posSens4 = "CRANK_N_CRANK_TOOTH_CAM (4)";
        /// <summary>
        /// After a matching SelectedSensors assignment exactly one of these flags is true.
        /// DeviceNodeSelected sets only the first one to true and leaves the others as they were.
        /// </summary>
        private bool _posSens0Visible;
        private bool _posSens1Visible;
        private bool _posSens2Visible;
        private bool _posSens3Visible;
        private bool _posSens4Visible;
	   
       /// <summary>
       /// Latches: it starts false, becomes true on the first true event and is never set back to
       /// false, so it gates every later node selection.
       /// </summary>
       private bool _a2lFileLoaded = false;

       private IntValidator _numberOfCylindersValidator;
	    
       #endregion

		/// <summary>
		/// Both events and the file-loaded event are subscribed here, so the handlers can run as
		/// soon as the aggregator publishes. _items is created once and bound to _itemsViewSource;
		/// later refreshes clear and refill this same collection so the view source stays attached.
		/// </summary>
		public EngineConfigViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
		{
			// register to device node selected event
			_eventAggregator = eventAggregator;
			_eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
			_eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);

			_communicationService = communicationService;
			CylindersViewSource = new CollectionViewSource();
			TypeItemsViewSource = new CollectionViewSource();
           
            SensorsSelectedCommand = new DelegateCommand<string>(SensorsSelected);
            // The list order fixes the index-to-option mapping that SelectedSensorsIndex and
            // PosSensConfig values rely on.
            _sensorList = new List<string>() { posSens0, posSens1, posSens2, posSens3, posSens4 };
				    
		    // Each command has a CanExecute guard that checks that a cylinder is selected and that
		    // the device has a cylinder configuration; the execute methods rely on those guards
		    // before dereferencing them.
		    OutputOrderUpCommand = new DelegateCommand(OutputOrderUp, CanOutputOrderUp);
			OutputOrderDownCommand = new DelegateCommand(OutputOrderDown, CanOutputOrderDown);
			FiringOrderUpCommand = new DelegateCommand(FiringOrderUp, CanFiringOrderUp);
			FiringOrderDownCommand = new DelegateCommand(FiringOrderDown, CanFiringOrderDown);
			_items = new System.Collections.ObjectModel.ObservableCollection<CylinderTdcItem>();
			_itemsViewSource = new CollectionViewSource();
			_itemsViewSource.Source = _items;
		}

		public DelegateCommand<string> SensorsSelectedCommand { get; private set; }

		public DelegateCommand FiringOrderDownCommand { get; private set; }

		public DelegateCommand FiringOrderUpCommand { get; private set; }

		public DelegateCommand OutputOrderDownCommand { get; private set; }

		public DelegateCommand OutputOrderUpCommand { get; private set; }

		/// <summary>
		/// Reacts only to DranoTixStandAloneDevice uploads and, unlike DeviceNodeSelected, does not
		/// wait for the file-loaded flag.
		/// </summary>
		private void DeviceItemsUploaded(Device conDevice)
		{
			if (conDevice is DranoTixStandAloneDevice)
			{
				SelectedDevice = (DranoTixStandAloneDevice)conDevice;
				// updateEngineConfig runs first, so the TDC rows are built from the cylinder count
				// already on the device; ArrangeCylinders then rebuilds the cylinder list for that
				// same count.
				updateEngineConfig();
				ArrangeCylinders();
			}
		}

	    /// <summary>
	    /// Only a true argument changes state; a false event is ignored rather than clearing the
	    /// flag.
	    /// </summary>
	    private void A2LFileLoaded(bool a2lFileLoaded)
	    {
	        if (a2lFileLoaded)
	        {
	            _a2lFileLoaded = a2lFileLoaded;           
	        }

	    }

	    #region SelectedSensorsSelection

	    public bool PosSens0Visible
	    {
            get { return _posSens0Visible; }
	        set 
            {
                _posSens0Visible = value;
                OnPropertyChanged("PosSens0Visible");
            }
	    }

        public bool PosSens1Visible
        {
            get { return _posSens1Visible; }
            set
            {
                _posSens1Visible = value;
                OnPropertyChanged("PosSens1Visible");
            }
        }

        public bool PosSens2Visible
        {
            get { return _posSens2Visible; }
            set
            {
                _posSens2Visible = value;
                OnPropertyChanged("PosSens2Visible");
            }
        }

        public bool PosSens3Visible
        {
            get { return _posSens3Visible; }
            set
            {
                _posSens3Visible = value;
                OnPropertyChanged("PosSens3Visible");
            }
        }

        public bool PosSens4Visible
        {
            get { return _posSens4Visible; }
            set
            {
                _posSens4Visible = value;
                OnPropertyChanged("PosSens4Visible");
            }
        }

		public List<String> AvailableSensors
		{
            get { return _availableSensors; }
			set
			{
                _availableSensors = value;
                OnPropertyChanged("AvailableSensors");
			}
		}		

		public int SelectedSensorsIndex
		{
            get { return _selectedSensorsIndex; }
			set
			{
                _selectedSensorsIndex = value;              
                OnPropertyChanged("SelectedSensorsIndex");
			}
		}

        #endregion

		#region EngineConfigItem

        public Symbol<int> PosSensConfig
        {
            get { return _posSensConfig; }
            set
            {
                _posSensConfig = value;
                OnPropertyChanged("PosSensConfig");
            }
        }

        public Symbol<int> CrankRefPosStart
        {
            get { return _crankRefPosStart; }
            set
            {
                _crankRefPosStart = value;
                OnPropertyChanged("CrankRefPosStart");
            }
        }

        public Symbol<int> CrankRefPosEnd
        {
            get { return _crankRefPosEnd; }
            set
            {
                _crankRefPosEnd = value;
                OnPropertyChanged("CrankRefPosEnd");
            }        
        }

        public Symbol<int> CrankEdgeDetect
        {
            get { return _crankEdgeDetect; }
            set
            {
                _crankEdgeDetect = value;
                OnPropertyChanged("CrankEdgeDetect");              
            }
        }

        public Symbol<int> NumberOfGearTeeth
        {
            get { return _numberOfGearTeeth; }
            set
            {
                _numberOfGearTeeth = value;
                OnPropertyChanged("NumberOfGearTeeth");              
            }
        }

        public Symbol<int> CrankNumMissing
        {
            get { return _crankNumMissing; }
            set
            {
                _crankNumMissing = value;
                OnPropertyChanged("CrankNumMissing");               
            }
        }

        public Symbol<int> ResetPosition
        {
            get { return _resetPosition; }
            set
            {
                _resetPosition = value;
                OnPropertyChanged("ResetPosition");               
            }
        }

        public Symbol<int> CamEdgeDetect
        {
            get { return _camEdgeDetect; }
            set
            {
                _camEdgeDetect = value;
                OnPropertyChanged("CamEdgeDetect");               
            }
        }

        public Symbol<int> CamNrExtraPulses
        {
            get { return _camNrExtraPulses; }
            set
            {
                _camNrExtraPulses = value;
                OnPropertyChanged("CamNrExtraPulses");              
            }
        }
     
        public Symbol<int> CamSynchCfgType
        {
            get { return _camSynchCfgType; }
            set
            {
                _camSynchCfgType = value;
                OnPropertyChanged("CamSynchCfgType");               
            }
        }

        public Symbol<int> CrankRstEdgeDetect
        {
            get { return _crankRstEdgeDetect; }
            set
            {
                _crankRstEdgeDetect = value;
                OnPropertyChanged("CrankRstEdgeDetect");              
            }
         }

		private System.Collections.ObjectModel.ObservableCollection<CylinderTdcItem> _items;
		private CollectionViewSource _itemsViewSource;

        public System.Collections.ObjectModel.ObservableCollection<CylinderTdcItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged("Items");
            }
        }

		public CollectionViewSource ItemsViewSource
		{
			get { return _itemsViewSource; }
			set
			{
				_itemsViewSource = value;
				OnPropertyChanged("ItemsViewSource");
			}
		}
        #endregion

		public DranoTixStandAloneDevice SelectedDevice
		{
			get { return _selectedDevice; }
			set
			{
				_selectedDevice = value;
				OnPropertyChanged("SelectedDevice");
			}
		}

        /// <summary>
        /// Builds one row per cylinder number from 1 to noOfCylinders. An enabled TDC row shares
        /// the device's symbol. A disabled one gets a fresh symbol holding int.MinValue, so edits
        /// to it never reach the device. Example: 4 cylinders with cylinder 3 disabled gives rows
        /// 1, 2 and 4 backed by device symbols and row 3 by a new int.MinValue symbol.
        /// CylinderTdcItems needs at least noOfCylinders entries, or the index throws. With no
        /// device or a count of 0 the list stays empty.
        /// </summary>
        private void readCylinderTdcItems( int noOfCylinders, CylinderTdcListItem cylTdc)
        {
            // Clearing rather than replacing keeps the collection that ItemsViewSource is bound
            // to.
            _items.Clear();
            
            for (short i = 1; i <= noOfCylinders; i++)
            {
                if (SelectedDevice != null && cylTdc.CylinderTdcItems[i - 1].CylinderTdc.IsEnabled)
                {
                    _items.Add(new CylinderTdcItem()
                    {
                        Cylinder = i,
						CylinderTdc = cylTdc.CylinderTdcItems[i - 1].CylinderTdc
                    });
                }
				else if (SelectedDevice != null)
				{
					Symbol<int> notAssigned = new Symbol<int>();
					notAssigned.Value = int.MinValue;
					_items.Add(new CylinderTdcItem()
					{
						Cylinder = i,
						CylinderTdc = notAssigned
					});
				}
            }

            OnPropertyChanged("CylinderTdcItem");
        }

		/// <summary>
		/// The as cast yields null for any other device type, which leaves SelectedDevice null and
		/// skips the whole refresh. The bound properties keep the previous device's values while
		/// NumberOfCylinders drops to 0.
		/// </summary>
		private void DeviceNodeSelected(Device selectedDevice)
		{
			// careful: we have a concrete type implementation here for speed reasons
			SelectedDevice = selectedDevice as DranoTixStandAloneDevice;

		    // Nothing is loaded until a true file-loaded event has arrived, even for a matching
		    // device.
		    if (SelectedDevice != null && _a2lFileLoaded)
		    {
		        AvailableSensors = _sensorList;
		        // Restores the last option the user picked, not the value stored in the device's
		        // PosSensConfig; updateEngineConfig takes the device value instead.
		        SelectedSensorsIndex = _lastChosenSensorIndex;
		        PosSens0Visible = true;
		        // The device must hold exactly one EngineConfigItem, because SingleOrDefault
		        // throws when there are several and every line below reads from the result.
		        EngineConfigItem engineConfigItem = SelectedDevice.EngineConfigItems
		                .Where(i => i is EngineConfigItem)
		                .Select(i => i as EngineConfigItem)
		                .SingleOrDefault();

		        PosSensConfig = engineConfigItem.PosSensConfig;
		        CrankRefPosStart = engineConfigItem.CrankRefPosStart;
		        CrankRefPosEnd = engineConfigItem.CrankRefPosEnd;
		        CrankEdgeDetect = engineConfigItem.CrankEdgeDetect;
		        NumberOfGearTeeth = engineConfigItem.NumberOfGearTeeth;
		        CrankNumMissing = engineConfigItem.CrankNumMissing;
		        ResetPosition = engineConfigItem.ResetPosition;
		        CamEdgeDetect = engineConfigItem.CamEdgeDetect;
		        CamNrExtraPulses = engineConfigItem.CamNrExtraPulses;
		        CamSynchCfgType = engineConfigItem.CamSynchCfgType;
		        CrankRstEdgeDetect = engineConfigItem.CrankRstEdgeDetect;
		        CylinderAlignment = SelectedDevice.EngineTypeItem.CylinderAlignment;

		        // Assigning Source makes the CollectionViewSource create a new View, so the filter
		        // has to be attached again after every assignment before the refresh.
		        TypeItemsViewSource.Source = SelectedDevice.EngineTypeItem.ConfigurationItems;
		        TypeItemsViewSource.View.Filter = TypeItemsFilter;
		        TypeItemsViewSource.View.Refresh();

		        // Without a cylinder configuration the cylinder view keeps whatever source it had
		        // before.
		        if (SelectedDevice.CylinderConfiguration != null)
		        {
		            CylindersViewSource.Source = SelectedDevice.CylinderConfiguration.Cylinders;
		            CylindersViewSource.View.Filter = CylindersFilter;
		            CylindersViewSource.View.Refresh();
		        }

		        NumberOfCylindersValidator = SelectedDevice.NumberOfCylindersValidator;

				readCylinderTdcItems(NumberOfCylinders, engineConfigItem.CylinderTdcList);					
		        // The NumberOfCylinders getter reads straight from the device and no setter ran,
		        // so the binding is told to re-read it here.
		        OnPropertyChanged("NumberOfCylinders");
		    }
		}

        /// <summary>
        /// Command handler for the sensor choice; a null parameter is ignored so SelectedSensors
        /// and PosSensConfig stay unchanged.
        /// </summary>
        private void SensorsSelected(string sensors)
        {
            if (sensors != null)
            {
                SelectedSensors = sensors;
            }
        }

		/// <summary>
		/// Same copy as in DeviceNodeSelected, but it also sets SelectedSensorsIndex from the
		/// device, for example a PosSensConfig value of 3 selects "CRANK_NX_CAM (3)". It leaves the
		/// view sources, visibility flags and validator untouched and does not check the
		/// file-loaded flag. Requires SelectedDevice to be set and to hold exactly one
		/// EngineConfigItem.
		/// </summary>
		private void updateEngineConfig()
		{
			EngineConfigItem engineConfigItem = SelectedDevice.EngineConfigItems
					.Where(i => i is EngineConfigItem)
					.Select(i => i as EngineConfigItem)
					.SingleOrDefault();

			PosSensConfig = engineConfigItem.PosSensConfig;
			SelectedSensorsIndex = engineConfigItem.PosSensConfig.Value;           
			CrankRefPosStart = engineConfigItem.CrankRefPosStart;
			CrankRefPosEnd = engineConfigItem.CrankRefPosEnd;
			CrankEdgeDetect = engineConfigItem.CrankEdgeDetect;
			NumberOfGearTeeth = engineConfigItem.NumberOfGearTeeth;
			CrankNumMissing = engineConfigItem.CrankNumMissing;
			ResetPosition = engineConfigItem.ResetPosition;
			CamEdgeDetect = engineConfigItem.CamEdgeDetect;
			CamNrExtraPulses = engineConfigItem.CamNrExtraPulses;
			CamSynchCfgType = engineConfigItem.CamSynchCfgType;
			CrankRstEdgeDetect = engineConfigItem.CrankRstEdgeDetect;
			CylinderAlignment = SelectedDevice.EngineTypeItem.CylinderAlignment;

			readCylinderTdcItems(NumberOfCylinders, engineConfigItem.CylinderTdcList);
			
			OnPropertyChanged("NumberOfCylinders");
		}	

        private void setPosSensorVariableVisibility(bool posSens0, bool posSens1, bool posSens2,
                                                      bool posSens3, bool posSens4)
        {
            PosSens0Visible = posSens0;
            PosSens1Visible = posSens1;
            PosSens2Visible = posSens2;
            PosSens3Visible = posSens3;
            PosSens4Visible = posSens4;        
        }

		/// <summary>
		/// Each matching string writes its number 0 to 4 into PosSensConfig, shows only its own
		/// flag and remembers its index. Example: "CRANK_N_CAM (2)" sets the value to 2, shows only
		/// PosSens2Visible and stores 2. A string that matches none is stored and announced but
		/// changes nothing else. PosSensConfig must be set before a match arrives.
		/// </summary>
		public string SelectedSensors
		{
			get { return _selectedSensors; }
			set
			{
				_selectedSensors = value;
                if (_selectedSensors == posSens0) 
				{
                    PosSensConfig.Value = 0;
					setPosSensorVariableVisibility(posSens0: true, posSens1: false, posSens2: false, posSens3: false, posSens4: false);
                    _lastChosenSensorIndex = 0;
				}
				if (_selectedSensors == posSens1) 
				{
                    PosSensConfig.Value = 1;
                    setPosSensorVariableVisibility(posSens0: false, posSens1: true, posSens2: false, posSens3: false, posSens4: false);
                    _lastChosenSensorIndex = 1;
				}
                if (_selectedSensors == posSens2)
                {
                    PosSensConfig.Value = 2;
                    setPosSensorVariableVisibility(posSens0: false, posSens1: false, posSens2: true, posSens3: false, posSens4: false);
                    _lastChosenSensorIndex = 2;
                }
                if (_selectedSensors == posSens3)
                {
                    PosSensConfig.Value = 3;
                    setPosSensorVariableVisibility(posSens0: false, posSens1: false, posSens2: false, posSens3: true, posSens4: false);
                    _lastChosenSensorIndex = 3;
                }
                if (_selectedSensors == posSens4)
                {
                    PosSensConfig.Value = 4;
                    setPosSensorVariableVisibility(posSens0: false, posSens1: false, posSens2: false, posSens3: false, posSens4: true);
                    _lastChosenSensorIndex = 4;
                }

                OnPropertyChanged("SelectedSensors");
			}
		}

		public SelectionItem CylinderAlignment
		{
			get { return _cylinderAlignment; }
			set
			{
				_cylinderAlignment = value;
				OnPropertyChanged("CylinderAlignment");
			}
		}

		public IntValidator NumberOfCylindersValidator
		{
			get { return _numberOfCylindersValidator; }
			set
			{
				_numberOfCylindersValidator = value;
				OnPropertyChanged("NumberOfCylindersValidator");
			}
		}

		/// <summary>
		/// Swaps Output objects between the selected cylinder and the one whose channel number is
		/// one higher. Example: selected on channel 2 and another cylinder on channel 3; after the
		/// swap the selected cylinder holds the channel-3 output and the other the channel-2 one.
		/// The reference comparison keeps the selected cylinder out of the search, and two matches
		/// make SingleOrDefault throw. If no cylinder matches, nothing moves but UpdateItems still
		/// runs.
		/// </summary>
		private void OutputOrderUp()
		{
			int newChannelNumber = SelectedCylinder.Output.ChannelNumber + 1;

			Cylinder cylinder = _selectedDevice.CylinderConfiguration != null
									? _selectedDevice.CylinderConfiguration.Cylinders
										.Where(c => c.Output != SelectedCylinder.Output &&
													c.Output.ChannelNumber == newChannelNumber)
										.SingleOrDefault()
									: null;

			var oldPort = cylinder != null ? cylinder.Output as OutputChannelItem : null;
			
			if (cylinder != null)
			{
				cylinder.Output = SelectedCylinder.Output;
				SelectedCylinder.Output = oldPort;
			}

			SelectedDevice.CylinderConfiguration.UpdateItems();

			// Both directions are re-queried because the selected cylinder's channel number
			// changed, which can change either bound.
			OutputOrderUpCommand.RaiseCanExecuteChanged();
			OutputOrderDownCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Channel numbers are treated as running from 1 to the cylinder count. With 4 cylinders,
		/// channel 4 cannot move up, and channel 1 cannot move down by CanOutputOrderDown.
		/// </summary>
		private bool CanOutputOrderUp()
		{
			bool result = false;

			if (SelectedCylinder != null && _selectedDevice.CylinderConfiguration != null)
			{
				result = SelectedCylinder.Output.ChannelNumber < _selectedDevice.CylinderConfiguration.Cylinders.Count();
			}

			return result;
		}

		private bool CanOutputOrderDown()
		{
			bool result = false;

			if (SelectedCylinder != null && _selectedDevice.CylinderConfiguration != null)
			{
				result = SelectedCylinder.Output.ChannelNumber > 1;
			}

			return result;
		}

		/// <summary>
		/// Mirror of OutputOrderUp: swaps Output objects with the cylinder whose channel number is
		/// one lower, and UpdateItems runs whether or not a partner was found.
		/// </summary>
		private void OutputOrderDown()
		{
			int newChannelNumber = SelectedCylinder.Output.ChannelNumber - 1;

			Cylinder cylinder = _selectedDevice.CylinderConfiguration != null
									? _selectedDevice.CylinderConfiguration.Cylinders
										.Where(c => c.Output != SelectedCylinder.Output &&
													c.Output.ChannelNumber == newChannelNumber)
										.SingleOrDefault()
									: null;
		    var oldPort = cylinder != null ? cylinder.Output as OutputChannelItem : null;
		    if (cylinder != null)
		    {
		        cylinder.Output = SelectedCylinder.Output;
		        SelectedCylinder.Output = oldPort ;
		    }
		    SelectedDevice.CylinderConfiguration.UpdateItems();

			OutputOrderUpCommand.RaiseCanExecuteChanged();
			OutputOrderDownCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Unlike the output commands, this swaps FiringOrder values and leaves the Output objects
		/// in place. Example: selected order 2 and another output at 3; the other becomes 2 and the
		/// selected one 3. When no output holds the new order, the selected one still takes it.
		/// </summary>
		private void FiringOrderUp()
		{
			int newFiringOrder = SelectedCylinder.Output.FiringOrder + 1;

			SparkOutputChannelItem otherOutput = _selectedDevice.CylinderConfiguration != null
									? _selectedDevice.CylinderConfiguration.Cylinders
										.Where(c => c.Output != SelectedCylinder.Output &&
													c.Output.FiringOrder == newFiringOrder)
										.Select(c => c.Output)
										.SingleOrDefault()
									: null;

			if (otherOutput != null)
			{
				otherOutput.FiringOrder = SelectedCylinder.Output.FiringOrder;
			}

			SelectedCylinder.Output.FiringOrder = newFiringOrder;

			SelectedDevice.CylinderConfiguration.UpdateItems();
			
			FiringOrderUpCommand.RaiseCanExecuteChanged();
			FiringOrderDownCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Mirror of FiringOrderUp one step lower: the output holding the lower order receives the
		/// selected output's order, and the selected one takes the lower value.
		/// </summary>
		private void FiringOrderDown()
		{
			int newFiringOrder = SelectedCylinder.Output.FiringOrder - 1;

			SparkOutputChannelItem otherOutput = _selectedDevice.CylinderConfiguration != null
									? _selectedDevice.CylinderConfiguration.Cylinders
										.Where(c => c.Output != SelectedCylinder.Output &&
													 c.Output.FiringOrder == newFiringOrder)
										.Select(c => c.Output)
										.SingleOrDefault()
									: null;

			if (otherOutput != null)
			{
				otherOutput.FiringOrder = SelectedCylinder.Output.FiringOrder;
			}

			SelectedCylinder.Output.FiringOrder = newFiringOrder;

			SelectedDevice.CylinderConfiguration.UpdateItems();

			FiringOrderUpCommand.RaiseCanExecuteChanged();
			FiringOrderDownCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Same 1-to-count range as the channel guards, so with 6 cylinders firing order 6 cannot
		/// go up.
		/// </summary>
		private bool CanFiringOrderUp()
		{
			bool result = false;
			
			if (SelectedCylinder != null && _selectedDevice.CylinderConfiguration != null)
			{
				result = SelectedCylinder.Output.FiringOrder < _selectedDevice.CylinderConfiguration.Cylinders.Count();
			}

			return result;
		}

		private bool CanFiringOrderDown()
		{
			bool result = false;
		
			if (SelectedCylinder != null && _selectedDevice.CylinderConfiguration != null)
			{
				result = SelectedCylinder.Output.FiringOrder > 1;
			}

			return result;	
		}


		private Cylinder _selectedCylinder;

		/// <summary>
		/// Every command's bound depends on the selected cylinder, so all four are re-queried when
		/// it changes.
		/// </summary>
		public Cylinder SelectedCylinder
		{
			get { return _selectedCylinder; }
			set
			{
				_selectedCylinder = value;
				OnPropertyChanged("SelectedCylinder");
				OutputOrderUpCommand.RaiseCanExecuteChanged();
				OutputOrderDownCommand.RaiseCanExecuteChanged();
				FiringOrderUpCommand.RaiseCanExecuteChanged();
				FiringOrderDownCommand.RaiseCanExecuteChanged();
			}
		}

        public CollectionViewSource CylindersViewSource
		{
			get { return _cylindersViewSource; }
			set
			{
				_cylindersViewSource = value;
				OnPropertyChanged("CylindersViewSource");
			}
        }

		public CollectionViewSource TypeItemsViewSource
		{
			get { return _typeItemsViewSource; }
			set
			{
				_typeItemsViewSource = value;
				OnPropertyChanged("TypeItemsViewSource");
			}
		}

		/// <summary>
		/// Reads and writes the device's engine type symbol directly, with 0 reported when no
		/// device is selected. The setter needs a device.
		/// </summary>
		public int NumberOfCylinders
		{
			get
			{
				if (SelectedDevice == null)
				{
					return 0;
				}

				return SelectedDevice.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value;
			}
			set
			{
				// The value is stored before it is validated, so an invalid count stays in the
				// symbol; the failure path only notifies, which lets the binding fetch the error
				// text through the indexer.
				SelectedDevice.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value = value;

				// Without a validator the value is stored but the cylinders are not rebuilt and no
				// change is announced.
				if (NumberOfCylindersValidator != null)
				{
					// The validator returns null for a valid value and error text otherwise, the
					// same convention the indexer relies on.
					if (NumberOfCylindersValidator.Validate(value.ToString()) != null)
					{
						OnPropertyChanged("NumberOfCylinders");

						return;
					}

					ArrangeCylinders();
					OnPropertyChanged("NumberOfCylinders");
				}
			}
		}

		/// <summary>
		/// Discards every existing cylinder and recreates them named "1" to n, so channel and
		/// firing-order changes made with the commands are lost. Example: a count of 3 yields
		/// cylinders "1", "2" and "3", which the configuration then gives default outputs. Does
		/// nothing when the device has no cylinder configuration.
		/// </summary>
		private void ArrangeCylinders()
		{
			if (SelectedDevice.CylinderConfiguration != null)
			{
				SelectedDevice.CylinderConfiguration.Cylinders.Clear();

				for (Int16 channel = 1; channel <= SelectedDevice.EngineTypeItem.NumberOfCylinders.TargetSymbol.Value; channel++)
				{
					SelectedDevice.CylinderConfiguration.Cylinders.Add(new Cylinder
					{
						Name = channel.ToString(),
					});
				}

				SelectedDevice.CylinderConfiguration.AssignDefaultOutputChannels();
				SelectedDevice.CylinderConfiguration.UpdateCylinders();
			}
		}

		/// <summary>
		/// CylindersFilter keeps only Cylinder items and TypeItemsFilter keeps everything else, so
		/// the two views show disjoint parts of their sources.
		/// </summary>
		private bool CylindersFilter(object item)
		{
			var cylinder = item as Cylinder;

			if (cylinder != null)
			{
				return true;
			}

			return false;
		}

		private bool TypeItemsFilter(object item)
		{
			var cylinder = item as Cylinder;

			if (cylinder != null)
			{
				return false;
			}

			return true;
		}
		
		#region IDataErrorInfo Members

		/// <summary>
		/// No object-level error is reported; errors come only per property through the indexer.
		/// </summary>
		public string Error
		{
			get { return null; }
		}

		/// <summary>
		/// Only NumberOfCylinders is validated, using the same validator as its setter, and null
		/// means no error for every other column or when no validator is set.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				string result = null;

				if (columnName == "NumberOfCylinders" && NumberOfCylindersValidator != null)
				{
					result = this.NumberOfCylindersValidator.Validate(NumberOfCylinders.ToString());
				}

				return result;
			}
		}

		#endregion
	}
}
