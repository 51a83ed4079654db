using LorvoRix.Common.Interfaces;

namespace LorvoRix.Common.TestEngine
{
    /// <summary>
    /// A step that sends a command to the device; a false result ends the test as failed.
    /// </summary>
    public abstract class TestStepExecuteCommand : TestStep
    {
        public abstract bool PerformCommand(ICommunicationChannel channel);
    }
}
