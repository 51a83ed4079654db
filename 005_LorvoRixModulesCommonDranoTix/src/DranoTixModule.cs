using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix
{
    /// <summary>
    /// Prism module entry point; the host resolves it with the Unity container injected.
    /// </summary>
    public class DranoTixModule : IModule
    {
        #region Fields
        private IUnityContainer _container;
        #endregion Fields
       
        #region Constructors
        public DranoTixModule(IUnityContainer container)
        {
            _container = container;
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Registers nothing, so the container is stored but not used.
        /// </summary>
        public void Initialize()
        {
           
        }
        #endregion Methods
    }
}
