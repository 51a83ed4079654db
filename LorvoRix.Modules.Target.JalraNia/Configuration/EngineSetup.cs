/*
 * Builds a JalraNiaEngine with default engine-type settings: a cylinder count of 6, a
 * cylinder-alignment selection, and one stroke-type calibration item appended to the engine type's
 * configuration items.
 */
using System.Collections.Generic;
using LorvoRix.Common;
using LorvoRix.Common.Items;
using LorvoRix.Modules.Target.JalraNia.Entities;

namespace LorvoRix.Modules.Target.JalraNia.Configuration
{
  public class EngineSetup
  {
    public static JalraNiaEngine Create()
    {
      var engine = new JalraNiaEngine();
      // The count is wrapped in a CalibrationItem as its TargetSymbol, with 6 as the default
      // Value.
      engine.EngineTypeItem.NumberOfCylinders = new CalibrationItem<int>
      {
        TargetSymbol = new Symbol<int>() { Name = "NumberOfCylinders", Title = "Number of Cylinders", Value = 6},
      };
      // The default selection is the pair ("L-Engine", 0). Options holds it and the other choice,
      // ("V-Engine", 1).
      engine.EngineTypeItem.CylinderAlignment =
        new SelectionItem
        {
          Name = "CylinderAlignment",
          Title = "Cylinder Alignment",
          Value = new KeyValuePair<string, int>("L-Engine", 0),
          Options = new Dictionary<string, int>
          {
            { "L-Engine", 0 },
            { "V-Engine", 1 },
          }
        };
      List<Item> items = engine.EngineTypeItem.ConfigurationItems;
      // The EngineType list symbol defaults to the pair ("Four Stroke", 0), while its Options
      // dictionary holds only ("Two Stroke", 1).
      items.Add(new CalibrationItem<string>
      {
        TargetSymbol = new ListSymbol<string>
        {
          Name = "EngineType",
          Title = "Type of Engine",
          Value = new KeyValuePair<string, int>("Four Stroke", 0),
          Options = new Dictionary<string, int>
          {
            { "Two Stroke", 1 },
          }
        },
      });
      return engine;
    }
  }
}
