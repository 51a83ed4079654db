using System.Collections.Generic;
using LorvoRix.Common.Entities;

namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// Hands out the channels of the devices and keeps track of the open ones.
    /// </summary>
    public interface ICommunicationService
    {
        /// <summary>
        /// The channel of the device's default protocol; it is connected first unless
        /// withoutConnect is set.
        /// </summary>
        ICommunicationChannel GetChannel(Device device, bool withoutConnect = false);

        /// <summary>
        /// All channels of the device, one per protocol, indexed by channel id.
        /// </summary>
        List<ICommunicationChannel> GetChannels(Device device, bool withoutConnect = false);

        List<ICommunicationChannel> GetOpenChannels();

        ICommunicationChannel GetCcpChannel(Device device);

        bool GetIsOnline();

        void Open(Port port, Protocol protocol);

        void Close(ICommunicationChannel channel);

        void CloseAllChannels();

        /// <summary>
        /// Reads the repeated values of the given items, or of all the device's items.
        /// </summary>
        void ReadAllRepeatedValues(Device device, List<Item> items = null);
    }
}
