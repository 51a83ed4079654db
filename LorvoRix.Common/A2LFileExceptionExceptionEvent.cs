using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Exceptions;

namespace LorvoRix.Common
{
    /// <summary>
    /// An A2L file could not be loaded for a device.
    /// </summary>
    public class A2LFileExceptionExceptionEvent : CompositePresentationEvent<A2LFileExceptionException>
    {
    }
}
