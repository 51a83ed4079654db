// Part of the device stand-ins (stubs/), shared by MtaSmcSerialDevice and ModbusDevice: socat
// makes the pseudo-terminal on which a serial device stand-in answers.
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace MtaSmcSerialDevice
{
    internal static class SocatPty
    {
        /// <summary>
        /// Starts socat with a pseudo-terminal linked at portName joined to its standard input and
        /// output, and waits until the link is there.
        /// </summary>
        public static Process Start(string portName)
        {
            ProcessStartInfo info = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + portName + " STDIO");
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.UseShellExecute = false;
            Process socat = Process.Start(info);
            for (int i = 0; i < 100 && !File.Exists(portName); i++)
                Thread.Sleep(50);
            if (!File.Exists(portName))
                throw new IOException("socat made no pseudo-terminal at " + portName);
            return socat;
        }
    }
}
