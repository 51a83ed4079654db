/*
 * Holds the fixed string keys that join Prism regions to the views placed in them. The side that
 * declares a region and the module that fills it meet only through the same string value. Each
 * value is spelled exactly like its constant's name. Because these are const fields, the compiler
 * copies the strings into every assembly that uses them, so changing a value means rebuilding
 * those assemblies as well.
 */
namespace LorvoRix.Common
{
    /// <summary>
    /// Names of the Prism regions that the Shell and the views declare and the modules fill.
    /// </summary>
    public class RegionNames
    {
        /// <summary>
        /// A region is looked up by this text, not by the C# name. Renaming a constant changes no
        /// behaviour, but every place that names the region must use the same new text.
        /// </summary>
        public const string ContentRegion = "ContentRegion";
        /// <summary>
        /// The regions from here down to DeviceOperationTuneEpccMeasurementsGallaVanRegion share
        /// the DeviceOperation prefix. The rest of each name, kept as written, is what tells one
        /// region from another.
        /// </summary>
        public const string DeviceOperationDiagnosticsGallaVanRegion = "DeviceOperationDiagnosticsGallaVanRegion";
        public const string DeviceOperationInternalMeasurementsGallaVanRegion = "DeviceOperationInternalMeasurementsGallaVanRegion";
        public const string DeviceOperationMeasurementsGallaVanRegion = "DeviceOperationMeasurementsGallaVanRegion";
        /// <summary>
        /// The overview regions follow one pattern, with a different trailing name in each, so
        /// adding one means adding a new distinct string.
        /// </summary>
        public const string DeviceOperationOverviewBelteTraRegion = "DeviceOperationOverviewBelteTraRegion";
        public const string DeviceOperationOverviewDranotixRegion = "DeviceOperationOverviewDranotixRegion";
        public const string DeviceOperationOverviewDranotixStandAloneRegion = "DeviceOperationOverviewDranotixStandAloneRegion";
        public const string DeviceOperationOverviewEvtaVexRegion = "DeviceOperationOverviewEvtaVexRegion";
        public const string DeviceOperationOverviewGallaVanRegion = "DeviceOperationOverviewGallaVanRegion";
        public const string DeviceOperationOverviewJalraNiaRegion = "DeviceOperationOverviewJalraNiaRegion";
        public const string DeviceOperationOverviewPelreVan3PlusRegion = "DeviceOperationOverviewPelreVan3PlusRegion";
        public const string DeviceOperationOverviewSdmRegion = "DeviceOperationOverviewSdmRegion";
        public const string DeviceOperationTestModeGallaVanRegion = "DeviceOperationTestModeGallaVanRegion";
        public const string DeviceOperationTuneEpccMeasurementsGallaVanRegion = "DeviceOperationTuneEpccMeasurementsGallaVanRegion";
        /// <summary>
        /// The regions from here down to DeviceSetupSetPointACRegion share the DeviceSetup prefix.
        /// Those ending in AC form their own set within that group.
        /// </summary>
        public const string DeviceSetupAdvancedRegion = "DeviceSetupAdvancedRegion";
        public const string DeviceSetupAlarmShutdownACRegion = "DeviceSetupAlarmShutdownACRegion";
        public const string DeviceSetupAnalogIOACRegion = "DeviceSetupAnalogIOACRegion";
        public const string DeviceSetupAnalogIOJalraNiaRegion = "DeviceSetupAnalogIOJalraNiaRegion";
        public const string DeviceSetupAutoFindCalACRegion = "DeviceSetupAutoFindCalACRegion";
        public const string DeviceSetupConfigGallaVanRegion = "DeviceSetupConfigGallaVanRegion";
        public const string DeviceSetupConfigurationBelteTraRegion = "DeviceSetupConfigurationBelteTraRegion";
        /// <summary>
        /// "DranoTix" here and "Dranotix" in the neighbouring names are different strings, so each
        /// region must be named with exactly the spelling shown.
        /// </summary>
        public const string DeviceSetupConfigurationDranoTixStandAloneBitstreamRegion = "DeviceSetupConfigurationDranoTixStandAloneBitstreamRegion";
        public const string DeviceSetupConfigurationDranotixSlaveRegion = "DeviceSetupConfigurationDranotixSlaveRegion";
        public const string DeviceSetupConfigurationDranotixStandAloneRegion = "DeviceSetupConfigurationDranotixStandAloneRegion";
        public const string DeviceSetupConfigurationEvtaVexRegion = "DeviceSetupConfigurationEvtaVexRegion";
        public const string DeviceSetupConfigurationJalraNiaRegion = "DeviceSetupConfigurationJalraNiaRegion";
        public const string DeviceSetupConfigurationPelreVan3PlusRegion = "DeviceSetupConfigurationPelreVan3PlusRegion";
        public const string DeviceSetupConfigurationSdmRegion = "DeviceSetupConfigurationSdmRegion";
        public const string DeviceSetupControlACRegion = "DeviceSetupControlACRegion";
        public const string DeviceSetupDiagnosticsDranoTixStandAloneRegion = "DeviceSetupDiagnosticsDranoTixStandAloneRegion";
        public const string DeviceSetupDiscreteIOACRegion = "DeviceSetupDiscreteIOACRegion";
        public const string DeviceSetupDynamicsACRegion = "DeviceSetupDynamicsACRegion";
        public const string DeviceSetupEngineConfigDranoTixStandAloneRegion = "DeviceSetupEngineConfigDranoTixStandAloneRegion";
        public const string DeviceSetupFuelLimitingACRegion = "DeviceSetupFuelLimitingACRegion";
        public const string DeviceSetupFunctionalityDranoTixStandAloneRegion = "DeviceSetupFunctionalityDranoTixStandAloneRegion";
        public const string DeviceSetupMechanicalStopJalraNiaRegion = "DeviceSetupMechanicalStopJalraNiaRegion";
        public const string DeviceSetupModifiersACRegion = "DeviceSetupModifiersACRegion";
        public const string DeviceSetupMpuInputACRegion = "DeviceSetupMpuInputACRegion";
        public const string DeviceSetupPositionACRegion = "DeviceSetupPositionACRegion";
        public const string DeviceSetupPositionJalraNiaRegion = "DeviceSetupPositionJalraNiaRegion";
        public const string DeviceSetupSetPointACRegion = "DeviceSetupSetPointACRegion";
        /// <summary>
        /// From here to the end the names carry neither the DeviceOperation nor the DeviceSetup
        /// prefix.
        /// </summary>
        public const string EngineSetupRegion = "EngineSetupRegion";
        public const string EvtaVexPlotRegion = "EvtaVexPlotRegion";
        public const string JalraNiaPlotRegion = "JalraNiaPlotRegion";
        /// <summary>
        /// MenuRegion, SiteContentRegion, SiteNavigationRegion and StatusbarRegion have no device
        /// or engine part in their names.
        /// </summary>
        public const string MenuRegion = "MenuRegion";
        public const string SiteContentRegion = "SiteContentRegion";
        public const string SiteNavigationRegion = "SiteNavigationRegion";
        public const string StatusbarRegion = "StatusbarRegion";
    }
}
