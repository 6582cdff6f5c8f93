/*
 * Drives a line-based command protocol over an ICommunication link. Each request is a command
 * string, and the reply is read one line at a time. A reply that starts by echoing the command has
 * that echo skipped, then "OK" means success and "??" means rejection. UploadSteps and the two
 * database readers open the link and close it again themselves. SendCommandWithOK,
 * UploadColumnNames, ClearTableData and GetAllDatabaseData send on the link as it stands and never
 * call Open or Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;

namespace ProAction
{
    public class Communicator
    {

        /// <summary>
        /// Link passed in by the constructor; every method delegates its I/O to it.
        /// </summary>
        ICommunication comm;

        public Communicator(ICommunication comm)
        {
            this.comm = comm;
        }

        public bool Open()
        {
            return comm.Open();
        }
        
        public void Close()
        {
            comm.Close();
        }

        public void SendCommand(string command)
        {
            comm.SendCommand(command);
        }

        public string GetSingleResponseLine()
        {
            return comm.GetSingleResponseLine();
        }

        #region Other Commands

        public bool IsInSetupMode()
        {
            return this.SendCommandWithOK("KNIX");
        }

        /// <summary>
        /// Sends a command and reports whether the reply contains "OK". A first line containing the
        /// command text is taken as the echo and one more line is read, so "KNIX" answered by
        /// "KNIX" then "OK" returns true. Only one line after any echo is examined.
        /// </summary>
        private bool SendCommandWithOK(string command)
        {
            comm.SendCommand(command);

            string line = comm.GetSingleResponseLine();

            if (line.Contains(command))
            {
                line = comm.GetSingleResponseLine();
            }

            return line.Contains("OK");
        }
        #endregion

        #region Steps
        public bool ClearSteps()
        {
            return SendCommandWithOK("SP.CLEARALL");
        }


        /// <summary>
        /// Returns the data lines of a step dump. The list is empty if the link will not open, or
        /// if any line contains "??", in which case lines already gathered are discarded.
        /// </summary>
        public List<string> UploadSteps()
        {
            List<string> lines = new List<string>();

            if (!comm.Open())
            {
                return lines;
            }

            // Request a dump of the steps.
            comm.SendCommand("SP.DUMP");

            string line = comm.GetSingleResponseLine();

            // The dump ends at the first null or empty line; echo and "OK" lines are dropped by
            // IsDataResponse rather than ending the loop.
            while (!string.IsNullOrEmpty(line))
            {
                if (IsDataResponse(line))
                {
                    lines.Add(line);
                }
                else if (line.Contains("??"))
                {
                    comm.Close();
                    return new List<string>();
                }

                line = comm.GetSingleResponseLine();
            }

            comm.Close();

            return lines;
        }
        #endregion

        #region Databases

        public bool ClearDatabases()
        {
            return this.SendCommandWithOK("DB.DELALL");
        }

        /// <summary>
        /// Uploads the databases. Each line is a comma separated value. Index 0 is the table number. 1 is the slot number. 2 is the column names.
        /// </summary>
        /// <returns>A list of strings that contain table and schema info</returns>
        public List<string> UploadDatabases()
        {
            List<string> lines = new List<string>();

            // Each reader opens and closes the link separately, and both append to the same list,
            // so name lines (prefixed "0|") come before the unprefixed schema lines.
            ReadTableNames(ref lines);
            ReadSchemas(ref lines);

            return lines;
        }

        private void ReadTableNames(ref List<string> lines)
        {

            if (!comm.Open())
            {
                return;
            }

            // Queries tables 1 through 8, each at slot 0 (the "#0" suffix). A table that returns
            // no data line is left out, so the list can hold fewer than eight entries.
            for (int i = 1; i <= 8; i++)
            {
                string command = string.Format("DB.ALIAS.{0}#0", i.ToString());
                comm.SendCommand(command);

                string line = comm.GetSingleResponseLine();

                if (line != null && line.Contains("DB.ALIAS"))
                {
                    line = comm.GetSingleResponseLine();
                }

                if (!string.IsNullOrEmpty(line) && IsDataResponse(line))
                {
                    lines.Add("0|" + line);
                }
            }

            comm.Close();
        }

        private void ReadSchemas(ref List<string> lines)
        {
            if (!comm.Open())
            {
                return;
            }

            for (int i = 1; i <= 8; i++)
            {
                string command = string.Format("DB.SCHEMA.{0}#0", i.ToString());
                comm.SendCommand(command);

                string line = comm.GetSingleResponseLine();

                if (line != null && line.Contains("DB.SCHEMA"))
                {
                    line = comm.GetSingleResponseLine();
                }

                if (!string.IsNullOrEmpty(line) && IsDataResponse(line))
                {
                    lines.Add(line);
                }
            }

            comm.Close();
        }

        /// <summary>
        /// A line counts as data only if it contains none of the echo texts, "OK" or "??" anywhere
        /// in it; the match is by substring, not by whole line.
        /// </summary>
        private bool IsDataResponse(string line)
        {
            return !line.Contains("SP.DUMP") &&
                !line.Contains("DB.ALIAS") &&
                !line.Contains("DB.SCHEMA") &&
                !line.Contains("OK") &&
                !line.Contains("??");
        }

        public string UploadColumnNames(int slot, int tableNumber)
        {
            string columnNames = "";

            // The command puts the table number before "#" and the slot after it, the reverse of
            // the parameter order.
            comm.SendCommand(string.Format("DB.SCHEMA.{0}#{1}", tableNumber.ToString(), slot.ToString()));

            string line = comm.GetSingleResponseLine();

            if (line.Contains("DB.SCHEMA"))
            {
                line = comm.GetSingleResponseLine();
            }


            string[] tokens = line.Split(',');

            bool first = true;
            // Get all the column names
            for (int i = 2; i < tokens.Length; i += 3)
            {
                if (first)
                {
                    columnNames += tokens[i];
                    first = false;
                }
                else
                {
                    columnNames = columnNames + "," + tokens[i];
                }
            }

            return columnNames;
        }

        public bool ClearTableData(int slot, int tableNumber)
        {
            string command = string.Format("DB.CLEAR.{0}#{1}", tableNumber.ToString(), slot.ToString());

            comm.SendCommand(command);

            string line = comm.GetSingleResponseLine();

            if (line.Contains("DB.CLEAR"))
            {
                line = comm.GetSingleResponseLine();
            }

            return line.Contains("OK");
        }

        public string GetAllDatabaseData(int slot, int tableNumber)
        {
            string command = string.Format("DB.DATA.{0}#{1}", tableNumber, slot);
            StringBuilder dataBuilder = new StringBuilder();

            comm.SendCommand(command);
            string line = comm.GetSingleResponseLine();

            // Skip the command echo portion.
            if (line != null && line.Contains("DB.DATA"))
            {
                line = comm.GetSingleResponseLine();
            }

            // Reading stops at the first null or empty line or at a "??" line, and that "??" line
            // is not kept.
            while (!string.IsNullOrEmpty(line) && !line.Contains("??"))
            {
                // Each line's '|' separators become commas, so "1|2" and "3|4" come back as
                // "1,2\r\n3,4" once the trailing line break is trimmed.
                dataBuilder.Append(line.Replace('|', ','));
                dataBuilder.Append("\r\n");

                line = comm.GetSingleResponseLine();
            }

            // Remove extra newline
            return dataBuilder.ToString().TrimEnd(new char[] { '\r', '\n' });
        }
        #endregion
    }
}
