/*
 * Registers the device firmware view and its view model with the Unity container and places the
 * view in the site content region when Prism initializes the module. Initialize runs its steps in
 * a fixed order, and registration has to come first because AddViews resolves the view interface
 * registered there.
 */
using Unity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using LorvoRix.Modules.Target.Firmware.Interfaces;
using LorvoRix.Modules.Target.Firmware.Views.DeviceSetup;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.Firmware
{
    /// <summary>
    /// OnDemand means Prism loads this module only when it is requested, not at application
    /// startup.
    /// </summary>
    [Module(ModuleName = "FirmwareViewsModule", OnDemand = true)]
    public class FirmwareViewsModule : IModule
    {
        private IUnityContainer _container;

        public FirmwareViewsModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            RegisterTypes();
            MapViews();
            AddViews();
            AddKnownTypes();
        }

        private void RegisterTypes()
        {
            _container.RegisterType<IDeviceFirmwareView, DeviceFirmwareView>();
            _container.RegisterType<IDeviceFirmwareViewModel, ViewModels.DeviceSetup.DeviceFirmwareViewModel>();
        }

        private void MapViews()
        {            
        }

        private void AddViews()
        {
            var regionManager = _container.Resolve<RegionManager>();
            var region        = regionManager.Regions[RegionNames.SiteContentRegion];
            // Unity builds the view and, through the view's constructor, the view model with its
            // event aggregator and communication service. The view is added to the region under
            // the name "DeviceFirmwareView".
            region.Add(_container.Resolve<IDeviceFirmwareView>(), "DeviceFirmwareView");
        }

        private void AddKnownTypes()
        {
        }
    }
}
