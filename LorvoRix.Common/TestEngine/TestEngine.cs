using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// Runs a target's test procedures: the target fills Tests, prepares the device before a run
    /// and restores it afterwards. A run works through the procedure's steps on a background
    /// thread and publishes a TestDoneEvent with the result for the region of its plot.
    /// </summary>
    public abstract class TestEngine
    {
        protected IEventAggregator _eventAggregator;

        private readonly string _targetRegionId;
        private readonly ManualResetEvent _stopRequested = new ManualResetEvent(false);
        private Thread _testThread;
        private TestProcedure _runningProcedure;
        private ICommunicationChannel _runningChannel;

        protected TestEngine(IEventAggregator eventAggregator, string targetRegionId)
        {
            _eventAggregator = eventAggregator;
            _targetRegionId = targetRegionId;
            Tests = new List<TestProcedure>();
            // InitTests runs inside this base constructor, before a derived constructor's body.
            // Fields set in that body are still unassigned while it fills Tests.
            InitTests();
        }

        public List<TestProcedure> Tests { get; private set; }

        /// <summary>
        /// Adds a procedure of the user's own steps, numbered after the existing ones.
        /// </summary>
        public void AddUserTestProcedure(string name)
        {
            // The new number is Count + 1, so it is 4 when three procedures exist. After a removal
            // it can repeat an existing number.
            Tests.Add(new TestProcedure(Tests.Count + 1, name) { Type = TestType.UserDefined });
        }

        /// <summary>
        /// Prepares the device and starts the procedure; false when a test is already running or
        /// the preparation was refused.
        /// </summary>
        public bool StartTest(TestProcedure testProcedure, ICommunicationChannel channel, Item configurationItem, Item operationItems)
        {
            // Preparation is skipped while a test runs, so a refused start leaves the running
            // test's device state alone.
            if (IsTestRunning() || !PrepareDeviceForTest(channel, configurationItem, operationItems))
            {
                return false;
            }
            StartTestThread(testProcedure, channel, _targetRegionId);
            return true;
        }

        public bool IsTestRunning()
        {
            return _testThread != null && _testThread.IsAlive;
        }

        /// <summary>
        /// Stops the running test, restores the device and reports the test as stopped.
        /// </summary>
        public void StopTests()
        {
            if (!IsTestRunning())
            {
                return;
            }
            // The thread checks this event after every step and waits on it during Wait steps.
            // Join returns once the current step has ended.
            _stopRequested.Set();
            _testThread.Join();
            // A stopped run leaves RunTest without calling FinishTest, so the device is reset only
            // here, on the caller's thread. An exception from this reset reaches the caller.
            ResetDeviceAfterTest(_runningChannel);
            PublishResult(true, " stopped.", null);
        }

        protected abstract void InitTests();

        protected abstract bool PrepareDeviceForTest(ICommunicationChannel channel, Item configurationItem, Item operationItems);

        public abstract void ResetDeviceAfterTest(ICommunicationChannel channel);

        protected virtual void StartTestThread(TestProcedure testProcedure, ICommunicationChannel channel, string targetRegionId)
        {
            _runningProcedure = testProcedure;
            _runningChannel = channel;
            // The event is cleared before the new thread starts, so a stop left over from the
            // previous run does not end this one at once.
            _stopRequested.Reset();
            // A background thread does not keep the process alive when the program exits.
            _testThread = new Thread(RunTest) { IsBackground = true, Name = "Test " + testProcedure.Name };
            _testThread.Start();
        }

        private void RunTest()
        {
            try
            {
                List<TestStep> schedule = _runningProcedure.TestSchedule;
                int index = 0;
                while (index < schedule.Count)
                {
                    TestStep step = schedule[index];
                    // The index is incremented before the step acts, so the error text counts from
                    // 1: a failing first step reports "Step 1".
                    index++;
                    if (step is TestStepWait)
                    {
                        // The wait ends early when a stop is requested. A 5000 ms wait returns at
                        // once, and the run ends without this thread publishing a result.
                        if (_stopRequested.WaitOne(((TestStepWait)step).WaitTimeMs))
                        {
                            return;
                        }
                    }
                    else if (step is TestStepGoto)
                    {
                        // StepIndex is zero-based. A value of 0 repeats the schedule from its
                        // first step, a value at or past Count ends the loop as finished, and a
                        // negative value throws and is reported as failed.
                        index = ((TestStepGoto)step).StepIndex;
                    }
                    else if (step is TestStepExecuteCommand && !((TestStepExecuteCommand)step).PerformCommand(_runningChannel))
                    {
                        FinishTest(false, " failed.", "Step " + index + " could not be performed.");
                        return;
                    }
                    if (_stopRequested.WaitOne(0))
                    {
                        return;
                    }
                }
                // An empty schedule reaches this line at once and is reported as finished.
                FinishTest(true, " finished.", null);
            }
            catch (Exception ex)
            {
                FinishTest(false, " failed.", ex.Message);
            }
        }

        private void FinishTest(bool isSuccess, string description, string exceptionDescription)
        {
            try
            {
                // A failing reset turns even a successful run into a failed one, carrying the
                // reset's message.
                ResetDeviceAfterTest(_runningChannel);
            }
            catch (Exception ex)
            {
                isSuccess = false;
                description = " failed.";
                exceptionDescription = ex.Message;
            }
            PublishResult(isSuccess, description, exceptionDescription);
        }

        private void PublishResult(bool isSuccess, string description, string exceptionDescription)
        {
            // This runs on the test thread when called from FinishTest and on the caller's thread
            // when called from StopTests.
            _eventAggregator.GetEvent<TestDoneEvent>().Publish(new TestResult
            {
                RegionId = _targetRegionId,
                IsSuccess = isSuccess,
                Description = description,
                ExceptionDescription = exceptionDescription
            });
        }
    }
}
