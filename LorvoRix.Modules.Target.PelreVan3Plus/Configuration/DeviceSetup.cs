using LorvoRix.Common;
using LorvoRix.Common.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Entities;
using LorvoRix.Modules.Target.PelreVan3Plus.Items;

namespace LorvoRix.Modules.Target.PelreVan3Plus.Configuration
{
    /// <summary>
    /// Builds a device with one operation item on the same MTA SMC serial link as EvtaVex.
    /// </summary>
    public class DeviceSetup
    {
        public static PelreVan3PlusDevice Create(string id, Engine engine)
        {
            PelreVan3PlusDevice device = new PelreVan3PlusDevice(id, engine);

            PelreVan3PlusOperationItem operationItem = new PelreVan3PlusOperationItem();
            setupOperationSymbols(operationItem);
            device.OperationItems.Add(operationItem);

            // Same protocol and port defaults as the EvtaVex serial device.
            EvtaVex.Configuration.DeviceSetup.setupCommunication(device);

            return device;
        }

        /// <summary>
        /// The symbol names are the keys of the shared MtaSmcSerialASCII symbol configuration.
        /// </summary>
        public static void setupOperationSymbols(PelreVan3PlusOperationItem operationItem)
        {
            operationItem.SystemMode = new Symbol<int>()
            {
                Name = "SystemMode",
                Title = "System Mode",
                Value = 0
            };

            operationItem.Warnings = new Symbol<string>()
            {
                Name = "Warnings",
                Title = "System Warnings"
            };

            operationItem.Errors = new Symbol<string>()
            {
                Name = "Errors",
                Title = "System Errors"
            };
        }
    }
}
