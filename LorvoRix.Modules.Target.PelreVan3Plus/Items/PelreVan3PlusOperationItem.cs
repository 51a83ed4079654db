namespace LorvoRix.Modules.Target.PelreVan3Plus.Items
{
    using System.Runtime.Serialization;
    using LorvoRix.Common;

    /// <summary>
    /// Class that represents the operation data that is related to the PelreVan3Plus device:
    /// the system mode and the fault texts that the serial channel reads.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PelreVan3PlusOperationItem))]
    public class PelreVan3PlusOperationItem : Item
    {
        /// <summary>
        /// holds the SystemMode operation resource value
        /// </summary>
        private Symbol<int> _SystemMode;

        /// <summary>
        /// holds the Warnings operation resource value
        /// </summary>
        private Symbol<string> _Warnings;

        /// <summary>
        /// holds the Errors operation resource value
        /// </summary>
        private Symbol<string> _Errors;

        /// <summary>
        /// Builds the symbols before the serializer fills the stored values into them.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Target.PelreVan3Plus.Configuration.DeviceSetup.setupOperationSymbols(this);
            foreach (Symbol s in this)
            {
                s.IsUnsafe = true;
            }

            SymbolFuncList = null;
        }

        /// <summary>
        /// Initializes the Symbol function list.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();

            SymbolFuncList.Add(() => { return this.SystemMode; });
            SymbolFuncList.Add(() => { return this.Warnings; });
            SymbolFuncList.Add(() => { return this.Errors; });
        }

        [DataMember]
        public Symbol<int> SystemMode
        {
            get { return this._SystemMode; }
            set { this._SystemMode = value; }
        }

        [DataMember]
        public Symbol<string> Warnings
        {
            get { return this._Warnings; }
            set { this._Warnings = value; }
        }

        [DataMember]
        public Symbol<string> Errors
        {
            get { return this._Errors; }
            set { this._Errors = value; }
        }
    }
}
