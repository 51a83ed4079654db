/*
 * Pairs an int symbol, IgnitionOrder, with a plain string, IgnOrderChar, and serializes both. Only
 * the symbol is added to the function list.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(IgnitionOrderItem))]
	public class IgnitionOrderItem : Item
	{
		#region Variables

        private Symbol<Int32> _ignitionOrder;
        /// <summary>
        /// Serialized through IgnOrderChar. It is not a symbol, so InitFuncList does not add it and
        /// ToString does not show it.
        /// </summary>
        private string _ignOrder;
		#endregion

        public IgnitionOrderItem()
		{
			Name = "IgnitionOrderItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The lambda reads the property when invoked, so a symbol assigned later is returned
            // without adding it again.
            SymbolFuncList.Add(() => IgnitionOrder);
        }
        #region Properties

        [DataMember]
        public Symbol<Int32> IgnitionOrder
        {
            get { return _ignitionOrder; }
            set { _ignitionOrder = value; }
        }

        [DataMember]
        public String IgnOrderChar
        {
            get { return _ignOrder; }
            set { _ignOrder = value; }
        }
        /// <summary>
        /// Reports empty values if IgnitionOrder has not been set.
        /// </summary>
        public override string ToString()
        {
            // Only the symbol appears here; with no symbol set, the output is "Name=, Value=".
            return String.Format("Name={0}, Value={1}", _ignitionOrder?.Name, _ignitionOrder?.Value);
        }
        #endregion
	}
}
