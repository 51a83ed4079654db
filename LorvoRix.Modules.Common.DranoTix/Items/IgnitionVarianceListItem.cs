/*
 * Holds a serializable list of ignition variance items and exposes every symbol they contain
 * through one accessor list. InitFuncList should run after the list is filled, because it captures
 * only the symbols present at that moment.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    public class IgnitionVarianceListItem : LorvoRix.Common.Item
    {
        #region Fields
        private List<IgnitionVarianceItem> _ignitionVarianceItems;

        #endregion Fields

        #region Properties
        [DataMember]
        public List<IgnitionVarianceItem> IgnitionVarianceItems
        {
            get { return _ignitionVarianceItems; }
            set
            {
                _ignitionVarianceItems = value;
            }
        }
        #endregion Properties

        #region Constructors
        public IgnitionVarianceListItem()
        {
            // Starts empty so InitFuncList can iterate before any list is assigned. The setter can
            // still put null back, which InitFuncList guards against.
            _ignitionVarianceItems = new List<IgnitionVarianceItem>();
            Name = "IgnitionVarianceListItem";
        }
        #endregion Constructors

        #region Methods
        public override void InitFuncList()
        {
            // Set the inherited symbol list
            base.InitFuncList();

            // Initialize the symbol func list
            if (IgnitionVarianceItems != null)
            {
                foreach (IgnitionVarianceItem ignitionVarianceItem in IgnitionVarianceItems)
                {
                    foreach (Symbol symbol in ignitionVarianceItem)
                    {
                        // Each lambda returns the symbol captured here, so later changes to the
                        // list are not seen until InitFuncList runs again.
                        var symbol1 = symbol;
                        SymbolFuncList.Add(() => symbol1);
                    }
                }
            }
        }
        #endregion Methods
    }
}
