// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// One module of the catalog: its name, the assembly-qualified name of its type and when it
    /// is initialized.
    /// </summary>
    public class ModuleInfo
    {
        public string ModuleName { get; set; }

        public string ModuleType { get; set; }

        public InitializationMode InitializationMode { get; set; }
    }
}
