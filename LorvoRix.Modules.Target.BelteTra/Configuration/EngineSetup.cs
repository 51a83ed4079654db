using LorvoRix.Modules.Target.BelteTra.Entities;

namespace LorvoRix.Modules.Target.BelteTra.Configuration
{
    /// <summary>
    /// Builds the default engine that holds a BelteTra device.
    /// </summary>
    public class EngineSetup
    {
        public static BelteTraEngine Create()
        {
            return new BelteTraEngine();
        }
    }
}
