using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// A control type was chosen in the device setup.
    /// </summary>
    public class ControlTypeSelectedEvent : CompositePresentationEvent<ControlTypes>
    {
    }
}
