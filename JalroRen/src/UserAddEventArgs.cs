/*
 * Immutable event data carrying a data type string, a field number, a source string and a float
 * value; all four are fixed in the constructor and only readable afterwards.
 */
using System;

namespace JalroRen
{
	public class UserAddEventArgs : EventArgs
	{
		private string dataType;
		private int field;
		private string source;
		private float value;



		public UserAddEventArgs( string dataType, int field, string source, float value )
		{
			this.dataType = dataType;
			this.field = field;
			this.source = source;
			this.value = value;
		}

		public string DataType
		{
			get
			{
				return dataType;
			}
		}

		public int Field
		{
			get
			{
				return field;
			}
		}

		public string Source
		{
			get
			{
				return source;
			}
		}

		public float Value
		{
			get
			{
				return value;
			}
		}
	}
}
