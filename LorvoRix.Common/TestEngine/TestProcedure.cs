using System.Collections.Generic;

namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// A test the user can pick: its id, name, picture, the time span the trend shows while it
    /// runs, and the schedule of steps the test engine works through.
    /// </summary>
    public class TestProcedure
    {
        public TestProcedure(int testId, string name)
        {
            TestId = testId;
            Name = name;
            TestSchedule = new List<TestStep>();
        }

        public int TestId { get; private set; }

        public string Name { get; private set; }

        public TestType Type { get; set; }

        public string ImagePath { get; set; }

        public int TrendDisplayTimeMs { get; set; }

        public List<TestStep> TestSchedule { get; private set; }

        /// <summary>
        /// Appends the step and returns its index, which a TestStepGoto can name.
        /// </summary>
        public int AddTestStep(TestStep testStep)
        {
            TestSchedule.Add(testStep);
            return TestSchedule.Count - 1;
        }

        public void ClearTestSteps()
        {
            TestSchedule.Clear();
        }
    }
}
