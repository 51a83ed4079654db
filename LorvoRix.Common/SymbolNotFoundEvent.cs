using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// A symbol was not found on the device.
    /// </summary>
    public class SymbolNotFoundEvent : CompositePresentationEvent<Symbol>
    {
    }
}
