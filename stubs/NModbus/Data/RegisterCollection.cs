// Stand-in for NModbus (not served): registers built from bytes in network order.
using System.Collections.ObjectModel;

namespace Modbus.Data
{
    /// <summary>
    /// Registers made from bytes taken two at a time, high byte first, so bytes 12 34 56 78 give
    /// the registers 0x1234 and 0x5678.
    /// </summary>
    public class RegisterCollection : Collection<ushort>
    {
        public RegisterCollection(byte[] bytes)
        {
            for (int i = 0; i + 1 < bytes.Length; i += 2)
            {
                Add((ushort)((bytes[i] << 8) | bytes[i + 1]));
            }
        }
    }
}
