using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Prism.Events;
using Unity;
using Unity.Lifetime;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Communication;
using LorvoRix.Modules.Communication.SerialASCII;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus;
using MtaSmcSerialDevice;
using EvtaVexSetup = LorvoRix.Modules.Target.EvtaVex.Configuration;

namespace LorvoRix.Tests
{
    /// <summary>
    /// A test that needs the serial device stand-in; skipped only where socat is missing.
    /// </summary>
    public sealed class SerialDeviceFactAttribute : FactAttribute
    {
        public SerialDeviceFactAttribute()
        {
            if (!MtaSmcSerialDevice.MtaSmcSerialDevice.IsAvailable)
                Skip = "socat is not installed, so the serial device stand-in cannot start (.ci/run installs it)";
        }
    }

    /// <summary>
    /// Joins the serial channel as the program does (container, known types, event aggregator,
    /// ConfigurationService, CommunicationService, SerialASCIIModule) and starts the device
    /// stand-in on a pty. The targets' ConfigCreator tasks write the default symbol configurations
    /// next to the entry assembly, where ConfigurationService looks for them.
    /// </summary>
    internal sealed class SerialDeviceHarness : IDisposable
    {
        public readonly MtaSmcSerialDevice.MtaSmcSerialDevice Device;
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly IEventAggregator Events = new EventAggregator();
        public readonly ICommunicationService Service;
        public ICommunicationChannel Channel;

        public SerialDeviceHarness(bool startDevice = true)
        {
            CreateDefaultConfiguration();
            TargetSite.Register(Container, Events);
            Container.RegisterType<ICommunicationService, CommunicationService>(new ContainerControlledLifetimeManager());
            new PelreVan3PlusModule(Container).Initialize();
            new SerialASCIIModule(Container).Initialize();
            Service = Container.Resolve<ICommunicationService>();

            if (startDevice)
            {
                Device = new MtaSmcSerialDevice.MtaSmcSerialDevice(1);
                Device.Start();
            }
        }

        public static string OutputPath
        {
            get { return Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + Path.DirectorySeparatorChar; }
        }

        public static void CreateDefaultConfiguration()
        {
            new LorvoRix.Modules.Target.EvtaVex.Configuration.ConfigCreator { Path = OutputPath }.Execute();
            new LorvoRix.Modules.Target.PelreVan3Plus.Configuration.ConfigCreator { Path = OutputPath }.Execute();
        }

        /// <summary>
        /// Points the device's UART port at the stand-in's pty (the site's port setting) and
        /// connects it through the CommunicationService.
        /// </summary>
        public T Connect<T>(T device) where T : Device
        {
            ((UartPort)device.DefaultPort).PortName = Device.PortName;
            Channel = Service.GetChannel(device);
            return device;
        }

        /// <summary>Connects an EvtaVex device as its DeviceSetup builds it, named as its site names it.</summary>
        public EvtaVexDevice ConnectEvtaVex()
        {
            EvtaVexDevice device = EvtaVexSetup.DeviceSetup.Create("EvtaVex", EvtaVexSetup.EngineSetup.Create());
            device.Name = "EvtaVex";
            return Connect(device);
        }

        public void Dispose()
        {
            Service.CloseAllChannels();
            if (Device != null)
                Device.Dispose();
        }
    }
}
