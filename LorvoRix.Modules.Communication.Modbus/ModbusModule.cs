/*
 * Prism module, loaded on demand, that registers ModbusChannel with the Unity container using a
 * container-controlled lifetime, so every resolve from that container shares one channel instance.
 */
namespace LorvoRix.Modules.Communication.Modbus
{
    using Microsoft.Practices.Prism.Modularity;
    using Unity;
    using Unity.Lifetime;
    using LorvoRix.Common.Entities;
    using LorvoRix.Common.Exceptions;

    [Module(ModuleName = "ModbusModule", OnDemand = true)]
    public class ModbusModule : IModule
    {
        IUnityContainer _container;

        public ModbusModule(IUnityContainer container)
        {
            _container = container;
        }

        #region IModule Members

        public void Initialize()
        {
            _container.RegisterType<ModbusChannel>(new ContainerControlledLifetimeManager());
        }

        #endregion
    }
}
