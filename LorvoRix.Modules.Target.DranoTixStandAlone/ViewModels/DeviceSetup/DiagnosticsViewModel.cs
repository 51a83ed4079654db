/*
 * Exposes six float diagnostic symbols of a stand-alone device's DiagnosticItem as bindable
 * properties. The constructor subscribes to four aggregator events: node selection, items
 * uploaded, A2L file loaded and offline. A selected node is read only once an A2L file has been
 * loaded. An upload stores the device, copies its symbols and enables the public dynamicUpdate,
 * which the offline event or a failed connection check disables again. dynamicUpdate reads the
 * item through a communication channel and then copies the symbols again, and the two send methods
 * republish communication exceptions on the aggregator.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Unity;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Exceptions;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using System.Windows;


namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup
{
    /// <summary>
    /// A view model for diagnostic information.
    /// </summary>
    public class DiagnosticsViewModel : ViewModelBase, IDiagnosticsViewModel
    {
        private ICommunicationService _communicationService;
        private DranoTixStandAloneDevice _selectedDevice;

        /// <summary>
        /// Used both to subscribe in the constructor and to publish the communication exception
        /// events.
        /// </summary>
        public IEventAggregator _eventAggregator;

        #region private properties

        private Symbol<float> _internal1V2;
        private Symbol<float> _internal3V3;
        private Symbol<float> _supply28VF;
        private Symbol<float> _supply5V;
        private Symbol<float> _supply5VA;
        private Symbol<float> _temperature;
        /// <summary>
        /// Gates dynamicUpdate. It is set true only after items of a stand-alone device are
        /// uploaded, and cleared by the offline event or a failed connection check.
        /// </summary>
        private bool _isUpload = false;
        /// <summary>
        /// Once true it stays true, because A2LFileLoaded ignores false notifications.
        /// </summary>
        private bool _a2lFileLoaded = false;

        #endregion

        #region public properties

        /// <summary>
        /// 1V2 internal, unit=V.
        /// </summary>
        public Symbol<float> Internal1V2
        {
            get { return _internal1V2; }
            set
            {
                _internal1V2 = value;
                OnPropertyChanged("Internal1V2");
            }
        }

        /// <summary>
        /// 3V3 internal, unit= V.
        /// </summary>
        public Symbol<float> Internal3V3
        {
            get { return _internal3V3; }
            set
            {
                _internal3V3 = value;
                OnPropertyChanged("Internal3V3");
            }
        }

        /// <summary>
        /// 28VF internal, unit= V.
        /// </summary>
        public Symbol<float> Supply28VF
        {
            get { return _supply28VF; }
            set
            {
                _supply28VF = value;
                OnPropertyChanged("Supply28VF");
            }
        }

        /// <summary>
        /// 5V internal, unit= V.
        /// </summary>
        public Symbol<float> Supply5V
        {
            get { return _supply5V; }
            set
            {
                _supply5V = value;
                OnPropertyChanged("Supply5V");
            }
        }

        /// <summary>
        /// 5VA internal, unit= V.
        /// </summary>
        public Symbol<float> Supply5VA
        {
            get { return _supply5VA; }
            set
            {
                _supply5VA = value;
                OnPropertyChanged("Supply5VA");
            }
        }

        /// <summary>
        /// Temperature
        /// </summary>
        public Symbol<float> Temperature
        {
            get { return _temperature; }
            set
            {
                _temperature = value;
                OnPropertyChanged("Temperature");
            }
        }

        /// <summary>
        /// The selected device.
        /// </summary>
        public DranoTixStandAloneDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                _selectedDevice = value;
                OnPropertyChanged("SelectedDevice");
            }
        }

        #endregion

        public DiagnosticsViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.GetEvent<DeviceNodeSelectedEvent>().Subscribe(DeviceNodeSelected);
            _eventAggregator.GetEvent<DeviceSetupItemsUploadedEvent>().Subscribe(DeviceItemsUploaded);
            _eventAggregator.GetEvent<A2LFileLoadedEvent>().Subscribe(A2LFileLoaded);
            _eventAggregator.GetEvent<OfflineEvent>().Subscribe(Offline);
            _communicationService = communicationService;
        }

        /// <summary>
        /// The argument is ignored, so any offline publication, true or false, stops dynamic
        /// updates until the next upload.
        /// </summary>
        private void Offline(bool obj)
        {
            _isUpload = false;
        }

        /// <summary>
        /// Called when the items from the selected device are uploaded.
        /// Sets the diagnostic items.
        /// </summary>
        /// <param name="conDevice">The device.</param>
        private void DeviceItemsUploaded(Device conDevice)
        {
            // Uploads of any other Device type are ignored, leaving the selected device and the
            // update flag unchanged.
            if (conDevice is DranoTixStandAloneDevice)
            {
                SelectedDevice = (DranoTixStandAloneDevice)conDevice;
                readDiagItems();
                // The flag is set after the read, so if readDiagItems throws, updates stay in
                // their previous state.
                _isUpload = true;
            }
        }

        /// <summary>
        /// Called when a new device node in the device tree is selected.
        /// If device is valid, then call representative method.
        /// </summary>
        /// <param name="selectedDevice">The selected device.</param>
        private void DeviceNodeSelected(Device selectedDevice)
        {
            // The as cast yields null for a non stand-alone node, so selecting one clears
            // SelectedDevice. The bound symbols keep their last values, and dynamicUpdate then
            // does nothing.
            SelectedDevice = selectedDevice as DranoTixStandAloneDevice;

            // Without a loaded A2L file, selection only stores the device, and the symbols are
            // filled by a later upload.
            if (SelectedDevice != null && _a2lFileLoaded)
            {
                readDiagItems();
            }
        }

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }

        /// <summary>
        /// Reads diagnostic items.
        /// </summary>
        private void readDiagItems()
        {
            // SingleOrDefault returns null when there is no DiagnosticItem and throws
            // InvalidOperationException when there are two or more. The is filter before the as
            // cast means Select itself never produces null.
            var dIt = SelectedDevice.DiagnosticsItems.Where(i => (i is DiagnosticItem)).Select(i => i as DiagnosticItem).SingleOrDefault();

            // Each assignment copies a Symbol reference, so the properties expose the device
            // item's own Symbol objects, and each setter raises PropertyChanged so bindings
            // refresh.
            Internal1V2 = dIt.Internal1V2;            
            Internal3V3 = dIt.Internal3V3;            
            Supply28VF = dIt.Supply28VF;
            Supply5V = dIt.Supply5V;            
            Supply5VA = dIt.Supply5VA;            
            Temperature = dIt.Temperature;
        }

        /// <summary>
        /// Does a dynamic update (reading diagnostic items from the HW device). 
        /// </summary>
        public void dynamicUpdate()
        {
            // Runs only after an upload of a stand-alone device and while one is still selected;
            // otherwise the call does nothing.
            if (_isUpload && SelectedDevice != null)
            {
                // If the connection check fails, the flag is cleared so later calls return at once
                // until the next upload event sets it again.
                if (!_communicationService.GetChannel(SelectedDevice, false).CheckConnection())
                {
                    _isUpload = false;
                    return;
                }


                // The same single DiagnosticItem lookup as readDiagItems, with the same behaviour
                // for none or several items.
                var dIt = SelectedDevice.DiagnosticsItems.Where(i => (i is DiagnosticItem)).Select(i => i as DiagnosticItem).SingleOrDefault();

                // The hardware read comes first, and readDiagItems then reassigns all six
                // properties so PropertyChanged is raised even when the Symbol references are
                // unchanged.
                _communicationService.GetChannel(SelectedDevice, false).ReadItem(dIt);
                readDiagItems();
            }
        }
        /// <summary>
        /// Sends "lost connection" event.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public void sendLostCommunicationEvent(CommunicationLostException ex)
        {
            // Hands the exception to aggregator subscribers of CommunicationLostExceptionEvent;
            // this class does not handle it itself.
            _eventAggregator.GetEvent<CommunicationLostExceptionEvent>().Publish(ex);
        }

        /// <summary>
        /// Sends "Communication Exception" event.
        /// </summary>
        /// <param name="ex">The ex.</param>
        public void sendCommunicationEvent(CommunicationException ex)
        {
            // Same as the lost-connection case, but published on CommunicationExceptionEvent for
            // general communication failures.
            _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(ex);
        }

    }
}
