// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// The modules of the program, in the order they were added.
    /// </summary>
    public class ModuleCatalog
    {
        private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules
        {
            get { return modules; }
        }

        public ModuleCatalog AddModule(ModuleInfo moduleInfo)
        {
            modules.Add(moduleInfo);
            return this;
        }
    }
}
