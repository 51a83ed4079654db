/*
 * Wraps one int symbol, CylinderTdc, for serialization and adds an accessor for it to the function
 * list. The Cylinder number stays with the object in memory only, because it has no data member
 * attribute.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(CylinderTdcItem))]
	public class CylinderTdcItem : Item
	{
		#region Variables

        private int _cylinder;
        private Symbol<Int32> _cylinderTdc;

		#endregion

        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => CylinderTdc);
        }
		public CylinderTdcItem()
		{
			Name = "CylinderTdcItem";
		}
        #region Properties
        /// <summary>
        /// This value is not serialized. Unlike the symbol property, setting it raises a property
        /// change notification named "Cylinder".
        /// </summary>
        public int Cylinder
        {
            get { return _cylinder; }
            set { _cylinder = value; OnPropertyChanged("Cylinder"); }
        }

        [DataMember]
        public Symbol<int> CylinderTdc
        {
            get { return _cylinderTdc; }
            set { _cylinderTdc = value; }
        }

        /// <summary>
        /// Reports empty values if CylinderTdc has not been set.
        /// </summary>
        public override string ToString()
        {
            // When no symbol has been set, this yields "Name=, Value=".
            return String.Format("Name={0}, Value={1}", _cylinderTdc?.Name, _cylinderTdc?.Value);
        }
        #endregion
	}
}
