using System;
using System.IO;

namespace JalroRen
{
	/// <summary>
	/// Settings live in a per-user JalroRen folder under the local application data folder.
	/// </summary>
	public static class SettingsFilePath
	{
		public static string GetSettingsFolder()
		{
			string settingsFolder;
			settingsFolder = Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData );
			settingsFolder = Path.Combine( settingsFolder, "JalroRen" );

			// The folder is created on first use, so callers can write into it straight away.
			if( !Directory.Exists( settingsFolder ) )
				Directory.CreateDirectory( settingsFolder );

			return settingsFolder;
		}

		public static string GetSettingsPath()
		{
			return Path.Combine( GetSettingsFolder(), "JalroRenSettings.txt" );
		}
	}
}
