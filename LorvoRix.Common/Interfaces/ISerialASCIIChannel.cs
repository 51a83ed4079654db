using LorvoRix.Common.Entities;

namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// A serial ASCII channel; it is handed the device it serves, and can broadcast to all
    /// devices on the line.
    /// </summary>
    public interface ISerialASCIIChannel : ICommunicationChannel, IBroadcastCommunicationChannel
    {
        void SetDevice(Device device);
    }
}
