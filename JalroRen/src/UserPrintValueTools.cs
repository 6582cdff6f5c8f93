namespace JalroRen
{
	/// <summary>
	/// Holds 99 user print values, numbered 1 to 99, and mirrors them in a list box.
	/// </summary>
	internal static class UserPrintValueTools
	{
		private static UserPrintValues values = new UserPrintValues();

		public static void LoadEmptyValues( System.Windows.Forms.ListBox lb )
		{
			lb.Items.Clear();

			// Every value is reset to empty, and list index equals value number minus one.
			for( int i = 1; i <= 99; i++ )
			{
				values.SetValue( i, "" );
				string s = string.Format( "[{0:00}]:", i );
				lb.Items.Add( s );
			}

			lb.SelectedIndex = 0;
		}

		public static void SetUserPrintValue( System.Windows.Forms.ListBox lb, int index, string value )
		{
			// check for string length
			if( value.Length > 16 )
				value = value.Substring( 0, 16 );

			values.SetValue( index, value );

			string newString = string.Format( "[{0:00}]: {1}", index, value );
			lb.Items[index - 1] = newString;
			lb.SelectedIndex = index - 1;
		}

		public static string GetUserPrintValue( int index )
		{
			return values.GetValue( index );
		}
	}
}
