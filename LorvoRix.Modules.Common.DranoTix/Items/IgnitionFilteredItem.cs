/*
 * Wraps one Int32 filtered ignition symbol as an Item; serialization goes through the DataMember
 * property, and InitFuncList appends a getter for it to SymbolFuncList after calling the base.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	/// <summary>
	/// One filtered ignition symbol; grouped by IgnitionFilteredListItem.
	/// </summary>
	[DataContract, KnownType(typeof(IgnitionFilteredItem))]
	public class IgnitionFilteredItem : Item
	{
		#region Variables

        private Symbol<Int32> _ignitionFiltered;
		#endregion

        /// <summary>
        /// DataContract deserialization bypasses this constructor, so Name is assigned here only
        /// for new instances.
        /// </summary>
        public IgnitionFilteredItem()
		{
			Name = "IgnitionFilteredItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The getter is evaluated when invoked, so a symbol set after InitFuncList is still
            // the one returned.
            SymbolFuncList.Add(() => IgnitionFiltered);
        }
        #region Properties

        [DataMember]
        public Symbol<Int32> IgnitionFiltered
        {
            get { return _ignitionFiltered; }
            set { _ignitionFiltered = value; }
        }

        /// <summary>
        /// Reports empty values if IgnitionFiltered has not been set.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Name={0}, Value={1}", _ignitionFiltered?.Name, _ignitionFiltered?.Value);
        }
        #endregion
	}
}
