/*
 * Plugs the GallaVan target into a Prism application as an on-demand module. When loaded, it
 * registers view and view-model types in the Unity container and records which views belong to the
 * SdmEngine and GallaVanDevice entity types. It then places one view in each of seven named
 * regions and appends its entity and item types to a shared known-types list. Initialize runs
 * these four steps in a fixed order, because placing views resolves the interfaces registered in
 * the first step.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Configuration;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.GallaVan.Interfaces.EngineSetup;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.GallaVan.ViewModels.EngineSetup;
using LorvoRix.Modules.Target.GallaVan.Views.DeviceOperation;
using LorvoRix.Modules.Target.GallaVan.Views.DeviceSetup;
using LorvoRix.Modules.Target.GallaVan.Views.EngineSetup;

namespace LorvoRix.Modules.Target.GallaVan
{
    /// <summary>
    /// OnDemand = true keeps Prism from loading this module at startup; Initialize runs only once
    /// the module is requested by name.
    /// </summary>
    [Module(ModuleName = "GallaVanModule", OnDemand = true)]
    public class GallaVanModule : IModule
    {
        private readonly IUnityContainer _container;

        public GallaVanModule(IUnityContainer container)
        {
            this._container = container;
        }

        public void Initialize()
        {
            RegisterTypes();
            MapViews();
            AddViews();
            AddKnownTypes();
        }

        /// <summary>
        /// Maps each view and view-model interface to its concrete class: sixteen registrations
        /// covering eight screens. With no lifetime manager given, Unity builds a new instance on
        /// every Resolve, so each region filled later gets its own view object.
        /// </summary>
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
            _container.RegisterType<IMeasurementsView, MeasurementsView>();
            _container.RegisterType<IMeasurementsViewModel, MeasurementsViewModel>();
            _container.RegisterType<IInternalMeasurementsView, InternalMeasurementsView>();
            _container.RegisterType<IInternalMeasurementsViewModel, InternalMeasurementsViewModel>();
            _container.RegisterType<IDiagnosticsView, DiagnosticsView>();
            _container.RegisterType<IDiagnosticsViewModel, DiagnosticsViewModel>();
            _container.RegisterType<ITestModeView, TestModeView>();
            _container.RegisterType<ITestModeViewModel, TestModeViewModel>();
            _container.RegisterType<ITuneEpccMeasurementsView, TuneEpccMeasurementsView>();
            _container.RegisterType<ITuneEpccMeasurementsViewModel, TuneEpccMeasurementsViewModel>();

        }

        /// <summary>
        /// Registers named TargetViewMapper instances that link an entity type to the view
        /// interfaces that display it. SdmEngine maps to the engine setup view, and GallaVanDevice
        /// maps to the configuration and overview views.
        /// </summary>
        private void MapViews()
        {
            // EngineSetup
            List<Type> views = new List<Type>();
            views.Add(typeof(IEngineSetupView));

            // Later lookups must use this exact name string; registering another instance under
            // "SdmEngine" replaces this one in Unity.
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
            _container.RegisterInstance("GallaVanDevice",
                new TargetViewMapper()
                {
                    Key = typeof(GallaVanDevice),
                    MappedViews = views
                });
        }

        private void AddViews()
        {
            // Resolved from the container, so the RegionManager that holds the application's
            // regions must already be registered there. Otherwise Unity builds a fresh manager
            // with none of these regions.
            RegionManager regionManager = _container.Resolve<RegionManager>();

            // DeviceSetup
            IRegion configGallaVanRegion = regionManager.Regions[RegionNames.DeviceSetupConfigGallaVanRegion];
            // Each region is looked up by its RegionNames key, so all seven regions must exist
            // when the module initialises. The second argument is the view's name within its
            // region.
            configGallaVanRegion.Add(_container.Resolve<IConfigurationView>(), "DeviceSetupConfigGallaVanView");

            // DeviceOperation
            IRegion overviewGallaVanRegion = regionManager.Regions[RegionNames.DeviceOperationOverviewGallaVanRegion];
            overviewGallaVanRegion.Add(_container.Resolve<IOverviewView>(), "DeviceOperationOverviewGallaVanView");
            IRegion measurementGallaVanRegion = regionManager.Regions[RegionNames.DeviceOperationMeasurementsGallaVanRegion];
            measurementGallaVanRegion.Add(_container.Resolve<IMeasurementsView>(), "DeviceOperationMeasurementsGallaVanView");
            IRegion internalMeasurementGallaVanRegion = regionManager.Regions[RegionNames.DeviceOperationInternalMeasurementsGallaVanRegion];
            internalMeasurementGallaVanRegion.Add(_container.Resolve<IInternalMeasurementsView>(), "DeviceOperationInternalMeasurementsGallaVanView");
            IRegion diagnosticsGallaVanRegion = regionManager.Regions[RegionNames.DeviceOperationDiagnosticsGallaVanRegion];
            diagnosticsGallaVanRegion.Add(_container.Resolve<IDiagnosticsView>(), "DeviceOperationDiagnosticsGallaVanView");
            IRegion testModeGallaVanRegion = regionManager.Regions[RegionNames.DeviceOperationTestModeGallaVanRegion];
            testModeGallaVanRegion.Add(_container.Resolve<ITestModeView>(), "DeviceOperationTestModeGallaVanView");
            IRegion tuneEpccMeasurementsGallaVanRegion = regionManager.Regions[RegionNames.DeviceOperationTuneEpccMeasurementsGallaVanRegion];
            tuneEpccMeasurementsGallaVanRegion.Add(_container.Resolve<ITuneEpccMeasurementsView>(), "DeviceOperationTuneEpccMeasurementsGallaVanView");
        }

        /// <summary>
        /// Resolves the named "KnownTypes" list and appends fourteen types to it in place. Other
        /// code sees the additions only if the container hands out a shared instance.
        /// List&lt;Type&gt; accepts duplicates, so running this twice lists every type twice.
        /// </summary>
        private void AddKnownTypes()
        {
            // Get Known Types
            List<Type> knownTypes = _container.Resolve<List<Type>>("KnownTypes");
            // Skips quietly when the container yields null for the list, leaving no types added.
            if (knownTypes != null)
            {
                // Add Type.
                knownTypes.Add(typeof(SdmEngine));
                knownTypes.Add(typeof(GallaVanDevice));
                knownTypes.Add(typeof(Items.GallaVanOperationItem));
                knownTypes.Add(typeof(Items.GallaVanConfigurationItem));
                knownTypes.Add(typeof(Items.GallaVanBB2CtrlSetupItem));
                knownTypes.Add(typeof(Items.GallaVanBB2CtrlOpItem));
                knownTypes.Add(typeof(Items.GallaVanBB2PosSetupItem));
                knownTypes.Add(typeof(Items.GallaVanBB2PosOpItem));
                knownTypes.Add(typeof(Items.GallaVanMeasurementsItem));
                knownTypes.Add(typeof(Items.GallaVanInternalMeasurementsItem));
                knownTypes.Add(typeof(Items.GallaVanDiagnosticsItem));
                knownTypes.Add(typeof(Items.GallaVanTestModeItem));
                knownTypes.Add(typeof(Items.GallaVanTuneEpccMeasurementsItem));
                knownTypes.Add(typeof(Configuration.CanCcp));
            }
        }
    }
}
