/*
 * Holds a single Int32 diagnostic-sample symbol; the DataMember property carries it through
 * serialization and InitFuncList adds a getter for it to SymbolFuncList, after whatever the base
 * registers.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	/// <summary>
	/// One diagnostic-sample symbol; grouped by IgnitionDiagSampleListItem.
	/// </summary>
	[DataContract, KnownType(typeof(IgnitionDiagSampleItem))]
	public class IgnitionDiagSampleItem : Item
	{
		#region Variables

        private Symbol<Int32> _ignitionDiagSample;
		#endregion

        /// <summary>
        /// Not run on DataContract deserialization, so the Name here applies only to items built
        /// with new.
        /// </summary>
        public IgnitionDiagSampleItem()
		{
			Name = "IgnitionDiagSampleItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Reads the property at call time, so reassigning IgnitionDiagSample later needs no
            // new registration.
            SymbolFuncList.Add(() => IgnitionDiagSample);
        }
        #region Properties

        [DataMember]
        public Symbol<Int32> IgnitionDiagSample
        {
            get { return _ignitionDiagSample; }
            set { _ignitionDiagSample = value; }
        }

        /// <summary>
        /// Reports empty values if IgnitionDiagSample has not been set.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Name={0}, Value={1}", _ignitionDiagSample?.Name, _ignitionDiagSample?.Value);
        }
        #endregion
	}
}
