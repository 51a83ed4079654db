/*
 * Builds a new SdmEngine and fills in its engine-type configuration: an EngineType calibration
 * value of 3 and a two-option cylinder alignment selection that starts on L-Engine.
 */
using System.Collections.Generic;
using LorvoRix.Common;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Target.GallaVan.Entities;

namespace LorvoRix.Modules.Target.GallaVan.Configuration
{
    public class EngineSetup
    {
        public static SdmEngine Create()
        {
            // The constructor must already provide EngineTypeItem and its ConfigurationItems list.
            SdmEngine engine = new SdmEngine();

            // Set EngineType symbol (Always dependent)
            List<Item> items = engine.EngineTypeItem.ConfigurationItems;
            // Appended, not replaced, so any items the SdmEngine constructor already put in
            // ConfigurationItems stay ahead of this one.
            items.Add(new CalibrationItem<int> { TargetSymbol = new Symbol<int> { Name = "EngineType", Title = "Type of Engine SDM", Value = 3 } });


            // Set Cylinders Alignment.
            engine.EngineTypeItem.CylinderAlignment = new SelectionItem()
            {
                Name = "CylinderAlignment",
                Title = "Cylinder Alignment",
                Value = new KeyValuePair<string, int>("L-Engine", 0),
                Options = new Dictionary<string, int>
                {
                    { "L-Engine", 0},
                    { "V-Engine", 1}
                }
            };

            // Each call returns a separate engine object; nothing is cached between calls.
            return engine;
        }

    }
}
