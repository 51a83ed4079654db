using System.Collections.Generic;

namespace LorvoRix.Common
{
    /// <summary>
    /// A fault a device reported, with the device and protocol it came from.
    /// </summary>
    public class FaultCode
    {
        public FaultCode(string message, string deviceId, string protocol)
        {
            Message = message;
            DeviceId = deviceId;
            Protocol = protocol;
        }

        public string Message { get; protected set; }

        public string DeviceId { get; private set; }

        public string Protocol { get; private set; }

        /// <summary>
        /// The fault's messages, one per logbook line.
        /// </summary>
        public virtual IEnumerable<string> GetMessages()
        {
            yield return Message;
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
