using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// Asks the menu to open the page of a shortcut.
    /// </summary>
    public class NavigatePageShortcutEvent : CompositePresentationEvent<PageShortcut>
    {
    }
}
