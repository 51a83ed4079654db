using System.Collections.Generic;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Exceptions;
using LorvoRix.Modules.Communication.SerialASCII;
using LorvoRix.Modules.Target.EvtaVex.Items;
using LorvoRix.Modules.Target.EvtaVex.Entities;

namespace LorvoRix.Tests
{
    // The serial tests write the default configuration files they read, so they run one at a time.
    [Collection("SerialDevice")]
    public class SerialASCIITests
    {
        [SerialDeviceFact]
        public void ConnectReadsSystemModeAndAnItemIsWrittenAndReadBack()
        {
            // Disposing the harness ends the session, so the next test can write the default
            // configuration files again.
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                List<SystemModeState> modes = new List<SystemModeState>();
                // PublisherThread delivers the event on the publishing thread, so modes is
                // complete once the connect returns. The kept reference stops the method-group
                // delegate from being collected.
                harness.Events.GetEvent<SystemModeChangedEvent>().Subscribe(modes.Add, ThreadOption.PublisherThread, true, null);
                // Set before connecting, because the connect is where the system mode is read.
                harness.Device["smcgsm"] = "2";

                EvtaVexDevice device = harness.ConnectEvtaVex();
                Assert.Equal(new[] { SystemModeState.Operation }, modes);

                EvtaVexConfigurationItem item = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                item.UpperVoltLimit.Value = 150;
                harness.Channel.Write(item.UpperVoltLimit);
                Assert.Equal("150", harness.Device["cfggvlh"]);

                // Cleared first, so the 150 asserted below can only come from the device.
                item.UpperVoltLimit.Value = 0;
                harness.Channel.Read(item.UpperVoltLimit);
                Assert.Equal(150, item.UpperVoltLimit.Value);
            }
        }

        [SerialDeviceFact]
        public void ConnectingAgainKeepsTheChannelAnswering()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexConfigurationItem item = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                harness.Device["cfggvlh"] = "150";

                // Connecting again finds the first connect's listener still running.
                harness.Channel.Connect(device);
                harness.Channel.Read(item.UpperVoltLimit);
                Assert.Equal(150, item.UpperVoltLimit.Value);
            }
        }

        [SerialDeviceFact]
        public void ReplyArrivingAfterTheTimeoutIsNotTakenForTheNextOne()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexConfigurationItem item = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                MtaSmcSerialASCIIChannel channel = (MtaSmcSerialASCIIChannel)harness.Channel;
                // Kept to be restored after the timeouts forced below.
                int readTimeout = channel.ReadTimeoutMs;
                harness.Device["cfggvlh"] = "150";

                // With no time to wait, both tries time out and their replies come late.
                channel.ReadTimeoutMs = 0;
                Assert.Throws<CommunicationTimeoutException>(() => channel.Read(item.UpperVoltLimit));
                // Gives the late replies to the timed-out tries, still carrying 150, time to
                // arrive before the value changes to 160. If one of them were taken as the answer
                // to the next read, it would yield 150.
                Thread.Sleep(1000);
                harness.Device["cfggvlh"] = "160";
                channel.ReadTimeoutMs = readTimeout;
                channel.Read(item.UpperVoltLimit);
                Assert.Equal(160, item.UpperVoltLimit.Value);
            }
        }

        [SerialDeviceFact]
        public void SymbolAboveTheUsersLevelIsNotWritten()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexConfigurationItem item = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                // At the default authorization level this write is dropped. Null shows nothing
                // reached the device.
                item.MotorSettMotion.Value = 5;

                harness.Channel.Write(item.MotorSettMotion);
                Assert.Null(harness.Device["cfggnc"]);

                // Raising the level to Customer lets the same write through.
                harness.Events.GetEvent<AuthorizationChangedEvent>().Publish(AuthorizationLevel.Customer);
                harness.Channel.Write(item.MotorSettMotion);
                Assert.Equal("5", harness.Device["cfggnc"]);
            }
        }

        [SerialDeviceFact]
        public void ErrorReplyRaisesProtocolError()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexOperationItem operation = (EvtaVexOperationItem)device.OperationItems[0];
                EvtaVexConfigurationItem configuration = (EvtaVexConfigurationItem)device.ConfigurationItems[0];

                // Writing Start first is what makes the device reply to the configuration-mode
                // write with an error.
                harness.Channel.Write(operation.Start);
                configuration.IsConfigurationMode.Value = 1;
                Assert.Throws<CommunicationProtocolErrorException>(() => harness.Channel.Write(configuration.IsConfigurationMode));
            }
        }

        [SerialDeviceFact]
        public void SymbolWithoutTargetNameIsRefusedBeforeSending()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexOperationItem operation = (EvtaVexOperationItem)device.OperationItems[0];

                // Start has a write command only, so it cannot be read.
                CommunicationException ex = Assert.Throws<CommunicationException>(() => harness.Channel.Read(operation.Start));
                // Thrown before anything is sent, so no timeout is involved.
                Assert.Contains("bad TargetSymbolName", ex.Message);
            }
        }

        [SerialDeviceFact]
        public void SilentDeviceTimesOutAndCountsAsOffline()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                List<bool> online = new List<bool>();
                // Collects the online state that the channel publishes.
                harness.Events.GetEvent<CheckOnlineEvent>().Subscribe(online.Add, ThreadOption.PublisherThread, true, null);
                EvtaVexOperationItem operation = (EvtaVexOperationItem)device.OperationItems[0];

                // A new device id makes the device answer to that id only.
                EvtaVexConfigurationItem configuration = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                configuration.RS485CommAdress.Value = 5;
                // The channel keeps addressing the old id, so the read below gets no answer.
                harness.Channel.Write(configuration.RS485CommAdress);
                Assert.Throws<CommunicationTimeoutException>(() => harness.Channel.Read(operation.SupplyVoltage));
                Assert.False(harness.Channel.CheckOnline());
                // CheckOnline publishes exactly one false.
                Assert.Equal(new[] { false }, online);
            }
        }
    }
}
