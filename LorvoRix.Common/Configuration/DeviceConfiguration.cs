using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorvoRix.Common.Configuration
{
    /// <summary>
    /// What a channel needs to know about one device: its symbols (program name to device
    /// name and format), the driver's error texts, its fault code tables and further settings
    /// such as the A2L file.
    /// </summary>
    [DataContract]
    public abstract class DeviceConfiguration
    {
        private Dictionary<string, SymbolConfiguration> _symbolDictionary = new Dictionary<string, SymbolConfiguration>();
        private Dictionary<int, string> _errorDictionary = new Dictionary<int, string>();
        private List<Dictionary<int, string>> _faultDictionary = new List<Dictionary<int, string>>();
        private Dictionary<string, string> _deviceDictionary = new Dictionary<string, string>();

        [DataMember]
        public Dictionary<string, SymbolConfiguration> SymbolDictionary
        {
            get { return _symbolDictionary; }
            set { _symbolDictionary = value; }
        }

        /// <summary>
        /// Error code of the driver or device to its message.
        /// </summary>
        [DataMember]
        public Dictionary<int, string> ErrorDictionary
        {
            get { return _errorDictionary; }
            set { _errorDictionary = value; }
        }

        /// <summary>
        /// Per slave (index = the channel's slave id): fault code to fault name.
        /// </summary>
        [DataMember]
        public List<Dictionary<int, string>> FaultDictionary
        {
            get { return _faultDictionary; }
            set { _faultDictionary = value; }
        }

        [DataMember]
        public Dictionary<string, string> DeviceDictionary
        {
            get { return _deviceDictionary; }
            set { _deviceDictionary = value; }
        }

        /// <summary>
        /// Fills ErrorDictionary with the error codes of the protocol's driver.
        /// </summary>
        protected abstract void setupErrorDictionary();
    }
}
