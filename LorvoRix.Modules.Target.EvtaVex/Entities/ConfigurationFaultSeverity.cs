namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
    /// <summary>
    /// Configuration Fault Severity enumeration
    /// </summary>
    internal enum ConfigurationFaultSeverity
    {
        /// <summary>
        /// Ordered from least to most severe; the underlying values rise from 0 in this order.
        /// </summary>
        Info,
        Warning,        
        Error,      
        FatalError
    }
}
