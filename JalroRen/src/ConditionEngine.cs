/*
 * Decides whether a list of configured conditions currently holds, combining them with AND and
 * stopping at the first failure. Each condition object is routed by its exact runtime type to one
 * check. Each check reads shared live state such as relays, scale weight, registers, timers, soft
 * keys, user entries and the current database record, or the step list given to the constructor. A
 * condition of an unlisted type makes the evaluation throw. A passing weight condition also leaves
 * its target weight in LastExecutedTripValue as a side effect.
 */
using System;
using System.Collections.Generic;
using ProAction;

namespace JalroRen
{
	internal class ConditionEngine
	{
		/// <summary>
		/// Steps in order, so StepNumber 1 maps to index 0; the list is held by reference, so later
		/// Enabled changes in the caller's list are seen here.
		/// </summary>
		List<StepEntity> stepList;

		public ConditionEngine( List<StepEntity> stepList )
		{
			this.stepList = stepList;
		}

		/// <summary>
		/// An empty list returns true. Because evaluation stops at the first false, conditions
		/// after it are not checked and their side effects, such as recording a weight trip value,
		/// do not happen.
		/// </summary>
		public bool EvaluateConditionsList( List<EntityBase> conditionsList )
		{
			foreach( EntityBase baseEntity in conditionsList )
			{
				// only need one condition to fail to cause a failure
				if( !CheckCondition( baseEntity ) )
					return false;
			}

			return true;
		}

		private bool CheckCondition( EntityBase baseEntity )
		{
			// Matching uses GetType() equality, so a subclass of a listed condition type matches
			// none of these tests and reaches the exception below.
			if( baseEntity.GetType() == typeof(AlwaysFalseConditionEntity) )
				return false;
			if( baseEntity.GetType() == typeof( AlwaysTrueConditionEntity ) )
				return true;
			if( baseEntity.GetType() == typeof( DBFieldConditionEntity ) )
				return ProcessDBFieldCompare( baseEntity );
			if( baseEntity.GetType() == typeof( DBRecordConditionEntity ) )
				return ProcessDBRecordCompare( baseEntity );
			if( baseEntity.GetType() == typeof( DigitalInputCompareConditionEntity ) )
				return ProcessDigitalInputCompare( baseEntity );
			if( baseEntity.GetType() == typeof( MotionCompareConditionEntity ) )
				return ProcessMotionCompare( baseEntity );
			if( baseEntity.GetType() == typeof( RegisterCompareConditionEntity ) )
				return ProcessRegisterCompare( baseEntity );
			if( baseEntity.GetType() == typeof( StepStateCompareConditionEntity ) )
				return ProcessStepStateCompare( baseEntity );
			if( baseEntity.GetType() == typeof( TimeOfDayCompareConditionEntity ) )
				return ProcessTimeOfDayCompare( baseEntity );
			if( baseEntity.GetType() == typeof( TimerCompareConditionEntity ) )
				return ProcessTimerCompare( baseEntity );
			if( baseEntity.GetType() == typeof( UserEntryConditionEntity ) )
				return ProcessUserEntryCondition( baseEntity );
			if( baseEntity.GetType() == typeof( UserKeyCompareConditionEntity ) )
				return ProcessUserKeyCompare( baseEntity );
            if( baseEntity.GetType() == typeof( WeightCompareConditionEntity ) )
            {
                bool result =  ProcessWeightCompare( baseEntity );
                if ( result )
                {
                    WeightCompareConditionEntity weightCondition = (WeightCompareConditionEntity)baseEntity;
                    // Only a passing weight compare records its target WeightValue; a failing one
                    // leaves the earlier value in place.
                    LastExecutedTripValue.Value = weightCondition.WeightValue;
                }
                return result;
            }

			// Any condition type not listed above stops the whole evaluation with an exception
			// naming the condition.
			throw new ApplicationException( string.Format("Invalid Condition: {0}",
				baseEntity.Name ) );
		}

		private bool ProcessDigitalInputCompare( EntityBase baseEntity )
		{
			DigitalInputCompareConditionEntity conditionEntity =
				(DigitalInputCompareConditionEntity)baseEntity;
			int adjRelayNumber = conditionEntity.RelayNumber;

			// A positive slot shifts the relay by MaxLEDs / 4 = 8, so relay 3 in slot 1 reads
			// relay 11 from DigitalIOManager.
			if (conditionEntity.Slot > 0)
				adjRelayNumber += DigitalIOManager.MaxLEDs / 4;

			// Any TargetState other than "ON" is treated as the off test.
			if( conditionEntity.TargetState == "ON" )
				return DigitalIOManager.IsRelayOn( adjRelayNumber );
			else
				return !DigitalIOManager.IsRelayOn( adjRelayNumber );
		}

		private bool ProcessMotionCompare( EntityBase baseEntity )
		{
			MotionCompareConditionEntity conditionEntity = (MotionCompareConditionEntity)baseEntity;

			// Any Trip other than "MOTION" is true while the scale reports no motion.
			if( conditionEntity.Trip == "MOTION" )
				return ScaleInfo.Motion;
			else
				return !ScaleInfo.Motion;
		}

