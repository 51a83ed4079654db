/*
 * Holds a serializable list of spark voltage items and registers an accessor for each symbol they
 * contain, after the inherited accessors. The accessors are fixed when InitFuncList runs, so it
 * should follow filling the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    public class SparkVoltageListItem : LorvoRix.Common.Item
    {
        #region Fields
        private List<SparkVoltageItem> _sparkVoltageItems;
        #endregion Fields

        #region Properties
        [DataMember]
        public List<SparkVoltageItem> SparkVoltageItems
        {
            get { return _sparkVoltageItems; }
            set { _sparkVoltageItems = value; }
        }

        #endregion Properties

        public override void InitFuncList()
        {
            // Set the inherited symbol list
            base.InitFuncList();

            // Initialize the symbol func list
            if (_sparkVoltageItems != null)
            {
                foreach (SparkVoltageItem sparkVoltageItem in _sparkVoltageItems)
                {
                    foreach (Symbol symbol in sparkVoltageItem)
                    {
                        // The per-iteration copy gives each lambda its own symbol.
                        var symbol1 = symbol;
                        SymbolFuncList.Add(() => symbol1);
                    }
                }
            }
        }

        #region Constructors
        public SparkVoltageListItem()
        {
            _sparkVoltageItems = new List<SparkVoltageItem>();
            Name = "SparkVoltageListItem";
        }
        #endregion Constructors
    }
}
