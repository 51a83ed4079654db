namespace LorvoRix.Modules.Target.BelteTra.Helpers
{
    /// <summary>
    /// Values of the StMAMode symbol. OPERATION is mode 2, the idle state ("Stop" in the
    /// overview's mode list), the one in which the device accepts a new configuration.
    /// </summary>
    public enum EngineStates
    {
        OPERATION = 2
    }
}
