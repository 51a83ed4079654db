/*
 * Runs four EvtaVex position test procedures that drive the device through percentage targets
 * while the plotter shows the trend. PrepareDeviceForTest reads the device configuration and saves
 * the pre-test settings into instance fields. If the settings do not match the required ones and
 * the user confirms, it stops and rewrites the device; it then builds each procedure's steps,
 * writes Start and waits for homing. SetupTest stores the configuration and operation items.
 * ResetDeviceAfterTest uses those items with the saved settings to stop the device and write the
 * settings back, so a reset depends on a preparation that reached SetupTest. StartTestThread adds
 * plotter and status bar events on top of the base start.
 */
using System;
using System.Threading;

namespace LorvoRix.Modules.Target.EvtaVex.Test
{
    using Configuration;

    using Microsoft.Practices.Prism.Events;
    using LorvoRix.Common;
    using LorvoRix.Common.Enumerations;
    using LorvoRix.Common.Exceptions;
    using LorvoRix.Common.Interfaces;
    using LorvoRix.Common.Resources.LanguageStrings;
    using LorvoRix.Common.TestEngine;
    using LorvoRix.Modules.Plotter.Events;
    using LorvoRix.Modules.Target.EvtaVex.Items;
    using LorvoRix.Modules.WPFMessageBox.Enums;
    using LorvoRix.Modules.WPFMessageBox.Views;

    public class EvtaVexTestEngine : TestEngine
    {
        /// <summary>
        /// Counts polling attempts, not seconds. Each attempt reads HomingStatus and then sleeps
        /// 1000 ms, so the wait lasts about 10 s plus the read times.
        /// </summary>
        private static int WaitingForHomingDoneTimeout = 10;  // [s]

        /// <summary>
        /// Captured by PrepareDeviceForTest and written back by ResetDeviceAfterTest. They are
        /// overwritten on every preparation, including one the user then cancels at the prompt.
        /// </summary>
        private int preTestIsConfigurationMode;
        private byte preTestControllingType;
        private byte preTestSelectedLayer;
        private byte preTestSelectedRS485Protocol;
        private byte preTestStartSource;
        private byte preTestAutoStart;
        private byte preTestSetPosInput;

        /// <summary>
        /// Set in SetupTest and reused by the homing wait and by ResetDeviceAfterTest, which
        /// receives no items as arguments.
        /// </summary>
        EvtaVexOperationItem _opItems;
        EvtaVexConfigurationItem _configItem;

        public EvtaVexTestEngine(IEventAggregator eventAggregator, string targetRegionId)
            : base(eventAggregator, targetRegionId)
        { }

        /// <summary>
        /// For tests 1 to 3, TrendDisplayTimeMs equals the total of the wait steps built in
        /// SetupTest. For example, 2 × 5000 ms = 10000 for test 1 and 9 × 5000 ms = 45000 for test
        /// 3. StartTestThread turns this value into the plotter's data count.
        /// </summary>
        protected override void InitTests()
        {
            TestProcedure testProc;
            testProc = new TestProcedure(1, "Test mode 1");
            testProc.ImagePath = "../../Test/Images/EvtaVexTest1.png";
            testProc.TrendDisplayTimeMs = 10000;
            Tests.Add(testProc);
            testProc = new TestProcedure(2, "Test mode 2");
            testProc.ImagePath = "../../Test/Images/EvtaVexTest2.png";
            testProc.TrendDisplayTimeMs = 90000;
            Tests.Add(testProc);
            testProc = new TestProcedure(3, "Test mode 3");
            testProc.ImagePath = "../../Test/Images/EvtaVexTest3.png";
            testProc.TrendDisplayTimeMs = 45000;
            Tests.Add(testProc);
            testProc = new TestProcedure(4, "Test mode 4");
            testProc.ImagePath = "../../Test/Images/EvtaVexTest4.png";
            testProc.TrendDisplayTimeMs = 60000;
            Tests.Add(testProc);
        }

