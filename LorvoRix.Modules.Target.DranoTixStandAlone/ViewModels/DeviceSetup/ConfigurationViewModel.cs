using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.ChartControls;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup
{
    /// <summary>
    /// View model for the device configuration page; it only keeps the event hub and the
    /// communication service for the page's use.
    /// </summary>
    public class ConfigurationViewModel : ViewModelBase, IConfigurationViewModel
    {
        #region Private Field
        IEventAggregator _eventAggregator;
        #endregion

        #region Public Field
        /// <summary>
        /// Public, so code outside this class can reach or replace the service this page uses.
        /// </summary>
        public ICommunicationService _communicationService;
        #endregion

        #region Constructor
        /// <summary>
        /// Both arguments are stored exactly as passed; no events are subscribed and no device
        /// calls are made here.
        /// </summary>
        public ConfigurationViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            this._eventAggregator = eventAggregator;
            this._communicationService = communicationService;
        }
        #endregion
    }
}
