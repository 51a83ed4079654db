using System.Collections.Generic;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Common.Entities;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using System.IO;
using LorvoRix.Modules.Target.EvtaVex.Entities;

namespace LorvoRix.Modules.Target.EvtaVex.Configuration
{
    /// <summary>
    /// MSBuild task that writes the default site file and the symbol table file for this target
    /// into the folder given by Path.
    /// </summary>
    public class ConfigCreator : Task
    {
        /// <summary>
        /// Destination path for creating configuration files
        /// </summary>
        private string _path;
        /// <summary>
        /// MSBuild fails the task before Execute runs if the project does not set Path.
        /// </summary>
        [Required]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Creates all target configurations
        /// </summary>
        public override bool Execute()
        {
            // The site file is written before the target configuration, so a failure while saving
            // the site stops the task before any symbol file is written.
            CreateDefaultSite();
            CreateTargetConfiguration(new MtaSmcSerialASCII());
            
            // Any failure while saving surfaces as an exception rather than as a false result.
            return true;
        }

        /// <summary>
        /// Creates a new Default Site with two Layer Engine and Device
        /// </summary>
        private void CreateDefaultSite()
        {
            // Builds a site holding one engine, which holds one device, all named "EvtaVex".
            Site s = new Site();
            s.Name = "EvtaVex";

            EvtaVexEngine e = EngineSetup.Create();
            e.Name = "EvtaVex";

            // The device is created against the engine it will later be added to.
            EvtaVexDevice d = DeviceSetup.Create("EvtaVex",e);
            d.Name = "EvtaVex";

            // The device is attached to the engine before the engine is attached to the site, so
            // the site gets the complete tree.
            e.AddSiteObject(d);
            s.AddSiteObject(e);

            
            // No separator is added, so Path must end with a backslash: "out\" gives
            // "out\Configuration\EvtaVex".
            FileManager.SaveSiteToFile(_path + @"Configuration\EvtaVex", "EvtaVex.xml", s);
        }

        /// <summary>
        /// Creates a new Target configuration
        /// </summary>
        /// <param name="DeviceConfig">DeviceConfiguration of the specific target</param>
        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            TargetConfiguration t = new TargetConfiguration();
            t.DeviceConfigurations = new Dictionary<string, DeviceConfiguration>();
            t.DeviceConfigurations.Add("EvtaVex", DeviceConfig);
            // The subfolder is named after the runtime type, so MtaSmcSerialASCII writes to
            // "Configuration\EvtaVex\MtaSmcSerialASCII".
            FileManager.SaveTargetConfiguration(_path + @"Configuration\EvtaVex\" + DeviceConfig.GetType().Name, "SymbolConfiguration.xml", t);
        }
    }
}
