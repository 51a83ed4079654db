/*
 * Connects a Modbus master over a serial UART port. Connect closes any open port, copies the
 * device's UART settings onto one reused SerialPort, opens it, and builds an RTU or ASCII master
 * from the protocol's mode. It then hands off to the base channel. Each failure stage raises its
 * own CommunicationException message, and HandleModbusException wraps System-sourced errors
 * without any reconnect logic.
 */
namespace LorvoRix.Modules.Communication.Modbus
{
    using System;
    using System.IO.Ports;
    using Common.Entities;
    using Common.Exceptions;
    using Microsoft.Practices.Prism.Events;
    using LorvoRix.Common.Resources.LanguageStrings;
    using LorvoRix.Common;
    using LorvoRix.Common.Interfaces;

    public class ModbusSerialChannel : ModbusChannel
    {
        /// <summary>
        /// One SerialPort is reused across every Connect, so its previous settings remain until
        /// they are overwritten.
        /// </summary>
        private SerialPort _serialPort = new SerialPort();

        public ModbusSerialChannel(IEventAggregator eventAggregator, IConfigurationService configurationService)
            : base(eventAggregator, configurationService)
        {
        }

        public override void Connect(Device device)
        {
            if (device.DefaultPort is UartPort)
            {
                // The port is closed first because SerialPort does not allow PortName to change
                // while it is open.
                if (_serialPort.IsOpen)
                {
                    try
                    {
                        _serialPort.Close();
                    }
                    catch (System.IO.IOException)
                    {
                        throw new CommunicationException(
                            LorvoRix_Resources.ModbusSerialChannel_Connect_ClosePort_Error, _serialPort.PortName, device.DefaultProtocol.ProtocolType.ToString());

                    }
                }

                // configure serialport
                try
                {
                    UartPort uartPort = device.DefaultPort as UartPort;
                    _serialPort.PortName = uartPort.PortName;
                    _serialPort.BaudRate = Convert.ToInt32(uartPort.UartBaudrate);
                    _serialPort.DataBits = (int)uartPort.DataBit;
                    // This byte replaces received bytes that have parity errors; a value above 255
                    // makes Convert.ToByte throw, which the catch reports as a bad configuration.
                    _serialPort.ParityReplace = Convert.ToByte(uartPort.ParityReplace);
                    // Unmatched Parity values fall to default and leave the port's current parity
                    // unchanged, even if it was set by an earlier Connect.
                    switch (uartPort.Parity)
                    {
                        case LorvoRix.Common.Parity.Even:
                            _serialPort.Parity = System.IO.Ports.Parity.Even;
                            break;
                        case LorvoRix.Common.Parity.None:
                            _serialPort.Parity = System.IO.Ports.Parity.None;
                            break;
                        case LorvoRix.Common.Parity.Odd:
                            _serialPort.Parity = System.IO.Ports.Parity.Odd;
                            break;
                        default:
                            break;
                    }
                    // Likewise, any other stop-bit value keeps whatever StopBits the reused port
                    // already had.
                    switch (uartPort.StopBit)
                    {
                        case LorvoRix.Common.StopBit.None:
                            _serialPort.StopBits = System.IO.Ports.StopBits.None;
                            break;
                        case LorvoRix.Common.StopBit.One:
                            _serialPort.StopBits = System.IO.Ports.StopBits.One;
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new CommunicationException(LorvoRix_Resources.ModbusSerialChannel_Connect_BadConfig + ex.Message,
                        device.DefaultPort.ToString(), device.DefaultProtocol.ProtocolType.ToString());
                }

                // open port
                try
                {
                    // Opening can fail if the port is missing or held by another process, and the
                    // cause is appended to the message.
                    _serialPort.Open();
                }
                catch (Exception ex)
                {
                    throw new CommunicationException(
                        LorvoRix_Resources.ModbusSerialChannel_Connect_OpenPort_Error + ex.Message, device.DefaultPort.ToString(), 
                        device.DefaultProtocol.ProtocolType.ToString());
                }

                // RTU and ASCII select the serial framing; any other mode throws, leaving the port
                // open.
                ModbusProtocol modbusProtocol = device.DefaultProtocol as ModbusProtocol;
                if (modbusProtocol.Mode == ModbusMode.Rtu)
                {
                    _modbusMaster = global::Modbus.Device.ModbusSerialMaster.CreateRtu(_serialPort);
                }
                else if (modbusProtocol.Mode == ModbusMode.Ascii)
                {
                    _modbusMaster = global::Modbus.Device.ModbusSerialMaster.CreateAscii(_serialPort);
                }
                else
                {
                    throw new NotSupportedException();
                }

                // Retry count and read timeout come from the protocol, as in the IP channel.
                _modbusMaster.Transport.Retries = modbusProtocol.Retries;
                _modbusMaster.Transport.ReadTimeout = modbusProtocol.ReadTimeout;
            }
            else
            {
                throw new NotSupportedException();
            }

            base.Connect(device);
        }

        /// <summary>
        /// Unlike the IP channel, no link state is recorded here: System-sourced errors are only
        /// rewrapped as CommunicationException, and others go to the base handler.
        /// </summary>
        protected override void HandleModbusException(Exception exception)
        {
            if (exception.Source.Equals("System"))
            {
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
