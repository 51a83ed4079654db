namespace LorvoRix.Common
{
    /// <summary>
    /// Data bits per character; the value is the bit count.
    /// </summary>
    public enum DataBit
    {
        Eight = 8,
        DataBit8 = Eight
    }
}
