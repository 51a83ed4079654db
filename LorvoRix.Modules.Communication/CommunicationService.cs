using System;
using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication.Modbus;
using Microsoft.Practices.Prism.Events;
using Unity;

namespace LorvoRix.Modules.Communication
{
    /// <summary>
    /// Hands every part the channels of a device. A device lists its protocols and ports in pairs;
    /// the pair at index i gets a channel whose ChannelID is i, which is also the CCP slave id and
    /// the ChannelID its symbols carry. The default protocol's pair is always used, and of the other
    /// pairs those of the same protocol kind that connect automatically (GallaVan's three CAN
    /// slaves). The protocol chooses the channel: CAN/CCP the MfcCanCcpChannel, Modbus the IP or
    /// serial Modbus channel by port, serial ASCII the channel its module registers as
    /// ISerialASCIIChannel.
    /// </summary>
    public class CommunicationService : ICommunicationService
    {
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Channels made for a protocol entry of a device, kept until CloseAllChannels so that
        /// repeated calls hand back the same channel.
        /// </summary>
        private readonly Dictionary<Protocol, ICommunicationChannel> _channels = new Dictionary<Protocol, ICommunicationChannel>();

        /// <summary>
        /// Channels connected through this service, in the order they were opened.
        /// </summary>
        private readonly List<ICommunicationChannel> _openChannels = new List<ICommunicationChannel>();

        public CommunicationService(IUnityContainer container, IEventAggregator eventAggregator)
        {
            _container = container;
            _eventAggregator = eventAggregator;
        }

        #region ICommunicationService Members

        public ICommunicationChannel GetChannel(Device device, bool withoutConnect = false)
        {
            List<ICommunicationChannel> channels = GetChannels(device, withoutConnect);
            return channels.FirstOrDefault(c => c.Protocol == device.DefaultProtocol) ?? channels.FirstOrDefault();
        }

        /// <summary>
        /// Connects the channels of the device that are not open for it yet, unless withoutConnect
        /// is set, and publishes DeviceConnectedEvent and OnlineEvent when it connected any; a
        /// channel whose connect fails is disconnected before the exception goes on. A
        /// CAN/CCP channel also loads its protocol's A2L file; A2LFileLoadedEvent follows when one
        /// loaded.
        /// </summary>
        public List<ICommunicationChannel> GetChannels(Device device, bool withoutConnect = false)
        {
            List<ICommunicationChannel> channels = new List<ICommunicationChannel>();
            for (int i = 0; i < device.ProtocolList.Count; i++)
            {
                Protocol protocol = device.ProtocolList[i];
                if (protocol == device.DefaultProtocol ||
                    (protocol.AutoConnect && protocol.GetType() == device.DefaultProtocol.GetType()))
                {
                    channels.Add(GetOrCreateChannel(device, i));
                }
            }

            if (withoutConnect)
            {
                return channels;
            }

            bool connected = false;
            bool a2lFileLoaded = false;
            foreach (ICommunicationChannel channel in channels.Where(c => !_openChannels.Contains(c) || c.GetConnectedDevice() != device))
            {
                try
                {
                    a2lFileLoaded |= Connect(channel, device);
                }
                catch
                {
                    // A failed channel lets go of its port (a serial channel's listener holds it
                    // open), so that the next connect opens it anew.
                    channel.Disconnect();
                    throw;
                }
                if (!_openChannels.Contains(channel))
                {
                    _openChannels.Add(channel);
                }
                connected = true;
            }

            if (connected)
            {
                _eventAggregator.GetEvent<DeviceConnectedEvent>().Publish(device);
                _eventAggregator.GetEvent<OnlineEvent>().Publish(true);
                if (a2lFileLoaded)
                {
                    _eventAggregator.GetEvent<A2LFileLoadedEvent>().Publish(true);
                }
            }
            return channels;
        }

        public List<ICommunicationChannel> GetOpenChannels()
        {
            return new List<ICommunicationChannel>(_openChannels);
        }

        /// <summary>
        /// Online while at least one channel is open and every open channel answers.
        /// </summary>
        public bool GetIsOnline()
        {
            return _openChannels.Count > 0 && _openChannels.ToList().All(c => c.CheckOnline());
        }

        /// <summary>
        /// Opens a channel for the port and protocol chosen in the toolbar, before any device is
        /// connected through it.
        /// </summary>
        public void Open(Port port, Protocol protocol)
        {
            ICommunicationChannel channel = CreateChannel(protocol, port, 0);
            channel.Open();
            _openChannels.Add(channel);
            _eventAggregator.GetEvent<OnlineEvent>().Publish(true);
        }

        public void Close(ICommunicationChannel channel)
        {
            channel.Close();
            _openChannels.Remove(channel);
        }

