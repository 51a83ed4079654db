/*
 * Keeps IgnitionOrderItem children in a serializable list and copies their enumerated symbols into
 * this item's function list, in list order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class IgnitionOrderListItem : Item
	{
		#region Variables

        private List<IgnitionOrderItem> _ignitionOrderItems;

		#endregion

        public IgnitionOrderListItem()
		{
            _ignitionOrderItems = new List<IgnitionOrderItem>();
			Name = "IgnitionOrderListItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // No constructor runs during deserialization, so this list can be null then; the check
            // leaves only the base entries in that case.
            if (IgnitionOrderItems != null)
            {
                foreach (IgnitionOrderItem cyl in IgnitionOrderItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // Each lambda holds its own iteration's sym. The entries match the
                        // children present now; later additions need another call.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<IgnitionOrderItem> IgnitionOrderItems
        {
            get { return _ignitionOrderItems; }
            set { _ignitionOrderItems = value; }
        }
        #endregion
	}
}
