namespace LorvoRix.Modules.Target.BelteTra.Helpers
{
    /// <summary>
    /// Values of the StMAMode symbol, in the order of the overview's mode list. OPERATION is the
    /// idle state ("Stop"), the one in which the device accepts a new configuration.
    /// </summary>
    public enum EngineStates
    {
        POWER_UP = 0,
        AUTO_FIND = 1,
        OPERATION = 2,
        START = 3,
        RUN = 4,
        SHUTDOWN = 5,
        ERROR = 6,
        RESET = 7,
        POSITION_CTRL = 8,
        POS_CTRL_SHUTDOWN = 9,
        CALIBRATION = 10,
        MANUAL_CALIBRATION = 11,
        WAIT = 12
    }
}
