namespace LorvoRix.Common.Enumerations
{
    /// <summary>
    /// Urgency of a status bar message; the status bar shows None in green, Info in blue,
    /// Warning in yellow and Danger in red. The other names are aliases of these four.
    /// </summary>
    public enum UrgencyLevel
    {
        None = 0,
        Info = 1,
        Warning = 2,
        Danger = 3,

        Normal = None,
        OK = None,
        Success = None,

        Information = Info,
        INFO = Info,
        Low = Info,
        Debug = Info,
        Confirmation = Info,

        Warn = Warning,
        WARNING = Warning,
        Medium = Warning,
        Important = Warning,
        UserAttention = Warning,

        Error = Danger,
        ERROR = Danger,
        FAULT = Danger,
        Fatal = Danger,
        Critical = Danger,
        Serious = Danger,
        High = Danger,
        Hi = Danger,
    }
}
