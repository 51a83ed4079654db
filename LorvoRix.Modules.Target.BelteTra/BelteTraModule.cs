/*
 * Loaded on demand, this Prism module wires one device's setup and operation screens into the
 * application's Unity container and region manager, and adds its entity, item and configuration
 * types to a shared known-types list. Initialize runs four steps in a fixed order: register view
 * and view-model pairs, record the view interfaces in a mapper keyed by the device type, resolve
 * each view into a named region, then extend the "KnownTypes" list. The view step resolves views
 * by interface, so it only works after registration has run. The only state is the container
 * passed to the constructor.
 */
#region using

using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.BelteTra.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.BelteTra.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Views.DeviceOperation;
using LorvoRix.Modules.Target.BelteTra.Views.DeviceSetup;
using LorvoRix.Modules.Target.BelteTra.Entities;
using LorvoRix.Modules.Target.BelteTra.Items;
using LorvoRix.Modules.Target.BelteTra.Configuration;
#endregion

namespace LorvoRix.Modules.Target.BelteTra
{
    /// <summary>
    /// OnDemand keeps Prism from loading this module at startup; it is loaded only when requested
    /// under the name "BelteTraModule".
    /// </summary>
    [Module(ModuleName = "BelteTraModule", OnDemand = true)]
    public class BelteTraModule : IModule
    {
        #region Constructors

        /// <summary>
        /// Unity supplies the application's container here, so every registration made by this
        /// module lands in the shared container, not a private one.
        /// </summary>
        public BelteTraModule(IUnityContainer container)
        {
            _container = container;
        }
        #endregion

        #region Public

