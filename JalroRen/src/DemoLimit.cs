/*
 * Tracks a trial period through a one-line file holding a first-use date, stored as the Base64 of
 * the UTF-8 short date string. CreateFile writes that file, and a file must exist at filename
 * before ReadFirstUseDate, HasExpired or GetDaysRemaining run, since each opens it and parses the
 * date back with current culture rules. Expiry falls 45 days after the stored date.
 */
using System;
using System.IO;
using System.Text;

namespace JalroRen
{
	public class DemoLimit
	{
		private int demoDays;
		private string filename;

		public DemoLimit( int demoDays, string filename )
		{
			this.demoDays = demoDays;
			this.filename = filename;
		}

		public int GetDemoDays()
		{
			return demoDays;
		}

		public void CreateFile()
		{
			CreateFile(DateTime.Now);
		}

		public void CreateFile(DateTime dateToUseAsFirstUse)
		{
			AssureSettingsFolderExists();

			// File.CreateText replaces any existing file, which restarts the period from the given
			// date.
			StreamWriter sw = File.CreateText(filename);
			byte[] encData_byte = System.Text.Encoding.UTF8.GetBytes(dateToUseAsFirstUse.ToShortDateString());
			string encodedData = Convert.ToBase64String(encData_byte);
			sw.WriteLine(encodedData);
			sw.Close();
			sw.Dispose();
		}

		static private void AssureSettingsFolderExists()
		{
			string settingsFolderName = SettingsFilePath.GetSettingsFolder();
			if( !Directory.Exists( settingsFolderName ) )
				Directory.CreateDirectory( settingsFolderName );
		}

		public string ReadFirstUseDate()
		{
			StreamReader sr = File.OpenText( filename );
			string encodedDate = sr.ReadLine();
			byte[] decData_byte = Convert.FromBase64String(encodedDate);
			encodedDate = System.Text.Encoding.UTF8.GetString(decData_byte);
			sr.Close();
			sr.Dispose();

			return encodedDate;
		}

		public bool HasExpired()
		{
			DateTime firstUseDate = DateTime.Parse( ReadFirstUseDate() );
			DateTime expirationDate = firstUseDate.AddDays( 45 );

			return DateTime.Now >= expirationDate;
		}

		public int GetDaysRemaining()
		{
			DateTime firstUseDate = DateTime.Parse( ReadFirstUseDate() );
			TimeSpan daysUsed = DateTime.Now - firstUseDate;

			// Counts whole elapsed days, so 10.7 days used leaves 35; the result goes negative
			// once more than 45 days have passed.
			return 45 - daysUsed.Days;
		}
	}
}
