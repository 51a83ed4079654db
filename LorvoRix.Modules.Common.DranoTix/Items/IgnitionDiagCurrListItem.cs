/*
 * Keeps a serializable list of IgnitionDiagCurrItem children and adds every symbol they enumerate
 * to this item's function list, so the whole set is reachable from one place.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class IgnitionDiagCurrListItem : Item
	{
		#region Variables

        private List<IgnitionDiagCurrItem> _ignitionDiagCurrItems;

		#endregion

        public IgnitionDiagCurrListItem()
		{
            _ignitionDiagCurrItems = new List<IgnitionDiagCurrItem>();
			Name = "IgnitionDiagCurrListItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Deserialization does not run the constructor, so the list may be null here; in that
            // case only the base entries are present.
            if (IgnitionDiagCurrItems != null)
            {
                foreach (IgnitionDiagCurrItem cyl in IgnitionDiagCurrItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // Each lambda returns the sym of its own iteration. The entries reflect
                        // the children present at call time; items added afterwards need another
                        // InitFuncList call.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<IgnitionDiagCurrItem> IgnitionDiagCurrItems
        {
            get { return _ignitionDiagCurrItems; }
            set { _ignitionDiagCurrItems = value; }
        }
        #endregion
	}
}
