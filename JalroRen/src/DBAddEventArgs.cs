/*
 * Immutable event data pairing a slot with an index, both fixed at construction and exposed
 * read-only.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class DBAddEventArgs : EventArgs
	{
		private int slot;
		private int index;

		public DBAddEventArgs( int slot, int index )
		{
			this.slot = slot;
			this.index = index;
		}

		public int Slot
		{
			get
			{
				return slot;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
		}
	}
}
