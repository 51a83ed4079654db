namespace LorvoRix.Common
{
    /// <summary>
    /// The part of a device a firmware download goes to; the value is the CCP driver's target
    /// device type.
    /// </summary>
    public enum DownloadDeviceType
    {
        SD_G1_G2,
        BB3,
        FPGA,
        BelteTra_MCU,
        BelteTra_DSP
    }
}
