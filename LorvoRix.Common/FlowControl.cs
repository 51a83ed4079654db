namespace LorvoRix.Common
{
    /// <summary>
    /// None is 0, so a default FlowControl value reads as None.
    /// </summary>
    public enum FlowControl
    {
        None,
        XOnXOff,
        Hardware,
        Both
    }
}
