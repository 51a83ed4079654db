/*
 * Serializable item for the float symbol GainRated1. InitFuncList registers its one accessor after
 * the base entries, and ToString shows its name and value.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(GainRated1Item))]
    [DataContract]
    public class GainRated1Item : Common.Item
    {
        public GainRated1Item() : base() { this.Name = "GainRated1Item"; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => { return GainRated1; });
        }

        private Symbol<float> _gainRated1;
        [DataMember]
        public Symbol<float> GainRated1 { get { return _gainRated1; } set { _gainRated1 = value; } }

        /// <summary>
        /// Reports empty values if GainRated1 has not been set.
        /// </summary>
        public override string ToString()
        {
            // The null-conditional reads keep this from throwing when the symbol is unset; the
            // null results print as empty text.
            return string.Format("Name={0}, Value={1}", _gainRated1?.Name, _gainRated1?.Value);
        }
    }
}
