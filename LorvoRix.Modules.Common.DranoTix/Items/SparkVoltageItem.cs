/*
 * A serializable item wrapping one int spark voltage symbol, with one accessor registered after
 * the inherited ones and a name-and-value text form.
 */
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
    [DataContract]
    [KnownType(typeof(SparkVoltageItem))]
    public class SparkVoltageItem : Item
    {
        #region Fields
        private Symbol<int> _sparkVoltage;

        #endregion Fields

        #region Properties
        [DataMember]
        public Symbol<int> SparkVoltage
        {
            get { return _sparkVoltage; }
            set { _sparkVoltage = value; }
        }
        #endregion Properties

        #region Constructors
        public SparkVoltageItem()
        {
            Name = "SparkVoltageItem";
        }
        #endregion Constructors

        #region Methods
        public override void InitFuncList()
        {
            // Set the inherited symbol list
            base.InitFuncList();

            // The lambda reads the property at call time, so a symbol set after InitFuncList is
            // returned and an unset one yields null.
            SymbolFuncList.Add(() => SparkVoltage);
        }
        public override string ToString()
        {
            // Reports empty values if SparkVoltage has not been set.
            return string.Format("Name={0}, Value={1}", _sparkVoltage?.Name, _sparkVoltage?.Value);
        }
        #endregion Methods
    }
}
