/*
 * Keeps track of the device currently selected elsewhere in the application by listening to
 * event-aggregator messages, and exposes it as a bindable property. The constructor wires three
 * subscriptions: device-node selection feeds SelectedDevice, which raises change notification, and
 * A2L-load notifications set a private flag. The communication service is only stored.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.Items;
using LorvoRix.Common.Validation;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup
{
    public class FunctionalityViewModel : LorvoRix.Common.ViewModelBase, LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup.IFunctionalityViewModel
    {
        private LorvoRix.Common.Interfaces.ICommunicationService _communicationService;
        private LorvoRix.Common.Entities.Device _selectedDevice;

        private Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;

        private bool _a2lFileLoaded = false;

        public FunctionalityViewModel(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, LorvoRix.Common.Interfaces.ICommunicationService communicationService)
        {
            this._eventAggregator = eventAggregator;

            // With the default Subscribe overload, Prism holds the subscriber weakly and calls the
            // handler on the publisher's thread.
            this._eventAggregator.GetEvent<LorvoRix.Common.DeviceNodeSelectedEvent>().Subscribe(this.DeviceNodeSelected);

            this._eventAggregator.GetEvent<LorvoRix.Common.DeviceSetupItemsUploadedEvent>().Subscribe(this.DeviceItemsUploaded);

            this._eventAggregator.GetEvent<LorvoRix.Common.A2LFileLoadedEvent>().Subscribe(this.A2LFileLoaded);

            this._communicationService = communicationService;
        }

        private void DeviceItemsUploaded(Device conDevice)
        {
        }

        private void DeviceNodeSelected(Device selectedDevice)
        {
            // Goes through the property rather than the field so that bound views receive the
            // change notification.
            SelectedDevice = selectedDevice;
        }

        public LorvoRix.Common.Entities.Device SelectedDevice
        {
            get { return this._selectedDevice; }
            set
            {
                this._selectedDevice = value;
                this.OnPropertyChanged("SelectedDevice");
            }
        }

        private void A2LFileLoaded(bool a2lFileLoaded)
        {
            // Only a true value is copied, so once the flag is set it stays set, and a later false
            // event does not clear it.
            if (a2lFileLoaded)
            {
                _a2lFileLoaded = a2lFileLoaded;
            }
        }
    }
}
