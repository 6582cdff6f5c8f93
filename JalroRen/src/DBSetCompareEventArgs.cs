/*
 * Immutable event data tying a condition number to a compare type string and a field number; all
 * three are fixed in the constructor and only readable afterwards.
 */
using System;
using ProAction;

namespace JalroRen
{
	public class DBSetCompareEventArgs : EventArgs
	{
		private int conditionNumber;
		private string compareType;
		private int field;

		public DBSetCompareEventArgs( int conditionNumber, string compareType,
			int field )
		{
			this.conditionNumber = conditionNumber;
			this.compareType = compareType;
			this.field = field;
		}

		public int ConditionNumber
		{
			get
			{
				return conditionNumber;
			}
		}

		public string CompareType
		{
			get
			{
				return compareType;
			}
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
