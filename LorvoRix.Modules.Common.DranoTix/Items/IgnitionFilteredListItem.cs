/*
 * Keeps a serializable list of IgnitionFilteredItem children and adds one accessor to this item's
 * function list for each symbol that any child enumerates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class IgnitionFilteredListItem : Item
	{
		#region Variables

        private List<IgnitionFilteredItem> _ignitionFilteredItems;

		#endregion

        public IgnitionFilteredListItem()
		{
            _ignitionFilteredItems = new List<IgnitionFilteredItem>();
			Name = "IgnitionFilteredListItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // DataContractSerializer bypasses the constructor, so this list may be null after
            // deserialization; the check skips the loop then.
            if (IgnitionFilteredItems != null)
            {
                foreach (IgnitionFilteredItem cyl in IgnitionFilteredItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // A fresh sym per iteration means each lambda returns its own symbol.
                        // Later changes to the list are not seen until InitFuncList is called
                        // again.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<IgnitionFilteredItem> IgnitionFilteredItems
        {
            get { return _ignitionFilteredItems; }
            set { _ignitionFilteredItems = value; }
        }
        #endregion
	}
}
