/*
 * Holds the device's operation symbols as a data contract. During deserialization the symbols are
 * first built by setupOperationSymbols, every symbol in the item is marked unsafe, and
 * SymbolFuncList is dropped; the serializer then fills the members. InitFuncList appends one
 * accessor per operation symbol after the base entries, in a fixed order.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Unity;
using System;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.JalraNia.Items
{
    [KnownType(typeof(JalraNiaOperationItem))]
    [DataContract]
    public class JalraNiaOperationItem : LorvoRix.Common.Item
    {
        #region Loaded State

        /// <summary>
        /// As with the configuration item, the symbols are set up before deserialized values
        /// arrive, each is marked unsafe, and the function list is cleared.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            Modules.Target.JalraNia.Configuration.DeviceSetup.setupOperationSymbols(this);
            // The item itself is enumerated as Symbol objects, so this covers whatever symbols the
            // setup call placed in it.
            foreach (Symbol symbol in this)
            {
                symbol.IsUnsafe = true;
            }
            // This method only drops the list and does not rebuild it, so SymbolFuncList stays
            // null until it is assigned again.
            SymbolFuncList = null;
        }

        #endregion

        /// <summary>
        /// Symbols are registered after the base entries, in the order given here. Moving, adding
        /// or removing a line changes their order in SymbolFuncList.
        /// </summary>
        public override void InitFuncList()
        {
            base.InitFuncList();
            // Fourteen accessors follow the base entries here, one for each DataMember property
            // below.
            SymbolFuncList.Add(() => RunControl);
            SymbolFuncList.Add(() => StartStop);
            SymbolFuncList.Add(() => Autofind);
            SymbolFuncList.Add(() => StMaMode);
            SymbolFuncList.Add(() => DeviceWarnings);
            SymbolFuncList.Add(() => DeviceErrors);
            SymbolFuncList.Add(() => LabEngineMode);
            SymbolFuncList.Add(() => Torque);
            SymbolFuncList.Add(() => Voltage);
            SymbolFuncList.Add(() => MeasCurrent);
            SymbolFuncList.Add(() => TemperatureOfPCB);
            SymbolFuncList.Add(() => TargetPosition);
            SymbolFuncList.Add(() => SetPosition);
            SymbolFuncList.Add(() => CcpPosition);
        }

        /// <summary>
        /// Each symbol property is written and read by the data-contract serializer, and the value
        /// types differ: int, UInt16 and float.
        /// </summary>
        [DataMember]
        public Symbol<int> RunControl { get; set; }
        [DataMember]
        public Symbol<int> StartStop { get; set; }
        [DataMember]
        public Symbol<int> Autofind { get; set; }
        [DataMember]
        public Symbol<int> StMaMode { get; set; }
        [DataMember]
        public Symbol<UInt16> DeviceWarnings { get; set; }
        [DataMember]
        public Symbol<UInt16> DeviceErrors { get; set; }
        [DataMember]
        public Symbol<int> LabEngineMode { get; set; }
        [DataMember]
        public Symbol<int> Torque { get; set; }
        [DataMember]
        public Symbol<float> Voltage { get; set; }
        [DataMember]
        public Symbol<int> MeasCurrent { get; set; }
        [DataMember]
        public Symbol<float> TemperatureOfPCB { get; set; }
        [DataMember]
        public Symbol<float> TargetPosition { get; set; }
        /// <summary>
        /// SetPosition holds an int, the input type that the SetPosition raw-to-degree and
        /// raw-to-mA converters declare in their ValueConversion attributes.
        /// </summary>
        [DataMember]
        public Symbol<int> SetPosition { get; set; }
        [DataMember]
        public Symbol<float> CcpPosition { get; set; }       
    }
}
