/*
 * Serializable item around the single float symbol GainIdle2. It adds one accessor after the base
 * entries, and unlike DiscreteIOItem it has no OnDeserializing hook.
 */
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(GainIdle2Item))]
    [DataContract]
    public class GainIdle2Item : Common.Item
    {
        public GainIdle2Item() : base() { this.Name = "GainIdle2Item"; }

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => { return GainIdle2; });
        }

        /// <summary>
        /// Stays null until it is assigned through the setter, because the constructor sets only
        /// Name.
        /// </summary>
        private Symbol<float> _gainIdle2;
        [DataMember]
        public Symbol<float> GainIdle2 { get { return _gainIdle2; } set { _gainIdle2 = value; } }

        /// <summary>
        /// Reports empty values if GainIdle2 has not been set.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name={0}, Value={1}", _gainIdle2?.Name, _gainIdle2?.Value);
        }
    }
}
