using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// All modules of the catalog are initialized.
    /// </summary>
    public class InitModulesDoneEvent : CompositePresentationEvent<object>
    {
    }
}
