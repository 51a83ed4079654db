namespace LorvoRix.Common
{
    /// <summary>
    /// System mode reported by a device (the value of its SystemMode symbol). The parts name
    /// the same modes in their own words, so those names stand here as aliases.
    /// </summary>
    public enum SystemModeState
    {
        Configuration = 0,
        Ready = 1,
        Operation = 2,
        Homing = 3,
        Started = 4,

        ConfigMode = Configuration,
        DeviceInit = Ready,
        ENGINE_RUN = Operation,
        SafeOperate = Homing,
        PrefOperate = Started,
    }
}
