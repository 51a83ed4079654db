/*
 * Opens and maintains a Modbus master over Ethernet, using TCP or UDP according to the device's
 * NIC port transport. Connect reads the address and port from the device's Modbus IP protocol,
 * builds the socket and master, then hands off to the base channel. For TCP, when
 * HandleModbusException receives a System-sourced error it marks the link down and stamps the
 * time. The next Read or Write then calls CheckNetworkIsOk, which rebuilds the socket before
 * delegating to the base. UDP has no such recovery path.
 */
namespace LorvoRix.Modules.Communication.Modbus
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using Common.Entities;
    using Common.Exceptions;
    using Microsoft.Practices.Prism.Events;
    using LorvoRix.Common.Resources.LanguageStrings;
    using LorvoRix.Common.Interfaces;

    public class ModbusIpChannel : ModbusChannel
    {
        private System.Net.Sockets.UdpClient udpClient;

        private System.Net.Sockets.TcpClient tcpClient;

        private string ipAddress;

        /// <summary>
        /// Set false at the start of Connect and by HandleModbusException, and set true only after
        /// a socket and master have been built.
        /// </summary>
        private bool NetworkIsOk { get; set; }

        private bool isTcpConnection { get; set; }

        /// <summary>
        /// The usual Modbus TCP port, replaced by the protocol's RemotePort on each Connect.
        /// </summary>
        private int ipPort = 502;

        private Common.ModbusProtocol modbusProtocol;

        /// <summary>
        /// Time of the last System-sourced failure, which CheckNetworkIsOk compares with the start
        /// of a reconnect check.
        /// </summary>
        private DateTime dtDisconnect = new DateTime();

        private DateTime dtNow = new DateTime();

        public ModbusIpChannel(IEventAggregator eventAggregator, IConfigurationService configurationService)
            : base(eventAggregator, configurationService)
        {   
        }

        public override void Connect(Device device)
        {
            NetworkIsOk = false;
            // The errors below name the port and protocol, which base.Connect sets only later.
            _communicationPort = device.DefaultPort;
            _communicationProtocol = device.DefaultProtocol;
            // Only a Modbus IP protocol carries an address and port, so anything else is rejected
            // before any socket is touched.
            if (device.DefaultProtocol is Common.ModbusIpProtocol)
            {
                ipAddress = ((Common.ModbusIpProtocol)device.DefaultProtocol).RemoteAddress;
                ipPort = ((Common.ModbusIpProtocol)device.DefaultProtocol).RemotePort;
                modbusProtocol = device.DefaultProtocol as Common.ModbusProtocol;
            }
            else
            {
                throw new NotSupportedException();
            }

            if (device.DefaultPort is Common.NicPort)
            {
                try
                {
                    // The previous master is disposed before a new one replaces it on reconnect.
                    if (_modbusMaster != null)
                    {
                        _modbusMaster.Dispose();
                    }

                    isTcpConnection = (device.DefaultPort as Common.NicPort).TransportType
                                                                            .Equals(Common.Enumerations.IpTransportProtocol.Tcp);
                    if (isTcpConnection)
                    {
                        ConnectTcp();
                    }
                    else
                    {
                        // UDP is connectionless, so Connect here only fixes the default remote
                        // endpoint and no handshake confirms the device is reachable.
                        if (udpClient != null)
                        {
                            udpClient.Close();
                        }
                        udpClient = new UdpClient();
                        udpClient.Connect(ipAddress, ipPort);
                        _modbusMaster = global::Modbus.Device.ModbusIpMaster.CreateIp(udpClient);
                    }

                    // Applied after both branches; for TCP these repeat the values ConnectTcp
                    // already set.
                    var protocol = device.DefaultProtocol as Common.ModbusProtocol;
                    _modbusMaster.Transport.Retries = protocol.Retries;
                    _modbusMaster.Transport.ReadTimeout = protocol.ReadTimeout;
                }
                catch (CommunicationException)
                {
                    // Timeout and no-response errors from ConnectTcp pass through unchanged
                    // instead of being wrapped again by the generic catch below.
                    throw;
                }
                catch (Exception ex)
                {
                    throw new CommunicationException(
                        LorvoRix_Resources.ModbusIpChannel_Connect_Error + ex.Message, _communicationPort.ToString(), 
                        _communicationProtocol.ProtocolType.ToString());
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            // Reached only when nothing threw, so the flag means a master exists for the current
            // device.
            NetworkIsOk = true;
            base.Connect(device);
        }

        /// <summary>
        /// Replaces the TCP client with a fresh one and waits at most 3000 ms for the connection.
        /// There are three outcomes: not completed in time, completed but not connected, or
        /// connected. When connected, the master is rebuilt from the stored modbusProtocol field,
        /// so the method works without a Device argument, as CheckNetworkIsOk requires.
        /// </summary>
        private void ConnectTcp()
        {
            if (tcpClient != null)
            {
                tcpClient.Close();
            }

            tcpClient = new TcpClient();
            var result = tcpClient.BeginConnect(ipAddress, ipPort, null, null);
            result.AsyncWaitHandle.WaitOne(3000, true);
            if (!result.IsCompleted)
            {
                tcpClient.Close();
                throw new CommunicationException(LorvoRix_Resources.ModbusIpChannel_TcpConnect_Timeout, 
                        _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            }
            else if (!tcpClient.Connected)
            {
                throw new CommunicationException(LorvoRix_Resources.ModbusIpChannel_TcpConnect_NoResponse,
                        _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            }
            else
            {
                _modbusMaster = global::Modbus.Device.ModbusIpMaster.CreateIp(tcpClient);
                _modbusMaster.Transport.Retries = modbusProtocol.Retries;
                _modbusMaster.Transport.ReadTimeout = modbusProtocol.ReadTimeout;
                NetworkIsOk = true;
            }
        }

        public override void Write(string symbolTargetName, string value)
        {
            CheckNetworkIsOk();
            base.Write(symbolTargetName, value);
        }

        public override string Read(string symbolTargetName, bool isFloat = false)
        {
            CheckNetworkIsOk();
            return base.Read(symbolTargetName, isFloat);
        }

        /// <summary>
        /// Runs only for TCP after a failure. dtNow is taken once, so the loop condition stays
        /// fixed: with a disconnect recorded 5 s earlier, the difference is not over 10 s and only
        /// one attempt is made. ConnectTcp either succeeds, setting NetworkIsOk so this returns, or
        /// throws its own CommunicationException.
        /// </summary>
        private void CheckNetworkIsOk()
        {
            if (isTcpConnection && !NetworkIsOk)
            {
                dtNow = DateTime.Now;
                do
                {
                    ConnectTcp();
                    if (!NetworkIsOk)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    else
                    {
                        return;
                    }
                }
                while ((dtNow - dtDisconnect) > TimeSpan.FromSeconds(10));

                throw new CommunicationException(LorvoRix_Resources.ModbusIpChannel_ChckNetwork_Error,
                        _communicationPort.ToString(), _communicationProtocol.ProtocolType.ToString());
            }
        }

        /// <summary>
        /// Errors whose Source is the System assembly are taken as a lost link: the failure time is
        /// recorded and the error is rethrown as a CommunicationException. All other errors go to
        /// the base handler.
        /// </summary>
        protected override void HandleModbusException(Exception exception)
        {
            if (exception.Source.Equals("System"))
            {
                NetworkIsOk = false;
                dtDisconnect = DateTime.Now;
                throw new CommunicationException(exception.Message, _communicationPort.ToString(),
                                                _communicationProtocol.ProtocolType.ToString());
            }
            else
            {
                base.HandleModbusException(exception);
            }
        }
    }
}
