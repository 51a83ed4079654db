using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// A symbol sampled by a trace (StartTrace) rather than read one by one.
    /// </summary>
    [DataContract]
    public class MeasurementSymbol : Symbol<double>
    {
    }
}
