/*
 * An MSBuild task that writes two XML configuration files under a required base path. Execute
 * first saves a default site tree, a site holding an engine holding a device, all named "SDM",
 * then a target configuration mapping key "SDM" to a CanCcp device configuration. Paths come from
 * plain string concatenation, so Path must end with a directory separator.
 */
using System.Collections.Generic;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;

namespace LorvoRix.Modules.Target.Sdm.Configuration
{
    public class ConfigCreator : Microsoft.Build.Utilities.Task
    {
        private string _path;

        /// <summary>
        /// MSBuild reports an error and skips Execute when this parameter is not supplied.
        /// </summary>
        [Microsoft.Build.Framework.Required]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public override bool Execute()
        {
            CreateDefaultSite();
            CreateTargetConfiguration(new CanCcp());
            // Success is returned unconditionally, and any exception from saving propagates to
            // MSBuild.
            return true;
        }

        private void CreateDefaultSite()
        {

            Site defaultSite = new Site {Name = "SDM"};
            SdmEngine defaultEngine = EngineSetup.Create();
            defaultEngine.Name = "SDM";
            SdmDevice defaultDevice = DeviceSetup.Create("SDM", defaultEngine);
            defaultDevice.Name = "SDM";
            // This call sets up the nesting site, engine, device.
            defaultEngine.AddSiteObject(defaultDevice);
            defaultSite.AddSiteObject(defaultEngine);
            FileManager.SaveSiteToFile(_path + @"Configuration\SDM", "SDM.xml", defaultSite);
        }

        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            TargetConfiguration config = new TargetConfiguration
                                             {
                                                 DeviceConfigurations =
                                                     new Dictionary<string, DeviceConfiguration>(),
                                             };
            config.DeviceConfigurations.Add("SDM", DeviceConfig);
            // The folder name is the runtime type name of the configuration, so CanCcp gives
            // Configuration\Sdm\CanCcp.
            FileManager.SaveTargetConfiguration(_path + @"Configuration\Sdm\" + DeviceConfig.GetType().Name,
                                                        "SymbolConfiguration.xml",
                                                        config);
        }
    }
}
