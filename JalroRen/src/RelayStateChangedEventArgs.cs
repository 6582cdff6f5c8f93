/*
 * Immutable event data carrying a single on/off flag set at construction.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class RelayStateChangedEventArgs : EventArgs
	{
		private bool on;

		public RelayStateChangedEventArgs( bool on )
		{
			this.on = on;
		}

		public bool On
		{
			get
			{
				return on;
			}
		}
	}
}
