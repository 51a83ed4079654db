using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Data was written to the device but not yet persisted (true), or persisted (false).
    /// </summary>
    public class SentDataWithoutPersistEvent : CompositePresentationEvent<bool>
    {
    }
}
