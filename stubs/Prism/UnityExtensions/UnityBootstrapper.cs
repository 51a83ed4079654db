// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>
    /// Starts the program: logger, module catalog, container with the shared services, region
    /// adapters, shell, then the modules. Each step is virtual so the program can add to it.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected ModuleCatalog ModuleCatalog { get; set; }

        public IUnityContainer Container { get; protected set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            Logger = CreateLogger();
            Logger.Log("Creating the module catalog.", Category.Debug, Priority.Low);
            ModuleCatalog = CreateModuleCatalog();
            ConfigureModuleCatalog();

            Logger.Log("Creating and configuring the Unity container.", Category.Debug, Priority.Low);
            Container = CreateContainer();
            ConfigureContainer();

            Logger.Log("Configuring the region adapters.", Category.Debug, Priority.Low);
            ConfigureRegionAdapterMappings();

            Logger.Log("Creating the shell.", Category.Debug, Priority.Low);
            Shell = CreateShell();
            if (Shell != null)
            {
                InitializeShell();
            }

            Logger.Log("Initializing the modules.", Category.Debug, Priority.Low);
            InitializeModules();
            Logger.Log("Bootstrapper sequence completed.", Category.Debug, Priority.Low);
        }

        protected virtual ILoggerFacade CreateLogger()
        {
            return new TextLogger();
        }

        protected virtual ModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>
        /// Registers the shared services, each as one instance for the whole program (the region
        /// manager and event aggregator under their interface and their class alike), and points
        /// ServiceLocator at the container.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterInstance<IServiceLocator>(new UnityServiceLocatorAdapter(Container));
            ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());
            Container.RegisterType<IModuleManager, ModuleManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<RegionAdapterMappings>(new ContainerControlledLifetimeManager());

            RegionManager regionManager = new RegionManager();
            Container.RegisterInstance(regionManager);
            Container.RegisterInstance<IRegionManager>(regionManager);

            EventAggregator eventAggregator = new EventAggregator();
            Container.RegisterInstance(eventAggregator);
            Container.RegisterInstance<IEventAggregator>(eventAggregator);
        }

        /// <summary>
        /// Maps ContentControl hosts to their adapter; returns the program's one mapping list.
        /// </summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings mappings = Container.Resolve<RegionAdapterMappings>();
            mappings.RegisterMapping(typeof(ContentControl), Container.Resolve<ContentControlRegionAdapter>());
            return mappings;
        }

        protected abstract DependencyObject CreateShell();

        /// <summary>
        /// Gives the shell the region manager, so the regions it declares are created.
        /// </summary>
        protected virtual void InitializeShell()
        {
            RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
            RegionManager.UpdateRegions();
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }
    }
}
