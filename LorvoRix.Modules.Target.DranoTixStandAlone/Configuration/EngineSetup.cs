/*
 * Builds a DranoTixStandAloneEngine with default engine-type settings in one static Create call.
 * It sets a cylinder-count validator limited to 1–24 and a cylinder-count calibration item
 * defaulting to 6. It also sets a cylinder alignment selection and adds an engine-type list item
 * to the engine's configuration items.
 */
namespace LorvoRix.Modules.Target.DranoTixStandAlone.Configuration
{
    using LorvoRix.Modules.Target.DranoTixStandAlone.Entities;
    using LorvoRix.Common;
    using LorvoRix.Common.Items;
    using LorvoRix.Common.Validation;
    using System.Collections.Generic;

    public class EngineSetup
    {
        public static DranoTixStandAloneEngine Create()
        {
            DranoTixStandAloneEngine engine = new DranoTixStandAloneEngine();

            // Both bounds are set explicitly, so the default of 6 below sits inside the 1–24
            // range.
            engine.NumberOfCylindersValidator = new IntValidator() { MinValue = 1, MaxValue = 24 };

            engine.EngineTypeItem.NumberOfCylinders = new CalibrationItem<int>()
            {
                TargetSymbol = new Symbol<int>()
                {
                    Name = "NumberOfCylinders",
                    Title = "Number of Cylinders",
                    Value = 6,

                },
            };

            // The default value V-Engine (1) is in Options together with L-Engine (0).
            engine.EngineTypeItem.CylinderAlignment = new SelectionItem()
            {
                Name = "CylinderAlignment",
                Title = "Cylinder Alignment",
                Value = new KeyValuePair<string, int>("V-Engine", 1),
                Options = new Dictionary<string, int>()
                   {
                        {"L-Engine", 0},
                        {"V-Engine", 1},
                   },
            };

            // The list is fetched once so the following Add call works on this reference.
            List<Item> configItems = engine.EngineTypeItem.ConfigurationItems;

            // The item wraps a ListSymbol whose Value pair is "Four Stroke" with key 0, and whose
            // Options hold only "Two Stroke" with key 1.
            configItems.Add(new CalibrationItem<string>()
            {
                TargetSymbol = new ListSymbol<string>()
                {
                    Name = "EngineType",
                    Title = "Type of Engine",
                    Value = new KeyValuePair<string, int>("Four Stroke", 0),
                    Options = new Dictionary<string, int>()
                   {
                        {"Two Stroke", 1},
                   },
                }
            });

            return engine;
        }
    }
}
