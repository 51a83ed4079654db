/*
 * Wraps one Int32 symbol as an Item that serializes through its DataMember property and, once
 * InitFuncList runs, exposes the symbol through SymbolFuncList.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	/// <summary>
	/// One diagnostic-current symbol; grouped by IgnitionDiagCurrListItem.
	/// </summary>
	[DataContract, KnownType(typeof(IgnitionDiagCurrItem))]
	public class IgnitionDiagCurrItem : Item
	{
		#region Variables

        private Symbol<Int32> _ignitionDiagCurr;
		#endregion

        /// <summary>
        /// DataContract deserialization skips constructors, so this Name is set only on instances
        /// created with new.
        /// </summary>
        public IgnitionDiagCurrItem()
		{
			Name = "IgnitionDiagCurrItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Base entries come first; the lambda reads the property on each call, so a symbol
            // assigned later is still returned.
            SymbolFuncList.Add(() => IgnitionDiagCurr);
        }
        #region Properties

        [DataMember]
        public Symbol<Int32> IgnitionDiagCurr
        {
            get { return _ignitionDiagCurr; }
            set { _ignitionDiagCurr = value; }
        }

        /// <summary>
        /// Reports empty values if IgnitionDiagCurr has not been set.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Name={0}, Value={1}", _ignitionDiagCurr?.Name, _ignitionDiagCurr?.Value);
        }
        #endregion
	}
}
