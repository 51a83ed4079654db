using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Asks the discrete inputs to be restored.
    /// </summary>
    public class InputRecoveryEvent : CompositePresentationEvent<bool>
    {
    }
}
