using System;

namespace LorvoRix.Modules.InfoPoint.Entities
{
    /// <summary>
    /// One logbook line: when it happened and what happened. The views sort on TimeStamp.
    /// </summary>
    public class LogbookInfo
    {
        public DateTime TimeStamp { get; set; }

        public string Event { get; set; }
    }
}
