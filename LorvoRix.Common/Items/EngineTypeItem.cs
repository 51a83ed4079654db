using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorvoRix.Common.Items
{
    /// <summary>
    /// The engine's type settings: cylinder count, engine cycle, cylinder alignment and further
    /// calibration items of the engine.
    /// </summary>
    [DataContract]
    public class EngineTypeItem : Item
    {
        private CalibrationItem<int> _numberOfCylinders;
        private CalibrationItem<int> _engineType;
        private SelectionItem _cylinderAlignment;
        /// <summary>
        /// DataContractSerializer skips field initializers. After deserialization this list holds
        /// only what was stored, and it can be null.
        /// </summary>
        private List<Item> _configurationItems = new List<Item>();

        public EngineTypeItem()
        {
            Name = "EngineTypeItem";
        }

        [DataMember]
        public CalibrationItem<int> NumberOfCylinders
        {
            get { return _numberOfCylinders; }
            set { _numberOfCylinders = value; OnPropertyChanged("NumberOfCylinders"); }
        }

        [DataMember]
        public CalibrationItem<int> EngineType
        {
            get { return _engineType; }
            set { _engineType = value; OnPropertyChanged("EngineType"); }
        }

        [DataMember]
        public SelectionItem CylinderAlignment
        {
            get { return _cylinderAlignment; }
            set { _cylinderAlignment = value; OnPropertyChanged("CylinderAlignment"); }
        }

        [DataMember]
        public List<Item> ConfigurationItems
        {
            get { return _configurationItems; }
            // Unlike the other properties, replacing the list raises no PropertyChanged.
            set { _configurationItems = value; }
        }

        public override void InitFuncList()
        {
            base.InitFuncList();
            // The lambdas read the property when they are called, so they follow a later
            // replacement of the item. An item that is null at this point adds no entry.
            if (NumberOfCylinders != null)
            {
                SymbolFuncList.Add(() => NumberOfCylinders.TargetSymbol);
            }
            if (EngineType != null)
            {
                SymbolFuncList.Add(() => EngineType.TargetSymbol);
            }
        }
    }
}
