/*
 * An MSBuild task that writes two XML files under Path: a site file holding one engine with one
 * device, then a target configuration that maps the same device name to a CanCcp configuration.
 * Execute builds and saves the site before the target configuration, whose folder sits below the
 * site's folder. Both steps read the path set through Path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Common.DranoTix.Configuration;
using LorvoRix.Modules.Target.DranoTix.Entities;

namespace LorvoRix.Modules.Target.DranoTix.Configuration
{
    public class ConfigCreator : Task
    {
        private string _path;

        /// <summary>
        /// Path is joined to "Configuration\\..." with no separator, so it must end in a backslash,
        /// e.g. "C:\\Out\\" gives "C:\\Out\\Configuration\\DranoTixSlave".
        /// </summary>
        [Required]
        public String Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public override bool Execute()
        {
            CreateDefaultSite();
            CreateTargetConfiguration(new CanCcp());

            // Success is reported without checking either save.
            return true;
        }

        private void CreateDefaultSite()
        {
            Site site = new Site();
            site.Name = "DranoTixSlave";

            DranoTixEngine engine = EngineSetup.Create();
            engine.Name = "DranoTix";
            DranoTixDevice device = DeviceSetup.Create("DranoTixSlave", engine);
            device.Name = "DranoTixSlave";
            // Engine and device share one CylinderConfiguration, and the device points at itself.
            engine.CylinderConfiguration = device;

            device.CylinderConfiguration = device;

            // The saved tree is site, then engine, then device.
            engine.AddSiteObject(device);
            site.AddSiteObject(engine);

            FileManager.SaveSiteToFile(_path + "Configuration\\DranoTixSlave", "DranoTixSlave.xml", site);
        }

        /// <summary>
        /// The key matches the device name from CreateDefaultSite, and the runtime type of
        /// DeviceConfig picks the subfolder.
        /// </summary>
        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            TargetConfiguration targetConfig = new TargetConfiguration();
            // The new dictionary holds just this one entry, so Add meets no duplicate key.
            targetConfig.DeviceConfigurations = new Dictionary<string, DeviceConfiguration>();
            targetConfig.DeviceConfigurations.Add("DranoTixSlave", DeviceConfig);
            // The folder takes the runtime type name, so CanCcp saves under
            // "...\\DranoTixSlave\\CanCcp".
            FileManager.SaveTargetConfiguration(_path + "Configuration\\DranoTixSlave\\" + DeviceConfig.GetType().Name, "SymbolConfiguration.xml", targetConfig);
        }
    }
}
