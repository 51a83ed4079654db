/*
 * Keeps CylinderTdcItem children in a serializable list. InitFuncList then adds an accessor for
 * every symbol each child enumerates, so the child symbols sit flat in this item's own function
 * list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class CylinderTdcListItem : Item
	{
		#region Variables

        private List<CylinderTdcItem> _cylinderTdcItems;

		#endregion

        public CylinderTdcListItem()
		{
            _cylinderTdcItems = new List<CylinderTdcItem>();
			Name = "CylinderTdcListItem";
		}
        public override void InitFuncList()
        {
            base.InitFuncList();
            // DataContractSerializer builds instances without running the constructor, so the list
            // can be null after deserialization. This check prevents a null reference in that
            // case.
            if (CylinderTdcItems != null)
            {
                foreach (CylinderTdcItem cyl in CylinderTdcItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // Each foreach iteration gets its own sym, so every lambda returns a
                        // different symbol. Children added after this call are left out until
                        // InitFuncList runs again.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<CylinderTdcItem> CylinderTdcItems
        {
            get { return _cylinderTdcItems; }
            set { _cylinderTdcItems = value; }
        }
        #endregion
	}
}
