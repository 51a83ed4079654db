namespace LorvoRix.Common
{
    /// <summary>
    /// USB is the only member, so every default PortType value is USB.
    /// </summary>
    public enum PortType
    {
        USB
    }
}
