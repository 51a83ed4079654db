namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the DI1RS symbol (run/stop level of digital input 1).
    /// </summary>
    public enum RunStopType
    {
        LowEqualActiveRunStop = 0
    }
}
