/*
 * Keeps IgnitionModeItem children in a serializable list and adds each symbol they enumerate to
 * this item's function list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class IgnitionModeListItem : Item
	{
		#region Variables

        private List<IgnitionModeItem> _ignitionModeItems;

		#endregion

        public IgnitionModeListItem()
		{
            _ignitionModeItems = new List<IgnitionModeItem>();
			Name = "IgnitionModeListItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The list may be null after deserialization, because the constructor that creates it
            // does not run; only base entries remain then.
            if (IgnitionModeItems != null)
            {
                foreach (IgnitionModeItem cyl in IgnitionModeItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // Each iteration's sym is captured separately. For example, four mode
                        // items with one symbol each add four entries after the base ones.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<IgnitionModeItem> IgnitionModeItems
        {
            get { return _ignitionModeItems; }
            set { _ignitionModeItems = value; }
        }
        #endregion
	}
}
