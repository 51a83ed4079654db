namespace LorvoRix.Common
{
    /// <summary>
    /// Whether a valid proportional valve is installed; the device reports it as VPI (valid) or
    /// VEC (not valid).
    /// </summary>
    public enum ValidProperInstalled
    {
        Unknown,
        Valid,
        NotValid,
        Vpi = Valid,
        Vec = NotValid
    }
}
