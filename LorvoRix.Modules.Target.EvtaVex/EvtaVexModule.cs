/*
 * A Prism module, loaded on demand, that wires the EvtaVex target into the application through the
 * injected Unity container. Initialize runs four steps in order. It registers view and view-model
 * interfaces, records which views belong to the device type, and puts resolved views into named
 * shell regions. Last, it appends this target's types to a known-types list resolved from the
 * container. The container is the only state the steps share.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using System.Collections.Generic;
using LorvoRix.Common;
using LorvoRix.Modules.Plotter.Interfaces;
using LorvoRix.Modules.Plotter.ViewModels;
using LorvoRix.Modules.Plotter.Views;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceOperation;
using LorvoRix.Modules.Target.EvtaVex.Interfaces.DeviceSetup;
using LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceOperation;
using LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceSetup;
using LorvoRix.Modules.Target.EvtaVex.Views.DeviceOperation;
using LorvoRix.Modules.Target.EvtaVex.Views.DeviceSetup;
using LorvoRix.Modules.Target.EvtaVex.Items;
using LorvoRix.Modules.Target.EvtaVex.Configuration;
using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.Target.EvtaVex
{

    [Module(ModuleName = "EvtaVexModule", OnDemand = true)]
    public class EvtaVexModule : IModule
    {
        /// <summary>
        /// All four initialization steps register into or resolve from this container.
        /// </summary>
        private IUnityContainer _container;

        public EvtaVexModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            RegisterTypes();
            MapViews();
            // Resolves the view interfaces that RegisterTypes mapped, so it has to run after that
            // step.
            AddViews();
            AddKnownTypes();
        }

        /// <summary>
        /// The types are registered without a lifetime manager, so Unity builds a new instance on
        /// each Resolve; AddViews resolves each view once.
        /// </summary>
        private void RegisterTypes()
        {
            // Device Setup
            _container.RegisterType<IConfigurationView, ConfigurationView>();
            _container.RegisterType<IConfigurationViewModel, ConfigurationViewModel>();

            // Device Operation
            _container.RegisterType<IOverviewView, OverviewView>();
            _container.RegisterType<IOverviewViewModel, OverviewViewModel>();

            // Plotter module
            _container.RegisterType<IPlotWindowView, PlotWindowView>();
            _container.RegisterType<IPlotWindowViewModel, PlotWindowViewModel>();

        }

        /// <summary>
        /// Tells the shell which setup and operation views belong to a EvtaVexDevice; the plot
        /// view is not part of this mapping.
        /// </summary>
        private void MapViews()
        {
            List<System.Type> _mappedViews = new List<System.Type>();
            _mappedViews.Add(typeof(IConfigurationView));
            _mappedViews.Add(typeof(IOverviewView));

            // This is a named instance registration, so mappers for other devices keep their own
            // entries under other names, while registering the same name again replaces this one.
            _container.RegisterInstance("EvtaVexDevice", new TargetViewMapper { Key = typeof(EvtaVexDevice), MappedViews = _mappedViews });
        }

        private void AddViews()
        {
            // Each region is looked up by its name from RegionNames, so the shell must define it
            // before this module initializes.
            RegionManager rm = _container.Resolve<RegionManager>();

            // Device Setup
            IRegion configRegion = rm.Regions[RegionNames.DeviceSetupConfigurationEvtaVexRegion];
            // The second argument names the view inside the region, so it can be found there later
            // by that name.
            configRegion.Add(_container.Resolve<IConfigurationView>(), "DeviceSetupConfigurationEvtaVexView");

            // Device Operation
            IRegion opRegion = rm.Regions[RegionNames.DeviceOperationOverviewEvtaVexRegion];
            opRegion.Add(_container.Resolve<IOverviewView>(), "DeviceOperationOverviewEvtaVexView");

            // Plotter View
            IRegion plotRegion = rm.Regions[RegionNames.EvtaVexPlotRegion];
            plotRegion.Add(_container.Resolve<IPlotWindowView>(), "EvtaVexPlotView");
        }

        private void AddKnownTypes()
        {
            // When the host has registered a list instance under "KnownTypes", the Add calls below
            // change that shared list, and anyone else who resolves the name sees the additions.
            List<System.Type> knownTypes = _container.Resolve<List<System.Type>>("KnownTypes");

            if (knownTypes != null)
            {
                knownTypes.Add(typeof(EvtaVexEngine));
                knownTypes.Add(typeof(EvtaVexDevice));
                knownTypes.Add(typeof(EvtaVexOperationItem));
                knownTypes.Add(typeof(EvtaVexConfigurationItem));
                knownTypes.Add(typeof(CanCcp));
                knownTypes.Add(typeof(MtaSmcSerialASCII));
            }
        }
    }
}
