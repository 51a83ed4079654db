namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// One step of a test procedure's schedule.
    /// </summary>
    public abstract class TestStep
    {
    }
}
