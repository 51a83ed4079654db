/*
 * Builds a CCP device configuration in its constructor. The device setup adds an A2L file path to
 * the inherited device dictionary. The symbol setup maps one logical item name to the target
 * symbol RealName_C in floating-point format.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Configuration;

namespace LorvoRix.Modules.Target.EvtaVex.Configuration
{
    /// <summary>
    /// Configuration for CCP connection
    /// </summary>
    [DataContract]
    [KnownType(typeof(CanCcp))]
    public class CanCcp : CanCcpDeviceConfiguration
    {
        public CanCcp()
        {
            setupDeviceDictionary();
            setupSymbolDictionary();
            setupErrorDictionary();
            setupFaultCodeDictionary();
        }

        private void setupDeviceDictionary()
        {
            DeviceDictionary.Add("a2lFileName", @"A2L\Target_EvtaVex.a2l");
        }

        private void setupSymbolDictionary()
        {
            SymbolDictionary.Add("LorvoRixItemName", new SymbolConfiguration
            {
                TargetSymbolName = "RealName_C", Format = SymbolConfiguration.FormatType.FloatingPoint
            });
        }

        /// <summary>
        /// Adds nothing, so no fault codes are registered here.
        /// </summary>
        private void setupFaultCodeDictionary()
        {
        }
    }
}
