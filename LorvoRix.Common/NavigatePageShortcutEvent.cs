using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Asks the menu to open the page of a shortcut.
    /// </summary>
    public class NavigatePageShortcutEvent : CompositePresentationEvent<PageShortcut>
    {
    }
}
