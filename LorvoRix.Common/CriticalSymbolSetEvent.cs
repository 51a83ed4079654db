using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Asks for a critical symbol value to be stored.
    /// </summary>
    public class CriticalSymbolSetEvent : CompositePresentationEvent<string>
    {
    }
}
