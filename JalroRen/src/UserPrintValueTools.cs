/*
 * Keeps the user print values in one shared store and mirrors each as a ListBox line, with value n
 * at item index n - 1, so LoadEmptyValues must fill the list before any SetUserPrintValue call.
 */
namespace JalroRen
{
	internal static class UserPrintValueTools
	{
		private static UserPrintValues values = new UserPrintValues();

		public static void LoadEmptyValues( System.Windows.Forms.ListBox lb )
		{
			lb.Items.Clear();

			for( int i = 1; i <= UserPrintValues.MaxUserPrintValue; i++ )
			{
				values.SetValue( i, "" );
				lb.Items.Add( string.Format( "[{0:00}]:", i ) );
			}

			lb.SelectedIndex = 0;
		}

		public static void SetUserPrintValue( System.Windows.Forms.ListBox lb, int index, string value )
		{
			// check for string length
			if( value.Length > 16 )
				value = value.Substring( 0, 16 );

			values.SetValue( index, value );

			// The stored and shown text is at most 16 characters; e.g. index 5 shows as "[05]:
			// text".
			lb.Items[index - 1] = string.Format( "[{0:00}]: {1}", index, value );
			lb.SelectedIndex = index - 1;
		}

		public static string GetUserPrintValue( int index )
		{
			return values.GetValue( index );
		}
	}
}