        private void SetupTest(ICommunicationChannel channel, EvtaVexConfigurationItem configurationItem, EvtaVexOperationItem operationItems, int maxSteps)
        {
            _opItems = operationItems;
            _configItem = configurationItem;

            foreach (TestProcedure testProc in Tests)
            {
                int gotoTestStepStart;
                // Procedures of any other type are skipped before the clear, so they keep whatever
                // steps they already had.
                if (testProc.Type != default(TestType))
                { // Only test procedures of the default type get test steps
                    continue;
                }

                // Programming test steps for test procedures
                testProc.ClearTestSteps();
                // Keys on the TestId values 1 to 4 given in InitTests. A procedure with any other
                // id is left with an empty step list after the clear above.
                switch (testProc.TestId)
                {
                    case 1:
                        // Test 1 goes to 0 % and then 100 %, holding 5 s after each write.
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 0, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 100, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        break;
                    case 2:
                        // Test 2 visits 100 %, 0 % and 50 %, holding 30 s after each write.
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 100, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(30000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 0, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(30000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 50, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(30000));
                        break;
                    case 3:
                        // Test 3 climbs from 0 % to 100 % in 25 % steps and returns to 0 %, with a
                        // 5 s hold after each of the nine targets.
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 0, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 25, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 50, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 75, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 100, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 75, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 50, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 25, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 0, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        break;
                    case 4:
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 0, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 50, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(15000));
                        // The value AddTestStep returns for the 55 % step is kept and passed to
                        // the TestStepGoto appended last, marking this step as its target. The 0 %
                        // and 50 % lead-in lies before it.
                        gotoTestStepStart = testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 55, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepSetTargetPosition(operationItems.SetPosition, 45, maxSteps, TestStepSetTargetPosition.PositionUnit.Procent));
                        testProc.AddTestStep(new TestStepWait(5000));
                        testProc.AddTestStep(new TestStepGoto(gotoTestStepStart));
                        break;
                }
            }
        }

        protected override bool PrepareDeviceForTest(ICommunicationChannel channel, Item configurationItem, Item operationItems)
        {
            // These casts throw InvalidCastException if items of another type are passed in.
            EvtaVexConfigurationItem configItem = (EvtaVexConfigurationItem)configurationItem;
            EvtaVexOperationItem opItems = (EvtaVexOperationItem)operationItems;

            // Reads the current settings from the device first, so the comparison below and the
            // saved pre-test values reflect the device rather than earlier item contents.
            channel.Read(configItem.ControllingType);
            channel.Read(configItem.SelectedLayer);
            channel.Read(configItem.SelectedRS485Protocol);
            channel.Read(configItem.MaxTravelDistSteps);
            // Captured now and passed to every position step. The reconfiguration below does not
            // write MaxTravelDistSteps, so this value still applies afterwards.
            int maxSteps = configItem.MaxTravelDistSteps.Value;
            channel.Read(opItems.SystemMode);
            channel.Read(configItem.StartSource);
            channel.Read(configItem.AutoStart);
            channel.Read(configItem.SetPosInput);
            // Store for later recovery
            preTestIsConfigurationMode = configItem.IsConfigurationMode.Value;
            // The IsConfigurationMode value saved on the line above is the one saved setting not
            // read from the channel first; it comes from the value the item already holds.
            preTestControllingType = configItem.ControllingType.Value;
            preTestSelectedLayer = configItem.SelectedLayer.Value;
            preTestSelectedRS485Protocol = configItem.SelectedRS485Protocol.Value;
            preTestStartSource = configItem.StartSource.Value;
            preTestAutoStart = configItem.AutoStart.Value;
            preTestSetPosInput = configItem.SetPosInput.Value;
            //
            if ((opItems.SystemMode.Value != 2) ||
                (configItem.ControllingType.Value != 0) ||
                (configItem.SelectedLayer.Value != 1) ||
                (configItem.SelectedRS485Protocol.Value != 0) ||
                (configItem.StartSource.Value != 0) ||
                (configItem.AutoStart.Value != 1) ||
                (configItem.SetPosInput.Value != 1))
            {
                // A mismatch in any one of the seven values checked above leads to this prompt.
                // Any answer but OK returns false before anything is written, although the
                // pre-test fields are already overwritten.
                WPFMessageBoxResult ret = WPFMessageBoxView.Show("The device will be stopped and reconfigured before a test mode can be started.\r\n Do you want to continue?", "Wrong communication settings detected!");
                if (ret != WPFMessageBoxResult.OK)
                {
                    return false;
                }
                // Stop is written only when SystemMode is neither 0 nor 2. A failed Stop is
                // reported through the event aggregator and the reconfiguration still goes ahead,
                // while other exceptions from Write propagate.
                if ((opItems.SystemMode.Value != 0) &&
                    (opItems.SystemMode.Value != 2))
                {
                    try
                    {
                        channel.Write(opItems.Stop);
                    }
                    catch (CommunicationProtocolErrorException e)
                    {
                        _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                            new StatusbarMessage(e.Message, Common.Resources.LanguageStrings.LorvoRix_Resources.StatusMsg_Title_CommErr, UrgencyLevel.Error));
                    }
                    catch (CommunicationException e)
                    {
                        _eventAggregator.GetEvent<CommunicationExceptionEvent>().Publish(e);
                    }
                }
                // Enter configuration mode
                configItem.IsConfigurationMode.Value = 1;
                // Settings are written only while IsConfigurationMode is 1, and it is set back to
                // 0 at the end. Each item's value is assigned before that item is written.
                channel.Write(configItem.IsConfigurationMode);
                configItem.ControllingType.Value = 0;
                configItem.SelectedLayer.Value = 1;
                configItem.SelectedRS485Protocol.Value = 0;
                configItem.StartSource.Value = 0;
                configItem.AutoStart.Value = 1;
                configItem.SetPosInput.Value = 1;
                channel.Write(configItem.ControllingType);
                channel.Write(configItem.SelectedLayer);
                channel.Write(configItem.SelectedRS485Protocol);
                channel.Write(configItem.StartSource);
                channel.Write(configItem.AutoStart);
                channel.Write(configItem.SetPosInput);
                // Back to normal mode
                configItem.IsConfigurationMode.Value = 0;
                channel.Write(configItem.IsConfigurationMode);
            }
            // Steps are built only once the device has the required settings or has been rewritten
            // to them. SetupTest also stores the items that the homing wait and the reset use.
            SetupTest(channel, configItem, opItems, maxSteps);
            // Start is written whether or not reconfiguration happened; homing is awaited next.
            channel.Write(opItems.Start);

