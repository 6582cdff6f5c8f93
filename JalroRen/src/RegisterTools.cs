/*
 * Keeps 256 numbered registers and mirrors each one as a line in a ListBox. Numbers 1 to 128
 * address integer registers and 129 to 256 real registers, and the list item for register n sits
 * at index n - 1, so LoadEmptyRegisters must fill the list before any increment, decrement or
 * update touches it. All changes funnel through UpdateRegisterValue, which writes the value under
 * a lock, rewrites the item text and selects that item.
 */
using System;
using ProAction;
using System.Windows.Forms;

namespace JalroRen
{
	public class RegisterEventArgs : EventArgs
	{
		private int registerNumber;

		public RegisterEventArgs( int registerNumber )
		{
			this.registerNumber = registerNumber;
		}

		public int RegisterNumber
		{
			get
			{
				return registerNumber;
			}
		}
	}
	public class DecrementRegisterEventArgs : EventArgs
	{
		private int registerNumber;

		public DecrementRegisterEventArgs( int registerNumber )
		{
			this.registerNumber = registerNumber;
		}

		public int RegisterNumber
		{
			get
			{
				return registerNumber;
			}
		}
	}
	internal static class RegisterTools
	{
		private static int[] integerRegisters = new int[128];
		private static float[] realRegisters = new float[128];
		/// <summary>
		/// Ceiling for increments on both integer and real registers.
		/// </summary>
		private const int MaxRegisterValue = 65535;
		private static object updateLock = new object();

		public static void LoadEmptyRegisters( ListBox lb )
		{
			lb.Items.Clear();

			// Integer items are labelled 1 to 128, e.g. "[007]: 0".
			for( int i = 1; i <= 128; i++ )
			{
				integerRegisters[i-1] = 0;
				lb.Items.Add( string.Format( "[{0:000}]: 0", i ) );
			}

			for( int i = 1; i <= 128; i++ )
			{
				realRegisters[i - 1] = 0;
				// Real items continue the numbering, so i + 128 labels them 129 to 256.
				lb.Items.Add( string.Format( System.Globalization.CultureInfo.CurrentCulture,
                    "[{0:000}]: {1}",  (i+128), 0f) );
			}

			lb.SelectedIndex = 0;
		}

		public static float GetRegisterValue( int registerNumber )
		{
			// Register 129 maps to realRegisters[0]; integer values come back widened to float.
			if( registerNumber <= 128 )
				return integerRegisters[registerNumber - 1];
			else
				return realRegisters[registerNumber - 1 - 128];
		}

		public static void IncrementRegister( ListBox lb, int registerNumber )
		{
			if( registerNumber <= 128 )
			{
				if( integerRegisters[registerNumber - 1] < MaxRegisterValue )
					UpdateRegisterValue( lb, registerNumber,
						integerRegisters[registerNumber - 1] + 1 );
			}
			else
			{
				// A real register below 65535 still gets a full 1 added, so 65534.5 becomes
				// 65535.5.
				if( realRegisters[registerNumber - 1 - 128] < MaxRegisterValue )
					UpdateRegisterValue( lb, registerNumber,
						realRegisters[registerNumber - 1 - 128] + 1 );
			}
		}

		public static void DecrementRegister( ListBox lb, int registerNumber )
		{
			// Decrements stop at 0, so a register already at that value stays unchanged.
			if( registerNumber <= 128 )
			{
				if( integerRegisters[registerNumber - 1] > 0 )
					UpdateRegisterValue( lb, registerNumber,
						integerRegisters[registerNumber - 1] - 1 );
			}
			else
			{
				if( realRegisters[registerNumber - 1 - 128] > 0 )
					UpdateRegisterValue( lb, registerNumber,
						realRegisters[registerNumber - 1 - 128] - 1 );
			}
		}

		public static void UpdateRegisterValue( ListBox lb, int registerNumber,
			float value )
		{
			lock( updateLock )
			{
				if( registerNumber <= 128 )
				{
					// The value is truncated for integer registers, so 3.7 is stored and shown as
					// 3.
					integerRegisters[registerNumber - 1] = (int)value;
					lb.Items[registerNumber - 1] = string.Format( System.Globalization.CultureInfo.CurrentCulture,
                        "[{0:000}]: {1}", registerNumber, (int)value);
				}
				else
				{
					realRegisters[registerNumber - 1 - 128] = value;
					lb.Items[registerNumber - 1] = string.Format( System.Globalization.CultureInfo.CurrentCulture,
                        "[{0:000}]: {1}", registerNumber, value );
				}


				lb.SelectedIndex = registerNumber - 1;
			}
		}
	}
}
