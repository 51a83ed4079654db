/*
 * Keeps IgnitionDiagSampleItem children in a serializable list. InitFuncList copies each child's
 * enumerated symbols into this item's function list, child by child, in list order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class IgnitionDiagSampleListItem : Item
	{
		#region Variables

        private List<IgnitionDiagSampleItem> _ignitionDiagSampleItems;

		#endregion

        public IgnitionDiagSampleListItem()
		{
            _ignitionDiagSampleItems = new List<IgnitionDiagSampleItem>();
			Name = "IgnitionDiagSampleListItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // A null list, possible after deserialization because no constructor runs, leaves only
            // the base entries. An empty list does the same.
            if (IgnitionDiagSampleItems != null)
            {
                foreach (IgnitionDiagSampleItem cyl in IgnitionDiagSampleItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // Example: three sample items that each enumerate two symbols add six
                        // accessors, in list order. The set is fixed when this method runs.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<IgnitionDiagSampleItem> IgnitionDiagSampleItems
        {
            get { return _ignitionDiagSampleItems; }
            set { _ignitionDiagSampleItems = value; }
        }
        #endregion
	}
}