            // wait for homing
            bool timedOut = true;
            int i;
            using (var waitCursor = new WaitCursor())
            {
                // Exits on HomingStatus 1 or after WaitingForHomingDoneTimeout attempts; if the
                // first read already gives 1, no sleep happens. The using block disposes the wait
                // cursor on both exits and also when a read throws.
                for (i = 0; timedOut && i < WaitingForHomingDoneTimeout; i++)
                {
                    channel.Read(_opItems.HomingStatus);
                    if (_opItems.HomingStatus.Value == 1)
                    {
                        timedOut = false;
                        break;
                    }
                    Thread.Sleep(1000); // waiting for the device to come back online
                }
            }
            if (timedOut)
            {
                // Thrown after Start has been written and after the items and pre-test values are
                // stored, so ResetDeviceAfterTest still has what it needs.
                throw new TestException("Device did not finish homing on time");
            }

            return true;
        }

        public override void ResetDeviceAfterTest(ICommunicationChannel channel)
        {
            // Uses the items and pre-test values from the last preparation. Nothing is caught
            // here, so a failed write ends the restore and leaves the later settings as the test
            // set them.
            channel.Write(_opItems.Stop);
            _configItem.IsConfigurationMode.Value = 1;
            channel.Write(_configItem.IsConfigurationMode);
            _configItem.ControllingType.Value = preTestControllingType;
            channel.Write(_configItem.ControllingType);
            _configItem.SelectedLayer.Value = preTestSelectedLayer;
            channel.Write(_configItem.SelectedLayer);
            _configItem.SelectedRS485Protocol.Value = preTestSelectedRS485Protocol;
            channel.Write(_configItem.SelectedRS485Protocol);
            _configItem.StartSource.Value = preTestStartSource;
            channel.Write(_configItem.StartSource);
            _configItem.AutoStart.Value = preTestAutoStart;
            channel.Write(_configItem.AutoStart);
            _configItem.SetPosInput.Value = preTestSetPosInput;
            channel.Write(_configItem.SetPosInput);
            // Leaves configuration mode only if the saved value was not 1. The device therefore
            // ends in the same mode the item held before the test.
            if (preTestIsConfigurationMode != 1)
            {
                _configItem.IsConfigurationMode.Value = 0;
                channel.Write(_configItem.IsConfigurationMode);
            }
        }

        protected override void StartTestThread(TestProcedure testProcedure, ICommunicationChannel channel, string targetRegionId)
        {
            // The base start runs first. The plotter's max data count is then
            // round(TrendDisplayTimeMs / 1000), so 45000 ms gives 45 and 90000 ms gives 90; after
            // that trend reading is switched on and pausing off.
            base.StartTestThread(testProcedure, channel, targetRegionId);
            // Set up Plotter accordingly
            _eventAggregator.GetEvent<MaxDataCountChangedEvent>().Publish(new Microsoft.Practices.Unity.Utility.Pair<string, int>(targetRegionId, (int)Math.Round(testProcedure.TrendDisplayTimeMs / 1000.0)));
            _eventAggregator.GetEvent<TrendDataReadActive>().Publish(new Microsoft.Practices.Unity.Utility.Pair<string, bool>(targetRegionId, true));
            _eventAggregator.GetEvent<IsPausedLineEvent>().Publish(new Microsoft.Practices.Unity.Utility.Pair<string, bool>(targetRegionId, false));
            //
            _eventAggregator.GetEvent<TestStartedEvent>().Publish(targetRegionId);
            _eventAggregator.GetEvent<StatusbarMessageEvent>().Publish(
                new StatusbarMessage("Test " + testProcedure.Name + " started.", "Command sent.", UrgencyLevel.Success));
        }
    }
}
