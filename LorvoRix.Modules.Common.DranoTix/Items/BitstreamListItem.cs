/*
 * Groups several BitstreamItem objects so their symbols can be registered together. InitFuncList
 * enumerates each item as a sequence of Symbol and adds one lambda per symbol to SymbolFuncList.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    public class BitstreamListItem : Item
    {
        private List<BitstreamItem> _bitstreamItems;

        [DataMember]
        public List<BitstreamItem> BitstreamItems
        {
            get { return _bitstreamItems; }
            set { _bitstreamItems = value; }
        }

        public BitstreamListItem()
        {
            _bitstreamItems = new List<BitstreamItem>();
            Name = "BitstreamListItem";
        }

        /// <summary>
        /// The null check is needed even though the constructor creates the list. The setter
        /// accepts null, and DataContractSerializer does not run constructors when it deserializes.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();

            // Initialize the symbols

            if (_bitstreamItems != null)
            {
                foreach (var item in _bitstreamItems)
                    foreach (Symbol symbol in item)
                        SymbolFuncList.Add(() => symbol);
            }
        }
    }
}