		private bool ProcessRegisterCompare( EntityBase baseEntity )
		{
			RegisterCompareConditionEntity conditionEntity =
				(RegisterCompareConditionEntity)baseEntity;

			// Real registers are cast to int here, so a stored 4.9 compares as 4.
			int regValue = (int)RegisterTools.GetRegisterValue( conditionEntity.RegisterNumber );

			switch( conditionEntity.Trip )
			{
				case "LOWER":
					return regValue < conditionEntity.TargetValue;
				case "HIGHER":
					return regValue > conditionEntity.TargetValue;
				case "EQUAL":
					return regValue == conditionEntity.TargetValue;
				// An unrecognised Trip falls back to the LOWER test.
				default:
					return regValue < conditionEntity.TargetValue;
			}
		}

		private bool ProcessStepStateCompare( EntityBase baseEntity )
		{
			StepStateCompareConditionEntity conditionEntity =
				(StepStateCompareConditionEntity)baseEntity;

			// StepNumber is 1-based; any TargetState other than "ACTIVE" is true when the step is
			// disabled.
			if( conditionEntity.TargetState == "ACTIVE" )
				return stepList[conditionEntity.StepNumber - 1].Enabled;
			else
				return !stepList[conditionEntity.StepNumber - 1].Enabled;
		}

		private bool ProcessTimeOfDayCompare( EntityBase baseEntity )
		{
			int hours, minutes, seconds;
			TimeOfDayCompareConditionEntity conditionEntity =
				(TimeOfDayCompareConditionEntity)baseEntity;

			// Duration is in seconds and becomes the length of the time window that starts at
			// TargetTime.
			SecondsToHMS( conditionEntity.Duration, out hours, out minutes, out seconds );

			string targetTimeString = conditionEntity.TargetTime;
			// A bare A or P is widened so the parse sees AM or PM, e.g. "8:30P" becomes "8:30PM";
			// Replace changes every A or P in the string, not only a suffix.
			if( targetTimeString.Contains( "A" ) && !targetTimeString.Contains( "AM" ) )
			{
				targetTimeString = targetTimeString.Replace( "A", "AM" );
			}
			else if( targetTimeString.Contains( "P" ) && !targetTimeString.Contains( "PM" ) )
			{
				targetTimeString = targetTimeString.Replace( "P", "PM" );
			}

			// A time-only string parses to that time on today's date, using the current UI
			// culture.
			DateTime startTime = Convert.ToDateTime(
				targetTimeString,
				System.Globalization.CultureInfo.CurrentUICulture);

			DateTime endTime = startTime + new TimeSpan( hours , minutes, seconds );
			// The window includes its start and excludes its end: with start 8:00 and Duration 60,
			// 8:00:59 passes and 8:01:00 does not.
			if( DateTime.Now >= startTime && DateTime.Now < endTime )
				return true;

			return false;
		}

		/// <summary>
		/// Splits a non-negative second count by integer division, whole hours first and then whole
		/// minutes from the rest; 3725 gives hours 1, minutes 2, seconds 5.
		/// </summary>
		private void SecondsToHMS( int totalSeconds, out int hours, out int minutes, out int seconds )
		{
			hours = totalSeconds / 3600;

			totalSeconds = totalSeconds - ( hours * 3600 );

			minutes = totalSeconds / 60;

			totalSeconds = totalSeconds - ( minutes * 60 );

			seconds = totalSeconds;
		}

		private bool ProcessTimerCompare( EntityBase baseEntity )
		{
			TimerCompareConditionEntity conditionEntity = (TimerCompareConditionEntity)baseEntity;

			// Any TargetState other than "RUNNING" is true when the timer is stopped.
			if( conditionEntity.TargetState == "RUNNING" )
				return TimerManager.IsTimerRunning( conditionEntity.TimerNumber );
			else
				return !TimerManager.IsTimerRunning( conditionEntity.TimerNumber );
		}

		private bool ProcessUserEntryCondition( EntityBase baseEntity )
		{
			// True whenever a user entry is available; the entity's own fields are not used.
			return UserEntryTools.UserEntryAvailable;
		}

		private bool ProcessUserKeyCompare( EntityBase baseEntity )
		{
			UserKeyCompareConditionEntity conditionEntity =
				(UserKeyCompareConditionEntity)baseEntity;

			return SoftKeyTools.IsKeyPressed( conditionEntity.KeyNumber );
		}

