/*
 * Wraps a single signed-byte symbol, IgnitionMode, as a serializable data member and adds an
 * accessor for it after the base entries.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(IgnitionModeItem))]
	public class IgnitionModeItem : Item
	{
		#region Variables

        private Symbol<SByte> _ignitionMode;
		#endregion

        public IgnitionModeItem()
		{
			Name = "IgnitionModeItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The accessor reads the property at call time, so it returns whichever symbol is
            // assigned when it is invoked, including null.
            SymbolFuncList.Add(() => IgnitionMode);
        }
        #region Properties

        [DataMember]
        public Symbol<SByte> IgnitionMode
        {
            get { return _ignitionMode; }
            set { _ignitionMode = value; }
        }

        /// <summary>
        /// Reports empty values if IgnitionMode has not been set.
        /// </summary>
        public override string ToString()
        {
            // Before the symbol is set, this returns "Name=, Value=" instead of throwing.
            return String.Format("Name={0}, Value={1}", _ignitionMode?.Name, _ignitionMode?.Value);
        }
        #endregion
	}
}
