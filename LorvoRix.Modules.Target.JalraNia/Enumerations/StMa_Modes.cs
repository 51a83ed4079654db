namespace LorvoRix.Modules.Target.JalraNia.Enumerations
{
    /// <summary>
    /// The modes of the actuator's state machine, as the device reports them in StMa_Mode. The
    /// values follow the codes that OverviewViewModel.DisplayStMaMode names (3 idle, 10 error).
    /// </summary>
    public enum StMa_Modes
    {
        PowerUp = 0,
        Init = 1,
        Idle = 3,
        Run = 4,
        Stop = 5,
        AutoFind = 6,
        Stop10Sec = 7,
        Reset500Ms = 8,
        Reset = 9,
        Error = 10,
    }
}
