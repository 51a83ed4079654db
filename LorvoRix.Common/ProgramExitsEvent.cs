using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// The program is about to exit.
    /// </summary>
    public class ProgramExitsEvent : CompositePresentationEvent<bool>
    {
    }
}
