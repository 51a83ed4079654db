using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// The device whose values are plotted changed.
    /// </summary>
    public class DeviceUsedInPlotChangedEvent : CompositePresentationEvent<Device>
    {
    }
}
