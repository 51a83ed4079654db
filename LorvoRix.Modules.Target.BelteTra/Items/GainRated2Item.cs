/*
 * Serializable item for the float symbol GainRated2. It appends one accessor after the base
 * entries and formats the symbol's name and value in ToString.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(GainRated2Item))]
    [DataContract]
    public class GainRated2Item : Common.Item
    {
        public GainRated2Item() : base() { this.Name = "GainRated2Item"; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => { return GainRated2; });
        }

        /// <summary>
        /// Null on a new instance, since the constructor sets only Name; ToString tolerates that
        /// state.
        /// </summary>
        private Symbol<float> _gainRated2;
        [DataMember]
        public Symbol<float> GainRated2 { get { return _gainRated2; } set { _gainRated2 = value; } }

         /// <summary>
         /// Reports empty values if GainRated2 has not been set.
         /// </summary>
         public override string ToString()
         {
             return string.Format("Name={0}, Value={1}", _gainRated2?.Name, _gainRated2?.Value);
         }
    }
}