		private bool ProcessWeightCompare( EntityBase baseEntity )
		{
			WeightCompareConditionEntity conditionEntity =
				(WeightCompareConditionEntity)baseEntity;

			// Stays 0 when Mode is none of the four known values, and the trip test then runs
			// against zero.
			float weightValue = 0;

			// First, determine which weight to use for comparison
			if( conditionEntity.Mode == "GROSS" )
			{
				// In gross mode the current weight is already gross; otherwise tare is added back to
				// get gross.
				if( ScaleInfo.CurrentMode == Mode.GrossMode ){
					weightValue = ScaleInfo.CurrentWeight;
				}
				else
				{
					weightValue = ScaleInfo.CurrentWeight + ScaleInfo.TareWeight;
				}
			}
			else if( conditionEntity.Mode == "NET" )
			{
				weightValue = ScaleInfo.CurrentWeight;
			}
			else if( conditionEntity.Mode == "ROC" )
			{
				// ROC compares the scale's rate of change rather than a weight.
				weightValue = ScaleInfo.GetRateOfChange();
			}
			else if( conditionEntity.Mode == "ACCUM" )
			{
				weightValue = AccumulatorTools.GetAccumulatorWeight();
			}

			// Apply preact modifier
			if( conditionEntity.PreactMode == "ON"  )
			{
				// With target 100 and preact 2, HIGHER passes once the reading reaches 102 and
				// LOWER once the reading falls to 102.
				weightValue = weightValue - conditionEntity.PreactValue;
			}
			else if( conditionEntity.PreactMode == "FLOW" )
			{
				// FLOW discards the value chosen by Mode and compares the rate of change instead.
				weightValue = ScaleInfo.GetRateOfChange();
			}

			// Evaluate trip type
			float higherWeight = 0;
			float lowerWeight = 0;

			if( conditionEntity.Trip == "HIGHER" )
			{
				// HIGHER and LOWER both include equality with the target.
				return weightValue >= conditionEntity.WeightValue;
			}
			else if( conditionEntity.Trip == "LOWER" )
			{
				return weightValue <= conditionEntity.WeightValue;
			}
			else if( conditionEntity.Trip == "INBAND" )
			{
				higherWeight = weightValue + conditionEntity.BandValue;
				lowerWeight = weightValue - conditionEntity.BandValue;

				// INBAND passes when the target lies strictly inside weight ± band: weight 100,
				// band 5, target 103 gives 105 > 103 and 95 < 103, so true; target 105 gives
				// false.
				return higherWeight > conditionEntity.WeightValue && lowerWeight <
					conditionEntity.WeightValue;
			}
			else if( conditionEntity.Trip == "OUTBAND" )
			{
				higherWeight = weightValue + conditionEntity.BandValue;
				lowerWeight = weightValue - conditionEntity.BandValue;

				// OUTBAND passes when the target lies strictly outside weight ± band, so a target
				// exactly on an edge, such as 105 above, fails both band tests.
				return higherWeight < conditionEntity.WeightValue ||
					lowerWeight > conditionEntity.WeightValue;
			}

			// An unrecognised Trip never passes.
			return false;
		}

		private bool ProcessDBFieldCompare( EntityBase baseEntity )
		{
			DBFieldConditionEntity conditionEntity = (DBFieldConditionEntity)baseEntity;
			// CurrentTable is 1-based, hence the - 1.
			System.Windows.Forms.DataGridViewRow[] dataRows = DatabaseData.GetDatabaseRowData( DatabaseData.CurrentTable - 1 );

			// No rows, or no valid 1-based current record, makes the compare fail instead of
			// indexing out of range.
			if( dataRows == null || DatabaseData.CurrentRecord < 1 || DatabaseData.CurrentRecord > dataRows.Length )
				return false;

			System.Windows.Forms.DataGridViewRow dataRow = dataRows[DatabaseData.CurrentRecord - 1];

			if( dataRow == null )
				return false;

			// determine field type and process accordingly
			switch( GetFieldType( conditionEntity.FieldNumber ).ToUpper() )
			{
				case "INTEGER":
					// FieldNumber is 1-based; cell text that is not an integer makes int.Parse
					// throw rather than return false.
					if( int.Parse( dataRows[DatabaseData.CurrentRecord - 1].Cells[conditionEntity.FieldNumber - 1].Value.ToString() ) ==
						UserEntryTools.UserInteger )
					{
						return true;
					}
					return false;
				case "STRING":
					if( dataRows[DatabaseData.CurrentRecord - 1].Cells[conditionEntity.FieldNumber - 1].Value.ToString() ==
						UserEntryTools.UserString )
					{
						return true;
					}
					return false;
				case "TIMEDATE":
				case "DATETIME":
					// Date fields are compared as text, so the cell's string form must match the
					// user entry exactly.
					if( dataRows[DatabaseData.CurrentRecord - 1].Cells[conditionEntity.FieldNumber - 1].Value.ToString() ==
						UserEntryTools.UserDateTime )
					{
						return true;
					}
					return false;
				case "REAL":
					// REAL uses exact float equality after parsing, so 1.5 and 1.50 match but
					// values differing in the last digit do not.
					if( float.Parse( dataRows[DatabaseData.CurrentRecord - 1].Cells[conditionEntity.FieldNumber - 1].Value.ToString() ) ==
						UserEntryTools.UserReal )
					{
						return true;
					}
					return false;
				default:
					break;
			}

			return false;
		}

		private string GetFieldType( int field )
		{
			// Both the table number and the field number are 1-based.
			return DatabaseData.SchemaList[DatabaseData.CurrentTable - 1].FieldList[field - 1].DataType;
		}

		private bool ProcessDBRecordCompare( EntityBase baseEntity )
		{
			// Passes whenever any record is selected; the entity's fields are not used.
			return DatabaseData.CurrentRecord > 0;
		}
	}

}
