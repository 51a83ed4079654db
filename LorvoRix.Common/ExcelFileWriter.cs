using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace LorvoRix.Common
{
    /// <summary>
    /// Collects texts by time and column and saves them as a semicolon separated file that Excel
    /// opens: one row per time, one column per name, the names in the order they first came.
    /// </summary>
    public class ExcelFileWriter
    {
        private const string Separator = ";";

        private readonly bool _writeHeaders;
        private readonly List<string> _columns = new List<string>();
        private readonly SortedDictionary<DateTime, Dictionary<string, string>> _rows = new SortedDictionary<DateTime, Dictionary<string, string>>();

        /// <summary>
        /// writeHeaders puts a first row with the column names.
        /// </summary>
        public ExcelFileWriter(bool writeHeaders)
        {
            _writeHeaders = writeHeaders;
        }

        public void AddText(DateTime timeStamp, string column, string text)
        {
            if (!_columns.Contains(column))
            {
                _columns.Add(column);
            }
            Dictionary<string, string> row;
            if (!_rows.TryGetValue(timeStamp, out row))
            {
                row = new Dictionary<string, string>();
                _rows.Add(timeStamp, row);
            }
            row[column] = text;
        }

        /// <summary>
        /// Asks for the file name; nothing is written when the dialog is cancelled.
        /// </summary>
        public void SaveFileWithDlg()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Save recorded data";
            dlg.DefaultExt = ".csv";
            dlg.Filter = "CSV File (.csv)|*.csv";
            if (dlg.ShowDialog() == true)
            {
                SaveFile(dlg.FileName);
            }
        }

        public void SaveFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                if (_writeHeaders)
                {
                    writer.WriteLine("Time" + Separator + string.Join(Separator, _columns));
                }
                foreach (KeyValuePair<DateTime, Dictionary<string, string>> row in _rows)
                {
                    StringBuilder line = new StringBuilder(row.Key.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    foreach (string column in _columns)
                    {
                        string text;
                        row.Value.TryGetValue(column, out text);
                        line.Append(Separator).Append(text);
                    }
                    writer.WriteLine(line.ToString());
                }
            }
        }
    }
}
