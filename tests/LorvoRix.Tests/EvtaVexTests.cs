using System.Linq;
using Microsoft.Practices.Prism.Events;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.EvtaVex.Configuration;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Items;
using LorvoRix.Modules.Target.EvtaVex.Test;
using LorvoRix.Modules.Target.EvtaVex.ViewModels.DeviceSetup;

namespace LorvoRix.Tests
{
    /// <summary>
    /// Tests in this collection share the serial device and do not run at once.
    /// </summary>
    [Collection("SerialDevice")]
    public class EvtaVexTests
    {
        /// <summary>
        /// The view model takes its device from DeviceNodeSelectedEvent, so it must exist before
        /// the event goes out.
        /// </summary>
        private static ConfigurationViewModel SelectInSetup(IEventAggregator events, EvtaVexDevice device)
        {
            ConfigurationViewModel viewModel = new ConfigurationViewModel(events, null);
            events.GetEvent<DeviceNodeSelectedEvent>().Publish(device);
            return viewModel;
        }

        [SerialDeviceFact]
        public void ConfigurationIsReadFromTheDeviceAndShown()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexConfigurationItem item = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                harness.Device["cfggvll"] = "50";
                harness.Device["cfggvlh"] = "150";
                harness.Device["cfggwlh"] = "400";
                // One reply carries two values: 800 as motor speed and 40 as acceleration.
                harness.Device["cfggva"] = "800 40";
                // The reply to this query, "30 55", becomes the curve point at index 3.
                harness.Device["cfggaic 30"] = "30 55";

                harness.Channel.ReadItem(item);
                Assert.Equal(800, item.MotorSpeed.Value);
                Assert.Equal(40, item.MotorAcc.Value);

                ConfigurationViewModel viewModel = SelectInSetup(harness.Events, device);
                viewModel.dynamicUpdate();
                // 50..150 maps onto -5..5 V; 400 lies a tenth of the span above the upper limit.
                Assert.Equal(6.0, viewModel.DisplayUpperVWarningLimit, 6);
                Assert.Equal(new System.Collections.Generic.KeyValuePair<int, int>(30, 55), viewModel.CurveVoltValue[3]);
            }
        }

        [Fact]
        public void VoltageLimitsBoundEachOther()
        {
            EvtaVexDevice device = DeviceSetup.Create("EvtaVex", EngineSetup.Create());
            ConfigurationViewModel viewModel = SelectInSetup(new EventAggregator(), device);

            // Setting the values moves no bounds. VoltLimitChanged then makes each limit the
            // other's bound.
            viewModel.UpperVoltLimit.Value = 120;
            viewModel.LowerVoltLimit.Value = 30;
            viewModel.VoltLimitChanged();

            Assert.Equal(120, viewModel.LowerVoltLimit.MaxValue);
            Assert.Equal(30, viewModel.UpperVoltLimit.MinValue);
        }

        [Fact]
        public void CurvePointOutsideZeroToHundredIsReverted()
        {
            EvtaVexDevice device = DeviceSetup.Create("EvtaVex", EngineSetup.Create());
            ConfigurationViewModel viewModel = SelectInSetup(new EventAggregator(), device);
            // The first update records the current curve. The second finds 120 outside 0..100 and
            // puts back 40.
            viewModel.dynamicUpdate();

            viewModel.CurveValueArr[4].Value[1] = 120;
            viewModel.dynamicUpdate();

            Assert.Equal(40, viewModel.CurveValueArr[4].Value[1]);
            Assert.Equal(new System.Collections.Generic.KeyValuePair<int, int>(40, 40), viewModel.CurveVoltValue[4]);
        }

        [SerialDeviceFact]
        public void OverviewCommandsStartReferenceRunAndStopTheDevice()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexOperationItem operation = (EvtaVexOperationItem)device.OperationItems[0];
                EvtaVexConfigurationItem configuration = (EvtaVexConfigurationItem)device.ConfigurationItems[0];

                // Starting with a reference run sets the homing status, which reads back as 1.
                harness.Channel.Write(operation.StartWRefRun);
                harness.Channel.Read(operation.HomingStatus);
                Assert.Equal(1, operation.HomingStatus.Value);

                harness.Channel.Write(operation.RefRun);
                harness.Channel.Write(operation.Stop);
                // A stopped device accepts configuration mode again.
                configuration.IsConfigurationMode.Value = 1;
                harness.Channel.Write(configuration.IsConfigurationMode);
                Assert.Equal("1", harness.Device["smccm"]);
            }
        }

        [SerialDeviceFact]
        public void TestStepsSetTheTargetPositionInTheirUnit()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexOperationItem operation = (EvtaVexOperationItem)device.OperationItems[0];

                // A percentage of the 4000-step travel: 25 % gives 1000.
                Assert.True(new TestStepSetTargetPosition(operation.SetPosition, 25, 4000, TestStepSetTargetPosition.PositionUnit.Procent).PerformCommand(harness.Channel));
                harness.Channel.Read(operation.TargetPosition);
                Assert.Equal(1000, operation.TargetPosition.Value);
                // Degrees on the same travel: 45 gives 2000, so 4000 steps span 90 degrees.
                Assert.True(new TestStepSetTargetPosition(operation.SetPosition, 45, 4000, TestStepSetTargetPosition.PositionUnit.Degree).PerformCommand(harness.Channel));
                harness.Channel.Read(operation.TargetPosition);
                Assert.Equal(2000, operation.TargetPosition.Value);
                // Steps beyond the travel range are capped.
                Assert.True(new TestStepSetTargetPosition(operation.SetPosition, 5000, 4000, TestStepSetTargetPosition.PositionUnit.Step).PerformCommand(harness.Channel));
                harness.Channel.Read(operation.TargetPosition);
                Assert.Equal(4000, operation.TargetPosition.Value);
            }
        }

        [SerialDeviceFact]
        public void CurvePointsAreReadBackEachAsWritten()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                EvtaVexDevice device = harness.ConnectEvtaVex();
                EvtaVexConfigurationItem item = (EvtaVexConfigurationItem)device.ConfigurationItems[0];
                item.CurveValueArr[6].Value[1] = 70;
                harness.Channel.Write(item.CurveValueArr[6]);

                // Point 5 is read between the write and the read of point 6. This shows each read
                // returns its own point, not the last one written.
                harness.Channel.Read(item.CurveValueArr[5]);
                // Cleared so the 70 asserted below has to come back from the device.
                item.CurveValueArr[6].Value[1] = 0;
                harness.Channel.Read(item.CurveValueArr[6]);

                Assert.Equal(new[] { 50, 50 }, item.CurveValueArr[5].Value);
                Assert.Equal(new[] { 60, 70 }, item.CurveValueArr[6].Value);
            }
        }
    }
}
