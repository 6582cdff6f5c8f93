/*
 * Immutable event data carrying a relay number and the on/off state for it, both fixed at
 * construction.
 */
using System;

namespace JalroRen
{
	public class DigitalOutputEventArgs : EventArgs
	{
		private int relayNumber;
		private bool on;

		public DigitalOutputEventArgs( int relayNumber, bool on )
		{
			this.relayNumber = relayNumber;
			this.on = on;
		}

		public int RelayNumber
		{
			get
			{
				return relayNumber;
			}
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
