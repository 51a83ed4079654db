namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Values of the StepMotorType symbol: 0 = standard (linear) stepper, 1 = rotary friction wheel drive.
    /// </summary>
    public enum StepMotorType
    {
        LinearMotor = 0,
        RotaryMotor = 1
    }
}
