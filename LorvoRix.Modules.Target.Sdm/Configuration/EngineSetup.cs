using System;
using System.Collections.Generic;
using LorvoRix.Common;
using LorvoRix.Modules.Target.Sdm.Entities;
using LorvoRix.Modules.Target.GallaVan.Entities;
using LorvoRix.Common.Items;

namespace LorvoRix.Modules.Target.Sdm.Configuration
{
    public class EngineSetup
    {
        /// <summary>
        /// Builds a new SdmEngine on each call and fills its engine type item with default
        /// settings, so callers share no state and may change the returned object freely.
        /// </summary>
        public static SdmEngine Create()
        {
            SdmEngine sdmEngineEntity =new SdmEngine();

            // Registers one integer calibration entry named EngineType, starting at 3, in the
            // engine type item's configuration collection.
            sdmEngineEntity.EngineTypeItem.ConfigurationItems.Add(new CalibrationItem<int>() { TargetSymbol = new Symbol<int>() { Name = "EngineType", Title = "Type of Engine SDM", Value = 3 } });

            // The default Value "L-Engine" (0) is in Options together with "V-Engine" (1),
            // so the selection starts on in-line and either alignment can be chosen.
            sdmEngineEntity.EngineTypeItem.CylinderAlignment = new SelectionItem 
            {
                Name = "CylinderAlignment",
                Title = "Cylinder Alignment",
                Value = new KeyValuePair<string, int>("L-Engine", 0),
                Options =
                    new Dictionary<string, int>
                    {
                        { "L-Engine", 0 },
                        { "V-Engine", 1 },
                    }
            };
            
    
            // The returned engine carries both the calibration entry and the cylinder alignment
            // selection.
            return sdmEngineEntity;

        }
    }
}
