/*
 * Defines a serializable item with no symbols of its own. On deserialization DeviceSetup prepares
 * its configuration symbols, each enumerated symbol is flagged unsafe and the accessor list is
 * cleared; InitFuncList adds nothing beyond the base entries.
 */
using LorvoRix.Common;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.GallaVan.Configuration;

namespace LorvoRix.Modules.Target.GallaVan.Items
{
    [DataContract]
    [KnownType(typeof(GallaVanBB2CtrlSetupItem))]
    public class GallaVanBB2CtrlSetupItem : LorvoRix.Common.Item
    {
        public GallaVanBB2CtrlSetupItem()
            : base()
        {
            this.Name = "GallaVanBB2CtrlSetupItem";
        }


        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupBB2CtrlConfigSymbols(this);
            
            foreach (Symbol s in this)
            {
                s.IsUnsafe = true;
            }

            SymbolFuncList = null;
        }

        public override void InitFuncList()
        {
            base.InitFuncList();
        }
    }
}
