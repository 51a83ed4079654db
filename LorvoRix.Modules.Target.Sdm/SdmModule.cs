using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.Sdm.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.Sdm.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.Sdm.Interfaces.EngineSetup;
using LorvoRix.Modules.Target.Sdm.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.Sdm.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.Sdm.ViewModels.EngineSetup;
using LorvoRix.Modules.Target.Sdm.Views.DeviceOperation;
using LorvoRix.Modules.Target.Sdm.Views.DeviceSetup;
using LorvoRix.Modules.Target.Sdm.Views.EngineSetup;

namespace LorvoRix.Modules.Target.Sdm
{
    /// <summary>
    /// Registers the Sdm views and view models, maps the Sdm engine and device to them, places the
    /// views in the regions that SiteManagement opens for an SdmDevice and adds the Sdm types to
    /// the known types.
    /// </summary>
    [Module(ModuleName = "SdmModule")]
    public class SdmModule : IModule
    {
        private readonly IUnityContainer _container;

        public SdmModule(IUnityContainer container)
        {
            this._container = container;
        }

        public void Initialize()
        {
            // RegisterTypes must run before AddViews, which resolves IConfigurationView and
            // IOverviewView; Unity cannot build an interface that has no registration.
            RegisterTypes();
            MapViews();
            AddViews();
            AddKnownTypes();
        }

        private void RegisterTypes()
        {
            // EngineSetup
            _container.RegisterType<IEngineSetupView, EngineSetupView>();
            _container.RegisterType<IEngineSetupViewModel, EngineSetupViewModel>();

            // DeviceSetup
            _container.RegisterType<IConfigurationView, ConfigurationView>();
            _container.RegisterType<IConfigurationViewModel, ConfigurationViewModel>();

            // DeviceOperation
            _container.RegisterType<IOverviewView, OverviewView>();
            _container.RegisterType<IOverviewViewModel, OverviewViewModel>();
        }

        private void MapViews()
        {
            // EngineSetup
            List<Type> views = new List<Type>();
            views.Add(typeof(IEngineSetupView));
            // Registered by name, so the engine and device mappers sit side by side as
            // TargetViewMapper instances; registering the same name again replaces the earlier
            // instance.
            _container.RegisterInstance("SdmEngine",
                new TargetViewMapper()
                {
                    Key = typeof(SdmEngine),
                    MappedViews = views
                });

            // DeviceSetup, DeviceOperation
            views = new List<Type>();
            views.Add(typeof(IConfigurationView));
            views.Add(typeof(IOverviewView));
            _container.RegisterInstance("SdmDevice",
                new TargetViewMapper()
                {
                    Key = typeof(SdmDevice),
                    MappedViews = views
                });
        }

        private void AddViews()
        {
            // The regions named here must already be in the RegionManager when this runs; the
            // Regions indexer throws for a name it does not hold.
            RegionManager regionManager = _container.Resolve<RegionManager>();

            // DeviceSetup
            IRegion configSdmRegion = regionManager.Regions[RegionNames.DeviceSetupConfigurationSdmRegion];
            // A region takes each view name once, so adding DeviceSetupConfigurationSdmView a
            // second time throws.
            configSdmRegion.Add(_container.Resolve<IConfigurationView>(), "DeviceSetupConfigurationSdmView");

            // DeviceOperation
            IRegion overviewSdmRegion = regionManager.Regions[RegionNames.DeviceOperationOverviewSdmRegion];
            overviewSdmRegion.Add(_container.Resolve<IOverviewView>(), "DeviceOperationOverviewSdmView");
        }

        private void AddKnownTypes()
        {
            List<Type> knownTypes = _container.Resolve<List<Type>>("KnownTypes");
            if (knownTypes != null)
            {
                // Adds to the shared list in place, so only code that reads it after this module
                // has initialized sees the Sdm types.
                knownTypes.Add(typeof(SdmEngine));
                knownTypes.Add(typeof(SdmDevice));
                knownTypes.Add(typeof(Items.SdmConfigurationItem));
                knownTypes.Add(typeof(Items.SdmOperationItem));
                knownTypes.Add(typeof(Configuration.CanCcp));
            }
        }
    }
}
