/*
 * Defines a serializable setup item holding thirty-five symbols, typed int, byte or float, each
 * kept in a private backing field behind a plain property. Deserialization lets DeviceSetup
 * prepare the configuration symbols, marks every enumerated symbol unsafe and clears
 * SymbolFuncList. InitFuncList fills that list with the base entries and then one getter per
 * symbol in declaration order, so the list and the property layout stay aligned.
 */
using LorvoRix.Common;
using System.Runtime.Serialization;
using LorvoRix.Modules.Target.GallaVan.Configuration;


namespace LorvoRix.Modules.Target.GallaVan.Items
{
    [DataContract]
    [KnownType(typeof(GallaVanBB2PosSetupItem))]
    public class GallaVanBB2PosSetupItem : LorvoRix.Common.Item
    {
        /// <summary>
        /// Only instances created with new pass through here; data-contract deserialization skips
        /// constructors, leaving OnDeserializing as the place where a restored item is prepared.
        /// </summary>
        public GallaVanBB2PosSetupItem()
            : base()
        {
            this.Name = "GallaVanBB2PosSetupItem";
        }

        /// <summary>
        /// Invoked before any DataMember setter runs, so DeviceSetup and the unsafe loop act on
        /// whatever symbols the item holds at that point, and the serialized values are assigned
        /// afterwards through the setters below.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            DeviceSetup.setupBB2PosConfigSymbols(this);

            foreach (Symbol s in this)
            {
                s.IsUnsafe = true;
            }

            // After this a restored item has no accessors until InitFuncList runs, and that method
            // then depends on base.InitFuncList to recreate the list, because every Add in it
            // dereferences SymbolFuncList directly.
            SymbolFuncList = null;
        }



