// Stand-in for the CAN/CCP driver Kvaser\ccpdrv_kvaser.dll: the test-only control calls of the C
// library in ccpdrv_kvaser.c, which keeps the slaves' symbols and values in memory.
using System.Runtime.InteropServices;

namespace CcpDriver
{
    public static class CcpDriverStub
    {
        private const string dllPath = @"Kvaser\ccpdrv_kvaser.dll";

        /// <summary>Removes every slave, symbol and fault and restores the connection.</summary>
        [DllImport(dllPath, EntryPoint = "ccpstub_reset", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Reset();

        /// <summary>Defines a symbol of a slave (or sets its value), as a loaded A2L file would.</summary>
        [DllImport(dllPath, EntryPoint = "ccpstub_setSymbol", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetSymbol(int slaveId, string name, string value);

        /// <summary>While set, every call to the slaves answers COMMUNICATION_LOST.</summary>
        [DllImport(dllPath, EntryPoint = "ccpstub_setCommunicationLost", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCommunicationLost(bool lost);

        /// <summary>Adds a fault code the slave reports until its faults are cleared.</summary>
        [DllImport(dllPath, EntryPoint = "ccpstub_addFault", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddFault(int slaveId, int code, int hard, int soft, int tftdc);
    }
}
