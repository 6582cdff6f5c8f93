/*
 * Runs 32 countdown timers, addressed by 1-based number and guarded by locking the timer array
 * itself. StartTimer loads a countdown and marks the timer active, and each TimerTick call
 * subtracts 200 from every active timer, deactivating those that reach zero or below. A duration
 * stored with SetTimerActionDuration overrides the timeout passed to later StartTimer calls until
 * ReInitializeTimers clears it.
 */
using System.Windows.Forms;

namespace JalroRen
{
	internal static class TimerManager
	{
		public const int MaxTimers = 32;
		public const int TimerTickPeriod = 200;
		private static TimerData[] timers;

		static TimerManager()
		{
			timers = new TimerData[MaxTimers];

			for( int i = 0; i < MaxTimers; i++ )
			{
				timers[i] = new TimerData();
			}
		}

		public static void ReInitializeTimers()
		{
			lock( timers )
			{
				for ( int i = 0; i < MaxTimers; i++ )
				{
					timers[ i ].IsActive = false;
					timers[ i ].TimeRemaining = 0;
					timers[ i ].DurationWasSet = false;
					timers[ i ].SetTimerActionDuration = 0;
				}
			}
		}

		public static void TimerTick()
		{
			lock( timers )
			{
				for( int i = 0; i < MaxTimers; i++ )
				{
					if( timers[i].IsActive )
					{
						// With 500 remaining, three ticks leave 300, 100 and -100, and the third
						// deactivates the timer.
						timers[i].TimeRemaining -= TimerTickPeriod;

						if( TimerHasCompleted( i ) )
						{
							ResetTimer( i );
						}
					}
				}
			}
		}

		private static bool TimerHasCompleted( int index )
		{
			return timers[index].TimeRemaining <= 0;
		}

		/// <summary>
		/// Callers must already hold the lock on timers.
		/// </summary>
		private static void ResetTimer( int index )
		{
			timers[index].IsActive = false;
			timers[index].TimeRemaining = 0;
		}

		public static bool IsTimerRunning( int timer )
		{
			bool result;

			lock( timers )
			{
				result = timers[timer - 1].IsActive;
			}

			return result;
		}

		public static void StartTimer( int timer, int timeout )
		{
			lock( timers )
			{
				if( timers[timer - 1].DurationWasSet )
					timeout = timers[timer - 1].SetTimerActionDuration;

				timers[timer - 1].TimeRemaining = timeout;
				timers[timer - 1].IsActive = true;
			}
		}

		public static void StopTimer( int timer )
		{
			lock( timers )
			{
				ResetTimer( timer - 1 );
			}
		}

		public static bool WasTimerDurationSet( int timer )
		{
			bool result;

			lock( timers )
			{
				result = timers[timer - 1].DurationWasSet;
			}

			return result;
		}

		public static void SetTimerActionDuration( int timer, int duration )
		{
			lock( timers )
			{
				// Loads the countdown but does not activate the timer; StartTimer does that.
				timers[timer - 1].TimeRemaining = duration;
				timers[timer - 1].DurationWasSet = true;
				timers[timer - 1].SetTimerActionDuration = duration;	
			}
		}

		public static int GetTimerActionDuration( int timer )
		{
			int result;

			lock( timers )
			{
				result = timers[timer - 1].SetTimerActionDuration;
			}

			return result;
		}
	}
}
