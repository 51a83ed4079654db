/*
 * Wraps a single int symbol, IgnitionCoilCurr, as a serializable data member and adds an accessor
 * for it after the base entries.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(IgnitionCoilCurrItem))]
	public class IgnitionCoilCurrItem : Item
	{
		#region Variables

        private Symbol<Int32> _ignitionCoilCurr;
		#endregion

        public IgnitionCoilCurrItem()
		{
			Name = "IgnitionCoilCurrItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The lambda reads the property when invoked, so assigning a new symbol later needs no
            // new registration.
            SymbolFuncList.Add(() => IgnitionCoilCurr);
        }
        #region Properties

        [DataMember]
        public Symbol<Int32> IgnitionCoilCurr
        {
            get { return _ignitionCoilCurr; }
            set { _ignitionCoilCurr = value; }
        }

        /// <summary>
        /// Reports empty values if IgnitionCoilCurr has not been set.
        /// </summary>
        public override string ToString()
        {
            // Null-conditional access keeps this from throwing before the symbol is set; in that
            // case the output is "Name=, Value=".
            return String.Format("Name={0}, Value={1}", _ignitionCoilCurr?.Name, _ignitionCoilCurr?.Value);
        }
        #endregion
	}
}
