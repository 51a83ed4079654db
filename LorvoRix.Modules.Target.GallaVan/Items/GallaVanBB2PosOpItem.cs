/*
 * Defines a serializable item carrying fourteen byte-typed symbols. Deserialization first has
 * DeviceSetup prepare the symbols, then flags every symbol the item enumerates as unsafe and
 * clears SymbolFuncList. InitFuncList fills that list with the base entries followed by one getter
 * per symbol, in declaration order.
 */
using LorvoRix.Common;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.GallaVan.Configuration;

namespace LorvoRix.Modules.Target.GallaVan.Items
{
    [DataContract]
    [KnownType(typeof(GallaVanBB2PosOpItem))]
    public class GallaVanBB2PosOpItem : LorvoRix.Common.Item
    {
        /// <summary>
        /// Runs only for instances created with new; data-contract deserialization skips
        /// constructors, so a restored item is prepared by OnDeserializing instead.
        /// </summary>
        public GallaVanBB2PosOpItem()
            : base()
        {
            this.Name = "GallaVanBB2PosOpItem";
        }


        /// <summary>
        /// Invoked before any DataMember property is assigned, so the unsafe loop reaches the
        /// symbols the item yields right after DeviceSetup has run; the order matters because the
        /// loop only sees symbols that already exist.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupBB2PosOpSymbols(this);

            foreach (Symbol s in this)
            {
                s.IsUnsafe = true;
            }

            SymbolFuncList = null;
        }

        /// <summary>
        /// Base runs first because every Add below dereferences SymbolFuncList, which must be
        /// non-null afterwards; each lambda reads its property when invoked, so symbols assigned
        /// later, including by deserialization, are still seen.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            this.SymbolFuncList.Add(() => { return CrankWarningFault; });
            this.SymbolFuncList.Add(() => { return CrankRstWarningFault; });
            this.SymbolFuncList.Add(() => { return CamWarningFault; });
            this.SymbolFuncList.Add(() => { return NrCrankTeethFault; });
            this.SymbolFuncList.Add(() => { return NrCrkTeethWarnFault; });
            this.SymbolFuncList.Add(() => { return CrankMissingFault; });
            this.SymbolFuncList.Add(() => { return CrkRstMissingFault; });
            this.SymbolFuncList.Add(() => { return CamMissingFault; });
            this.SymbolFuncList.Add(() => { return CrankSensorLostFault; });
            this.SymbolFuncList.Add(() => { return CrkRstLostFault; });
            this.SymbolFuncList.Add(() => { return CamLostFault; });
            this.SymbolFuncList.Add(() => { return CrankInpActive; });
            this.SymbolFuncList.Add(() => { return CrankResetInpActive; });
            this.SymbolFuncList.Add(() => { return CamInpActive; });


        }


        /// <summary>
        /// Each DataMember is serialized under its property name, so renaming any of these
        /// properties changes the stored element name.
        /// </summary>
        [DataMember]
        public Common.Symbol<byte> CrankWarningFault
        {
            get;
            set;
        }


        [DataMember]
        public Common.Symbol<byte> CrankRstWarningFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CamWarningFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> NrCrankTeethFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> NrCrkTeethWarnFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CrankMissingFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CrkRstMissingFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CamMissingFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CrankSensorLostFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CrkRstLostFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CamLostFault
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CrankInpActive
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CrankResetInpActive
        {
            get;
            set;
        }

        [DataMember]
        public Common.Symbol<byte> CamInpActive
        {
            get;
            set;
        }
    }
}
