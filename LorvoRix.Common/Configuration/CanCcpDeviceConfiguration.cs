using System.Runtime.Serialization;

namespace LorvoRix.Common.Configuration
{
    /// <summary>
    /// Configuration of a device reached by CCP over CAN through the CCP driver.
    /// </summary>
    [DataContract]
    public class CanCcpDeviceConfiguration : DeviceConfiguration
    {
        /// <summary>
        /// The negative results of the CCP driver calls that the CCP channel names.
        /// </summary>
        protected override void setupErrorDictionary()
        {
            ErrorDictionary[-5] = "CCP driver: symbol not found.";
            ErrorDictionary[-10] = "CCP driver: the download failed.";
            ErrorDictionary[-19] = "CCP driver: the call did not complete.";
            ErrorDictionary[-22] = "CCP driver: communication lost.";
        }
    }
}
