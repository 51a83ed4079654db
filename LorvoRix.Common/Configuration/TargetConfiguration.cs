using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorvoRix.Common.Configuration
{
    /// <summary>
    /// The device configurations of one target and protocol, by device id; saved as
    /// SymbolConfiguration.xml.
    /// </summary>
    [DataContract]
    public class TargetConfiguration
    {
        [DataMember]
        public Dictionary<string, DeviceConfiguration> DeviceConfigurations { get; set; }
    }
}