        /// <summary>
        /// The getters are appended after the base entries, so a symbol's place in the list is the
        /// number of base entries plus its place here; for example CamOffsetPos0 is the seventh
        /// addition and lands at base count plus 6.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            // Lambdas are stored rather than values so each call reads the current property; a
            // symbol replaced through a setter after InitFuncList is still found through its
            // entry.
            this.SymbolFuncList.Add(() => { return CogsOnCrank; });
            this.SymbolFuncList.Add(() => { return ResetPos; });
            this.SymbolFuncList.Add(() => { return PosSensConfig; });
            this.SymbolFuncList.Add(() => { return CamInputType; });
            this.SymbolFuncList.Add(() => { return CamEdgeDetect; });
            this.SymbolFuncList.Add(() => { return CamExtraPulses; });
            // The ten cam offset getters run from 0 to 9 in order; a further offset would need its
            // own field, property and entry here before it appears in the list.
            this.SymbolFuncList.Add(() => { return CamOffsetPos0; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos1; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos2; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos3; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos4; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos5; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos6; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos7; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos8; });
            this.SymbolFuncList.Add(() => { return CamOffsetPos9; });
            this.SymbolFuncList.Add(() => { return CamSynchConfig; });
            this.SymbolFuncList.Add(() => { return CamTolerance; });
            this.SymbolFuncList.Add(() => { return CamNrAllowedMissed; });
            // Reordering or removing any line in this run shifts the place of every later entry,
            // so anything reading the list by position would see different symbols.
            this.SymbolFuncList.Add(() => { return CrankResetInputType; });
            this.SymbolFuncList.Add(() => { return CrankRefWindowStart; });
            this.SymbolFuncList.Add(() => { return CrankRefWindowEnd; });
            this.SymbolFuncList.Add(() => { return CrankResetEdgeDetect; });
            this.SymbolFuncList.Add(() => { return CrankResetTolerance; });
            this.SymbolFuncList.Add(() => { return CrankResetNoOfAllowMissed; });
            this.SymbolFuncList.Add(() => { return CrankEdgeDetect; });
            this.SymbolFuncList.Add(() => { return CrankInputType; });
            this.SymbolFuncList.Add(() => { return CrankNumMissing; });
            this.SymbolFuncList.Add(() => { return CrankTolerance; });
            this.SymbolFuncList.Add(() => { return TeethDiffFaultTreshold; });
            this.SymbolFuncList.Add(() => { return TeethDiffWarnTreshold; });
            this.SymbolFuncList.Add(() => { return StrokeType; });
            this.SymbolFuncList.Add(() => { return PosbusCfgMaster; });
            this.SymbolFuncList.Add(() => { return PosOutMult; });
            // The last entry, and the only float-typed symbol in this item.
            this.SymbolFuncList.Add(() => { return OutpHallSupply; });

        }



        /// <summary>
        /// Each property wraps its private field with no extra logic, so the serializer, the
        /// InitFuncList getters and any caller share one field per symbol. DataMember sits on the
        /// property, so the serialized element name is the property name: renaming a property
        /// changes stored data, while renaming the backing field does not.
        /// </summary>
        private Symbol<int> _CogsOnCrank;
        [DataMember]
        public Common.Symbol<int> CogsOnCrank
        {
            get { return _CogsOnCrank; }
            set { _CogsOnCrank = value; }
        }

        private Symbol<int> _ResetPos;
        [DataMember]
        public Common.Symbol<int> ResetPos
        {
            get { return _ResetPos; }
            set { _ResetPos = value; }
        }

        private Symbol<int> _PosSensConfig;
        [DataMember]
        public Common.Symbol<int> PosSensConfig
        {
            get { return _PosSensConfig; }
            set { _PosSensConfig = value; }
        }

        private Symbol<byte> _CamInputType;
        [DataMember]
        public Common.Symbol<byte> CamInputType
        {
            get { return _CamInputType; }
            set { _CamInputType = value; }
        }

        private Symbol<byte> _CamEdgeDetect;
        [DataMember]
        public Common.Symbol<byte> CamEdgeDetect
        {
            get { return _CamEdgeDetect; }
            set { _CamEdgeDetect = value; }
        }

        private Symbol<byte> _CamExtraPulses;
        [DataMember]
        public Common.Symbol<byte> CamExtraPulses
        {
            get { return _CamExtraPulses; }
            set { _CamExtraPulses = value; }
        }

        /// <summary>
        /// CamOffsetPos0 to CamOffsetPos9 are ten separate int symbols rather than an array, each
        /// with its own field, property and list entry.
        /// </summary>
        private Symbol<int> _CamOffsetPos0;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos0
        {
            get { return _CamOffsetPos0; }
            set { _CamOffsetPos0 = value; }
        }

        private Symbol<int> _CamOffsetPos1;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos1
        {
            get { return _CamOffsetPos1; }
            set { _CamOffsetPos1 = value; }
        }

        private Symbol<int> _CamOffsetPos2;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos2
        {
            get { return _CamOffsetPos2; }
            set { _CamOffsetPos2 = value; }
        }

        private Symbol<int> _CamOffsetPos3;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos3
        {
            get { return _CamOffsetPos3; }
            set { _CamOffsetPos3 = value; }
        }

        private Symbol<int> _CamOffsetPos4;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos4
        {
            get { return _CamOffsetPos4; }
            set { _CamOffsetPos4 = value; }
        }

        private Symbol<int> _CamOffsetPos5;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos5
        {
            get { return _CamOffsetPos5; }
            set { _CamOffsetPos5 = value; }
        }

        private Symbol<int> _CamOffsetPos6;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos6
        {
            get { return _CamOffsetPos6; }
            set { _CamOffsetPos6 = value; }
        }

        private Symbol<int> _CamOffsetPos7;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos7
        {
            get { return _CamOffsetPos7; }
            set { _CamOffsetPos7 = value; }
        }

        private Symbol<int> _CamOffsetPos8;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos8
        {
            get { return _CamOffsetPos8; }
            set { _CamOffsetPos8 = value; }
        }

        private Symbol<int> _CamOffsetPos9;
        [DataMember]
        public Common.Symbol<int> CamOffsetPos9
        {
            get { return _CamOffsetPos9; }
            set { _CamOffsetPos9 = value; }
        }

        private Symbol<int> _CamSynchConfig;
        [DataMember]
        public Common.Symbol<int> CamSynchConfig
        {
            get { return _CamSynchConfig; }
            set { _CamSynchConfig = value; }
        }

        private Symbol<int> _CamTolerance;
        [DataMember]
        public Common.Symbol<int> CamTolerance
        {
            get { return _CamTolerance; }
            set { _CamTolerance = value; }
        }

        private Symbol<byte> _CamNrAllowedMissed;
        [DataMember]
        public Common.Symbol<byte> CamNrAllowedMissed
        {
            get { return _CamNrAllowedMissed; }
            set { _CamNrAllowedMissed = value; }
        }

        private Symbol<byte> _CrankResetInputType;
        [DataMember]
        public Common.Symbol<byte> CrankResetInputType
        {
            get { return _CrankResetInputType; }
            set { _CrankResetInputType = value; }
        }

        /// <summary>
        /// CrankRefWindowStart and CrankRefWindowEnd are set independently; this class keeps no
        /// relation between the two values.
        /// </summary>
        private Symbol<int> _CrankRefWindowStart;
        [DataMember]
        public Common.Symbol<int> CrankRefWindowStart
        {
            get { return _CrankRefWindowStart; }
            set { _CrankRefWindowStart = value; }
        }

        private Symbol<int> _CrankRefWindowEnd;
        [DataMember]
        public Common.Symbol<int> CrankRefWindowEnd
        {
            get { return _CrankRefWindowEnd; }
            set { _CrankRefWindowEnd = value; }
        }

        private Symbol<byte> _CrankResetEdgeDetect;
        [DataMember]
        public Common.Symbol<byte> CrankResetEdgeDetect
        {
            get { return _CrankResetEdgeDetect; }
            set { _CrankResetEdgeDetect = value; }
        }

        private Symbol<int> _CrankResetTolerance;
        [DataMember]
        public Common.Symbol<int> CrankResetTolerance
        {
            get { return _CrankResetTolerance; }
            set { _CrankResetTolerance = value; }
        }

        private Symbol<int> _CrankResetNoOfAllowMissed;
        [DataMember]
        public Common.Symbol<int> CrankResetNoOfAllowMissed
        {
            get { return _CrankResetNoOfAllowMissed; }
            set { _CrankResetNoOfAllowMissed = value; }
        }

        private Symbol<byte> _CrankEdgeDetect;
        [DataMember]
        public Common.Symbol<byte> CrankEdgeDetect
        {
            get { return _CrankEdgeDetect; }
            set { _CrankEdgeDetect = value; }
        }

        private Symbol<byte> _CrankInputType;
        [DataMember]
        public Common.Symbol<byte> CrankInputType
        {
            get { return _CrankInputType; }
            set { _CrankInputType = value; }
        }

        private Symbol<byte> _CrankNumMissing;
        [DataMember]
        public Common.Symbol<byte> CrankNumMissing
        {
            get { return _CrankNumMissing; }
            set { _CrankNumMissing = value; }
        }

        /// <summary>
        /// The type argument differs from symbol to symbol: CamTolerance and CrankResetTolerance
        /// use int while CrankTolerance uses byte, and CamNrAllowedMissed is byte while
        /// CrankResetNoOfAllowMissed is int, so similarly named symbols need not share a type.
        /// </summary>
        private Symbol<byte> _CrankTolerance;
        [DataMember]
        public Common.Symbol<byte> CrankTolerance
        {
            get { return _CrankTolerance; }
            set { _CrankTolerance = value; }
        }

        /// <summary>
        /// These names double as serialized member names, so they must stay exactly as written for
        /// stored values to reach these properties.
        /// </summary>
        private Symbol<byte> _TeethDiffFaultTreshold;
        [DataMember]
        public Common.Symbol<byte> TeethDiffFaultTreshold
        {
            get { return _TeethDiffFaultTreshold; }
            set { _TeethDiffFaultTreshold = value; }
        }

        private Symbol<byte> _TeethDiffWarnTreshold;
        [DataMember]
        public Common.Symbol<byte> TeethDiffWarnTreshold
        {
            get { return _TeethDiffWarnTreshold; }
            set { _TeethDiffWarnTreshold = value; }
        }

        private Symbol<byte> _StrokeType;
        [DataMember]
        public Common.Symbol<byte> StrokeType
        {
            get { return _StrokeType; }
            set { _StrokeType = value; }
        }

        private Symbol<byte> _PosbusCfgMaster;
        [DataMember]
        public Common.Symbol<byte> PosbusCfgMaster
        {
            get { return _PosbusCfgMaster; }
            set { _PosbusCfgMaster = value; }
        }

        private Symbol<byte> _PosOutMult;
        [DataMember]
        public Common.Symbol<byte> PosOutMult
        {
            get { return _PosOutMult; }
            set { _PosOutMult = value; }
        }

        /// <summary>
        /// As with the others, the property adds no conversion or range check, so whatever
        /// Symbol&lt;float&gt; a caller assigns is kept as is.
        /// </summary>
        private Symbol<float> _OutpHallSupply;
        [DataMember]
        public Common.Symbol<float> OutpHallSupply
        {
            get { return _OutpHallSupply; }
            set { _OutpHallSupply = value; }
        }
    }
}
