// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// WhenAvailable modules are initialized at start; OnDemand ones when LoadModule names them.
    /// </summary>
    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }
}
