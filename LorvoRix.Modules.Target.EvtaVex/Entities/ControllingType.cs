namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the ControllingType symbol: 0 = bus, 1 = analog, 2 = PWM.
    /// </summary>
    public enum ControllingType
    {
        AnalogControlling = 1,
        PWMControlling = 2
    }
}
