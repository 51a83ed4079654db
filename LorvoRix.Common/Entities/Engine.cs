using System.Runtime.Serialization;
using LorvoRix.Common.Items;
using LorvoRix.Common.Validation;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// An engine of a site; its devices are its children.
    /// </summary>
    [DataContract]
    public class Engine : SiteObject
    {
        private EngineTypeItem _engineTypeItem = new EngineTypeItem();
        private ICylinderConfiguration _cylinderConfiguration;

        [DataMember]
        public EngineTypeItem EngineTypeItem
        {
            get { return _engineTypeItem; }
            set { _engineTypeItem = value; OnPropertyChanged("EngineTypeItem"); }
        }

        [DataMember]
        public IntValidator NumberOfCylindersValidator { get; set; }

        /// <summary>
        /// The device that holds this engine's cylinders and their output channels.
        /// </summary>
        [DataMember]
        public ICylinderConfiguration CylinderConfiguration
        {
            get { return _cylinderConfiguration; }
            set { _cylinderConfiguration = value; OnPropertyChanged("CylinderConfiguration"); }
        }
    }
}
