// Stand-in for NModbus (not served): the exception a slave's exception response raises.
using System;

namespace Modbus
{
    /// <summary>
    /// Raised when the slave answers with an exception response. The message carries the function
    /// code and the exception code on lines of their own:
    /// "...\r\nFunction Code: 3\r\nException Code: 2 - Illegal data address".
    /// </summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base("Modbus slave exception response.\r\nFunction Code: " + functionCode +
                   "\r\nException Code: " + slaveExceptionCode + " - " + Describe(slaveExceptionCode))
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        public byte FunctionCode { get; private set; }

        public byte SlaveExceptionCode { get; private set; }

        private static string Describe(byte code)
        {
            switch (code)
            {
                case 1: return "Illegal function";
                case 2: return "Illegal data address";
                case 3: return "Illegal data value";
                case 4: return "Slave device failure";
                default: return "Unknown exception code";
            }
        }
    }
}
