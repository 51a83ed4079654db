using System.Collections.Generic;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Target.JalraNia.Configuration;
using LorvoRix.Modules.Target.JalraNia.Entities;

namespace LorvoRix.Modules.Target.JalraNia.Configuration
{
    /// <summary>
    /// This is an MSBuild task. It writes the default site file and the symbol configuration file
    /// under Path.
    /// </summary>
    public class ConfigCreator : Task
    {
        private string _path = null;

        /// <summary>
        /// Path is joined to the folder names by plain string concatenation, so it must end with a
        /// backslash. For example, "Out\" gives "Out\Configuration\JalraNia".
        /// </summary>
        [Required]
        public string Path
        {
            set
            {
                _path = value;
            }
            get
            {
                return _path;
            }
        }

        /// <summary>
        /// The method always returns true. A failure only stops the build if one of the save calls
        /// throws.
        /// </summary>
        public override bool Execute()
        {

            CreateDefaultSite();
            // A new CanCcp carries the default symbols set up in its constructor.
            CreateTargetConfiguration(new CanCcp());
            return true;
        }

        private void CreateDefaultSite()
        {
            Site site = new Site();
            site.Name = "JalraNia";

            JalraNiaEngine engine = EngineSetup.Create();
            engine.Name = "JalraNia";
            // The name passed here matches the device name set on the next line and the key used
            // in CreateTargetConfiguration.
            JalraNiaDevice device = DeviceSetup.Create("JalraNia", engine);
            device.Name = "JalraNia";
            
            // The device is attached to the engine before the engine is attached to the site,
            // which builds the site, engine and device tree that is saved.
            engine.AddSiteObject(device);
            site.AddSiteObject(engine);

            LorvoRix.Common.Infrastructure.FileManager.SaveSiteToFile( _path + "Configuration\\JalraNia", "JalraNia.xml", site);
        }

        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            TargetConfiguration configuration = new TargetConfiguration();
            configuration.DeviceConfigurations = new Dictionary<string, DeviceConfiguration>();
            configuration.DeviceConfigurations.Add("JalraNia", DeviceConfig);
            // The subfolder is named after the runtime type of the configuration. For CanCcp this
            // gives "Configuration\JalraNia\CanCcp\SymbolConfiguration.xml" under Path.
            FileManager.SaveTargetConfiguration(_path + "Configuration\\JalraNia\\" + DeviceConfig.GetType().Name, "SymbolConfiguration.xml", configuration);
        }
    }
}
