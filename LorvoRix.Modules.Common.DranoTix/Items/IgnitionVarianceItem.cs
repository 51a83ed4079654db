/*
 * Wraps a single int symbol, IgnitionVariance, as a serializable data member and adds an accessor
 * for it after the base entries.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(IgnitionVarianceItem))]
	public class IgnitionVarianceItem : Item
	{
		#region Variables

        private Symbol<Int32> _ignitionVariance;
		#endregion

        public IgnitionVarianceItem()
		{
			Name = "IgnitionVarianceItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The accessor reads the property each time it is invoked, so it picks up whichever
            // symbol is assigned then.
            SymbolFuncList.Add(() => IgnitionVariance);
        }
        #region Properties

        [DataMember]

        public Symbol<Int32> IgnitionVariance
        {
            get { return _ignitionVariance; }
            set { _ignitionVariance = value; }
        }

        /// <summary>
        /// Reports empty values if IgnitionVariance has not been set.
        /// </summary>
        public override string ToString()
        {
            // Null-conditional access lets this run before the symbol is set, giving "Name=,
            // Value=".
            return String.Format("Name={0}, Value={1}", _ignitionVariance?.Name, _ignitionVariance?.Value);
        }
        #endregion
	}
}
