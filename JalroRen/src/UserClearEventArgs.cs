/*
 * Immutable event data carrying one value type string, fixed at construction and read-only.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class UserClearEventArgs : EventArgs
	{
		private string valueType;

		public UserClearEventArgs( string valueType )
		{
			this.valueType = valueType;
		}

		public string ValueType
		{
			get
			{
				return valueType;
			}
		}
	}
}
