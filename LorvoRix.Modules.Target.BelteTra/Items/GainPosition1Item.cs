/*
 * Serializable item holding one float symbol, GainPosition1. InitFuncList appends its accessor
 * after the base ones, and ToString formats its name and value.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(GainPosition1Item))]
    [DataContract]
    public class GainPosition1Item : Common.Item
    {
        public GainPosition1Item() : base() { this.Name = "GainPosition1Item"; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The lambda reads GainPosition1 when it is called, so it returns the current symbol
            // even if the setter replaced it after InitFuncList ran.
            SymbolFuncList.Add(() => { return GainPosition1; });
        }

        private Symbol<float> _gainPosition1;
        [DataMember]
        public Symbol<float> GainPosition1 { get { return _gainPosition1; } set { _gainPosition1 = value; } }

        /// <summary>
        /// Reports empty values if GainPosition1 has not been set.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name={0}, Value={1}", _gainPosition1?.Name, _gainPosition1?.Value);
        }
    }
}
