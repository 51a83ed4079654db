/*
 * Acts as an MSBuild task that writes two XML files under the folder given by Path. The first
 * describes a site holding one engine, and the engine holds one device. The second is a target
 * configuration mapping one key to a CanCcp device configuration. Execute writes the site file
 * first, then the target file, and both build their output folder from _path.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Common.DranoTix.Configuration;

namespace LorvoRix.Modules.Target.DranoTixStandAlone.Configuration
{
    public class ConfigCreator : Task
    {
        #region Properties

        private string _path;
        /// <summary>
        /// MSBuild refuses to run the task when Path is not supplied, so _path is set before either
        /// creator reads it.
        /// </summary>
        [Required]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        } 

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true whenever both saves finish without throwing.
        /// </summary>
        public override bool Execute()
        {
            CreateDefaultSite();

            CreateTargetConfiguration(new CanCcp());

            return true;
        }

        #endregion

        #region Private Methods

        private void CreateDefaultSite()
        {
            var site = new Site { Name = "DranoTixStandAlone" };

            var engine = EngineSetup.Create();
            engine.Name = "DranoTix";
            var device = DeviceSetup.Create("DranoTixStandAlone", engine);
            device.Name = "DranoTixStandAlone";
            // The device serves as its own CylinderConfiguration and the engine's, and it is added
            // as the engine's child before the engine joins the site.
            engine.CylinderConfiguration = device;
            device.CylinderConfiguration = device;
            engine.AddSiteObject(device);

            site.AddSiteObject(engine);

            // _path is joined without a separator, so Path must end in a backslash. A Path of
            // C:\Out\ gives C:\Out\Configuration\DranoTixStandAlone.
            FileManager.SaveSiteToFile(_path + @"Configuration\DranoTixStandAlone", "DranoTixStandAlone.xml", site);
        }

        private void CreateTargetConfiguration(global::LorvoRix.Common.Configuration.DeviceConfiguration DeviceConfig)
        {
            var targetConfig = new global::LorvoRix.Common.Configuration.TargetConfiguration();

            targetConfig.DeviceConfigurations = new System.Collections.Generic.Dictionary<string, global::LorvoRix.Common.Configuration.DeviceConfiguration>();
            // This key is the same string as the device name written into the site file.
            targetConfig.DeviceConfigurations.Add("DranoTixStandAlone", DeviceConfig);

            // The folder is named after the runtime type of DeviceConfig, so a CanCcp instance
            // lands in Configuration\DranoTixStandAlone\CanCcp.
            FileManager.SaveTargetConfiguration(_path + @"Configuration\DranoTixStandAlone\" + DeviceConfig.GetType().Name, "SymbolConfiguration.xml", targetConfig);
        }

        #endregion
    }
}
