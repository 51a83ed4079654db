/*
 * Drives a start page on which the user picks the kind of target device to work with. At
 * construction it builds a table from activation codes to named access levels. It then reads a
 * code from a configuration file and turns on the visibility flags of the device choices that
 * level allows. Each choice command closes all communication channels, records the new device type
 * and announces it through two aggregated events, so other parts of the program can follow the
 * selection. Test started and test done events keep a running flag, which blocks switching between
 * EvtaVex and PelreVan3Plus while a test is under way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.TestEngine;
using LorvoRix.Desktop.Interfaces;
using LorvoRix.Modules.WPFMessageBox.Enums;
using LorvoRix.Modules.WPFMessageBox.Views;

namespace LorvoRix.Desktop.ViewModels
{
    public class StartPageViewModel : ViewModelBase, IStartPageViewModel
    {
        #region Fields

        private readonly IUnityContainer _container;
        private IEventAggregator _eventAggregator;
        private ICommunicationService _communicationService;
        private IConfigurationService _configurationService;
        private IRegionManager _regionManager;
        /// <summary>
        /// Current device type. It starts as NA, so the first choice of any type passes the
        /// handlers' "already active" check and takes effect.
        /// </summary>
        private ActiveDeviceType _activeDeviceType;
        /// <summary>
        /// Maps activation code strings to the access level names that SetVisibility switches on.
        /// CreateDictionary fills it once, at construction.
        /// </summary>
        private Dictionary<string, string>  _actCodeDictionary;
        private bool _pelreVanSelected;

        /// <summary>
        /// The visibility flags below start false, and the shown code only ever sets them to true.
        /// A choice therefore stays hidden unless the activation code's level names it.
        /// </summary>
        private bool _dranoTixSlaveVisibility;
        private bool _dranoTixStandAloneVisibility;
        private bool _sdmVisibility;
        private bool _belteTraVisibility;
        private bool _PelreVan3PlusVisibility;
        private bool _evtaVexVisibility;
        private bool _gallaVanVisibility;
        private bool _jalraNiaVisibility;

        /// <summary>
        /// A single flag for the whole page, not one per device. It records that some test has
        /// started and has not yet reported done.
        /// </summary>
        private bool _testRunning;

        /// <summary>
        /// Selection flags the view binds to. The handlers set them to push the view's selection
        /// back after a refused switch.
        /// </summary>
        private bool _PelreVanPlusSelected;
        private bool _EvtaVexSelected;
        private bool _JalraNiaSelected;

        #endregion

        #region Commands

        /// <summary>
        /// Command for starting target selection.
        /// </summary>
        public DelegateCommand ChooseDranoTixCommand { get; private set; }
        public DelegateCommand ChooseSDMCommand { get; private set; }
        /// <summary>
        /// ChooseGallaVanCommand runs ChooseGallaVan, which selects the ZaltaRen device type.
        /// </summary>
        public DelegateCommand ChooseGallaVanCommand { get; private set; }
        public DelegateCommand ChooseAComCommand { get; private set; }
        public DelegateCommand ChooseDranoTixStandAloneCommand { get; private set; }
        public DelegateCommand ChooseThrottleVCommand { get; private set; }
        public DelegateCommand ChooseEvtaVexCommand { get; private set; }
        public DelegateCommand ChooseJalraNiaCommand { get; private set; }

        #endregion

        #region C'tor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">IUnityContainer instance.</param>
        /// <param name="eventAggregator">IEventAggregator instance.</param>
        /// <param name="communicationService">ICommunicationService instance.</param>
        public StartPageViewModel(
            IUnityContainer container,
            IEventAggregator eventAggregator,
            ICommunicationService communicationService,
            IRegionManager regionManager,
            IConfigurationService configurationService)
        {
            _container = container;
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;
            _configurationService = configurationService;
            _regionManager = regionManager;
            _activeDeviceType = ActiveDeviceType.NA;
            // Both subscriptions feed _testRunning, which the EvtaVex and PelreVan3Plus handlers
            // read before allowing a switch.
            _eventAggregator.GetEvent<TestStartedEvent>().Subscribe(TestStarted);
            _eventAggregator.GetEvent<TestDoneEvent>().Subscribe(TestDone);
            _testRunning = false;

            ChooseDranoTixCommand = new DelegateCommand(ChooseDranoTix);
            ChooseSDMCommand = new DelegateCommand(ChooseSDM);
            ChooseGallaVanCommand = new DelegateCommand(ChooseGallaVan);
            // ChooseAComCommand is bound to ChooseAComNa, and ChooseThrottleVCommand to
            // ChoosePelreVan3Plus. The command names and handler names differ.
            ChooseAComCommand = new DelegateCommand(ChooseAComNa);
            ChooseDranoTixStandAloneCommand = new DelegateCommand(ChooseDranoTixStandAlone);
            ChooseThrottleVCommand = new DelegateCommand(ChoosePelreVan3Plus);
            ChooseEvtaVexCommand = new DelegateCommand(ChooseEvtaVex);
            ChooseJalraNiaCommand = new DelegateCommand(ChooseJalraNia);

            // Assigned through the property, so the view receives a change notification for the
            // initial false value.
            PelreVanSelected = false;

            // Order matters here. SetVisibility looks codes up in ActCodeDictionary, which stays
            // null until CreateDictionary has run, so reversing these two calls would throw a
            // NullReferenceException.
            CreateDictionary();
            SetVisibility();
        }

        /// <summary>
        /// The region id is ignored, so a test started in any region marks a test as running.
        /// </summary>
        private void TestStarted(string regionId)
        {
            _testRunning = true;
        }
        /// <summary>
        /// The result is not inspected. Any finished test clears the running flag, whatever its
        /// outcome.
        /// </summary>
        private void TestDone(TestResult testRes)
        {
            _testRunning = false;
        }
        #endregion

        #region View properties

        /// <summary>
        /// Each of these setters raises PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool DranoTixSlaveVisibility
        {
            get
            {
                return _dranoTixSlaveVisibility;
            }
            set
            {
                _dranoTixSlaveVisibility = value;
                OnPropertyChanged("DranoTixSlaveVisibility");
            }
        }

        public bool DranoTixStandAloneVisibility
        {
            get
            {
                return _dranoTixStandAloneVisibility;
            }
            set
            {
                _dranoTixStandAloneVisibility = value;
                OnPropertyChanged("DranoTixStandAloneVisibility");
            }
        }

        public bool SdmVisibility
        {
            get
            {
                return _sdmVisibility;
            }
            set
            {
                _sdmVisibility = value;
                OnPropertyChanged("SdmVisibility");
            }
        }

        public bool BelteTraVisibility
        {
            get
            {
                return _belteTraVisibility;
            }
            set
            {
                _belteTraVisibility = value;
                OnPropertyChanged("BelteTraVisibility");
            }
        }

        public bool PelreVan3PlusVisibility
        {
            get
            {
                return _PelreVan3PlusVisibility;
            }
            set
            {
                _PelreVan3PlusVisibility = value;
                OnPropertyChanged("PelreVan3PlusVisibility");
            }
        }

        public bool EvtaVexVisibility
        {
            get
            {
                return _evtaVexVisibility;
            }
            set
            {
                _evtaVexVisibility = value;
                OnPropertyChanged("EvtaVexVisibility");
            }
        }

        public bool GallaVanVisibility
        {
            get
            {
                return _gallaVanVisibility;
            }
            set
            {
                _gallaVanVisibility = value;
                OnPropertyChanged("GallaVanVisibility");
            }
        }

        public bool JalraNiaVisibility
        {
            get
            {
                return _jalraNiaVisibility;
            }
            set
            {
                _jalraNiaVisibility = value;
                OnPropertyChanged("JalraNiaVisibility");
            }
        }

        /// <summary>
        /// True only while the PelreVan type chosen through ChooseAComNa is active. Every other
        /// successful choice sets it back to false.
        /// </summary>
        public bool PelreVanSelected
        {
            get
            {
                return _pelreVanSelected;
            }
            set
            {
                _pelreVanSelected = value;
                OnPropertyChanged("PelreVanSelected");
            }
        }

        public bool PelreVanPlusSelected
        {
            get
            {
                return _PelreVanPlusSelected;
            }
            set
            {
                _PelreVanPlusSelected = value;
                OnPropertyChanged("PelreVanPlusSelected");
            }
        }

        public bool EvtaVexSelected
        {
            get
            {
                return _EvtaVexSelected;
            }
            set
            {
                _EvtaVexSelected = value;
                OnPropertyChanged("EvtaVexSelected");
            }
        }

        public bool JalraNiaSelected
        {
            get
            {
                return _JalraNiaSelected;
            }
            set
            {
                _JalraNiaSelected = value;
                OnPropertyChanged("JalraNiaSelected");
            }
        }

        /// <summary>
        /// The setter raises no change notification and does not rerun SetVisibility. Replacing the
        /// table after construction therefore leaves the visible choices as they are.
        /// </summary>
        public Dictionary<string, string> ActCodeDictionary
        {
            get
            {
                return _actCodeDictionary;
            }
            set
            {
                _actCodeDictionary = value;
            }
        }

        #endregion

        /// <summary>
        /// Add throws ArgumentException on a repeated key, so each code in this table must stay
        /// unique. Keys are matched with the default ordinal string comparison, which is case and
        /// whitespace sensitive.
        /// </summary>
        private void CreateDictionary()
        {
            _actCodeDictionary = new Dictionary<string, string>();
            ActCodeDictionary.Add("9999999999", "Developer");
            ActCodeDictionary.Add("1234567890", "Sdm");
            ActCodeDictionary.Add("1256484164", "DranoTix");
            ActCodeDictionary.Add("1124450456", "PelreVan8R");
            ActCodeDictionary.Add("4484545141", "PelreVan3Plus");
            ActCodeDictionary.Add("0998263826", "EvtaVex");
            ActCodeDictionary.Add("9059113919", "EquiActuC3P");
            ActCodeDictionary.Add("3054167934", "JalraNia");
            ActCodeDictionary.Add("3054113919", "JalraNia_EquiActuC3P");
        }

        /// <summary>
        /// Reads the activation code, maps it to an access level and turns on the matching
        /// visibility flags. For example, a file holding exactly 1234567890 maps to Sdm, which
        /// shows the Sdm and GallaVan choices.
        /// </summary>
        private void SetVisibility()
        {
            string linkTable;
            string activationCode = "";

            try
            {
                // The path is relative, so it is resolved against the process's current directory.
                // ReadAllText returns the whole file, including any trailing newline, and the
                // lookup below needs an exact match. A code followed by a line break therefore
                // matches no entry.
                activationCode = File.ReadAllText(@"Configuration\ActivationCode");
            }
            catch (Exception)
            {
                // Any read failure, such as a missing file or folder or denied access, leaves
                // activationCode empty and reports it on the status bar. Construction then
                // continues normally.
                _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(new StatusbarMessage("Activation Code Missing", "", Common.Enumerations.UrgencyLevel.High)); 
            }

            // TryGetValue sets linkTable to null when the code is not in the table, and that
            // includes the empty code left by a failed read.
            ActCodeDictionary.TryGetValue(activationCode, out linkTable);

            // A null or unknown level falls through to default, so no choice is made visible. Only
            // a failed read produces a status bar message; an unrecognised code fails silently.
            switch (linkTable)
            {
                // Developer is the only level that turns on all eight flags.
                case "Developer":
                    DranoTixSlaveVisibility = true;
                    DranoTixStandAloneVisibility = true;
                    SdmVisibility = true;
                    PelreVan3PlusVisibility = true;
                    EvtaVexVisibility = true;
                    BelteTraVisibility = true;
                    GallaVanVisibility = true;
                    JalraNiaVisibility = true;
                    break;
                case "Sdm":
                    SdmVisibility = true;
                    GallaVanVisibility = true;
                    break;
                case "DranoTix":
                    DranoTixSlaveVisibility = true;
                    DranoTixStandAloneVisibility = true;
                    break;
                case "PelreVan8R":
                    BelteTraVisibility = true;
                    break;
                case "PelreVan3Plus":
                    PelreVan3PlusVisibility = true;
                    break;
                case "EvtaVex":
                    EvtaVexVisibility = true;
                    break;
                // The combined levels grant the union of their parts. For example,
                // JalraNia_EquiActuC3P shows the EvtaVex, PelreVan3Plus and JalraNia choices.
                case "EquiActuC3P":
                    EvtaVexVisibility = true;
                    PelreVan3PlusVisibility = true;
                    break;
                case "JalraNia":
                    JalraNiaVisibility = true;
                    break;
                case "JalraNia_EquiActuC3P":
                    EvtaVexVisibility = true;
                    PelreVan3PlusVisibility = true;
                    JalraNiaVisibility = true;
                    break;
                default:
                    break;
            }
           
        }

        #region DelegateCommand methods

        /// <summary>
        /// DelegateCommand handler.
        /// </summary>
        public void ChooseDranoTix()
        {
            // Choosing the type that is already active does nothing: channels stay open and no
            // events are published.
            if (_activeDeviceType != ActiveDeviceType.DranoTix)
            {
                // Channels are closed before the new type is recorded and announced. No channel
                // opened for the previous device is still open when subscribers react to the new
                // selection.
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.DranoTix;
                PelreVanSelected = false;

                // DeviceTypeSelectedEvent carries the new type to its subscribers, followed by the
                // plot event for the same choice.
                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.DranoTix);
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(false);
            }
        }

        /// <summary>
        /// DelegateCommand handler.
        /// </summary>
        public void ChooseSDM()
        {
            // Same sequence as ChooseDranoTix, for the Sdm type. It does nothing when Sdm is
            // already active; otherwise it closes channels, records Sdm, clears PelreVanSelected
            // and publishes both events.
            if (_activeDeviceType != ActiveDeviceType.Sdm)
            {
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.Sdm;
                PelreVanSelected = false;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.Sdm);
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(false);
            }
        }

        public void ChooseGallaVan()
        {
            // The GallaVan choice records and publishes the ZaltaRen device type, so subscribers
            // see ZaltaRen, not a GallaVan value.
            if (_activeDeviceType != ActiveDeviceType.ZaltaRen)
            {
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.ZaltaRen;
                PelreVanSelected = false;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.ZaltaRen);
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(false);
            }
        }

        /// <summary>
        /// DelegateCommand handler.
        /// </summary>
        public void ChooseAComNa()
        {
            // Publishes ActiveDeviceType.PelreVan, the type behind ChooseAComCommand.
            if (_activeDeviceType != ActiveDeviceType.PelreVan)
            {
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.PelreVan;
                // ChooseAComNa is the only handler that sets PelreVanSelected to true; every other
                // choice clears it.
                PelreVanSelected = true;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.PelreVan);
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(false);
            }
        }

        /// <summary>
        /// DelegateCommand handler.
        /// </summary>
        public void ChooseDranoTixStandAlone()
        {
            // The stand-alone type is distinct from DranoTix. Moving between the two DranoTix
            // choices closes channels and republishes like any other switch.
            if (_activeDeviceType != ActiveDeviceType.DranoTixStandAlone)
            {
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.DranoTixStandAlone;
                PelreVanSelected = false;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.DranoTixStandAlone);
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(false);
            }
        }

        /// <summary>
        /// DelegateCommand handler.
        /// </summary>
        public void ChoosePelreVan3Plus()
        {
            if (_activeDeviceType != ActiveDeviceType.PelreVan3Plus)
            {
                // A switch away from EvtaVex is refused while a test runs. The check only covers
                // the EvtaVex to PelreVan3Plus direction; other targets switch even during a test.
                if (_activeDeviceType == ActiveDeviceType.EvtaVex && _testRunning)
                {
                    // On refusal nothing else changes: channels stay open and no event is
                    // published. The message box offers only an OK button.
                    WPFMessageBoxView.Show("There is a test running on EvtaVex device, please stop the test before changing device.", "Test running detected!", WPFMessageBoxButtons.OK, null);
                    // Setting EvtaVexSelected puts the view's selection back on EvtaVex, because
                    // the user's click has already moved it. _activeDeviceType is left unchanged.
                    EvtaVexSelected = true;
                    return;
                }
                // Reached when no test is running, or when the previous type was not EvtaVex.
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.PelreVan3Plus;
                PelreVanSelected = false;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.PelreVan3Plus);
                // PelreVan3Plus and EvtaVex are the only types that publish true here. Every other
                // choice publishes false.
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(true);
            }
        }

        public void ChooseEvtaVex()
        {
            if (_activeDeviceType != ActiveDeviceType.EvtaVex)
            {
                // This mirrors the guard in ChoosePelreVan3Plus: leaving PelreVan3Plus for EvtaVex
                // is refused while a test runs.
                if (_activeDeviceType == ActiveDeviceType.PelreVan3Plus && _testRunning)
                {
                    // The refused switch leaves _activeDeviceType at PelreVan3Plus, keeps the
                    // channels open and publishes nothing.
                    WPFMessageBoxView.Show("There is a test running on PelreVan+ device, please stop the test before changing device.", "Test running detected!", WPFMessageBoxButtons.OK, null);
                    // Setting PelreVanPlusSelected puts the view's selection back on PelreVan+,
                    // because the user's click has already moved it.
                    PelreVanPlusSelected = true;
                    return;
                }

                // Reached when no test is running, or when the previous type was not
                // PelreVan3Plus. It then follows the same close, record and publish sequence as
                // the other handlers.
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.EvtaVex;
                PelreVanSelected = false;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.EvtaVex);
                // Publishes true, matching ChoosePelreVan3Plus.
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(true);
            }
        }

        public void ChooseJalraNia()
        {
            // Same sequence as ChooseDranoTix, for the JalraNia type. It publishes false for the
            // plot event.
            if (_activeDeviceType != ActiveDeviceType.JalraNia)
            {
                _communicationService.CloseAllChannels();
                _activeDeviceType = ActiveDeviceType.JalraNia;
                PelreVanSelected = false;

                _eventAggregator.GetEvent<DeviceTypeSelectedEvent>().Publish(ActiveDeviceType.JalraNia);
                _eventAggregator.GetEvent<IsViewSpecificPlotDeviceEvent>().Publish(false);
            }
        }

        #endregion
    }

}
