using System.Runtime.Serialization;

namespace LorvoRix.Common
{
    /// <summary>
    /// An item of one calibration value, held by its target symbol.
    /// </summary>
    [DataContract]
    public class CalibrationItem<T> : Item
    {
        [DataMember]
        public Symbol<T> TargetSymbol { get; set; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => TargetSymbol);
        }
    }
}
