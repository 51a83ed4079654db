namespace LorvoRix.Common
{
    /// <summary>
    /// Framing of Modbus on a serial line.
    /// </summary>
    public enum ModbusMode
    {
        Rtu,
        Ascii,
        RTU = Rtu
    }
}
