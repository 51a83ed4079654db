using LorvoRix.Common.Configuration;

namespace LorvoRix.Common.Interfaces
{
    /// <summary>
    /// Loads and saves the site file, the tool settings and the target configurations.
    /// </summary>
    public interface IConfigurationService
    {
        Port GetPort();

        Protocol GetProtocol();

        TargetConfiguration GetTargetConfiguration(ProtocolType protocolType, string deviceName);

        ToolSettings GetToolSettings();

        void LoadSiteFromFile(string fileName);

        void SaveSiteToFile(string fileName);
    }
}
