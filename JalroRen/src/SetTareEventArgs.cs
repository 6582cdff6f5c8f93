/*
 * Immutable event data carrying one scale number, fixed at construction and read-only.
 */
using System;

namespace JalroRen
{
	public class SetTareEventArgs : EventArgs
	{
		private int scaleNumber;

		public SetTareEventArgs( int scaleNumber )
		{
			this.scaleNumber = scaleNumber;
		}

		public int ScaleNumber
		{
			get
			{
				return scaleNumber;
			}
		}
	}
}
