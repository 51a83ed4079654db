/*
 * Data-contract serializable CAN CCP device configuration for this target; its constructor runs
 * the base constructor, then calls the device, symbol, error and fault-code dictionary setup
 * methods in that order.
 */
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using System.Runtime.Serialization;
using System.Windows;

namespace LorvoRix.Modules.Target.BelteTra.Configuration
{    
    [DataContract]
    [KnownType(typeof(CanCcp))]
    public class CanCcp : CanCcpDeviceConfiguration
    {
        public CanCcp()
            : base()
        {

            setupDeviceDictionary();
            setupSymbolDictionary();
            setupErrorDictionary();
            setupFaultCodeDictionary();

        }


        private void setupDeviceDictionary()
        {
        }
        
        private void setupSymbolDictionary()
        {
        }

   
        private void setupFaultCodeDictionary()
        {
        }
    }
}
