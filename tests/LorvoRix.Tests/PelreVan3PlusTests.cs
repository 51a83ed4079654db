using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;
using LorvoRix.Common;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Interfaces;
using LorvoRix.Modules.Target.EvtaVex.Configuration;
using LorvoRix.Modules.Target.EvtaVex.Entities;
using LorvoRix.Modules.Target.EvtaVex.Items;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Items;

namespace LorvoRix.Tests
{
    /// <summary>
    /// Tests in this collection share the serial harness and run one at a time.
    /// </summary>
    [Collection("SerialDevice")]
    public class PelreVan3PlusTests
    {
        private static Site LoadSite(SerialDeviceHarness harness, string target)
        {
            return TargetSite.Load(harness.Container.Resolve<IConfigurationService>(), harness.Events, target);
        }

        [SerialDeviceFact]
        public void DefaultSiteLoadsAndItsDeviceIsReadThroughTheSerialChannel()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness())
            {
                List<FaultCode> faults = new List<FaultCode>();
                harness.Events.GetEvent<DeviceFaultCodeEvent>().Subscribe(faults.Add, ThreadOption.PublisherThread, true, null);
                harness.Device["smcgsm"] = "1";
                // The error word is a hex string, passed through to Errors unchanged.
                harness.Device["smcge"] = "0x0004";

                // The site holds the engine first and the engine holds the device first.
                PelreVan3PlusDevice device = (PelreVan3PlusDevice)LoadSite(harness, "PelreVan3Plus").SiteObjects[0].SiteObjects[0];
                Assert.IsType<PelreVan3PlusEngine>(device.Engine);
                harness.Connect(device);
                PelreVan3PlusOperationItem item = (PelreVan3PlusOperationItem)harness.Channel.ReadItem(device.OperationItems[0]);

                Assert.Equal(1, item.SystemMode.Value);
                Assert.Equal("0x0004", item.Errors.Value);
                // Reading the errors publishes a fault code with the error text as message and the
                // target name as device id.
                Assert.Contains(faults, f => f.Message == "0x0004" && f.DeviceId == "PelreVan3Plus");
            }
        }

        [Fact]
        public void ConfigCreatorsWriteFilesTheConfigurationServiceLoads()
        {
            using (SerialDeviceHarness harness = new SerialDeviceHarness(false))
            {
                // As EvtaVexModule adds them (its views need WPF, so it is not initialized here).
                harness.Container.Resolve<List<Type>>("KnownTypes").AddRange(new[] { typeof(EvtaVexEngine), typeof(EvtaVexDevice), typeof(EvtaVexOperationItem), typeof(EvtaVexConfigurationItem) });
                IConfigurationService service = harness.Container.Resolve<IConfigurationService>();

                // Loading EvtaVex needs the types added to KnownTypes above.
                Assert.IsType<EvtaVexDevice>(LoadSite(harness, "EvtaVex").SiteObjects[0].SiteObjects[0]);
                foreach (string target in new[] { "EvtaVex", "PelreVan3Plus" })
                {
                    TargetConfiguration configuration = service.GetTargetConfiguration(ProtocolType.MtaSmcSerialASCII, target);
                    // Both targets read SystemMode from the same device symbol, smcgsm.
                    Assert.Equal("smcgsm", configuration.DeviceConfigurations[target].SymbolDictionary["SystemMode"].ReadTargetSymbolName);
                }
            }
        }
    }
}
