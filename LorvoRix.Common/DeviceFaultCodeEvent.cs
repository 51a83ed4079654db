using Microsoft.Practices.Prism.Events;

namespace LorvoRix.Common
{
    /// <summary>
    /// Fault codes were read from a device.
    /// </summary>
    public class DeviceFaultCodeEvent : CompositePresentationEvent<FaultCode>
    {
    }
}
