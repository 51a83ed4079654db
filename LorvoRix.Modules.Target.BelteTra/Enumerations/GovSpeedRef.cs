/*
 * Defines fault severity levels and the modes used to select a speed setpoint.
 */
namespace LorvoRix.Modules.Target.BelteTra.Enumerations {
    public enum Faults {
        None,
        Shutdown,
        Alarm
    }

    /// <summary>
    /// Selects Speeds
    /// </summary>
    public enum SpeedSpMode {
        /// <summary>
        /// As the first member it has value zero, so an unassigned mode reads as UNSET.
        /// </summary>
        UNSET,
        RATED,
        IDLERATED,
        STARTUPSELECT,
        RUNTIMESELECT
    }
}
