namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the StepMotorType symbol by step angle: 0 = the 0.9 degree motor.
    /// </summary>
    public enum StepMotorTypes
    {
        Type0P9 = StepMotorType.LinearMotor
    }
}
