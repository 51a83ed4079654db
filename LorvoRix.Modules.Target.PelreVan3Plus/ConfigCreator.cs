/*
 * An MSBuild task that writes two XML files under Path: a site holding one engine that holds one
 * device, and a target configuration holding one device configuration. Execute writes the site
 * first, then the target configuration.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.EvtaVex.Configuration;

namespace LorvoRix.Modules.Target.PelreVan3Plus.Configuration
{
    // This class is instantiated and its
    // Path property is set by the MSBuild
    // Task declared in the .csproj file...
    public class ConfigCreator : Task
    {
        /// <summary>
        /// Joined to subfolder names with no separator added, so Path needs a trailing backslash.
        /// </summary>
        private string _path;

        [Required]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Any exception from saving is not caught here.
        /// </summary>
        public override bool Execute()
        {
            CreateDefaultSite();
            CreateTargetConfiguration(new MtaSmcSerialASCII());

            return true;
        }

        private void CreateDefaultSite()
        {
            var site = new Site { Name = "PelreVan3Plus" };
            PelreVan3PlusEngine Xpress = EngineSetup.Create();
            Xpress.Name = "PelreVan3Plus";

            PelreVan3PlusDevice Xtorm = DeviceSetup.Create("PelreVan3Plus", Xpress);
            Xtorm.Name = "PelreVan3Plus";

            // The device is nested under the engine and the engine under the site, and this tree
            // is what gets saved.
            Xpress.AddSiteObject(Xtorm);
            site.AddSiteObject(Xpress);
            // For example, a Path of C:\Build\ writes to the folder
            // C:\Build\Configuration\PelreVan3Plus.
            FileManager.SaveSiteToFile(_path + "Configuration\\PelreVan3Plus", "PelreVan3Plus.xml", site);
        }

        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            var targetConfiguration = new TargetConfiguration();
            targetConfiguration.DeviceConfigurations = new Dictionary<string, DeviceConfiguration>();
            targetConfiguration.DeviceConfigurations.Add("PelreVan3Plus", DeviceConfig);

            // The runtime type name chooses the subfolder, so MtaSmcSerialASCII gives
            // ...\Configuration\PelreVan3Plus\MtaSmcSerialASCII.
            FileManager.SaveTargetConfiguration(_path + "Configuration\\PelreVan3Plus\\" + DeviceConfig.GetType().Name, "SymbolConfiguration.xml", targetConfiguration);
        }
    }
}
