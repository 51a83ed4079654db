namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// A step that waits the given number of milliseconds.
    /// </summary>
    public class TestStepWait : TestStep
    {
        public TestStepWait(int waitTimeMs)
        {
            WaitTimeMs = waitTimeMs;
        }

        public int WaitTimeMs { get; private set; }
    }
}
