/*
 * Defines a serializable item that declares no symbols of its own: deserialization runs the
 * mechanical stop setup on it, flags every enumerated symbol unsafe and clears the function list,
 * which InitFuncList refills only through the base version.
 */
using DeviceSetup = LorvoRix.Modules.Target.JalraNia.Configuration.DeviceSetup;
using System.Runtime.Serialization;

using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Items
{
    [DataContract]
    [KnownType(typeof(MechanicalStopItem))]
    public class MechanicalStopItem : Item
    {
        public MechanicalStopItem()
        {
            Name = "MechanicalStopItem";
        }

        #region Initialisation
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupMechanicalStopSymbols(this);

            foreach (Symbol e in this)
            {
                e.IsUnsafe = true;
            }

            SymbolFuncList = null;
        }

        public override void InitFuncList()
        {
            base.InitFuncList();
        }
        #endregion

    }
}
