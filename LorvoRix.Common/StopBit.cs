namespace LorvoRix.Common
{
    public enum StopBit
    {
        None,
        One,
        /// <summary>
        /// OneStopBit shares One's value, so ToString on that value may return either name.
        /// </summary>
        OneStopBit = One
    }
}
