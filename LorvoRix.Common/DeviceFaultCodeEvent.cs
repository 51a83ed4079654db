using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common
{
    /// <summary>
    /// Fault codes were read from a device.
    /// </summary>
    public class DeviceFaultCodeEvent : CompositePresentationEvent<FaultCode>
    {
    }
}
