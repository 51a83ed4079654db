/*
 * An MSBuild task that writes a default site file and one target configuration file per device
 * configuration class under the folder given in Path. Execute saves the site first, then the
 * Modbus and CanCcp configurations, and returns true once all three files are saved; an exception
 * from saving propagates to MSBuild.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Target.BelteTra.Entities;

namespace LorvoRix.Modules.Target.BelteTra.Configuration
{
    public class ConfigCreator : Task
    {
        /// <summary>
        /// Used as a plain string prefix, so it must end with a path separator, for example
        /// "C:\Out\" gives "C:\Out\Configuration\PelreVan8R".
        /// </summary>
        [Required]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        
        /// <summary>
        /// Holds the output root set by MSBuild through Path; no separator is added, so a missing
        /// trailing separator joins it straight onto "Configuration".
        /// </summary>
        private string _path;
        
        public override bool Execute()
        {
            CreateDefaultSite();
            CreateTargetConfiguration(new Modbus());
            CreateTargetConfiguration(new CanCcp());
            return true;
        }

        /// <summary>
        /// Builds the hierarchy inside out: the device is created for the engine and added to it
        /// before the engine is added to the site, so the saved site contains both.
        /// </summary>
        private void CreateDefaultSite()
        {
            Site site = new Site();
            site.Name = "PelreVan8R";

            var engine = EngineSetup.Create();
            engine.Name = "PelreVan8R";

            var device = DeviceSetup.Create( "PelreVan8R", engine );
            device.Name = "PelreVan8R";
            engine.AddSiteObject( device );
            site.AddSiteObject( engine );

            FileManager.SaveSiteToFile(_path + @"Configuration\PelreVan8R", "PelreVan8R.xml", site);
        }

        /// <summary>
        /// Called once per configuration class with a fresh dictionary each time, so every file
        /// holds only its own configuration; the folder name comes from the runtime class name, for
        /// example Modbus.
        /// </summary>
        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            TargetConfiguration targetConfiguration = new TargetConfiguration();
            targetConfiguration.DeviceConfigurations = new Dictionary<string, DeviceConfiguration>();
            // Each file holds exactly one configuration under the key "PelreVan8R", for example
            // Configuration\PelreVan8R\Modbus\SymbolConfiguration.xml.
            targetConfiguration.DeviceConfigurations.Add(@"PelreVan8R", DeviceConfig);

            FileManager.SaveTargetConfiguration(_path + @"Configuration\PelreVan8R\" +
                                                DeviceConfig.GetType().Name, "SymbolConfiguration.xml", targetConfiguration);
        }
    }
}
