namespace LorvoRix.Modules.Target.GallaVan
{
    /// <summary>
    /// The valve calibration presets held by the ValveType and ValveTypeB symbols; Custom keeps the
    /// values the user entered.
    /// </summary>
    public enum SDMCalibrationEnum
    {
        Custom,
        Rexroth,
        Bosch,
        Mm
    }
}
