/*
 * Loads on demand as a Prism module and hooks the stand-alone target into the shell through the
 * shared Unity container. Initialize runs four steps in a fixed order. It registers pairs of view
 * and view-model interfaces, then registers two named TargetViewMapper instances that link the
 * engine and device entity types to their view interfaces. Next it resolves each view and places
 * it in a named shell region. Last, it appends entity and item types to a shared "KnownTypes"
 * list. The only state the steps share is the container, and view registration must happen before
 * any view is resolved.
 */
using System;
using System.Collections.Generic;

using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

using LorvoRix.Common;
using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Common.DranoTix.Configuration;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceSetup;
using LorvoRix.Modules.Common.DranoTix.Interfaces.DeviceOperation;
using LorvoRix.Modules.Common.DranoTix.Interfaces.EngineSetup;

namespace LorvoRix.Modules.Target.DranoTixStandAlone
{
    /// <summary>
    /// OnDemand=true tells Prism to load this module only when it is requested, not when the
    /// application starts.
    /// </summary>
    [Module(ModuleName = "DranoTixStandAloneModule", OnDemand=true)]
    public class DranoTixStandAloneModule : IModule
    {
        /// <summary>
        /// Injected through the constructor and used by every step in Initialize.
        /// </summary>
        private IUnityContainer _container;

        public DranoTixStandAloneModule(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// RegisterTypes must run before AddViews, because AddViews resolves views by interface and
        /// Unity cannot build an unregistered interface. MapViews and AddKnownTypes touch only the
        /// container, so their position does not depend on the views.
        /// </summary>
        public void Initialize()
        {
            RegisterTypes();
            MapViews();
            AddViews();
            AddKnownTypes();
        }
        /// <summary>
        /// None of these registrations gives a lifetime manager, so Unity uses its transient
        /// default and each Resolve builds a new object. AddViews resolves each view once.
        /// </summary>
        private void RegisterTypes()
        {
            _container.RegisterType<IConfigurationView, Views.DeviceSetup.ConfigurationView>();
            _container.RegisterType<IConfigurationViewModel, ViewModels.DeviceSetup.ConfigurationViewModel>();

            _container.RegisterType<IBitstreamView, Views.DeviceSetup.BitstreamView>();
            _container.RegisterType<IBitstreamViewModel, ViewModels.DeviceSetup.BitstreamViewModel>();

            _container.RegisterType<IEngineConfigView, Views.DeviceSetup.EngineConfigView>();
            _container.RegisterType<IEngineConfigViewModel, ViewModels.DeviceSetup.EngineConfigViewModel>();

            _container.RegisterType<IFunctionalityView, Views.DeviceSetup.FunctionalityView>();
            _container.RegisterType<IFunctionalityViewModel, ViewModels.DeviceSetup.FunctionalityViewModel>();

            _container.RegisterType<IDiagnosticsView, Views.DeviceSetup.DiagnosticsView>();
            _container.RegisterType<IDiagnosticsViewModel, ViewModels.DeviceSetup.DiagnosticsViewModel>();

            _container.RegisterType<IOverviewView, Views.DeviceOperation.OverviewView>();
            _container.RegisterType<IOverviewViewModel, ViewModels.DeviceOperation.OverviewViewModel>();

            _container.RegisterType<ITypeView, Views.EngineSetup.TypeView>();
            _container.RegisterType<ITypeViewModel, ViewModels.EngineSetup.TypeViewModel>();
        }

        /// <summary>
        /// RegisterInstance keeps the same mapper object for every resolve. The two names let two
        /// instances of the same type live side by side. The engine entity maps to one view
        /// interface and the device entity maps to six.
        /// </summary>
        private void MapViews()
        {
            List<Type> engineViews = new List<Type>();
            engineViews.Add(typeof(ITypeView));
            _container.RegisterInstance<TargetViewMapper>("DranoTixStandAloneEngine", new TargetViewMapper() { Key = typeof(DranoTixStandAloneEngine), MappedViews = engineViews });

            List<Type> deviceViews = new List<Type>();
            deviceViews.Add(typeof(IConfigurationView));
            deviceViews.Add(typeof(IBitstreamView));
            deviceViews.Add(typeof(IEngineConfigView));
            deviceViews.Add(typeof(IFunctionalityView));
            deviceViews.Add(typeof(IDiagnosticsView));
            deviceViews.Add(typeof(IOverviewView));
            _container.RegisterInstance<TargetViewMapper>("DranoTixStandAloneDevice", new TargetViewMapper() { Key = typeof(DranoTixStandAloneDevice), MappedViews = deviceViews });
        }

        private void AddViews()
        {
            RegionManager regionmanager = _container.Resolve<RegionManager>();

            // Prism's Regions indexer fails when no region with this name has been registered, so
            // the shell must already have created every region used below.
            IRegion configurationDranotixRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.DeviceSetupConfigurationDranotixStandAloneRegion];
            // The second argument names the view inside the region. Prism rejects a second view
            // with the same name, so adding these views twice to one region would throw.
            configurationDranotixRegion.Add(_container.Resolve<IConfigurationView>(), "DeviceSetupConfigurationDranoTixStandAloneView");

            IRegion configurationDranotixBitstreamRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.DeviceSetupConfigurationDranoTixStandAloneBitstreamRegion];
            configurationDranotixBitstreamRegion.Add(_container.Resolve<IBitstreamView>(), "DeviceSetupConfigurationDranoTixStandAloneBitstreamView");

