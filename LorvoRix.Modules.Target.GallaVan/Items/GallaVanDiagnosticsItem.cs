/*
 * Defines a serializable item that holds 103 byte-valued Symbol properties and registers one
 * getter per property, in declaration order, in the SymbolFuncList inherited from Item. The
 * getters let other code reach each symbol by its position in that list. When
 * DataContractSerializer rebuilds an instance, the constructor is skipped. OnDeserializing runs
 * instead: it calls DeviceSetup.setupDiagnosticsSymbols, flags every Symbol the item enumerates as
 * unsafe, and clears SymbolFuncList. InitFuncList must call base.InitFuncList first and then add
 * the getters in the same order as the property declarations, because positions in the list are
 * what tie an entry to its symbol.
 */
namespace LorvoRix.Modules.Target.GallaVan.Items
{
    #region Using Statements...

    using System.Runtime.Serialization;

    using LorvoRix.Common;
    using LorvoRix.Modules.Target.GallaVan.Configuration;

    #endregion Using Statements

    /// <summary>
    /// DataContract puts only members marked DataMember into the serialized form, so a property
    /// without that attribute is ignored by DataContractSerializer. The KnownType naming this class
    /// lets a serializer accept an instance where the declared member type is a base type, for
    /// example a field or list element typed as Item that actually holds a GallaVanDiagnosticsItem.
    /// </summary>
    [DataContract]
    //  Knowntypes shall be used, when the real type is unknown (e.g. in a list of Symbols)
    [KnownType(typeof(GallaVanDiagnosticsItem))]
    public class GallaVanDiagnosticsItem : Item
    {
        #region Ctor...

        /// <summary>
        /// Runs only for normal construction. DataContractSerializer creates instances without
        /// calling any constructor, so nothing set here is applied on the deserialization path,
        /// including the base constructor's work and Name. That path depends on OnDeserializing and
        /// on the stream contents instead.
        /// </summary>
        public GallaVanDiagnosticsItem() : base()
        {
            // Name is the fixed text of the class name and is the same for every instance, so it
            // identifies the kind of item, not a particular instance.
            Name = "GallaVanDiagnosticsItem";
        }

        #endregion Ctor...

        /// <summary>
        /// DataContractSerializer calls a method marked OnDeserializing after creating the object
        /// and before assigning any DataMember property. For members present in the stream, any
        /// symbol properties set during this method are then overwritten by the stream's values.
        /// The StreamingContext parameter is required by the attribute's signature, even though it
        /// is not read.
        /// </summary>
        [OnDeserializing]
        // ReSharper disable once UnusedParameter.Local
        private void OnDeserializing(StreamingContext context)
        {
            //  Set up all Symbols that can not be deserialized with the DataContractSerializer
            DeviceSetup.setupDiagnosticsSymbols(this);

            //  Mark all deserialized symbols as unsafe as they can't have been
            //  initialised before the deserialization
            foreach (Symbol s in this)
            {
                // The flag is set on each Symbol the Item enumeration yields at this moment, which
                // is before the serializer assigns the DataMember properties. A Symbol object the
                // serializer assigns to a property afterwards is not visited by this loop.
                s.IsUnsafe = true;
            }

            //  Forces Item to recreate its symbol function list on next use
            SymbolFuncList = null;
        }

        /// <summary>
        /// Creates the Symbol function list for fast access to the Symbol properties.<br/>
        /// The Symbol function list must always be kept in sync with the Item property order!!!
        /// </summary>
        #region Init decrypted variables...

