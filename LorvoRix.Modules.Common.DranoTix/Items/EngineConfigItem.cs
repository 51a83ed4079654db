/*
 * Collects crank, cam and position-sensor settings as eleven int symbols plus a nested
 * CylinderTdcListItem, all serialized as data members. The constructor creates an empty cylinder
 * list, so a newly constructed instance has one. InitFuncList adds accessors for the eleven
 * symbols and then for every symbol of every cylinder item, so one function list covers the whole
 * configuration.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(EngineConfigItem))]
	public class EngineConfigItem : Item
	{
		#region Variables

        private Symbol<Int32> _posSensConfig;
        private Symbol<Int32> _crankRefPosStart;
        private Symbol<Int32> _crankRefPosEnd;
        private Symbol<Int32> _crankEdgeDetect;
        private Symbol<Int32> _numberOfGearTeeth;
        private Symbol<Int32> _crankNumMissing;
        private Symbol<Int32> _resetPosition;
        private Symbol<Int32> _camEdgeDetect;
        private Symbol<Int32> _camNrExtraPulses;
        private Symbol<Int32> _camSynchCfgType;
        private Symbol<Int32> _crankRstEdgeDetect;
        /// <summary>
        /// This child list is owned by the item. InitFuncList reads its CylinderTdcItems directly
        /// instead of going through the child's own InitFuncList.
        /// </summary>
        private CylinderTdcListItem _cylinderTdcList;
		#endregion

        public EngineConfigItem()
		{
            // DataContractSerializer skips constructors, so after deserialization this field
            // depends on the serialized data and may be null. InitFuncList checks for that.
            _cylinderTdcList = new CylinderTdcListItem();
			Name = "EngineConfigItem";
		}

        public override void InitFuncList()
        {
            base.InitFuncList();
            // Registration order differs from field order: PosSensConfig is declared first but
            // added last, after CrankRstEdgeDetect. Each lambda reads its property at call time.
            SymbolFuncList.Add(() => CrankRefPosStart);
            SymbolFuncList.Add(() => CrankRefPosEnd);
            SymbolFuncList.Add(() => CrankEdgeDetect);
            SymbolFuncList.Add(() => NumberOfGearTeeth);
            SymbolFuncList.Add(() => CrankNumMissing);
            SymbolFuncList.Add(() => ResetPosition);
            SymbolFuncList.Add(() => CamEdgeDetect);
            SymbolFuncList.Add(() => CamNrExtraPulses);
            SymbolFuncList.Add(() => CamSynchCfgType);
            SymbolFuncList.Add(() => CrankRstEdgeDetect);
            SymbolFuncList.Add(() => PosSensConfig);
            // Only the list item itself is checked for null, so its CylinderTdcItems must be
            // non-null here or the foreach throws. Example: with four cylinder items that each
            // enumerate one symbol, the list grows by 11 + 4 = 15 entries after the base ones.
            if (CylinderTdcList != null)
            {
                foreach (CylinderTdcItem cyl in CylinderTdcList.CylinderTdcItems)
                {
                    foreach (Symbol sym in cyl)
                    {
                        // sym is a fresh variable on each iteration, so each lambda returns its
                        // own symbol. The set of cylinder symbols is fixed at the moment this
                        // method runs.
                        SymbolFuncList.Add(() => sym);
                    }
                }
            }
        }
        #region Properties
        [DataMember]
        public CylinderTdcListItem CylinderTdcList
        {
            get { return _cylinderTdcList; }
            set { _cylinderTdcList = value; }
        }
        [DataMember]
        public Symbol<int> CrankRefPosStart
        {
            get { return _crankRefPosStart; }
            set { _crankRefPosStart = value; }
        }
        [DataMember]
        public Symbol<int> CrankRefPosEnd
        {
            get { return _crankRefPosEnd; }
            set { _crankRefPosEnd = value; }
        }
        [DataMember]
        public Symbol<int> CrankEdgeDetect
        {
            get { return _crankEdgeDetect; }
            set { _crankEdgeDetect = value; }
        }
        [DataMember]
        public Symbol<Int32> NumberOfGearTeeth
        {
            get { return _numberOfGearTeeth; }
            set { _numberOfGearTeeth = value; }
        }
        [DataMember]
        public Symbol<Int32> CrankNumMissing
        {
            get { return _crankNumMissing; }
            set { _crankNumMissing = value; }
        }
        [DataMember]
        public Symbol<Int32> ResetPosition
        {
            get { return _resetPosition; }
            set { _resetPosition = value; }
        }
        [DataMember]
        public Symbol<Int32> CamEdgeDetect
        {
            get { return _camEdgeDetect; }
            set { _camEdgeDetect = value; }
        }
        [DataMember]
        public Symbol<Int32> CamNrExtraPulses
        {
            get { return _camNrExtraPulses; }
            set { _camNrExtraPulses = value; }
        }
        [DataMember]
        public Symbol<Int32> CamSynchCfgType
        {
            get { return _camSynchCfgType; }
            set { _camSynchCfgType = value; }
        }
        [DataMember]
        public Symbol<Int32> CrankRstEdgeDetect
        {
            get { return _crankRstEdgeDetect; }
            set { _crankRstEdgeDetect = value; }
        }
        [DataMember]
        public Symbol<Int32> PosSensConfig
        {
            get { return _posSensConfig; }
            set { _posSensConfig = value; }
        }
        #endregion
	}
}
