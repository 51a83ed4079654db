// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// Names a module class and whether it is loaded on demand.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }

        public bool OnDemand { get; set; }
    }
}
