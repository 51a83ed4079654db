/*
 * Prism loads this module on demand; its Initialize registers MfcCanCcpChannel with the Unity
 * container passed to the constructor.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;

namespace LorvoRix.Modules.Communication.MfcCanCcp
{
    [Module(ModuleName = "MfcCanCcpModule", OnDemand = true)]
    public class MfcCanCcpModule : IModule
    {
        private IUnityContainer _container;

        public MfcCanCcpModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // The container-controlled lifetime means every resolve from this container returns
            // one shared channel instance.
            _container.RegisterType<MfcCanCcpChannel>(new ContainerControlledLifetimeManager());
        }
    }
}
