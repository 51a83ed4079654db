namespace LorvoRix.Common
{
    /// <summary>
    /// None is 0, so a default Parity value reads as None.
    /// </summary>
    public enum Parity
    {
        None,
        Odd,
        Even
    }
}
