/*
 * Sets up the DranoTix slave device's configuration page and extends a shared type list.
 * Initialize registers the configuration view and view model, maps DranoTixDevice to that view,
 * puts a resolved view into the slave configuration region, then adds the engine and device types
 * to the container's "KnownTypes" list. It needs the region manager, that region and that list to
 * be available from the container before it runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.DranoTix.Entities;
using LorvoRix.Modules.Target.DranoTixStandAlone.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.DranoTixStandAlone.Views.DeviceSetup;

namespace LorvoRix.Modules.Target.DranoTix
{
    /// <summary>
    /// Prism module entry point; the host resolves it with the Unity container injected.
    /// </summary>
    public class DranoTixModule : IModule
    {
        #region Fields
        private IUnityContainer _container;
        #endregion Fields
       
        #region Constructors
        public DranoTixModule(IUnityContainer container)
        {
            _container = container;
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Gives the DranoTix slave device its configuration page in the slave region.
        /// </summary>
        public void Initialize()
        {
            _container.RegisterType<IConfigurationView, ConfigurationView>();
            _container.RegisterType<IConfigurationViewModel, ConfigurationViewModel>();

            // The named registration links DranoTixDevice to IConfigurationView.
            _container.RegisterInstance<TargetViewMapper>("DranoTixDevice", new TargetViewMapper() { Key = typeof(DranoTixDevice), MappedViews = new List<Type>() { typeof(IConfigurationView) } });

            RegionManager regionmanager = _container.Resolve<RegionManager>();
            IRegion configurationDranotixRegion = regionmanager.Regions[RegionNames.DeviceSetupConfigurationDranotixSlaveRegion];
            // This resolve depends on the registrations above, so it yields a ConfigurationView.
            configurationDranotixRegion.Add(_container.Resolve<IConfigurationView>(), "DeviceSetupConfigurationDranoTixSlaveView");

            List<Type> knownTypes = _container.Resolve<List<Type>>("KnownTypes");
            // Nothing is added when the resolve returns null.
            if (knownTypes != null)
            {
                knownTypes.Add(typeof(DranoTixEngine));
                knownTypes.Add(typeof(DranoTixDevice));
            }
        }
        #endregion Methods
    }
}
