namespace LorvoRix.Common
{
    /// <summary>
    /// The function a discrete input is given, carried by InputChanged. The screens that assign a
    /// function name it in their own words; those names stand for the same values.
    /// </summary>
    public enum InputConfiguration
    {
        RunEnable,
        IdleRated,
        Rated1_2,
        RaiseInP,
        LowerInP,
        IsochDroop,
        AltDyn,

        InIdleRated = IdleRated,
        InSpeedMode = Rated1_2,
        Raise = RaiseInP,
        Lower = LowerInP,
        IsoDroop = IsochDroop,
        RangeInput = AltDyn
    }
}
