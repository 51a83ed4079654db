using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    /// <summary>
    /// OnDemand: Prism loads this module only when it is requested.
    /// </summary>
    [Module(ModuleName = "SerialASCIIModule", OnDemand = true)]
    class SerialASCIIModule : IModule
    {
        private readonly IUnityContainer _container;

        public SerialASCIIModule(IUnityContainer container)
        {
            this._container = container;
        }

        public void Initialize()
        {
            // One shared SerialASCIIChannel instance for the whole container.
            this._container.RegisterType<SerialASCIIChannel>(new ContainerControlledLifetimeManager());
        }
    }
}
