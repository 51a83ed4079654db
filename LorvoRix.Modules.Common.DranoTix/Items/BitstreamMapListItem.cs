/*
 * Groups BitstreamMapItem objects and registers the symbols of all of them in one flat
 * SymbolFuncList.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    public class BitstreamMapListItem: Item
    {
        private List<BitstreamMapItem> _bitstreamMapItems;

        [DataMember]
        public List<BitstreamMapItem> BitstreamMapItems
        {
            get { return _bitstreamMapItems; }
            set { _bitstreamMapItems = value; }
        }

        public BitstreamMapListItem()
        {
            this._bitstreamMapItems = new List<BitstreamMapItem>();
            Name = "BitstreamMapListItem";
        }

        /// <summary>
        /// Each lambda returns the symbol captured when InitFuncList ran. Items added to the list
        /// later are not seen until InitFuncList runs again. The null check covers deserialization,
        /// where the constructor is skipped and the list may never be set.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();

            // Initialize the symbols

            if (_bitstreamMapItems != null)
            {
                foreach (var item in _bitstreamMapItems)
                    foreach (Symbol symbol in item)
                        SymbolFuncList.Add(() => symbol);
            }
        }
    }
}
