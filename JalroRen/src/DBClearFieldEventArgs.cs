/*
 * Immutable event data carrying one field number set at construction.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class DBClearFieldEventArgs : EventArgs
	{
		private int field;

		public DBClearFieldEventArgs( int field )
		{
			this.field = field;
		}

		public int Field
		{
			get
			{
				return field;
			}
		}
	}
}
