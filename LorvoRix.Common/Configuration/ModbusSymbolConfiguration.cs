using System.Runtime.Serialization;

namespace LorvoRix.Common.Configuration
{
    /// <summary>
    /// A symbol held in Modbus registers: register table, address (in 4xxxx notation for
    /// holding registers) and whether it is the first of a list of values.
    /// </summary>
    [DataContract]
    public class ModbusSymbolConfiguration : SymbolConfiguration
    {
        public enum RegisterType
        {
            Coil,
            DiscreteInput,
            Input,
            Holding
        }

        [DataMember]
        public RegisterType RegType { get; set; }

        [DataMember]
        public ushort RegisterAddress { get; set; }

        [DataMember]
        public bool isSymbolList { get; set; }

        /// <summary>
        /// The Modbus channel handles the register formats under their byte/word names: the
        /// configurations' Uint8, Uint16, Int16 (and Fract16, a signed fixed-point word) and Uint32
        /// are stored as those.
        /// </summary>
        public override FormatType Format
        {
            get { return base.Format; }
            set { base.Format = ToRegisterFormat(value); }
        }

        private static FormatType ToRegisterFormat(FormatType format)
        {
            switch (format)
            {
                case FormatType.Uint8:
                    return FormatType.UByte;
                case FormatType.Uint16:
                    return FormatType.UWord;
                case FormatType.Int16:
                case FormatType.Fract16:
                    return FormatType.SWord;
                case FormatType.Uint32:
                    return FormatType.ULong;
                default:
                    return format;
            }
        }
    }
}
