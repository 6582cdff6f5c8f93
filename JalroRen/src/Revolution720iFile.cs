using System;
using System.Collections.Generic;
using System.Xml;

namespace JalroRen
{
    class Revolution720iFile
    {
        private Dictionary<string, string> settings = new Dictionary<string, string>();

        public Revolution720iFile(String filename)
        {
            ParseSettingsContent(ReadFile(filename));
        }

        private string ReadFile(string filename)
        {
            string settingsContent = "";
            XmlTextReader xmlFile = new XmlTextReader(filename);
            try
            {
                xmlFile.XmlResolver = null;
                while (xmlFile.Read())
                {
                    // If more than one Config element exists, the content of the last one is kept.
                    if (xmlFile.Name == "Config")
                    {
                        settingsContent = xmlFile.ReadElementContentAsString();
                    }
                }
            }
            finally
            {
                // Closed even when the XML is malformed, so the file is not left open.
                xmlFile.Close();
            }
            return settingsContent;
        }

        private void ParseSettingsContent(string nodeContent)
        {
            // Removing carriage returns lets files with either line ending split on '\n' alone.
            nodeContent = nodeContent.Replace("\r", "");
            string[] settingsItems = nodeContent.Split('\n');
            foreach (string item in settingsItems)
            {
                string[] setting = item.Split('=');
                // A line with more than one '=' is skipped. An empty line becomes an empty key
                // with an empty value, and a repeated key, such as a second empty line, keeps
                // the last value.
                if (setting.Length == 2)
                {
                    settings[setting[0]] = setting[1];
                }
                else if (setting.Length == 1)
                {
                    settings[setting[0]] = String.Empty;
                }
            }
        }

        public Dictionary<string, string> GetSettings()
        {
            return settings;
        }
    }
}
