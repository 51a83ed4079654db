using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The menu switched to another view state.
    /// </summary>
    public class ViewStateChangedEvent : CompositePresentationEvent<ViewState>
    {
    }
}
