namespace LorvoRix.Common
{
    /// <summary>
    /// Whether a device fault word holds errors or warnings; the channel and the InfoPoint name
    /// them in their own words.
    /// </summary>
    public enum FaultType
    {
        Error,
        Warning,
        DEVICE_ERROR = Error,
        DEVICE_WARNING = Warning
    }
}
