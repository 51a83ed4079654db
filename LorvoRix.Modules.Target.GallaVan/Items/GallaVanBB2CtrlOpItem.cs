/*
 * Defines a serializable item exposing one sbyte symbol, ValidProprInstalled. On deserialization
 * it lets DeviceSetup prepare the symbols, flags each enumerated symbol unsafe and clears the
 * accessor list. InitFuncList fills that list with the base entries plus a getter for this symbol.
 */
using LorvoRix.Common;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.GallaVan.Configuration;

namespace LorvoRix.Modules.Target.GallaVan.Items
{
    [DataContract]
    [KnownType(typeof(GallaVanBB2CtrlOpItem))]
    public class GallaVanBB2CtrlOpItem : LorvoRix.Common.Item
    {
        public GallaVanBB2CtrlOpItem()
            : base()
        {
            this.Name = "GallaVanBB2CtrlOpItem";
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupBB2CtrlOpSymbols(this);

            foreach (Symbol s in this)
            {
                s.IsUnsafe = true;
            }

            SymbolFuncList = null;
        }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The lambda reads the property only when it is invoked, so a symbol assigned after
            // this call is still returned.
            this.SymbolFuncList.Add(() => { return ValidProprInstalled; });
        }


        [DataMember]
        public Common.Symbol<sbyte> ValidProprInstalled
        {
            get;
            set;
        }
    }
}
