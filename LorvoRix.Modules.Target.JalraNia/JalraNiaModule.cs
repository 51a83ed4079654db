/*
 * Prism module that wires the JalraNia target into the shell when it is loaded on demand.
 * Initialize first registers view and view-model interfaces in the Unity container. It then
 * registers a named TargetViewMapper that links JalraNiaDevice to its views, and resolves those
 * views into named shell regions. Finally it appends the target's entity and configuration types
 * to a shared known-types list. The registrations must come before AddViews, because each region
 * entry is produced by resolving an interface registered in RegisterTypes.
 */
#region Using directives
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.ViewModels;
using LorvoRix.Modules.Plotter.Views;
using LorvoRix.Modules.Target.JalraNia.Entities;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.JalraNia.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.JalraNia.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.JalraNia.Views.DeviceOperation;
using LorvoRix.Modules.Target.JalraNia.Views.DeviceSetup;
using LorvoRix.Modules.Target.JalraNia.ViewModels;
using LorvoRix.Modules.Target.JalraNia.Items;
using LorvoRix.Modules.Target.JalraNia.Configuration;
#endregion

namespace LorvoRix.Modules.Target.JalraNia
{
    /// <summary>
    /// Module initialization for the JalraNia module
    /// </summary>
    [Module(ModuleName = "JalraNiaModule", OnDemand = true)]
    public class JalraNiaModule : IModule
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="JalraNiaModule" /> class.
        /// </summary>
        public JalraNiaModule(IUnityContainer container)
        {
            // Unity supplies the container when Prism creates the module, and it is kept for all
            // four Initialize steps.
            _container = container;
        }

        private IUnityContainer _container;

        #endregion

        #region IModule Members

        public void Initialize() 
        {
            RegisterTypes();
            MapViews();
            AddViews();
            AddKnownTypes();
        }

        #endregion

        /// <summary>
        /// Each pair is registered without a lifetime manager, so Unity builds a new instance on
        /// every Resolve. The views placed into regions by AddViews are therefore separate objects
        /// from any resolved later.
        /// </summary>
        private void RegisterTypes()
        {
            //setup views
            _container.RegisterType<IConfigurationView, ConfigurationView>();
            _container.RegisterType<IConfigurationViewModel, ConfigurationViewModel>();
            _container.RegisterType<IPositionView, PositionView>();
            _container.RegisterType<IPositionViewModel, PositionViewModel>();
            _container.RegisterType<IAnalogIOView, AnalogIOView>();
            _container.RegisterType<IAnalogIOViewModel, AnalogIOViewModel>();
            _container.RegisterType<IMechanicalStopView, MechanicalStopView>();
            _container.RegisterType<IMechanicalStopViewModel, MechanicalStopViewModel>();

            //operation views
            _container.RegisterType<IOverviewView, OverviewView>();
            _container.RegisterType<IOverviewViewModel, OverviewViewModel>();
            
            //Plotter View
            _container.RegisterType<IPlotWindowView, PlotWindowView>();
            _container.RegisterType<IPlotWindowViewModel, PlotWindowViewModel>();
        }

        /// <summary>
        /// mapp all the views for this target
        /// </summary>
        private void MapViews()
        {
            // Only four interfaces are listed here; the analog IO view and the plot view are
            // placed in regions by AddViews but are not part of this mapping.
            List<System.Type> MappedViews = new List<System.Type>();

            MappedViews.Add(typeof(IConfigurationView));
            MappedViews.Add(typeof(IPositionView));
            MappedViews.Add(typeof(IMechanicalStopView));
            MappedViews.Add(typeof(IOverviewView));

            // The name "JalraNiaDevice" is the key under which this mapper is found.
            // Registering another instance under the same name replaces this one in the container.
            _container.RegisterInstance<TargetViewMapper>
                ("JalraNiaDevice",
                new TargetViewMapper
                    {
                        Key = typeof(JalraNiaDevice),
                        MappedViews = MappedViews,
                    }
                );
        }

        private void AddViews()
        {
            //setup views
            RegionManager regionManager = _container.Resolve<RegionManager>();

            // Each region is looked up by a RegionNames constant, so that region must already
            // exist in the RegionManager when Initialize runs. The second argument to Add is the
            // view's name within the region.
            IRegion configurationRegion = regionManager.Regions[RegionNames.DeviceSetupConfigurationJalraNiaRegion];
            configurationRegion.Add(_container.Resolve<IConfigurationView>(), "DeviceSetupConfigJalraNiaView");

            IRegion positionSetupRegion = regionManager.Regions[RegionNames.DeviceSetupPositionJalraNiaRegion];
            positionSetupRegion.Add(_container.Resolve<IPositionView>(), "DeviceSetupPositionJalraNiaView");

            IRegion analogIORegion = regionManager.Regions[RegionNames.DeviceSetupAnalogIOJalraNiaRegion];
            analogIORegion.Add(_container.Resolve<IAnalogIOView>(), "DeviceSetupAnalogIoJalraNiaView");

            IRegion mechanicalStopRegion = regionManager.Regions[RegionNames.DeviceSetupMechanicalStopJalraNiaRegion];
            mechanicalStopRegion.Add(_container.Resolve<IMechanicalStopView>(), "DeviceSetupMechanicalStopJalraNiaView");


            //operation Views
            IRegion operationOverviewRegion = regionManager.Regions[RegionNames.DeviceOperationOverviewJalraNiaRegion];
            operationOverviewRegion.Add(_container.Resolve<IOverviewView>(), "DeviceOperationOverviewJalraNiaView");



            //Plotter View
            //Plot Window
            IRegion PlotRegion = regionManager.Regions[RegionNames.JalraNiaPlotRegion];
            // The plot view and its view model come from the Plotter module's types, registered at
            // the end of RegisterTypes.
            PlotRegion.Add(_container.Resolve<IPlotWindowView>(), "JalraNiaPlotView");
        }

        private void AddKnownTypes()
        {
            // The list is resolved under the name KnownTypes and edited in place, so the added
            // types are visible to anything else holding that list object; a null result skips the
            // additions.
            List<System.Type> knownTypes = _container.Resolve<List<System.Type>>("KnownTypes");
            if (knownTypes != null)
            {
                knownTypes.Add(typeof(JalraNiaEngine));
                knownTypes.Add(typeof(JalraNiaDevice));     
                knownTypes.Add(typeof(JalraNiaOperationItem));
                knownTypes.Add(typeof(JalraNiaConfigurationItem));
                knownTypes.Add(typeof(AnalogIOItem));
                knownTypes.Add(typeof(PositionItem));
                knownTypes.Add(typeof(MechanicalStopItem));
                // CanCcp is included because it is the concrete device configuration that
                // ConfigCreator stores in the target configuration.
                knownTypes.Add(typeof(CanCcp));
            }
        }
    }
}
