using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Prism.Events;
using Unity;
using Unity.Lifetime;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.SiteManagement.Services;

namespace LorvoRix.Tests
{
    /// <summary>
    /// A target's default site as the program loads it: the ConfigurationService on a container
    /// holding what the Bootstrapper registers for it, and the site file that the target's
    /// ConfigCreator writes next to the entry assembly.
    /// </summary>
    internal static class TargetSite
    {
        /// <summary>
        /// Registers the event aggregator, the known types (with those the target's module adds)
        /// and the ConfigurationService as the Bootstrapper does, and resolves the service.
        /// </summary>
        public static IConfigurationService Register(IUnityContainer container, IEventAggregator events, params Type[] moduleTypes)
        {
            List<Type> knownTypes = KnownTypes.GetKnownTypes();
            knownTypes.AddRange(moduleTypes);
            container.RegisterInstance<IEventAggregator>(events);
            container.RegisterInstance("KnownTypes", knownTypes);
            container.RegisterType<IConfigurationService, ConfigurationService>(new ContainerControlledLifetimeManager());
            return container.Resolve<IConfigurationService>();
        }

        /// <summary>Loads Configuration\target\target.xml and returns the site the service publishes.</summary>
        public static Site Load(IConfigurationService service, IEventAggregator events, string target)
        {
            Site site = null;
            events.GetEvent<SiteLoadedEvent>().Subscribe(s => site = s, ThreadOption.PublisherThread, true, null);
            service.LoadSiteFromFile(Path.Combine(SerialDeviceHarness.OutputPath, "Configuration", target, target + ".xml"));
            return site;
        }

        /// <summary>The device of a default site: the only one, under its only engine.</summary>
        public static Device DeviceOf(Site site)
        {
            return (Device)site.SiteObjects[0].SiteObjects[0];
        }
    }
}
