/*
 * Holds 32 on/off relay states shared across threads, addressed by 1-based relay number, with
 * reads and writes serialised on one lock.
 */
namespace JalroRen
{
	internal static class DigitalIOManager
	{
		public const int MaxLEDs = 32;

		private static bool[] relays = new bool[MaxLEDs];
		private static object updateLock = new object();

		public static void SetRelay( int relayNumber, bool on )
		{
			lock( updateLock )
			{
				// Relay numbers run 1 to 32; any other number throws IndexOutOfRangeException.
				relays[relayNumber - 1] = on;
			}
		}

		public static bool IsRelayOn( int relayNumber )
		{
			bool result;

			lock( updateLock )
			{
				result = relays[relayNumber - 1];
			}

			return result;
		}

        public static void InitializeRelays()
        {
            for( int i = 0; i < MaxLEDs; i++ )
            {
                relays[i] = false;
            }
        }
	}
}
