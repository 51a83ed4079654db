using System.Collections.Generic;
using System.Linq;
using LorvoRix.Common;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The data model of LorvoRix.Common: the rules the channels rest on.
    /// </summary>
    public class CommonModelTests
    {
        [Fact]
        public void SymbolsTakeTheTextTheDeviceSends()
        {
            Symbol<byte> mode = new Symbol<byte> { Value = 1 };
            // Decimal text is accepted for a byte. The earlier value, 1, is kept in PreviousValue.
            mode.SetValue("12.0");
            ListSymbol<string> type = new ListSymbol<string>
            {
                Value = new KeyValuePair<string, int>("Four Stroke", 0),
                Options = new Dictionary<string, int> { { "Two Stroke", 1 } }
            };
            // "1" picks the option whose number is 1, and GetValue gives that number back as text.
            type.SetValue("1");

            Assert.Equal(12, mode.Value);
            Assert.Equal(1, mode.PreviousValue);
            Assert.Equal("Two Stroke", type.Value.Key);
            Assert.Equal("1", type.GetValue());
        }

        [Fact]
        public void MtaSmcFaultWordGivesOneMessagePerSetBit()
        {
            MtaSmcFaultCode errors = new MtaSmcFaultCode(FaultType.Error, "0x000024", "Dev", "MtaSmcSerialASCII");

            // 0x24 is 0x20 + 0x04. Each set bit gives one message, the lowest bit first, prefixed
            // by the fault type.
            Assert.Equal(new[] { "Error: 0x000004", "Error: 0x000020" }, errors.GetMessages());
            errors.UsePrefix = false;
            Assert.Equal("0x000004", errors.GetMessages().First());
            Assert.Empty(new MtaSmcFaultCode(FaultType.Warning, "0x000000", "Dev", "MtaSmcSerialASCII").GetMessages());
        }
    }
}
