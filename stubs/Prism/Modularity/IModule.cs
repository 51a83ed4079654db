// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// A module; the module manager creates it through the container and calls Initialize once.
    /// </summary>
    public interface IModule
    {
        void Initialize();
    }
}
