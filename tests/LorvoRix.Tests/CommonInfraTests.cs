using System.Collections.Generic;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;
using LorvoRix.Common.TestEngine;
using LorvoRix.Common.Validation;

namespace LorvoRix.Tests
{
    public class CommonInfraTests
    {
        /// <summary>
        /// Counts its runs. Interlocked is used because the engine runs steps off the test thread
        /// while the test reads Count.
        /// </summary>
        private class CountingStep : TestStepExecuteCommand
        {
            public int Count;
            public bool Result = true;

            public override bool PerformCommand(ICommunicationChannel channel)
            {
                Interlocked.Increment(ref Count);
                return Result;
            }
        }

        private class Engine : TestEngine
        {
            public bool Prepared = true;
            public int Resets;

            /// <summary>
            /// "PlotRegion" comes back as TestResult.RegionId.
            /// </summary>
            public Engine(IEventAggregator events) : base(events, "PlotRegion") { }

            protected override void InitTests()
            {
                // This is the only procedure, so Tests[0] is it. AddUserTestProcedure appends
                // after it.
                Tests.Add(new TestProcedure(1, "Test mode 1"));
            }

            protected override bool PrepareDeviceForTest(ICommunicationChannel channel, Item configurationItem, Item operationItems)
            {
                return Prepared;
            }

            public override void ResetDeviceAfterTest(ICommunicationChannel channel)
            {
                // Each test expects exactly one reset, whether the run finished, failed or was
                // stopped.
                Resets++;
            }
        }

        private static TestResult Run(Engine engine, TestProcedure procedure, IEventAggregator events)
        {
            TestResult result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Subscribed before StartTest so that a run which ends at once is not missed.
            events.GetEvent<TestDoneEvent>().Subscribe(r => { result = r; done.Set(); });
            Assert.True(engine.StartTest(procedure, null, null, null));
            // A bounded wait, so a hung run fails the test instead of blocking it.
            Assert.True(done.WaitOne(5000));
            return result;
        }

        [Fact]
        public void TestEngineWorksThroughTheStepsAndRestoresTheDevice()
        {
            EventAggregator events = new EventAggregator();
            Engine engine = new Engine(events);
            CountingStep command = new CountingStep();
            TestProcedure procedure = engine.Tests[0];
            procedure.AddTestStep(command);
            procedure.AddTestStep(new TestStepWait(10));
            // The same step is added twice, so Count is 2 when both runs succeed.
            procedure.AddTestStep(command);

            TestResult result = Run(engine, procedure, events);

            Assert.True(result.IsSuccess);
            Assert.Equal(" finished.", result.Description);
            Assert.Equal("PlotRegion", result.RegionId);
            Assert.Equal(2, command.Count);
            Assert.Equal(1, engine.Resets);
        }

        [Fact]
        public void TestEngineReportsAFailedCommand()
        {
            EventAggregator events = new EventAggregator();
            Engine engine = new Engine(events);
            CountingStep never = new CountingStep();
            TestProcedure procedure = engine.Tests[0];
            procedure.AddTestStep(new CountingStep { Result = false });
            // Must stay at 0, because a failed command ends the run.
            procedure.AddTestStep(never);

            TestResult result = Run(engine, procedure, events);

            Assert.False(result.IsSuccess);
            Assert.Equal(0, never.Count);
            Assert.Equal(1, engine.Resets);
        }

        [Fact]
        public void TestEngineLoopsAGotoUntilStopped()
        {
            EventAggregator events = new EventAggregator();
            Engine engine = new Engine(events);
            engine.AddUserTestProcedure("User test mode");
            TestProcedure procedure = engine.Tests[1];
            Assert.Equal(TestType.UserTest, procedure.Type);
            CountingStep command = new CountingStep();
            // AddTestStep returns the new step's index, which the goto below targets.
            int loopStart = procedure.AddTestStep(command);
            procedure.AddTestStep(new TestStepWait(5));
            // Jumps back every time, so only StopTests ends the run.
            procedure.AddTestStep(new TestStepGoto(loopStart));
            List<TestResult> results = new List<TestResult>();
            events.GetEvent<TestDoneEvent>().Subscribe(results.Add);

            Assert.True(engine.StartTest(procedure, null, null, null));
            // A second start while one is running is refused.
            Assert.False(engine.StartTest(procedure, null, null, null));
            SpinWait.SpinUntil(() => command.Count >= 3, 5000);
            engine.StopTests();

            Assert.True(command.Count >= 3);
            Assert.False(engine.IsTestRunning());
            // Stopping publishes one TestDoneEvent, not one per loop.
            Assert.Equal(" stopped.", Assert.Single(results).Description);
            Assert.Equal(1, engine.Resets);
        }

        [Fact]
        public void TestEngineDoesNotStartWhenThePreparationIsRefused()
        {
            Engine engine = new Engine(new EventAggregator()) { Prepared = false };
            engine.Tests[0].AddTestStep(new CountingStep());

            // A refused preparation makes StartTest return false and starts nothing.
            Assert.False(engine.StartTest(engine.Tests[0], null, null, null));
            Assert.False(engine.IsTestRunning());
        }

        [Fact]
        public void TransformationConvertersScaleAndLimit()
        {
            // Worked numbers for the asserts below: 100 maps back to 32767, -5 is limited to 0,
            // and half of 32767 maps to 50.
            double[] range = { 0, 32767, 0, 100, 0, 100 };
            TransformationConverter transform = new TransformationConverter();
            Assert.Equal(32767.0, (double)transform.ConvertBack(100, null, range, null), 3);
            Assert.Equal(0.0, (double)transform.ConvertBack(-5, null, range, null), 3);
            Assert.Equal(50.0, (double)transform.Convert(32767 / 2.0, null, range, null), 3);

            double[] gain = { -0x6666, 0x4000, -80, 50, -80, 50 };
            SignedTransformationConverter signed = new SignedTransformationConverter();
            Assert.Equal(0.0, double.Parse((string)signed.Convert(0, null, gain, null)), 3);
            // 65536 - 0x6666 is -0x6666 as an unsigned 16-bit word. It converts to -80, the low
            // end of the range.
            Assert.Equal(-80.0, double.Parse((string)signed.Convert(65536 - 0x6666, null, gain, null)), 3);
            Assert.Equal(0x4000, int.Parse((string)signed.ConvertBack(50.0, null, gain, null)));
        }

        [Fact]
        public void IntValidatorTellsWhatIsWrong()
        {
            IntValidator validator = new IntValidator { MinValue = 1, MaxValue = 24 };
            // null means valid. Both bounds are included, so 24 passes while 25 and 0 fail.
            Assert.Null(validator.Validate("24"));
            Assert.NotNull(validator.Validate("25"));
            Assert.NotNull(validator.Validate("0"));
            Assert.NotNull(validator.Validate("six"));
        }
    }
}
