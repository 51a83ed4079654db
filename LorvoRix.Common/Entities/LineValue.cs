using System;

namespace LorvoRix.Common.Entities
{
    /// <summary>
    /// One value of a plotted line at one time. Value is a number, a text, or an OxyPlot data
    /// point (DataPoint.Undefined breaks the line).
    /// </summary>
    public class LineValue
    {
        public LineValue(string lineName, object value, DateTime datetime)
        {
            LineName = lineName;
            Value = value;
            Datetime = datetime;
        }

        public string LineName { get; set; }

        public object Value { get; set; }

        public DateTime Datetime { get; set; }
    }
}
