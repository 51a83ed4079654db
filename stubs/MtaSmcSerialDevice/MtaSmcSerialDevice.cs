// Stand-in for an MTA SMC serial device (the stepper-motor controller behind the EvtaVex and
// PelreVan3Plus targets). It is not the device: socat makes a pseudo-terminal whose path is
// PortName, and this class answers on it the space-delimited ASCII protocol that
// MtaSmcSerialASCIIChannel sends, keeping the values in memory.
//   request: "<server id> <device id> <command> [parameters]" ended by NewLine
//   reply:   "<device id> <server id> <command> OK|ERROR [values]" ended by NewLine
// "...g..." commands (cfggdid, smcgsm) read the value that the matching "...s..." command
// (cfgsdid, smcssm) wrote; the curve points (cfgsaic, cfggaic), whose first parameter is their
// index, are kept per index, and a point never written reads back as requested; other list
// values (cfgsva 800 40) are kept whole. Release (smcrtp) makes the set position the target
// position, a set with release (smcstpr) sets both, start (smcs, smcsah) sets the homing status
// done, stop (smcsp) ends the run, configuration mode (smccm 1) is refused with ERROR while the
// device runs, and a new device id (cfgsdid) takes effect from the next request. Requests to
// another device id get no reply, broadcasts (id 255) are applied without a reply.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace MtaSmcSerialDevice
{
    public class MtaSmcSerialDevice : IDisposable
    {
        private const string BroadcastId = "255";
        private const string CurveKey = "cfgaic";
        private static int _count;

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly object _lock = new object();
        private Process _socat;
        private Thread _thread;
        private volatile bool _stopped;
        private bool _started;

        public MtaSmcSerialDevice(int deviceId)
        {
            DeviceId = deviceId.ToString();
            NewLine = "\r";
            PortName = Path.Combine(Path.GetTempPath(), "lorvorix-smc-" + Process.GetCurrentProcess().Id + "-" + Interlocked.Increment(ref _count));
        }

        /// <summary>
        /// Path of the pseudo-terminal that a UartPort's PortName points at.
        /// </summary>
        public string PortName { get; private set; }

        public string DeviceId { get; private set; }

        public string NewLine { get; set; }

        /// <summary>
        /// True when socat can be started on this machine.
        /// </summary>
        public static bool IsAvailable
        {
            get
            {
                foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
                {
                    if (File.Exists(Path.Combine(dir, "socat")))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The value a read command returns, e.g. this["smcgsm"]; setting it presets the device.
        /// </summary>
        public string this[string command]
        {
            get { lock (_lock) { string v; return _values.TryGetValue(Key(command), out v) ? v : null; } }
            set { lock (_lock) { _values[Key(command)] = value; } }
        }

        public void Start()
        {
            _thread = new Thread(Serve) { IsBackground = true, Name = "MtaSmcSerialDevice" };
            _socat = SocatPty.Start(PortName);
            _thread.Start();
        }

        public void Dispose()
        {
            _stopped = true;
            try { if (_socat != null && !_socat.HasExited) _socat.Kill(); } catch (InvalidOperationException) { }
            if (File.Exists(PortName)) File.Delete(PortName);
        }

        /// <summary>
        /// Reads requests line by line; socat is started again when the port side ends it, so
        /// the values outlive a closed connection.
        /// </summary>
        private void Serve()
        {
            while (!_stopped)
            {
                Stream input = _socat.StandardOutput.BaseStream;
                StringBuilder line = new StringBuilder();
                int b;
                while ((b = input.ReadByte()) >= 0)
                {
                    line.Append((char)b);
                    if (line.ToString().EndsWith(NewLine))
                    {
                        string reply = Answer(line.ToString(0, line.Length - NewLine.Length).Trim('\n', '\r'));
                        line.Clear();
                        if (reply != null)
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(reply + NewLine);
                            _socat.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                            _socat.StandardInput.BaseStream.Flush();
                        }
                    }
                }
                if (!_stopped)
                    _socat = SocatPty.Start(PortName);
            }
        }

        private string Answer(string request)
        {
            string[] fields = request.Split(' ');
            if (fields.Length < 3 || (fields[1] != DeviceId && fields[1] != BroadcastId))
                return null;

            string server = fields[0];
            string command = fields[2];
            string[] parameters = new string[fields.Length - 3];
            Array.Copy(fields, 3, parameters, 0, parameters.Length);
            string status;
            string values = Execute(command, parameters, out status);

            if (fields[1] == BroadcastId)
                return null;
            return fields[1] + " " + server + " " + command + " " + status + (values.Length > 0 ? " " + values : "");
        }

        private string Execute(string command, string[] parameters, out string status)
        {
            status = "OK";
            string joined = string.Join(" ", parameters);
            lock (_lock)
            {
                if (command == "smcs" || command == "smcsah")
                {
                    _started = true;
                    _values[Key("smcghs")] = "1";
                    return string.Empty;
                }
                if (command == "smcsp")
                {
                    _started = false;
                    return string.Empty;
                }
                if (command == "smccm" && joined == "1" && _started)
                {
                    status = "ERROR";
                    return "1";
                }
                if (command == "cfgsdid" && parameters.Length > 0)
                {
                    // the device answers to its new id from the next request on
                    DeviceId = parameters[0];
                }
                if (command == "smcstpr")
                {
                    // set and release at once
                    _values[Key("smcgtp")] = _values[Key("smcgrtp")] = joined;
                    return string.Empty;
                }
                if (command == "smcrtp")
                {
                    // release: the set position becomes the target position
                    string position;
                    _values[Key("smcgrtp")] = _values.TryGetValue(Key("smcgtp"), out position) ? position : "0";
                    return string.Empty;
                }
                if (!IsRead(command) && !IsWrite(command))
                {
                    status = "ERROR";
                    return "0";
                }

                string key = Key(command);
                if (key == CurveKey && parameters.Length > 0)
                    key += " " + parameters[0];
                string value;
                if (IsWrite(command))
                {
                    _values[key] = joined;
                    return string.Empty;
                }
                if (_values.TryGetValue(key, out value) && value.Length > 0)
                    return value;
                return parameters.Length > 0 ? joined : "0";
            }
        }

        private static bool IsRead(string command)
        {
            return command.Length > 4 && (command.StartsWith("cfgg") || command.StartsWith("smcg"));
        }

        private static bool IsWrite(string command)
        {
            return !IsRead(command) && (command.StartsWith("cfgs") || command.StartsWith("smc"));
        }

        /// <summary>
        /// A read and its write share one value: cfggdid and cfgsdid both give "cfgdid".
        /// </summary>
        private static string Key(string command)
        {
            if (IsRead(command) || command.StartsWith("cfgs") || (command.StartsWith("smcs") && command.Length > 4))
                return command.Substring(0, 3) + command.Substring(4);
            return command;
        }
    }
}
