namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the IsCurrentControlling symbol for analog controlling: 0 = voltage, 1 = current.
    /// </summary>
    public enum AnalogType
    {
        VoltageType = 0
    }
}
