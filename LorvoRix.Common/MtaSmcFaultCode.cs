using System;
using System.Collections.Generic;
using System.Globalization;

namespace LorvoRix.Common
{
    /// <summary>
    /// The error or warning word of an MTA SMC device, as hex text (e.g. "0x000024"). Each set
    /// bit is one fault.
    /// </summary>
    public class MtaSmcFaultCode : FaultCode
    {
        public MtaSmcFaultCode(FaultType faultType, string message, string deviceId, string protocol)
            : base(message, deviceId, protocol)
        {
            this.faultType = faultType;
            UsePrefix = true;
        }

        public FaultType faultType { get; private set; }

        /// <summary>
        /// Whether each message starts with the fault type.
        /// </summary>
        public bool UsePrefix { get; set; }

        /// <summary>
        /// One message per set bit of the word, e.g. "Error: 0x000004"; text that is not a hex
        /// word is one message as it is.
        /// </summary>
        public override IEnumerable<string> GetMessages()
        {
            string prefix = UsePrefix ? faultType + ": " : string.Empty;
            string text = (Message ?? string.Empty).Trim();
            string digits = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2) : text;
            ulong word;
            if (!ulong.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out word))
            {
                yield return prefix + text;
                yield break;
            }
            for (int bit = 0; bit < 64; bit++)
            {
                ulong mask = 1UL << bit;
                if ((word & mask) != 0)
                {
                    yield return prefix + "0x" + mask.ToString("X" + digits.Length, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
