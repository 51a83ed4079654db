namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// Outcome of a test procedure, published with the TestDoneEvent. Description completes the
    /// sentence "Test name...", ExceptionDescription tells why a failed test failed.
    /// </summary>
    public class TestResult
    {
        public string RegionId { get; set; }

        public bool IsSuccess { get; set; }

        public string Description { get; set; }

        public string ExceptionDescription { get; set; }
    }
}
