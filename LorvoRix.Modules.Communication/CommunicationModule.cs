using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Communication
{
    /// <summary>
    /// Listed by the Bootstrapper ahead of the channel modules; registers the one
    /// CommunicationService that every part reaches through ICommunicationService.
    /// </summary>
    [Module(ModuleName = "CommunicationModule")]
    public class CommunicationModule : IModule
    {
        private IUnityContainer _container;

        public CommunicationModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<ICommunicationService, CommunicationService>(new ContainerControlledLifetimeManager());
        }
    }
}
