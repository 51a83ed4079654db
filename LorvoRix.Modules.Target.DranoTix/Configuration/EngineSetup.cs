using LorvoRix.Modules.Target.DranoTix.Entities;

namespace LorvoRix.Modules.Target.DranoTix.Configuration
{
    public class EngineSetup
    {
        /// <summary>
        /// Builds a slave engine with the stand-alone engine's default settings.
        /// </summary>
        public static DranoTixEngine Create()
        {
            var defaults = DranoTixStandAlone.Configuration.EngineSetup.Create();

            DranoTixEngine engine = new DranoTixEngine();
            engine.NumberOfCylindersValidator = defaults.NumberOfCylindersValidator;
            engine.EngineTypeItem = defaults.EngineTypeItem;
            return engine;
        }
    }
}
