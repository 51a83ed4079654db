using System.Collections.Generic;
using System.IO;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Infrastructure;
using LorvoRix.Modules.Target.GallaVan.Entities;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    public class ConfigCreator : Microsoft.Build.Utilities.Task
    {
        private string _path;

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
            return true;
        }

        #region --> Site

        private void CreateDefaultSite()
        {
            var site = new Site { Name = "ZaltaRen-SDM" };

            var engine = EngineSetup.Create();
            engine.Name = "ZaltaRen-SDM";
            var device = DeviceSetup.Create("ZaltaRen-SDM", engine);
            device.Name = "ZaltaRen-SDM";
            // The device is created against the engine and then added to it; both steps run before
            // the engine goes into the site.
            engine.AddSiteObject(device);

            site.AddSiteObject(engine);
            // _path is joined without a separator, so Path must end in a backslash: "C:\Build\"
            // gives "C:\Build\Configuration\ZaltaRen-SDM".
            FileManager.SaveSiteToFile(_path + @"Configuration\ZaltaRen-SDM", "ZaltaRen-SDM.xml", site);
        }

        private void CreateTargetConfiguration(DeviceConfiguration DeviceConfig)
        {
            var tc = new TargetConfiguration();
            tc.DeviceConfigurations = new Dictionary<string, DeviceConfiguration>();
            // The key matches the device name set in CreateDefaultSite.
            tc.DeviceConfigurations.Add("ZaltaRen-SDM", DeviceConfig);

            // The folder name comes from the runtime type of DeviceConfig, so Execute's CanCcp
            // lands under Configuration\ZaltaRen-SDM\CanCcp; renaming that class moves the output
            // folder.
            FileManager.SaveTargetConfiguration(_path + @"Configuration\ZaltaRen-SDM\" + DeviceConfig.GetType().Name, "SymbolConfiguration.xml", tc);
        }
        #endregion // Site
    }
}
