using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// The physical link of the PC a protocol runs over (USB CAN interface, UART, network card).
    /// </summary>
    [DataContract]
    public abstract class Port
    {
    }
}
