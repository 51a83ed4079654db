/*
 * Holds a device's configuration-mode values as two byte Symbol properties serialized by data
 * contract. InitFuncList appends a getter lambda for each to the inherited SymbolFuncList after
 * the base setup. The OnDeserializing callback runs DeviceSetup.setupConfigSymbols, flags every
 * enumerated symbol unsafe and clears the list.
 */
using LorvoRix.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.BelteTra.Configuration;

/// <summary>
/// Actu-Coms Symbols of Engine (Configuration Mode)
/// </summary>
namespace LorvoRix.Modules.Target.BelteTra.Items
{
    [KnownType(typeof(BelteTraConfigurationItem))]
    [DataContract]
    public class BelteTraConfigurationItem : Item
    {
        private Symbol<byte> _pelreVanMode;

        private Symbol<byte> _CalibrationDone;

        #region Symbols

        [DataMember]
        public Symbol<byte> PelreVanMode
        {
            get { return _pelreVanMode; }
            set
            {
                _pelreVanMode = value;
            }
        }
        [DataMember]
        public Symbol<byte> CalibrationDone
        {
            get { return _CalibrationDone; }
            set
            {
                _CalibrationDone = value;
            }
        }

        #endregion

        public override void InitFuncList()
        {
            base.InitFuncList();

            #region Symbols Function List

            SymbolFuncList.Add(() => PelreVanMode);
            SymbolFuncList.Add(() => CalibrationDone);

            #endregion
        }

        /// <summary>
        /// 生成BelteTraConfigurationItem的实例
        /// </summary>
        public BelteTraConfigurationItem()
        {
            this.Name = "BelteTraConfigurationItem";
        }

        /// <summary>
        /// The data contract serializer skips constructors, so the Name assignment above does not
        /// run on deserialization, and this callback is the only class code run before members are
        /// read.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupConfigSymbols(this);

            foreach (Symbol s in this)
                s.IsUnsafe = true;

            // Remove SymbolFuncList after deserializing
            this.SymbolFuncList = null;
        }
    }
}
