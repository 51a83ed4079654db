/*
 * Builds an EvtaVexEngine filled with default calibration values. The engine type item gets a
 * cylinder count of six and a cylinder-alignment selection that starts on the first of its two
 * options. An engine-type list symbol is also appended to the item's configuration items. Each
 * call builds a new engine, so callers can change the result freely.
 */
using LorvoRix.Common;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Target.EvtaVex.Entities;

namespace LorvoRix.Modules.Target.EvtaVex.Configuration
{

    public class EngineSetup
    {
        /// <summary>
        /// Takes no input and has no side effects; all values are fixed literals set through object
        /// initializers.
        /// </summary>
        public static EvtaVexEngine Create()
        {
            EvtaVexEngine engine = new EvtaVexEngine();

            // Engine properties
            engine.EngineTypeItem.NumberOfCylinders = new CalibrationItem<int>() 
            { 
                TargetSymbol = new Symbol<int>()
                {
                    Name = "NumberOfCylinders",
                    Title = "Number of Cylinders",
                    Value = 6
                }
            };

            // Options holds every selectable pair, the current one included.
            engine.EngineTypeItem.CylinderAlignment = new SelectionItem()
            {
                Name = "CylinderAlignment",
                Title = "Cylinder Alignment",
                Value = new System.Collections.Generic.KeyValuePair<string, int>("L-Engine", 0),
                Options = new System.Collections.Generic.Dictionary<string, int>()
                { 
                    {"L-Engine", 0},
                    {"V-Engine", 1}
                }
            };

            // Unlike the alignment setting, this item is added to the ConfigurationItems
            // collection rather than assigned to a named property, so it sits next to any items
            // the engine already holds there.
            engine.EngineTypeItem.ConfigurationItems.Add(new CalibrationItem<string>()
            {
                TargetSymbol = new ListSymbol<string>()
                {
                    Name = "EngineType",
                    Title = "Type of Engine",
                    Value = new System.Collections.Generic.KeyValuePair<string, int>("Four Stroke", 0),
                    Options = new System.Collections.Generic.Dictionary<string, int>()
                    { 
                        { "Two Stroke", 1 }
                    }
                }
            });

            return engine;

        }
    }
}
