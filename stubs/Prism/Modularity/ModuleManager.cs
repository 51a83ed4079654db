// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Logging;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// Creates the catalog's modules through the service locator and initializes each one once.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private readonly IServiceLocator serviceLocator;
        private readonly ModuleCatalog moduleCatalog;
        private readonly ILoggerFacade logger;
        private readonly HashSet<string> initializedModules = new HashSet<string>();

        public ModuleManager(IServiceLocator serviceLocator, ModuleCatalog moduleCatalog, ILoggerFacade logger)
        {
            this.serviceLocator = serviceLocator;
            this.moduleCatalog = moduleCatalog;
            this.logger = logger;
        }

        public void Run()
        {
            // Modules start in catalog order, without the dependency sorting Prism does.
            foreach (ModuleInfo moduleInfo in moduleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable).ToList())
            {
                InitializeModule(moduleInfo);
            }
        }

        public void LoadModule(string moduleName)
        {
            ModuleInfo moduleInfo = moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == moduleName);
            if (moduleInfo == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Module {0} is not in the module catalog.", moduleName));
            }
            InitializeModule(moduleInfo);
        }

        private void InitializeModule(ModuleInfo moduleInfo)
        {
            if (initializedModules.Contains(moduleInfo.ModuleName))
            {
                return;
            }
            Type moduleType = Type.GetType(moduleInfo.ModuleType, true);
            IModule module = (IModule)serviceLocator.GetInstance(moduleType);
            module.Initialize();
            initializedModules.Add(moduleInfo.ModuleName);
            logger.Log(string.Format(CultureInfo.CurrentCulture, "Module {0} initialized.", moduleInfo.ModuleName), Category.Debug, Priority.Low);
        }
    }
}
