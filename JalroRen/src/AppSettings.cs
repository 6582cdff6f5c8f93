using System;
using System.IO;

namespace JalroRen
{
    /// <summary>
    /// Settings for the indicator display as well as file paths of both the MITEZA Editor and the Database editor
    /// </summary>
    class AppSettings
    {
        /// <summary>
        /// How the indicator display is to be shown (no buttons, everything such as buttons and text display)
        /// </summary>
        private string viewMode;

        /// <summary>
        /// Where the MITEZA Editor executable is located
        /// </summary>
        private string pceePath;

        /// <summary>
        /// Where the Database Editor executable is located
        /// </summary>
        private string dbePath;

        /// <summary>
        /// Loads the saved settings; only when no settings file exists are the defaults applied
        /// instead.
        /// </summary>
        public AppSettings()
        {
            if (!Read())
            {
                SetDefaults();
            }
        }

        /// <summary>
        /// View mode becomes "Full"; each editor path is used only if the executable exists at its
        /// install location, otherwise it is left empty.
        /// </summary>
        public void SetDefaults()
        {
            viewMode = "Full";
            if (File.Exists("C:\\Program Files\\DrasaTor\\ProAction MITEZA Editor\\ProActionPCEE.exe"))
                pceePath = "C:\\Program Files\\DrasaTor\\ProAction MITEZA Editor\\ProActionPCEE.exe";
            else
                pceePath = String.Empty;
            if (File.Exists("C:\\Program Files\\DrasaTor\\ProAction DB Editor\\ProActionDBE.exe"))
                dbePath = "C:\\Program Files\\DrasaTor\\ProAction DB Editor\\ProActionDBE.exe";
            else
                dbePath = String.Empty;
        }
        
        /// <summary>
        /// Reads the settings file and sets the values
        /// </summary>
        public bool Read()
        {
            // Returns false without changing any field when the settings file is absent, so the
            // constructor falls back to defaults.
            string path = SettingsFilePath.GetSettingsPath();
            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    char[] delimiters = new char[] { '=' };
                    string[] values;

                    // Lines are read by position, not by key: view, PCEE path, then DBE path, the
                    // same order Write uses. The value is the text after the first '=', so a value
                    // containing '=' is cut short.
                    values = sr.ReadLine().Split(delimiters);
                    viewMode = values[1];
                    values = sr.ReadLine().Split(delimiters);
                    pceePath = values[1];
                    values = sr.ReadLine().Split(delimiters);
                    dbePath = values[1];
                }
                // Fields are assigned directly here, so a view mode read from the file bypasses
                // the check in ViewMode.
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Writes the settings file storing user settings for MITEZA Simulator
        /// </summary>
        public void Write()
        {
            string path = SettingsFilePath.GetSettingsPath();
            // Overwrites the whole file; the line order must match what Read expects.
            using (StreamWriter sw = new StreamWriter(path, false))
            {
                sw.WriteLine("View="+this.ViewMode);
                sw.WriteLine("PCEE Path="+this.pceePath);
                sw.WriteLine("DBE Path="+this.dbePath);
            }
        }
        
        /// <summary>
        /// Gets or sets how the indicator display is shown (no buttons, everything such as buttons and text display)
        /// </summary>
        public String ViewMode
        {
            get { return viewMode; }
            set
            {
                // Only "Full" and "Indicator" are accepted; any other value is ignored and the
                // previous mode stays.
                if (value == "Full" || value == "Indicator")
                    viewMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the file path to PCEE
        /// </summary>
        public String PCEEPath
        {
            get { return pceePath; }
            set { pceePath = value; }
        }

        /// <summary>
        /// Gets or sets the file path to DBE
        /// </summary>
        public String DBEPath
        {
            get { return dbePath; }
            set { dbePath = value; }
        }
    }
}
