using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The main window was activated (true) or deactivated (false).
    /// </summary>
    public class ProgramActiveEvent : CompositePresentationEvent<bool>
    {
    }
}
