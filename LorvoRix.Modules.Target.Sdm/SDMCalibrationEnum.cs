namespace LorvoRix.Modules.Target.Sdm
{
    /// <summary>
    /// The injector current presets offered by the device setup view, in combo order: Normal (0)
    /// keeps the loaded values and is the entry a manual edit returns to.
    /// </summary>
    public enum SDMCalibrationEnum
    {
        Normal,
        Soft,
        Hard
    }
}
