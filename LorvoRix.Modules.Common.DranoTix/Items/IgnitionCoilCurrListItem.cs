/*
 * Keeps a serializable list of IgnitionCoilCurrItem children and copies their symbols into this
 * item's function list, with one accessor for each symbol a child enumerates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract]
	public class IgnitionCoilCurrListItem : Item
	{
		#region Variables

        private List<IgnitionCoilCurrItem> _ignitionCoilCurrItems;

		#endregion

        public IgnitionCoilCurrListItem()
		{
            _ignitionCoilCurrItems = new List<IgnitionCoilCurrItem>();
			Name = "IgnitionCoilCurrListItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The list can be null after deserialization, because the constructor that creates it
            // is not run then.
            if (IgnitionCoilCurrItems != null)
            {
                foreach (IgnitionCoilCurrItem cyl in IgnitionCoilCurrItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // Captured per iteration. For example, two children that each enumerate
                        // one symbol add two entries after the base ones. Children added later are
                        // missing until this method is called again.
                        SymbolFuncList.Add(() => sym);
                    }
                   
                }
            }
            
        }
        #region Properties
        [DataMember]
        public List<IgnitionCoilCurrItem> IgnitionCoilCurrItems
        {
            get { return _ignitionCoilCurrItems; }
            set { _ignitionCoilCurrItems = value; }
        }
        #endregion
	}
}
