namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// A Modbus channel (IP or serial).
    /// </summary>
    public interface IModbusChannel : ICommunicationChannel
    {
    }
}
