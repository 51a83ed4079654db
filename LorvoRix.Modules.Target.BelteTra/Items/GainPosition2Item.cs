/*
 * Serializable item holding one float symbol, GainPosition2, with a single accessor appended after
 * the base entries and a ToString that prints its name and value.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(GainPosition2Item))]
    [DataContract]
    public class GainPosition2Item : Common.Item
    {
        /// <summary>
        /// DataContractSerializer does not call this constructor when reading, so a deserialized
        /// copy does not get its Name set here.
        /// </summary>
        public GainPosition2Item() : base() { this.Name = "GainPosition2Item"; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => { return GainPosition2; });
        }

        private Symbol<float> _gainPosition2;
        [DataMember]
        public Symbol<float> GainPosition2 { get { return _gainPosition2; } set { _gainPosition2 = value; } }

         /// <summary>
         /// Reports empty values if GainPosition2 has not been set.
         /// </summary>
         public override string ToString()
         {
             return string.Format("Name={0}, Value={1}", _gainPosition2?.Name, _gainPosition2?.Value);
         }
    }
}
