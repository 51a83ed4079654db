using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Modules.WPFMessageBox
{
    /// <summary>
    /// The progress shown in the message box's progress bar changed; the payload is the new value.
    /// </summary>
    public class ProgressBarChangedEvent : CompositePresentationEvent<int>
    {
    }
}