            IRegion engineconfigDranotixRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.DeviceSetupEngineConfigDranoTixStandAloneRegion];
            engineconfigDranotixRegion.Add(_container.Resolve<IEngineConfigView>(), "DeviceSetupEngineConfigDranoTixStandAloneView");

            IRegion functionalityDranotixRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.DeviceSetupFunctionalityDranoTixStandAloneRegion];
            functionalityDranotixRegion.Add(_container.Resolve<IFunctionalityView>(), "DeviceSetupFunctionalityDranoTixStandAloneView");

            IRegion diagDranotixRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.DeviceSetupDiagnosticsDranoTixStandAloneRegion];
            diagDranotixRegion.Add(_container.Resolve<IDiagnosticsView>(), "DeviceSetupDiagnosticsDranoTixStandAloneView");

            IRegion overviewDranotixRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.DeviceOperationOverviewDranotixStandAloneRegion];
            overviewDranotixRegion.Add(_container.Resolve<IOverviewView>(), "DeviceOperationOverviewDranoTixStandAloneView");

            // This is the only region here whose name has no stand-alone suffix. The target is
            // identified only by the view name.
            IRegion engineSetupRegion = regionmanager.Regions[LorvoRix.Common.RegionNames.EngineSetupRegion];
            engineSetupRegion.Add(_container.Resolve<ITypeView>(), "EngineSetupTypeDranoTixStandAloneView");

        }

        /// <summary>
        /// The list is changed in place, so the additions are visible to everything else holding
        /// this registered instance. When the resolve returns null, nothing is added.
        /// </summary>
        private void AddKnownTypes()
        {
            List<Type> knownTypes = _container.Resolve<List<Type>>("KnownTypes");
            if (knownTypes != null)
            {
                // Nineteen types are added, starting with the two target entities. No duplicate
                // check is made, so running this twice would add each type twice.
                knownTypes.Add(typeof(DranoTixStandAloneEngine));
                knownTypes.Add(typeof(DranoTixStandAloneDevice));
                knownTypes.Add(typeof(BitstreamItem));
                knownTypes.Add(typeof(SparkPulseItem));
                knownTypes.Add(typeof(BitstreamMapItem));
                knownTypes.Add(typeof(IgnitionOrderItem));
                knownTypes.Add(typeof(IgnitionModeItem));
                knownTypes.Add(typeof(IgnitionFilteredItem));
                knownTypes.Add(typeof(IgnitionVarianceItem));
                knownTypes.Add(typeof(IgnitionDiagSampleItem));
                knownTypes.Add(typeof(IgnitionDiagCurrItem));
                knownTypes.Add(typeof(IgnitionCoilCurrItem));
                knownTypes.Add(typeof(SparkVoltageItem));
                knownTypes.Add(typeof(ConfigurationItem));
                knownTypes.Add(typeof(OperationItem));
                knownTypes.Add(typeof(EngineConfigItem));
                knownTypes.Add(typeof(DiagnosticItem));
                knownTypes.Add(typeof(OutputChannelItem));
                knownTypes.Add(typeof(CanCcp));
            }
        }



    }// DranoTixStandAloneModule ENDS
}
