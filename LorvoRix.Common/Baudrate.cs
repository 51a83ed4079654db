namespace LorvoRix.Common
{
    /// <summary>
    /// CAN bit rates; the value is the CCP driver's code for the rate. The targets name the
    /// rates they use in their own words: those names stand for the same codes.
    /// </summary>
    public enum Baudrate
    {
        K1000 = 0,
        K500 = 1,
        K250 = 2,
        Baudrate115200 = 3,
        Baud1M = K1000,
        UsbFullSpeed = K1000,
        baudrate500 = K500,
        UsbBaud = Baudrate115200,
        B115200 = Baudrate115200,
        b_115200 = Baudrate115200
    }
}