        /// <summary>
        /// Disconnects every open channel (each publishes DeviceDisconnectedEvent), forgets the
        /// channels made, so the next request connects anew, and publishes OfflineEvent.
        /// </summary>
        public void CloseAllChannels()
        {
            List<ICommunicationChannel> channels = new List<ICommunicationChannel>(_openChannels);
            _openChannels.Clear();
            _channels.Clear();
            foreach (ICommunicationChannel channel in channels)
            {
                channel.Disconnect();
            }
            _eventAggregator.GetEvent<OfflineEvent>().Publish(false);
        }

        /// <summary>
        /// Reads every symbol marked RepeatedlyRead of the items (the device's operation items when
        /// none are given), each through the channel whose ChannelID the symbol carries, else the
        /// device's default channel. Exceptions of the reads reach the caller.
        /// </summary>
        public void ReadAllRepeatedValues(Device device, List<Item> items = null)
        {
            List<ICommunicationChannel> channels = GetChannels(device);
            ICommunicationChannel defaultChannel = GetChannel(device);
            foreach (Item item in items ?? device.GetOperationItems())
            {
                foreach (Symbol symbol in item.Where(s => s.RepeatedlyRead))
                {
                    ICommunicationChannel channel = channels.FirstOrDefault(c => c.ChannelID == symbol.ChannelID) ?? defaultChannel;
                    channel.Read(symbol);
                }
            }
        }

        /// <summary>
        /// The channel of the device's first CAN/CCP protocol, not connected, or null when the
        /// device has none.
        /// </summary>
        public ICommunicationChannel GetCcpChannel(Device device)
        {
            for (int i = 0; i < device.ProtocolList.Count; i++)
            {
                if (device.ProtocolList[i] is CanCcpProtocol)
                {
                    return GetOrCreateChannel(device, i);
                }
            }
            return null;
        }

        #endregion

        #region Private Methods

        private ICommunicationChannel GetOrCreateChannel(Device device, int index)
        {
            Protocol protocol = device.ProtocolList[index];
            ICommunicationChannel channel;
            if (!_channels.TryGetValue(protocol, out channel))
            {
                Port port = protocol == device.DefaultProtocol ? device.DefaultPort : device.PortList[index];
                channel = CreateChannel(protocol, port, index);
                MfcCanCcpChannel canChannel = channel as MfcCanCcpChannel;
                if (canChannel != null)
                {
                    canChannel.HasFpga = index < device.HasFpgaList.Count && device.HasFpgaList[index];
                    canChannel.HasProp = index < device.HasPropList.Count && device.HasPropList[index];
                }
                _channels[protocol] = channel;
            }
            return channel;
        }

        /// <summary>
        /// The first CAN/CCP channel is the one MfcCanCcpModule shares through the container; the
        /// other slaves get channels of their own.
        /// </summary>
        private ICommunicationChannel CreateChannel(Protocol protocol, Port port, int channelId)
        {
            ICommunicationChannel channel;
            if (protocol is CanCcpProtocol)
            {
                channel = channelId == 0 ? _container.Resolve<MfcCanCcpChannel>() : _container.Resolve<MfcCanCcpChannel>(channelId.ToString());
            }
            else if (protocol is ModbusProtocol)
            {
                channel = port is UartPort ? (ICommunicationChannel)_container.Resolve<ModbusSerialChannel>() : _container.Resolve<ModbusIpChannel>();
            }
            else if (protocol is SerialASCIIProtocol)
            {
                channel = _container.Resolve<ISerialASCIIChannel>();
            }
            else
            {
                throw new NotSupportedException(protocol.GetType().Name);
            }
            channel.ChannelID = channelId;
            channel.Port = port;
            channel.Protocol = protocol;
            return channel;
        }

        /// <summary>
        /// Returns true when an A2L file was loaded. A CAN/CCP channel first sets up its own slave,
        /// as Connect takes the device's default port and protocol, then loads the A2L file its
        /// protocol names (devices without one, such as DranoTix, connect without); a file that
        /// fails to load fails the connect with A2LFileExceptionException.
        /// </summary>
        private bool Connect(ICommunicationChannel channel, Device device)
        {
            MfcCanCcpChannel canChannel = channel as MfcCanCcpChannel;
            if (canChannel == null)
            {
                channel.Connect(device);
                return false;
            }

            Port port = canChannel.Port;
            Protocol protocol = canChannel.Protocol;
            canChannel.ConnectChannel();
            canChannel.Connect(device);
            canChannel.Port = port;
            canChannel.Protocol = protocol;

            string a2lFile = ((CanCcpProtocol)protocol).A2lFile;
            if (string.IsNullOrEmpty(a2lFile))
            {
                return false;
            }
            canChannel.LoadA2LFile(a2lFile, device);
            return true;
        }

        #endregion
    }
}
