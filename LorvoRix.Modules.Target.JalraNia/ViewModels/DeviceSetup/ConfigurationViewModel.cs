/*
 * Holds the event aggregator and communication service passed to its constructor and implements
 * the configuration page contract, with no properties, commands or event subscriptions of its own.
 */
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;

namespace LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup
{
    public class ConfigurationViewModel : ViewModelBase, IConfigurationViewModel
    {
        #region - Private Members -

        private IEventAggregator _eventAggregator;
        public ICommunicationService _communicationService;

        #endregion

        #region - Public Members -

        /// <summary>
        /// Constructor which takes an ICommunicationService
        /// </summary>
        /// <param name="communicationService"></param>
        public ConfigurationViewModel(IEventAggregator eventAggregator, ICommunicationService communicationService)
        {
            // Both dependencies are only stored; nothing in this class reads them.
            _eventAggregator = eventAggregator;
            _communicationService = communicationService;


        }

        #endregion

    }
}