        /// <summary>
        /// The order matters: AddViews resolves views through the mappings made by RegisterTypes,
        /// and resolving before registration would fail for the interface types.
        /// </summary>
        public void Initialize()
        {
            RegisterTypes();

            MapViews();

            AddViews();

            AddKnownTypes();
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Registers the views for dependency injection
        /// </summary>
        private void RegisterTypes()
        {
            // Registered without a lifetime manager, so Unity builds a new view or view model on
            // each Resolve; each view resolved in AddViews gets its own view-model instance when
            // the view asks for one.
            _container.RegisterType<IConfigurationView, ConfigurationView>();
            _container.RegisterType<IConfigurationViewModel, ConfigurationViewModel>();
            _container.RegisterType<ISetPointView, SetPointView>();
            _container.RegisterType<ISetPointViewModel, SetPointViewModel>();
            _container.RegisterType<IControlView, ControlView>();
            _container.RegisterType<IControlViewModel, ControlViewModel>();
            _container.RegisterType<IMpuInputView, MpuInputView>();
            _container.RegisterType<IMpuInputViewModel, MpuInputViewModel>();
            _container.RegisterType<IModifiersView, ModifiersView>();
            _container.RegisterType<IModifiersViewModel, ModifiersViewModel>();
            _container.RegisterType<IFuelLimitingView, FuelLimitingView>();
            _container.RegisterType<IFuelLimitingViewModel, FuelLimitingViewModel>();
            _container.RegisterType<IDynamicsView, DynamicsView> ();
            _container.RegisterType<IDynamicsViewModel, DynamicsViewModel> ();
            _container.RegisterType<IAnalogIOView, AnalogIOView>();
            _container.RegisterType<IAnalogIOViewModel, AnalogIOViewModel>();
            _container.RegisterType<IDiscreteIOView, DiscreteIOView>();
            _container.RegisterType<IDiscreteIOViewModel, DiscreteIOViewModel>();
            _container.RegisterType<IAlarmShutdownView, AlarmShutdownView>();
            _container.RegisterType<IAlarmShutdownViewModel, AlarmShutdownViewModel>();
            _container.RegisterType<IAdvancedView, AdvancedView> ();
            _container.RegisterType<IAdvancedViewModel, AdvancedViewModel> ();
            _container.RegisterType<IPositionView, PositionView>();
            _container.RegisterType<IPositionViewModel, PositionViewModel>();

            // Autofind Calibration
            _container.RegisterType<IAutoFindCalView, AutoFindCalView>();
            _container.RegisterType<IAutoFindCalViewModel, AutoFindCalViewModel>();

            // Overview
            _container.RegisterType<IOverviewView, OverviewView>();
            _container.RegisterType<IOverviewViewModel, OverviewViewModel>();
        }

        /// <summary>
        /// Collects the view interface types for this device so that the view mapper can be found
        /// by device type; the list holds exactly the fourteen interfaces registered in
        /// RegisterTypes.
        /// </summary>
        private void MapViews()
        {
            var mappedViews = new List<System.Type> ();
            mappedViews.Add (typeof(IConfigurationView));
            mappedViews.Add (typeof(ISetPointView));
            mappedViews.Add (typeof(IControlView));
            mappedViews.Add (typeof(IMpuInputView));
            mappedViews.Add (typeof(IModifiersView));
            mappedViews.Add (typeof(IFuelLimitingView));
            mappedViews.Add (typeof(IDynamicsView));
            mappedViews.Add (typeof(IAnalogIOView));
            mappedViews.Add (typeof(IDiscreteIOView));
            mappedViews.Add (typeof(IAlarmShutdownView));
            mappedViews.Add(typeof(IAdvancedView));
            mappedViews.Add(typeof(IPositionView));

            // Autofind Calibration
            mappedViews.Add(typeof(IAutoFindCalView));

            // Overview
            mappedViews.Add (typeof(IOverviewView));

            // Registered under the name "BelteTraDevice"; a second registration with the same name
            // replaces this mapper.
            _container.RegisterInstance ("BelteTraDevice", new TargetViewMapper { Key = typeof (BelteTraDevice), MappedViews = mappedViews } );
        }

        private void AddViews()
        {
            // Only views that are both registered and placed in a region below appear on screen;
            // registration alone adds nothing to the UI.
            var regionManager = _container.Resolve<RegionManager>();

            // Device Setup
            IRegion region = regionManager.Regions[RegionNames.DeviceSetupConfigurationBelteTraRegion];
            // Each view is resolved fresh and added under a fixed name, which is how the named
            // view is later found in its region; names must be unique within a region.
            region.Add( _container.Resolve<IConfigurationView>(), "DeviceSetupConfigurationBelteTraView");
            // From here on, except for the Advanced region, the setup views go into regions whose
            // names end in "AC", while the Configuration and Overview views use regions named for
            // this device.
            IRegion region1 = regionManager.Regions[RegionNames.DeviceSetupSetPointACRegion];
            region1.Add( _container.Resolve<ISetPointView>(), "DeviceSetupSetPointBelteTraView");
            IRegion region2 = regionManager.Regions[RegionNames.DeviceSetupControlACRegion];
            region2.Add( _container.Resolve<IControlView>(), "DeviceSetupControlBelteTraView");
            IRegion region3 = regionManager.Regions[RegionNames.DeviceSetupMpuInputACRegion];
            region3.Add( _container.Resolve<IMpuInputView>(), "DeviceSetupMpuInputBelteTraView");
            IRegion region4 = regionManager.Regions[RegionNames.DeviceSetupModifiersACRegion];
            region4.Add( _container.Resolve<IModifiersView>(), "DeviceSetupModifiersBelteTraView");
            IRegion region5 = regionManager.Regions[RegionNames.DeviceSetupFuelLimitingACRegion];
            region5.Add( _container.Resolve<IFuelLimitingView>(), "DeviceSetupFuelLimitingBelteTraView");
            IRegion region6 = regionManager.Regions[RegionNames.DeviceSetupDynamicsACRegion];
            region6.Add( _container.Resolve<IDynamicsView>(), "DeviceSetupDynamicsBelteTraView");
            IRegion region7 = regionManager.Regions[RegionNames.DeviceSetupAnalogIOACRegion];
            region7.Add( _container.Resolve<IAnalogIOView>(), "DeviceSetupAnalogIOBelteTraView");
            IRegion region8 = regionManager.Regions[RegionNames.DeviceSetupDiscreteIOACRegion];
            region8.Add( _container.Resolve<IDiscreteIOView>(), "DeviceSetupDiscreteIOBelteTraView");
            IRegion region9 = regionManager.Regions[RegionNames.DeviceSetupAlarmShutdownACRegion];
            region9.Add( _container.Resolve<IAlarmShutdownView>(), "DeviceSetupAlarmShutdownBelteTraView");
            IRegion region10 = regionManager.Regions[RegionNames.DeviceSetupAdvancedRegion];
            region10.Add( _container.Resolve<IAdvancedView>(), "DeviceSetupAdvancedBelteTraView");
            IRegion region11 = regionManager.Regions[RegionNames.DeviceSetupPositionACRegion];
            region11.Add( _container.Resolve<IPositionView>(), "DeviceSetupPositionBelteTraView");

            // Autofind Calibration
            IRegion region12 = regionManager.Regions[RegionNames.DeviceSetupAutoFindCalACRegion];
            region12.Add(_container.Resolve<IAutoFindCalView>(), "DeviceSetupAutoFindCalBelteTraView");

            // Device Operation
            IRegion region13 = regionManager.Regions[RegionNames.DeviceOperationOverviewBelteTraRegion];
            region13.Add( _container.Resolve<IOverviewView>(), "DeviceOperationOverviewBelteTraView");
        }

        private void AddKnownTypes()
        {
            // Fetches the list registered under the name "KnownTypes"; additions reach other users
            // of the list only because they hold the same list object the container returns.
            List<System.Type> knownTypes = _container.Resolve<List<System.Type>>("KnownTypes");

            // If no list comes back, no types are added and no error is raised, so the module
            // still finishes initializing.
            if ( knownTypes != null )
            {
                // Entities
                knownTypes.Add( typeof ( BelteTraEngine ) );
                knownTypes.Add( typeof ( BelteTraDevice ) );

                // Operation Items
                knownTypes.Add(typeof(BelteTraOperationItem));

                // Configuration Items
                knownTypes.Add(typeof(BelteTraConfigurationItem));
                knownTypes.Add( typeof ( SetPointItem ) );
                knownTypes.Add( typeof ( ControlItem ) );
                knownTypes.Add ( typeof ( MpuItem ) );
                knownTypes.Add( typeof ( AlarmShutdownItem ) );
                knownTypes.Add( typeof ( PositionItem ) );

                // Autofind Calibration
                knownTypes.Add(typeof(AutoFindCalItem));

                knownTypes.Add( typeof ( AnalogIOItem ) );
                knownTypes.Add( typeof ( DiscreteIOItem ) );
                knownTypes.Add( typeof ( DynamicsItem) );
                knownTypes.Add( typeof ( GainIdle1Item ) );
                knownTypes.Add( typeof ( GainIdle2Item ) );
                knownTypes.Add( typeof ( GainRated1Item ) );
                knownTypes.Add( typeof ( GainRated2Item ) );
                knownTypes.Add(typeof(GainPosition1Item));
                knownTypes.Add(typeof(GainPosition2Item));
                knownTypes.Add( typeof ( BoostAnalogInItem ) );
                knownTypes.Add( typeof ( CurveBoostLimitItem ) );
                knownTypes.Add( typeof ( CurveFuelLimitItem ) );
                knownTypes.Add( typeof ( FuelLimitEngSpeedItem ) );
                knownTypes.Add( typeof ( FuelLimitingItem ) );
                knownTypes.Add(typeof(ModifiersItem));

                // These are the two device configuration classes that ConfigCreator writes into
                // target configuration files.
                knownTypes.Add( typeof ( CanCcp ) );
                knownTypes.Add( typeof ( Modbus ) );
            }
        }


        #endregion

        #region Fields

        /// <summary>
        /// Set once in the constructor and used by all four initialization steps.
        /// </summary>
        private readonly IUnityContainer _container;

        #endregion
    }
}
