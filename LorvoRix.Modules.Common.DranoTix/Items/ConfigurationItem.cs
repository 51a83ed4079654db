/*
 * Holds configuration values as serializable symbols: two double symbols, PrePosition and
 * PostDelay, and two int symbols, each kept in a plain backing field and exposed as a data member.
 * InitFuncList adds accessors for the two double symbols after the entries the base class adds.
 */
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Common.DranoTix.Items
{
	[DataContract, KnownType(typeof(ConfigurationItem))]
	public class ConfigurationItem : Item
	{
		#region Variables

		private Symbol<double> _prePosition;
		private Symbol<double> _postDelay;
		private Symbol<int> _ControlMode100Energy1;
		private Symbol<int> _ControlMode100Energy2;
		#endregion

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
		}

        /// <summary>
        /// The base runs first, so its entries come before these. Each lambda reads its property
        /// only when invoked, so a symbol assigned after this call is still returned. The two
        /// ControlMode100Energy symbols are serialized but not added here.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            SymbolFuncList.Add(() => PrePosition);
            SymbolFuncList.Add(() => PostDelay);
        }
        public ConfigurationItem()
		{
			Name = "ConfigurationItem";
		}
        #region Properties
        [DataMember]
        public Symbol<double> PrePosition
        {
            get { return _prePosition; }
            set { _prePosition = value; }
        }
        [DataMember]
        public Symbol<double> PostDelay
        {
            get { return _postDelay; }
            set { _postDelay = value; }
        }
        [DataMember]
        public Symbol<int> ControlMode100Energy1
        {
            get { return _ControlMode100Energy1; }
            set { _ControlMode100Energy1 = value; }
        }
        [DataMember]
        public Symbol<int> ControlMode100Energy2
        {
            get { return _ControlMode100Energy2; }
            set { _ControlMode100Energy2 = value; }
        }

        #endregion
	}
}
