/*
 * Wraps a single integer symbol, BitstreamMap, so it can be serialized and registered as this
 * item's one symbol beyond whatever the base class adds.
 */
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    [KnownType(typeof(BitstreamMapItem))]
    public class BitstreamMapItem: Item
    {
        private Symbol<int> _bitstreamMap;

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The lambda reads the property each time it is called. A BitstreamMap assigned after
            // InitFuncList is therefore still seen, and the lambda returns null while none is set.
            SymbolFuncList.Add(()=>BitstreamMap);
        }

        public BitstreamMapItem()
        {
            Name = "BitstreamMapItem";
        }

        [DataMember]
        public Symbol<int> BitstreamMap
        {
            get { return _bitstreamMap; }
            set { _bitstreamMap = value; }
        }

        /// <summary>
        /// Reports empty values if BitstreamMap has not been set.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name={0}, Value={1}", _bitstreamMap?.Name, _bitstreamMap?.Value);
        }
    }
}
