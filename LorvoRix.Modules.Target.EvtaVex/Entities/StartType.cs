namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the StartSource symbol: 0 = started by command, 1 = by the digital input.
    /// </summary>
    public enum StartType
    {
        StartByDigital = 1
    }
}
