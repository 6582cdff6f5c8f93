using System.Collections.Generic;
using System.IO;

namespace ProAction
{
    /// <summary>
    /// Writes a list of rows to a text file, one row per line; the counterpart of Import.
    /// </summary>
    public static class Export
    {
        public static void ProcessExport(string filename, List<string> exportList)
        {
            using (StreamWriter sw = new StreamWriter(filename, false))
            {
                foreach (string line in exportList)
                {
                    sw.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// A row is empty when it holds nothing but field separators and white space, such as
        /// the "||" of a grid's blank new-row.
        /// </summary>
        public static bool IsEmptyRow(string row)
        {
            return row.Replace("|", "").Trim().Length == 0;
        }
    }
}
