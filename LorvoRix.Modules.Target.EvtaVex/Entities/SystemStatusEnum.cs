namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the SystemStatus symbol.
    /// </summary>
    public enum SystemStatusEnum
    {
        Ok = 0,
        Warning = 1,
        Error = 2
    }
}
