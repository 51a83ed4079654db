using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// A symbol that needs attention changed its value.
    /// </summary>
    public class CriticalSymbolChangedEvent : CompositePresentationEvent<Symbol>
    {
    }
}
