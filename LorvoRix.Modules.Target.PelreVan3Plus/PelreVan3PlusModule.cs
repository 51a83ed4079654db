using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using LorvoRix.Modules.Target.PelreVan3Plus.Configuration;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Items;

namespace LorvoRix.Modules.Target.PelreVan3Plus
{
    /// <summary>
    /// Makes the PelreVan3Plus site objects known to the serializer, so its sites can be saved and
    /// loaded.
    /// </summary>
    [Module(ModuleName = "PelreVan3PlusModule", OnDemand = true)]
    public class PelreVan3PlusModule : IModule
    {
        private IUnityContainer _container;

        public PelreVan3PlusModule(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// The module is on demand, so this runs only when the module is requested. Until then
        /// these types are missing from the list.
        /// </summary>
        public void Initialize()
        {
            AddKnownTypes();
        }

        private void AddKnownTypes()
        {
            List<System.Type> knownTypes = _container.Resolve<List<System.Type>>("KnownTypes");

            // A null result registers nothing and raises no error.
            if (knownTypes != null)
            {
                // List.Add does not skip duplicates, so a second call would add each type again.
                knownTypes.Add(typeof(PelreVan3PlusEngine));
                knownTypes.Add(typeof(PelreVan3PlusDevice));
                knownTypes.Add(typeof(PelreVan3PlusOperationItem));
                knownTypes.Add(typeof(CanCcp));
                // This type comes from the EvtaVex configuration namespace, not from this module.
                knownTypes.Add(typeof(EvtaVex.Configuration.MtaSmcSerialASCII));
            }
        }
    }
}
