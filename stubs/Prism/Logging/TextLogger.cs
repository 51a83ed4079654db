// Stand-in for Prism 4 (Microsoft.Practices.Prism), written from this program's callers only.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.Prism.Logging
{
    /// <summary>
    /// Writes each message as one line to a text writer (the console unless another is given).
    /// </summary>
    public class TextLogger : ILoggerFacade
    {
        private readonly TextWriter writer;

        public TextLogger()
            : this(Console.Out)
        {
        }

        public TextLogger(TextWriter writer)
        {
            this.writer = writer;
        }

        public void Log(string message, Category category, Priority priority)
        {
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1}: {2} (priority {3})", DateTime.Now, category.ToString().ToUpper(CultureInfo.InvariantCulture), message, priority));
        }
    }
}
