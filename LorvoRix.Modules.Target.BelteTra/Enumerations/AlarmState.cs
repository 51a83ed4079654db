namespace LorvoRix.Modules.Target.BelteTra.Enumerations
{
    /// <summary>
    /// Display state of an alarm on the overview, derived from its enable and status flags.
    /// </summary>
    public enum AlarmState
    {
        NOT_AVAILABLE,
        DISABLED,
        NORMAL,
        ACTIVE
    }
}
