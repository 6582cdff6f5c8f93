/*
 * Reads a text file line by line into a list of strings and returns the list.
 */
using System.Collections.Generic;
using System.IO;

namespace ProAction
{
    public static class Import
    {
        public static List<string> ProcessImport(string filename)
        {
            List<string> importList = new List<string>();

            using (StreamReader sr = new StreamReader(filename))
            {
                string line = sr.ReadLine();

                // Reading stops at the end of the file or at the first empty line, whichever comes
                // first. Lines after a blank row are not returned.
                while ((!string.IsNullOrEmpty(line)))//added to handle files with blank rows
                {
                    importList.Add(line);

                    line = sr.ReadLine();

                }
            }

            return (importList);
        }
    }
}