        public override void InitFuncList()
        {
            // Base entries are added first, so they occupy the lowest positions and the getters
            // below follow them. Moving this call after the Add calls would shift every base entry
            // and every diagnostics entry to a different position. This method never creates
            // SymbolFuncList itself; it only adds to it after the base call has run.
            base.InitFuncList();


            // Each lambda captures this and reads the property when invoked, not when added. A
            // Symbol assigned to the property after InitFuncList, for instance by deserialization,
            // is therefore what the entry returns. Positions count from the end of the base
            // entries: with b base entries, FltM_StatusMask_0 is at b, FltM_StatusMask_1 at b + 1
            // and Rte_ShutdownEngine at b + 2.
            SymbolFuncList.Add(() => FltM_StatusMask_0);
            SymbolFuncList.Add(() => FltM_StatusMask_1);
            SymbolFuncList.Add(() => Rte_ShutdownEngine);
            // The twenty OverCurrent getters start at b + 3. In every group the suffix order is
            // AA1–AA4, AB1–AB3, AC1–AC3, BA1–BA4, BB1–BB3, BC1–BC3. So AA1 is at b + 3, AA4 at b +
            // 6, AB1 at b + 7, BA1 at b + 13 and BC3 at b + 22.
            SymbolFuncList.Add(() => DiagOverCurrentCylAA1);
            SymbolFuncList.Add(() => DiagOverCurrentCylAA2);
            SymbolFuncList.Add(() => DiagOverCurrentCylAA3);
            SymbolFuncList.Add(() => DiagOverCurrentCylAA4);
            SymbolFuncList.Add(() => DiagOverCurrentCylAB1);
            SymbolFuncList.Add(() => DiagOverCurrentCylAB2);
            SymbolFuncList.Add(() => DiagOverCurrentCylAB3);
            SymbolFuncList.Add(() => DiagOverCurrentCylAC1);
            SymbolFuncList.Add(() => DiagOverCurrentCylAC2);
            SymbolFuncList.Add(() => DiagOverCurrentCylAC3);
            SymbolFuncList.Add(() => DiagOverCurrentCylBA1);
            SymbolFuncList.Add(() => DiagOverCurrentCylBA2);
            SymbolFuncList.Add(() => DiagOverCurrentCylBA3);
            SymbolFuncList.Add(() => DiagOverCurrentCylBA4);
            SymbolFuncList.Add(() => DiagOverCurrentCylBB1);
            SymbolFuncList.Add(() => DiagOverCurrentCylBB2);
            SymbolFuncList.Add(() => DiagOverCurrentCylBB3);
            SymbolFuncList.Add(() => DiagOverCurrentCylBC1);
            SymbolFuncList.Add(() => DiagOverCurrentCylBC2);
            SymbolFuncList.Add(() => DiagOverCurrentCylBC3);
            // The ShrtCutToGrndHigh group follows with the same twenty suffixes in the same order
            // and occupies b + 23 through b + 42, so AA1 is at b + 23 and BC3 at b + 42.
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAA1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAA2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAA3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAA4);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAB1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAB2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAB3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAC1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAC2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylAC3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBA1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBA2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBA3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBA4);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBB1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBB2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBB3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBC1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBC2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndHighCylBC3);
            // The ShrtCutToGrndLow group occupies b + 43 through b + 62. Its entries must stay
            // after the GrndHigh group because that is where the matching properties are declared.
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAA1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAA2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAA3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAA4);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAB1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAB2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAB3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAC1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAC2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylAC3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBA1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBA2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBA3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBA4);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBB1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBB2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBB3);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBC1);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBC2);
            SymbolFuncList.Add(() => DiagShrtCutToGrndLowCylBC3);
            // The ShrtCutToBatHigh group occupies b + 63 through b + 82, with BA1 at b + 73
            // following the same suffix offsets as the groups above.
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAA1);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAA2);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAA3);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAA4);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAB1);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAB2);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAB3);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAC1);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAC2);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylAC3);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBA1);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBA2);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBA3);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBA4);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBB1);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBB2);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBB3);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBC1);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBC2);
            SymbolFuncList.Add(() => DiagShrtCutToBatHighCylBC3);
            // The ShrtCutToBatLow group occupies b + 83 through b + 102, and it is the last group
            // both here and among the property declarations.
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAA1);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAA2);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAA3);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAA4);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAB1);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAB2);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAB3);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAC1);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAC2);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylAC3);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBA1);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBA2);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBA3);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBA4);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBB1);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBB2);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBB3);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBC1);
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBC2);
            // This is the last entry, at b + 102. The method adds 103 entries in total: three
            // single symbols plus five groups of twenty. A new property needs its getter added at
            // the matching position, which is the end only if the property is also declared last.
            SymbolFuncList.Add(() => DiagShrtCutToBatLowCylBC3);
        }

        #endregion Init decrypted variables...

        #region Symbols...

        /// <summary>
        /// Each symbol is a public auto-property marked DataMember. With no Name argument, the
        /// serialized member name is the property name, so renaming a property changes the
        /// serialized form, and streams written under the old name no longer fill it. With no Order
        /// argument, DataContractSerializer writes these members alphabetically after the base
        /// type's members. The serialized order is therefore unrelated to the declaration order
        /// that InitFuncList relies on.
        /// </summary>
        [DataMember]
        public Symbol<byte> FltM_StatusMask_0
        {
            // The getter returns whatever object was last assigned. Until an assignment happens,
            // it holds the property type's default, and the func list entry returns that same
            // value.
            get;
            // The setter is public, so any caller can replace the Symbol object. Func list entries
            // follow the replacement because they read the property on every call. A replacement
            // object does not carry the IsUnsafe flag set during OnDeserializing unless it had it
            // already.
            set;
        }

        [DataMember]
        public Symbol<byte> FltM_StatusMask_1
        {
            get;
            set;
        }

        /// <summary>
        /// Rte_ShutdownEngine is the third of the three symbols declared ahead of the five groups,
        /// and its getter sits at b + 2.
        /// </summary>
        [DataMember]
        public Symbol<byte> Rte_ShutdownEngine
        {
            get;
            set;
        }

        /// <summary>
        /// This is the first of the twenty OverCurrent properties. InitFuncList copies this
        /// declaration order, so a property inserted in the middle of this block needs its getter
        /// inserted at the same point there.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylAC3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBA3
        {
            get;
            set;
        }

        /// <summary>
        /// Only the AA and BA series have a fourth member; the AB, AC, BB and BC series stop at 3.
        /// That gives 4 + 3 + 3 + 4 + 3 + 3 = 20 properties per block.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagOverCurrentCylBC3
        {
            get;
            set;
        }

        /// <summary>
        /// The ShrtCutToGrndHigh block repeats the twenty suffixes of the block above in the same
        /// order, and its getters start at b + 23.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylAC3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndHighCylBC3
        {
            get;
            set;
        }

        /// <summary>
        /// The ShrtCutToGrndLow block uses the same suffix order, and its getters start at b + 43.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylAC3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToGrndLowCylBC3
        {
            get;
            set;
        }

        /// <summary>
        /// The ShrtCutToBatHigh block uses the same suffix order, and its getters start at b + 63.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylAC3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatHighCylBC3
        {
            get;
            set;
        }

        /// <summary>
        /// The ShrtCutToBatLow block is the last block of twenty, and its getters start at b + 83.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAC2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylAC3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBA1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBA2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBA3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBA4
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBB1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBB2
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBB3
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBC1
        {
            get;
            set;
        }

        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBC2
        {
            get;
            set;
        }

        /// <summary>
        /// This is the last declared symbol and the last entry InitFuncList adds, at b + 102. A
        /// property added after it keeps every existing position unchanged, as long as its getter
        /// is appended after this one's.
        /// </summary>
        [DataMember]
        public Symbol<byte> DiagShrtCutToBatLowCylBC3
        {
            get;
            set;
        }

        #endregion Symbols...
    }
}
