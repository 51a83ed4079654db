namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// A step that goes on at the step with the given index, so the steps from there repeat until
    /// the test is stopped.
    /// </summary>
    public class TestStepGoto : TestStep
    {
        public TestStepGoto(int stepIndex)
        {
            StepIndex = stepIndex;
        }

        public int StepIndex { get; private set; }
    }
}
