using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Communication.SerialASCII
{
    /// <summary>
    /// OnDemand: Prism loads this module only when it is requested.
    /// </summary>
    [Module(ModuleName = "SerialASCIIModule", OnDemand = true)]
    public class SerialASCIIModule : IModule
    {
        private readonly IUnityContainer _container;

        public SerialASCIIModule(IUnityContainer container)
        {
            this._container = container;
        }

        public void Initialize()
        {
            // One shared SerialASCIIChannel instance for the whole container; the abstract channel
            // is served by the MTA SMC channel, which the CommunicationService finds through
            // ISerialASCIIChannel.
            this._container.RegisterType<SerialASCIIChannel, MtaSmcSerialASCIIChannel>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ISerialASCIIChannel, SerialASCIIChannel>();
        }
    }
}
