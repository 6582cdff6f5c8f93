/*
 * Holds static helpers that convert between hours, minutes and seconds, strip NUL and line-break
 * characters from text, launch external programs, and show an error box when a tool fails.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ProAction
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	public static class Utilities
	{
		static public int HMSToSeconds(int hours, int minutes, int seconds)
		{
			return seconds + (minutes * 60) + (hours * 3600);
		}
		
		static public void SecondsToHMS(int totalSeconds, out int hours, out int minutes, out int seconds)
		{
			// Integer division splits the total: for example, 3725 gives 1 hour, leaving 125, then
			// 2 minutes and 5 seconds.
			hours = totalSeconds / 3600;
			totalSeconds -= hours * 3600;
			minutes = totalSeconds / 60;
			totalSeconds -= minutes * 60;
			seconds = totalSeconds;
		}
		
		static public string StripNullCRLF(string text)
		{
			// Removes every NUL, CR and LF character; a null text throws NullReferenceException.
			return text.Replace("\0", "").Replace("\r", "").Replace("\n", "");
		}
		
		static public void RunExternalExecutable(string executablePath)
		{
			Process.Start(executablePath);
		}
		
		static public void RunExternalExecutable(string executablePath, string arguments)
		{
			Process.Start(executablePath, arguments);
		}
		
		static public void ReportExternalExecutableError(string errorMessage)
		{
			MessageBox.Show("Error Running Tool:\n\n" + errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
