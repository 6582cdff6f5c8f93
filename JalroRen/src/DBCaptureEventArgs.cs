/*
 * Immutable event data describing a database capture: a slot, a capture type string, a field
 * number, a scale name, a bit and a resource ID. All six values are set once in the constructor
 * and exposed only through read-only properties, so handlers cannot alter them.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class DBCaptureEventArgs : EventArgs
	{
		private int slot;
		private string captureType;
		private int field;
		private string scale;
		private int bit;
		private int resourceID;

		public DBCaptureEventArgs( int slot, string captureType, int field, string scale, int bit, int resourceID )
		{
			this.slot = slot;
			this.captureType = captureType;
			this.field = field;
			this.scale = scale;
			this.bit = bit;
			this.resourceID = resourceID;
		}

		public int Slot
		{
			get
			{
				return slot;
			}
		}

		public string CaptureType
		{
			get
			{
				return captureType;
			}
		}

		public int Field
		{
			get
			{
				return field;
			}
		}

		public string Scale
		{
			get
			{
				return scale;
			}
		}

		public int Bit
		{
			get
			{
				return bit;
			}
		}

		public int ResourceID
		{
			get
			{
				return resourceID;
			}
		}
	}
}
