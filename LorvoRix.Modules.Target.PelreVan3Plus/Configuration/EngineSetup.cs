using LorvoRix.Modules.Target.PelreVan3Plus.Entities;

namespace LorvoRix.Modules.Target.PelreVan3Plus.Configuration
{
    /// <summary>
    /// Builds the default engine that holds a PelreVan3Plus device.
    /// </summary>
    public class EngineSetup
    {
        public static PelreVan3PlusEngine Create()
        {
            return new PelreVan3PlusEngine();
        }
    }
}
