/*
 * A serializable item that carries three int symbols and one long symbol, and registers an
 * accessor for each after the inherited accessors. The constructor sets only the name, so every
 * symbol property is null until it is assigned or deserialized.
 */
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    [KnownType(typeof(OperationItem))]
    public class OperationItem : Item
    {
        #region Fields
        private Symbol<int> _ignDiagEngAvgSparkSecBrkDwn;
        private Symbol<int> _numberOfCylinders;
        private Symbol<int> _ignDiagGlobalBitRef;
        private Symbol<long> _rteCounter;

        #endregion Fields

        #region Properties

        [DataMember]
        public Symbol<long> RteCounter
        {
            get { return _rteCounter; }
            set { _rteCounter = value; }
        }

    
        [DataMember]
        public Symbol<int> IgnDiagEngAvgSparkSecBrkDwn
        {
            get { return _ignDiagEngAvgSparkSecBrkDwn; }
            set { _ignDiagEngAvgSparkSecBrkDwn = value; }
        }

        [DataMember]
        public Symbol<int> NumberOfCylinders
        {
            get { return _numberOfCylinders; }
            set { _numberOfCylinders = value; }
        }

        [DataMember]
        public Symbol<int> IgnDiagGlobalBitRef
        {
            get { return _ignDiagGlobalBitRef; }
            set { _ignDiagGlobalBitRef = value; }
        }
        #endregion Properties

        #region Constructors
        public OperationItem()
        {
            Name = "OperationItem";
        }
        #endregion Constructors

        #region Methods

        public override void InitFuncList()
        {
            // Set the inherited symbol list
            base.InitFuncList();

            // Initialize the symbol func list
            SymbolFuncList.Add(() => RteCounter);
            // These lambdas read the property when invoked, not now, so a symbol assigned after
            // InitFuncList is still returned and an unset one yields null. Registration order
            // fixes the list order: RteCounter comes first, then these three.
            SymbolFuncList.Add(() => IgnDiagEngAvgSparkSecBrkDwn);
            SymbolFuncList.Add(() => NumberOfCylinders);
            SymbolFuncList.Add(() => IgnDiagGlobalBitRef);
        }
        #endregion
    }
}
