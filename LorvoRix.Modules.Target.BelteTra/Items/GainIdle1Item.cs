/*
 * Wraps the single float symbol GainIdle1 as a serializable item. InitFuncList appends its
 * accessor after the base entries, and ToString prints its name and value.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(GainIdle1Item))]
    [DataContract]
    public class GainIdle1Item : Common.Item
    {
        public GainIdle1Item() : base() { this.Name = "GainIdle1Item"; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => { return GainIdle1; });
        }

        private Symbol<float> _gainIdle1;
        [DataMember]
        public Symbol<float> GainIdle1 { get { return _gainIdle1; } set { _gainIdle1 = value; } }

         /// <summary>
         /// Reports empty values if GainIdle1 has not been set.
         /// </summary>
         public override string ToString()
         {
             // string.Format renders null arguments as empty text, so an unset symbol gives
             // "Name=, Value=".
             return string.Format("Name={0}, Value={1}", _gainIdle1?.Name, _gainIdle1?.Value);
         }
    }
}
