using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Tells whether the plotted device is given by the current view.
    /// </summary>
    public class IsViewSpecificPlotDeviceEvent : CompositePresentationEvent<bool>
    {
    }
}
