namespace LorvoRix.Common
{
    /// <summary>
    /// Positive results of the CCP driver's calls; negative ones are errors.
    /// </summary>
    public enum UsbReturnValue
    {
        VALUE_FOUND = 1
    }
}
