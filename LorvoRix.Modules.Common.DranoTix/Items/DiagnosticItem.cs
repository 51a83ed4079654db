/*
 * Groups six single-precision symbols as serializable data members: two internal rail readings,
 * three supply readings and a temperature. InitFuncList adds accessors for all six after the base
 * entries.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(DiagnosticItem))]
	public class DiagnosticItem : Item
	{
		#region Variables

		private Symbol<Single> _internal1V2;
        private Symbol<Single> _internal3V3;

        private Symbol<Single> _supply28VF;
        private Symbol<Single> _supply5V;
        private Symbol<Single> _supply5VA;
        private Symbol<Single> _temperature;
		#endregion

        /// <summary>
        /// Entries are added in this order after the base ones. If the base adds n entries,
        /// Internal1V2 sits at index n and Temperature at index n + 5.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            // Each lambda reads its property when it is invoked rather than capturing the current
            // symbol. A field that is still null at this point therefore only shows up as null
            // when the accessor is called, and a later assignment is picked up.
            SymbolFuncList.Add(() => Internal1V2);
            SymbolFuncList.Add(() => Internal3V3);
            SymbolFuncList.Add(() => Supply28VF);
            SymbolFuncList.Add(() => Supply5V);
            SymbolFuncList.Add(() => Supply5VA);
            SymbolFuncList.Add(() => Temperature);
        }
        public DiagnosticItem()
		{
			Name = "DiagnosticItem";
		}
        #region Properties
        [DataMember]
        public Symbol<Single> Internal1V2
        {
            get { return _internal1V2; }
            set { _internal1V2 = value; }
        }
        [DataMember]
        public Symbol<Single> Internal3V3
        {
            get { return _internal3V3; }
            set { _internal3V3 = value; }
        }
         [DataMember]
        public Symbol<Single> Supply28VF
        {
            get { return _supply28VF; }
            set { _supply28VF = value; }
        }
        [DataMember]
        public Symbol<Single> Supply5V
        {
            get { return _supply5V; }
            set { _supply5V = value; }
        }
        [DataMember]
        public Symbol<Single> Supply5VA
        {
            get { return _supply5VA; }
            set { _supply5VA = value; }
        }
        [DataMember]
        public Symbol<Single> Temperature
        {
            get { return _temperature; }
            set { _temperature = value; }
        }
        #endregion
	}
}
