/*
 * Defines a data-contract configuration item that carries one byte symbol, BitsFrame0, and
 * registers that symbol in the item's function list.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Unity;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Items
{
    [KnownType(typeof(JalraNiaConfigurationItem))]
    [DataContract]
    public class JalraNiaConfigurationItem : LorvoRix.Common.Item
    {
        private Symbol<byte> _bitsFrame0;

        #region Loaded State

        /// <summary>
        /// Data-contract deserialization does not run the constructor, so setup happens here before
        /// any members are read. The device setup is applied to this item, every symbol the item
        /// enumerates is marked IsUnsafe, and SymbolFuncList is cleared.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Modules.Target.JalraNia.Configuration.DeviceSetup.setupConfigSymbols(this);
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            SymbolFuncList = null;
        }

        #endregion

        public JalraNiaConfigurationItem() : base() { Name = "JalraNiaConfigurationItem"; }

        /// <summary>
        /// The base entries are added first, then the BitsFrame0 accessor, so it ends up after them
        /// in the list.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => BitsFrame0);
        }

        [DataMember]
        public Symbol<byte> BitsFrame0
        {
            get { return this._bitsFrame0; }
            set { this._bitsFrame0 = value; }
        }
    }
}
