/*
 * Starts the Windows Forms application with MainForm, keeping the first command-line argument in
 * openFileName. Exceptions raised on the UI thread and exceptions escaping Application.Run both go
 * to HandleException, which shows the message and then exits the application.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace JalroRen
{
	static class Program
	{
		public static string openFileName;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main( string[] args )
		{
			openFileName = string.Empty;
			// Subscribed before Run so UI-thread exceptions reach this handler instead of the
			// default error dialog.
			Application.ThreadException += new ThreadExceptionEventHandler( Application_ThreadException );

			if( args.Length > 0 )
				openFileName = args[0];

			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault( false );
				Application.Run( new MainForm() );
			}
			catch( Exception ex )
			{
				HandleException( ex );
			}
		}

		static void Application_ThreadException( object sender, ThreadExceptionEventArgs e )
		{
			HandleException( e.Exception );
		}

		private static void HandleException( Exception ex )
		{
			MessageBox.Show( "An Error Occurred:\r\n" + ex.Message + "\r\n\r\n" +
				Application.ProductName + " will now exit.",
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );

			Application.Exit();
		}
	}
}
