// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }
}
