namespace LorvoRix.Common
{
    /// <summary>
    /// Channel of a CAN interface; the value is the driver's channel number.
    /// </summary>
    public enum CommunicationDeviceChannel
    {
        Channel1 = 0,
        Channel2 = 1
    }
}
