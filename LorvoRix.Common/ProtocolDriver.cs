namespace LorvoRix.Common
{
    /// <summary>
    /// The link a serial ASCII protocol is carried by.
    /// </summary>
    public enum ProtocolDriver
    {
        UART
    }
}
