namespace LorvoRix.Modules.Target.BelteTra.Helpers
{
    /// <summary>
    /// Values of the PelreVanMode symbol; the configuration selector's index follows them.
    /// </summary>
    public enum PelreVanModes
    {
        SPEED_CONTROL = 0,
        ANALOG_POSITION_CONTROL = 1
    }
}
