/*
 * Builds a device configuration, marked for DataContract serialization, whose constructor fills
 * dictionaries inherited from CanCcpDeviceConfiguration with the A2L file location and one symbol
 * mapping. The setup methods run only after base() returns, so those dictionaries must already
 * exist by then or Add would fail.
 */
using System.Runtime.Serialization;

using LorvoRix.Common.Configuration;
using LorvoRix.Common.Infrastructure;


namespace LorvoRix.Modules.Target.PelreVan3Plus.Configuration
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
            // The escaped backslash makes this the relative path A2L\Target_PelreVan3+.a2l.
            DeviceDictionary.Add("a2lFileName" , "A2L\\Target_PelreVan3+.a2l");
        }

        private void setupSymbolDictionary()
        {
            // Maps the key "LorvoRixItemName" to the target symbol RealName_C, with its value
            // formatted as a string.
            SymbolDictionary.Add("LorvoRixItemName",
                                  new SymbolConfiguration {
                                                            TargetSymbolName   = "RealName_C",
                                                            Format             = SymbolConfiguration.FormatType.String
                                                          }
                                 );
        }

        private void setupFaultCodeDictionary()
        {
        }
    }
}
