using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Asks for a critical symbol value to be fetched.
    /// </summary>
    public class CriticalSymbolGetEvent : CompositePresentationEvent<string>
    {
    }
}
