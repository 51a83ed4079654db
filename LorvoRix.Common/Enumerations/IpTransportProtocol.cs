namespace LorvoRix.Common.Enumerations
{
    /// <summary>
    /// Tcp is 0, so a default or unset value reads as Tcp.
    /// </summary>
    public enum IpTransportProtocol
    {
        Tcp,
        Udp
    }
}
