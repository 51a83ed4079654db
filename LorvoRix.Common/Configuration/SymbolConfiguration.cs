using System.Runtime.Serialization;

namespace LorvoRix.Common.Configuration
{
    /// <summary>
    /// How a program symbol is found on the device: the device's name for it (one name, or a
    /// read and a write command) and the format of its value.
    /// </summary>
    [DataContract]
    public class SymbolConfiguration
    {
        /// <summary>
        /// Formats of device values. Each channel handles the formats of its own protocol.
        /// </summary>
        public enum FormatType
        {
            Default,
            Boolean,
            BOOLEAN,
            Integer,
            SIGNED_INTEGER,
            UNSIGNED_INTEGER,
            Int16,
            Int32,
            Int32Float,
            UInt,
            Unsigned,
            UnsignedByte,
            UnsignedInt,
            Long,
            Float,
            FLOAT,
            FloatingPoint,
            FloatingPoint_Array,
            Double,
            Decimal,
            Fixed0,
            Fixed1,
            Fixed2,
            Fixed3,
            Fixed4,
            Hex,
            String,
            SByte,
            UByte,
            SWord,
            UWord,
            SLong,
            ULong,
            Uint8,
            Uint16,
            Uint32,
            Fract16
        }

        [DataMember]
        public string TargetSymbolName { get; set; }

        [DataMember]
        public string ReadTargetSymbolName { get; set; }

        [DataMember]
        public string WriteTargetSymbolName { get; set; }

        private FormatType _format;

        [DataMember]
        public virtual FormatType Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// Name of the conversion the device value goes through.
        /// </summary>
        [DataMember]
        public string SymbolConverter { get; set; }
    }
}
