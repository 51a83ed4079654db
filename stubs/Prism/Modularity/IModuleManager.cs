// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModuleManager
    {
        /// <summary>
        /// Initializes every WhenAvailable module of the catalog.
        /// </summary>
        void Run();

        /// <summary>
        /// Initializes the named module unless it already is.
        /// </summary>
        void LoadModule(string moduleName);
    }
}
