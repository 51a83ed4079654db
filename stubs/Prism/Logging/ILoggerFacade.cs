// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
namespace Microsoft.Practices.Prism.Logging
{
    /// <summary>
    /// The logger the bootstrapper and module manager write to.
    /// </summary>
    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}
