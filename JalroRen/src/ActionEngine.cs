/*
 * Turns a step's actions into events. RunActionList walks an action list in order, and RunAction
 * picks a branch by the action's exact runtime type. In that branch it first does any work the
 * engine owns, then raises the matching event if a handler is attached. The engine keeps the step
 * list given to its constructor, so enabling or disabling a step changes the StepEntity objects
 * its owner holds, and FindCondition numbers entities through that same list. Compare actions move
 * values between condition entities and the static UserEntryTools user values, and database
 * compares read rows from DatabaseData. Timers are started and stopped through TimerManager before
 * their events fire.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ProAction;

namespace JalroRen
{
	/// <summary>
	/// Runs the action lists of a step: raises each action's IAction event for MainForm, and does
	/// itself the part of an action that only the engine can do (step enable flags, timers, user
	/// clear and the compare values of conditions).
	/// </summary>
	internal class ActionEngine : IAction
	{
		/// <summary>
		/// The same list object the constructor received: SetStepEnabled writes Enabled flags into
		/// it and FindCondition counts entities through it. If the caller later assigns a new list
		/// to its variable, the engine still uses the old one, because only the reference passed at
		/// construction is stored.
		/// </summary>
		List<StepEntity> stepList;

		/// <summary>
		/// Each event below is raised only when it has at least one handler. An action whose event
		/// has no handler still does its engine-side work (step flags, timers, user clear, compare
		/// values) and otherwise does nothing.
		/// </summary>
		public event AccumulateScaleEventHandler AccumulateScaleEvent;
		public event ActivateStepEventHandler ActivateStepEvent;
		public event ClearAccumulatorEventHandler ClearAccumulatorEvent;
		public event ClearRegisterEventHandler ClearRegisterEvent;
		public event ClearRegistersEventHandler ClearRegistersEvent;
		public event ClearTareEventHandler ClearTareEvent;
		public event DeactivateStepEventHandler DeactivateStepEvent;
		public event DecrementRegisterEventHandler DecrementRegisterEvent;
		public event IncrementRegisterEventHandler IncrementRegisterEvent;
		public event DigitalOutputEventHandler DigitalOutputEvent;
		public event PauseEventHandler PauseEvent;
		public event PrintEventHandler PrintEvent;
		public event ResetEventHandler ResetEvent;
		public event RestoreEventHandler RestoreEvent;
		public event StartTimerEventHandler StartTimerEvent;
		public event StopTimerEventHandler StopTimerEvent;
		public event TareScaleEventHandler TareScaleEvent;
		public event SetTareEventHandler SetTareEvent;
		public event UserClearEventHandler UserClearEvent;
		public event UserGetEventHandler UserGetEvent;
		public event UserAddEventHandler UserAddEvent;
		public event UserSubtractEventHandler UserSubtractEvent;
		public event UserMultiplyEventHandler UserMultiplyEvent;
		public event UserDivideEventHandler UserDivideEvent;
		public event UserGetCompareEventHandler UserGetCompareEvent;
		public event UserSetCompareEventHandler UserSetCompareEvent;
		public event DBAddEventHandler DBAddEvent;
		public event DBCaptureEventHandler DBCaptureEvent;
		public event DBClearFieldEventHandler DBClearFieldEvent;
		public event DBCopyEventHandler DBCopyEvent;
		public event DBDeleteEventHandler DBDeleteEvent;
		public event DBPromptEventHandler DBPromptEvent;
		public event DBReadEventHandler DBReadEvent;
		public event DBSearchEventHandler DBSearchEvent;
		public event DBSetCompareEventHandler DBSetCompareEvent;
		public event DBSortEventHandler DBSortEvent;
		public event DBWriteEventHandler DBWriteEvent;
		public event ReadFromRegisterEventHandler ReadFromRegisterEvent;
		public event WriteToRegisterEventHandler WriteToRegisterEvent;
		public event GetDatabaseRecordEventHandler GetDatabaseRecordEvent;
		public event GetCapturedValueEventHandler GetCapturedValueEvent;
		public event SetPrintTextEventHandler SetPrintTextEvent;
		public event SetNumericPrintTextEventHandler SetNumericPrintTextEvent;
		public event SetTimerEventHandler SetTimerEvent;
		public event GetTimerEventHandler GetTimerEvent;

		/// <summary>
		/// Marks a compare action whose condition number names no condition of its compare type.
		/// </summary>
		private const string InvalidConditionNumber = "INVALID CONDITION NUMBER";

		/// <summary>
		/// The ref modifier gives access to the caller's variable, but only the list it held at
		/// this moment is kept; nothing is written back through it.
		/// </summary>
		public ActionEngine( ref List<StepEntity> stepList )
		{
			this.stepList = stepList;
		}

		/// <summary>
		/// Runs the actions in list order.
		/// </summary>
		public void RunActionList( List<EntityBase> actionList )
		{
			// An exception from any action, such as an unknown action type or a null entry failing
			// at GetType, ends the loop, so the later actions in the list do not run.
			foreach( EntityBase baseEntity in actionList )
				RunAction( baseEntity );
		}

		/// <summary>
		/// Matches exact types only, so a subclass of a known action type throws.
		/// </summary>
		private void RunAction( EntityBase baseEntity )
		{
			// The branches compare Type objects with ==, so a new action class needs its own
			// branch here; otherwise it reaches the final else and throws.
			Type type = baseEntity.GetType();

			// The simulator has no display prompts or events to act on.
			if( type == typeof( DisplayPromptActionEntity ) || type == typeof( EventActionEntity ) )
				return;

			// Scale
			if( type == typeof( TareScaleActionEntity ) )
			{
				// ScaleNumber is only called when a handler is attached, so a scale text without a
				// number throws only in that case; the same holds for the other scale branches
				// below.
				if( TareScaleEvent != null )
					TareScaleEvent( this, new TareScaleEventArgs( ScaleNumber( ((TareScaleActionEntity)baseEntity).ScaleNumber ) ) );
			}
			else if( type == typeof( SetTareActionEntity ) )
			{
				if( SetTareEvent != null )
					SetTareEvent( this, new SetTareEventArgs( ScaleNumber( ((SetTareActionEntity)baseEntity).ScaleNumber ) ) );
			}
			else if( type == typeof( ClearTareActionEntity ) )
			{
				if( ClearTareEvent != null )
					ClearTareEvent( this, new ClearTareEventArgs( ScaleNumber( ((ClearTareActionEntity)baseEntity).ScaleNumber ) ) );
			}
			else if( type == typeof( AccumulateScaleActionEntity ) )
			{
				if( AccumulateScaleEvent != null )
					AccumulateScaleEvent( this, new AccumulateScaleEventArgs( ScaleNumber( ((AccumulateScaleActionEntity)baseEntity).ScaleNumber ) ) );
			}
			else if( type == typeof( ClearAccumulatorActionEntity ) )
			{
				if( ClearAccumulatorEvent != null )
					ClearAccumulatorEvent( this, new ClearAccumulatorEventArgs( ScaleNumber( ((ClearAccumulatorActionEntity)baseEntity).ScaleNumber ) ) );
			}
			// Registers
			else if( type == typeof( ClearRegisterActionEntity ) )
			{
				// The register number is passed through unchanged; the engine does no range check
				// on it.
				if( ClearRegisterEvent != null )
					ClearRegisterEvent( this, new ClearRegisterEventArgs( ((ClearRegisterActionEntity)baseEntity).RegisterNumber ) );
			}
			else if( type == typeof( ClearRegistersActionEntity ) )
			{
				if( ClearRegistersEvent != null )
					ClearRegistersEvent( this, EventArgs.Empty );
			}
			else if( type == typeof( IncrementRegisterActionEntity ) )
			{
				if( IncrementRegisterEvent != null )
					IncrementRegisterEvent( this, new IncrementRegisterEventArgs( ((IncrementRegisterActionEntity)baseEntity).RegisterNumber ) );
			}
			else if( type == typeof( DecrementRegisterActionEntity ) )
			{
				if( DecrementRegisterEvent != null )
					DecrementRegisterEvent( this, new DecrementRegisterEventArgs( ((DecrementRegisterActionEntity)baseEntity).RegisterNumber ) );
			}
			else if( type == typeof( ReadFromRegisterActionEntity ) )
			{
				if( ReadFromRegisterEvent != null )
					ReadFromRegisterEvent( this, new ReadFromRegisterEventArgs( ((ReadFromRegisterActionEntity)baseEntity).RegisterNumber ) );
			}
			else if( type == typeof( WriteToRegisterActionEntity ) )
			{
				if( WriteToRegisterEvent != null )
					WriteToRegisterEvent( this, new WriteToRegisterEventArgs( ((WriteToRegisterActionEntity)baseEntity).RegisterNumber ) );
			}
			// Digital outputs and printing
			else if( type == typeof( DigitalOutputActionEntity ) )
			{
				DigitalOutputActionEntity actionEntity = (DigitalOutputActionEntity)baseEntity;
				// Example: relay 3 in slot 0 stays 3, and in slot 2 it gets the same increase as
				// in slot 1, because the slot value itself is never added.
				int adjRelayNumber = actionEntity.RelayNumber;

				// As for a digital input, any slot above zero moves the relay number up by 8.
				if( actionEntity.Slot > 0 )
					adjRelayNumber += DigitalIOManager.MaxLEDs / 4;

				// Only the exact text "ON" turns the relay on; any other value, including "on" or
				// null, sends false.
				if( DigitalOutputEvent != null )
					DigitalOutputEvent( this, new DigitalOutputEventArgs( adjRelayNumber, actionEntity.State == "ON" ) );
			}
			else if( type == typeof( PrintActionEntity ) )
			{
				if( PrintEvent != null )
					PrintEvent( this, new PrintEventArgs( ((PrintActionEntity)baseEntity).Format ) );
			}
			else if( type == typeof( UserSetPrintTextActionEntity ) )
			{
				UserSetPrintTextActionEntity actionEntity = (UserSetPrintTextActionEntity)baseEntity;
				if( SetPrintTextEvent != null )
					SetPrintTextEvent( this, new SetPrintTextEventArgs( actionEntity.Tag, actionEntity.ValueType ) );
			}
			else if( type == typeof( UserSetNumericPrintTextActionEntity ) )
			{
				UserSetNumericPrintTextActionEntity actionEntity = (UserSetNumericPrintTextActionEntity)baseEntity;
				if( SetNumericPrintTextEvent != null )
					SetNumericPrintTextEvent( this, new SetNumericPrintTextEventArgs( actionEntity.Tag, actionEntity.ValueType,
						actionEntity.Width, actionEntity.Precision ) );
			}
			// Process and steps
			else if( type == typeof( PauseProcessActionEntity ) )
			{
				// Pause, reset and restore change no engine state; they act only through their
				// handlers.
				if( PauseEvent != null )
					PauseEvent( this, EventArgs.Empty );
			}
			else if( type == typeof( ResetProcessActionEntity ) )
			{
				if( ResetEvent != null )
					ResetEvent( this, EventArgs.Empty );
			}
			else if( type == typeof( RestoreProcessActionEntity ) )
			{
				if( RestoreEvent != null )
					RestoreEvent( this, EventArgs.Empty );
			}
			else if( type == typeof( ActivateStepActionEntity ) )
			{
				int stepNumber = ((ActivateStepActionEntity)baseEntity).StepNumber;
				// The flag is set before the event is raised, so a handler already sees the new
				// Enabled value. A number outside 1 to the step count skips the flag but still
				// raises the event.
				SetStepEnabled( stepNumber, true );
				if( ActivateStepEvent != null )
					ActivateStepEvent( this, new ActivateStepEventArgs( stepNumber ) );
			}
			else if( type == typeof( DeactivateStepActionEntity ) )
			{
				int stepNumber = ((DeactivateStepActionEntity)baseEntity).StepNumber;
				// Same order as activation: Enabled is cleared first, and an out-of-range number
				// still reaches the handler.
				SetStepEnabled( stepNumber, false );
				if( DeactivateStepEvent != null )
					DeactivateStepEvent( this, new DeactivateStepEventArgs( stepNumber ) );
			}
			// Timers
			else if( type == typeof( StartTimerActionEntity ) )
			{
				StartTimerActionEntity actionEntity = (StartTimerActionEntity)baseEntity;
				// TimerManager starts the timer whether or not anyone listens, and it does so
				// before the event, so the timer is already running when a handler runs.
				TimerManager.StartTimer( actionEntity.TimerNumber, actionEntity.Duration );
				if( StartTimerEvent != null )
					StartTimerEvent( this, new StartTimerEventArgs( actionEntity.TimerNumber, actionEntity.Duration ) );
			}
			else if( type == typeof( StopTimerActionEntity ) )
			{
				int timerNumber = ((StopTimerActionEntity)baseEntity).TimerNumber;
				// The timer is stopped before the event, in the same way as start.
				TimerManager.StopTimer( timerNumber );
				if( StopTimerEvent != null )
					StopTimerEvent( this, new StopTimerEventArgs( timerNumber ) );
			}
			else if( type == typeof( SetTimerActionEntity ) )
			{
				// Setting and reading timer values is left entirely to the handlers; the engine
				// only passes the timer number.
				if( SetTimerEvent != null )
					SetTimerEvent( this, new SetTimerEventArgs( ((SetTimerActionEntity)baseEntity).TimerNumber ) );
			}
			else if( type == typeof( GetTimerActionEntity ) )
			{
				if( GetTimerEvent != null )
					GetTimerEvent( this, new GetTimerEventArgs( ((GetTimerActionEntity)baseEntity).TimerNumber ) );
			}
			// User values
			else if( type == typeof( UserClearActionEntity ) )
			{
				string valueType = ((UserClearActionEntity)baseEntity).ValueType;
				// The user value is cleared before the event, so the handler sees it already
				// cleared. An unrecognised value type clears nothing but still raises the event.
				ClearUserValue( valueType );
				if( UserClearEvent != null )
					UserClearEvent( this, new UserClearEventArgs( valueType ) );
			}
			else if( type == typeof( UserGetEntryActionEntity ) )
			{
				if( UserGetEvent != null )
					UserGetEvent( this, new UserGetEventArgs( ((UserGetEntryActionEntity)baseEntity).ValueType ) );
			}
			else if( type == typeof( UserAddValueActionEntity ) )
			{
				// The four arithmetic actions pass data type, field, source and value unchanged;
				// the arithmetic itself is done by their handlers.
				UserAddValueActionEntity actionEntity = (UserAddValueActionEntity)baseEntity;
				if( UserAddEvent != null )
					UserAddEvent( this, new UserAddEventArgs( actionEntity.DataType, actionEntity.Field, actionEntity.Source, actionEntity.Value ) );
			}
			else if( type == typeof( UserSubtractValueActionEntity ) )
			{
				UserSubtractValueActionEntity actionEntity = (UserSubtractValueActionEntity)baseEntity;
				if( UserSubtractEvent != null )
					UserSubtractEvent( this, new UserSubtractEventArgs( actionEntity.DataType, actionEntity.Field, actionEntity.Source, actionEntity.Value ) );
			}
			else if( type == typeof( UserMultiplyValueActionEntity ) )
			{
				UserMultiplyValueActionEntity actionEntity = (UserMultiplyValueActionEntity)baseEntity;
				if( UserMultiplyEvent != null )
					UserMultiplyEvent( this, new UserMultiplyEventArgs( actionEntity.DataType, actionEntity.Field, actionEntity.Source, actionEntity.Value ) );
			}
			else if( type == typeof( UserDivideValueActionEntity ) )
			{
				UserDivideValueActionEntity actionEntity = (UserDivideValueActionEntity)baseEntity;
				if( UserDivideEvent != null )
					UserDivideEvent( this, new UserDivideEventArgs( actionEntity.DataType, actionEntity.Field, actionEntity.Source, actionEntity.Value ) );
			}
			else if( type == typeof( GetCapturedValueActionEntity ) )
			{
				GetCapturedValueActionEntity actionEntity = (GetCapturedValueActionEntity)baseEntity;
				if( GetCapturedValueEvent != null )
					GetCapturedValueEvent( this, new GetCapturedValueEventArgs( actionEntity.CaptureType, actionEntity.ScaleSource,
						actionEntity.ResourceIndex, actionEntity.Slot, actionEntity.Bit ) );
			}
			// Compare values
			else if( type == typeof( UserGetCompareActionEntity ) )
			{
				UserGetCompareActionEntity actionEntity = (UserGetCompareActionEntity)baseEntity;
				string compareType = actionEntity.CompareType;
				EntityBase condition = FindCondition( actionEntity.ConditionNumber, compareType );

				// FindCondition returns null both for a number that names no condition and for a
				// condition of the wrong type. Either way the event reports InvalidConditionNumber
				// in place of the compare type, and no user value changes.
				if( condition == null )
					compareType = InvalidConditionNumber;
				else
					GetCompareValue( condition, compareType );

				// For a valid condition the user value was updated before this event, so the
				// handler can show the copied value.
				if( UserGetCompareEvent != null )
					UserGetCompareEvent( this, new UserGetCompareEventArgs( actionEntity.ConditionNumber, compareType ) );
			}
			else if( type == typeof( UserSetCompareActionEntity ) )
			{
				UserSetCompareActionEntity actionEntity = (UserSetCompareActionEntity)baseEntity;
				string compareType = actionEntity.CompareType;
				EntityBase condition = FindCondition( actionEntity.ConditionNumber, compareType );

				if( condition == null )
					compareType = InvalidConditionNumber;
				else
				{
					// A user date time that is not a time leaves the time of day as it was.
					try
					{
						// Example: WEIGHT reads UserReal and stores it as a float in WeightValue,
						// and DURATION reads UserInteger. Only ApplicationException is caught
						// here, so other exceptions from the conversion leave RunAction.
						SetCompareValue( condition, compareType, GetUserValue( compareType ) );
					}
					catch( ApplicationException )
					{
					}
				}

				if( UserSetCompareEvent != null )
					UserSetCompareEvent( this, new UserSetCompareEventArgs( actionEntity.ConditionNumber, compareType ) );
			}
			else if( type == typeof( DBSetCompareActionEntity ) )
			{
				DBSetCompareActionEntity actionEntity = (DBSetCompareActionEntity)baseEntity;
				string compareType = actionEntity.CompareType;
				EntityBase condition = FindCondition( actionEntity.ConditionNumber, compareType );

				if( condition == null )
					compareType = InvalidConditionNumber;
				else
				{
					// A missing table, record or field, or a value that does not parse, leaves the
					// compare value as it was.
					try
					{
						// Table and record numbers are 1-based and lowered by one before indexing.
						// For example, table 2, record 3, field 1 reads GetDatabaseRowData(1), row
						// index 2, cell index 0. An empty (null) cell converts to 0 for numeric
						// compare types rather than throwing.
						System.Windows.Forms.DataGridViewRow[] dataRows = DatabaseData.GetDatabaseRowData( DatabaseData.CurrentTable - 1 );
						SetCompareValue( condition, compareType,
							dataRows[DatabaseData.CurrentRecord - 1].Cells[actionEntity.Field - 1].Value );
					}
					catch( Exception )
					{
					}
				}

				// The event is raised whether or not the value was set; compareType is replaced
				// only when no condition matched.
				if( DBSetCompareEvent != null )
					DBSetCompareEvent( this, new DBSetCompareEventArgs( actionEntity.ConditionNumber, compareType, actionEntity.Field ) );
			}
			// Database
			else if( type == typeof( DBAddActionEntity ) )
			{
				// Database actions change no engine state. Record work is done by the handlers,
				// which receive the slot, index, field and similar values as stored in the action.
				DBAddActionEntity actionEntity = (DBAddActionEntity)baseEntity;
				if( DBAddEvent != null )
					DBAddEvent( this, new DBAddEventArgs( actionEntity.Slot, actionEntity.Index ) );
			}
			else if( type == typeof( DBCaptureActionEntity ) )
			{
				DBCaptureActionEntity actionEntity = (DBCaptureActionEntity)baseEntity;
				if( DBCaptureEvent != null )
					DBCaptureEvent( this, new DBCaptureEventArgs( actionEntity.Slot, actionEntity.CaptureType, actionEntity.Field,
						actionEntity.Scale, actionEntity.Bit, actionEntity.ResourceIndex ) );
			}
			else if( type == typeof( DBClearFieldActionEntity ) )
			{
				if( DBClearFieldEvent != null )
					DBClearFieldEvent( this, new DBClearFieldEventArgs( ((DBClearFieldActionEntity)baseEntity).Field ) );
			}
			else if( type == typeof( DBCopyActionEntity ) )
			{
				if( DBCopyEvent != null )
					DBCopyEvent( this, EventArgs.Empty );
			}
			else if( type == typeof( DBDeleteActionEntity ) )
			{
				if( DBDeleteEvent != null )
					DBDeleteEvent( this, EventArgs.Empty );
			}
			else if( type == typeof( DBPromptActionEntity ) )
			{
				DBPromptActionEntity actionEntity = (DBPromptActionEntity)baseEntity;
				if( DBPromptEvent != null )
					DBPromptEvent( this, new DBPromptEventArgs( actionEntity.Slot, actionEntity.Index, actionEntity.Field ) );
			}
			else if( type == typeof( DBReadActionEntity ) )
			{
				if( DBReadEvent != null )
					DBReadEvent( this, new DBReadEventArgs( ((DBReadActionEntity)baseEntity).Field ) );
			}
			else if( type == typeof( DBWriteActionEntity ) )
			{
				if( DBWriteEvent != null )
					DBWriteEvent( this, new DBWriteEventArgs( ((DBWriteActionEntity)baseEntity).Field ) );
			}
			else if( type == typeof( DBSearchActionEntity ) )
			{
				DBSearchActionEntity actionEntity = (DBSearchActionEntity)baseEntity;
				if( DBSearchEvent != null )
					DBSearchEvent( this, new DBSearchEventArgs( actionEntity.Slot, actionEntity.Index, actionEntity.Field, actionEntity.SearchType ) );
			}
			else if( type == typeof( DBSortActionEntity ) )
			{
				DBSortActionEntity actionEntity = (DBSortActionEntity)baseEntity;
				if( DBSortEvent != null )
					DBSortEvent( this, new DBSortEventArgs( actionEntity.Slot, actionEntity.Index, actionEntity.Field ) );
			}
			else if( type == typeof( GetDatabaseRecordActionEntity ) )
			{
				GetDatabaseRecordActionEntity actionEntity = (GetDatabaseRecordActionEntity)baseEntity;
				if( GetDatabaseRecordEvent != null )
					GetDatabaseRecordEvent( this, new GetDatabaseRecordEventArgs( actionEntity.Slot, actionEntity.Index, actionEntity.MoveType ) );
			}
			else
			{
				// Any action type not listed above stops the run with an exception.
				throw new ApplicationException( string.Format( "Invalid Action: {0}",
					baseEntity.Name ) );
			}
		}

		/// <summary>
		/// "SCALE1" gives 1.
		/// </summary>
		private static int ScaleNumber( string scale )
		{
			// Upper-casing first lets "scale2" parse as 2. Every "SCALE" is removed and the rest
			// must be an integer: surrounding spaces are allowed, but "SCALE1A" throws
			// FormatException and a null scale throws NullReferenceException.
			return int.Parse( scale.ToUpper( CultureInfo.InvariantCulture ).Replace( "SCALE", "" ), CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// StepNumber is 1-based; a number outside the program is left to MainForm to log.
		/// </summary>
		private void SetStepEnabled( int stepNumber, bool enabled )
		{
			// Example: step 3 of a five-step program sets stepList[2], while step 0 or step 6
			// changes nothing.
			if( stepNumber >= 1 && stepNumber <= stepList.Count )
				stepList[stepNumber - 1].Enabled = enabled;
		}

		private static void ClearUserValue( string valueType )
		{
			// Matching is exact and case-sensitive. Both "TIMEDATE" and "DATETIME" clear the date
			// time, and any other text, null included, clears nothing.
			switch( valueType )
			{
				case "INTEGER":
					UserEntryTools.ClearUserInteger();
					break;
				case "REAL":
					UserEntryTools.ClearUserReal();
					break;
				case "STRING":
					UserEntryTools.ClearUserString();
					break;
				case "TIMEDATE":
				case "DATETIME":
					UserEntryTools.ClearUserDateTime();
					break;
			}
		}

		/// <summary>
		/// Finds the condition that conditionNumber names, counting a program's entities from 1 in
		/// the order StepEntity.GetSerialCommand numbers them (each step's conditions, then its
		/// true, false and pause actions). Returns null unless it is a condition of the type that
		/// holds the compare type's value.
		/// </summary>
		private EntityBase FindCondition( int conditionNumber, string compareType )
		{
			// Example: if step 1 has 2 conditions and 3 true, 1 false and 0 pause actions, its
			// conditions are 1 and 2, its actions take 3 to 6, and step 2's first condition is 7.
			int number = 1;

			foreach( StepEntity step in stepList )
			{
				foreach( EntityBase condition in step.ConditionList )
				{
					// The post-increment compares before counting up, so the first condition
					// matches 1. A match of the wrong type returns null at once instead of
					// searching further.
					if( number++ == conditionNumber )
						return condition.GetType() == CompareConditionType( compareType ) ? condition : null;
				}
				// Actions are skipped by count only, so a number that falls on an action never
				// matches and the search ends with null.
				number += step.TrueActionList.Count + step.FalseActionList.Count + step.PauseActionList.Count;
			}

			return null;
		}

		private static Type CompareConditionType( string compareType )
		{
			// An unknown compare type gives null, and no condition's GetType equals null, so
			// FindCondition then returns null.
			switch( compareType )
			{
				case "WEIGHT":
				case "BANDVAL":
				case "PREACT":
					return typeof( WeightCompareConditionEntity );
				case "REGISTER":
					return typeof( RegisterCompareConditionEntity );
				case "TOD":
				case "DURATION":
					return typeof( TimeOfDayCompareConditionEntity );
				default:
					return null;
			}
		}

		/// <summary>
		/// Copies the compare value into the user value of its type.
		/// </summary>
		private static void GetCompareValue( EntityBase condition, string compareType )
		{
			// Each cast relies on FindCondition having already checked the condition's type
			// through CompareConditionType, so both switches must list the same compare types. An
			// unknown compare type copies nothing.
			switch( compareType )
			{
				case "WEIGHT":
					UserEntryTools.UserReal = ((WeightCompareConditionEntity)condition).WeightValue;
					break;
				case "BANDVAL":
					UserEntryTools.UserReal = ((WeightCompareConditionEntity)condition).BandValue;
					break;
				case "PREACT":
					UserEntryTools.UserReal = ((WeightCompareConditionEntity)condition).PreactValue;
					break;
				case "REGISTER":
					UserEntryTools.UserInteger = ((RegisterCompareConditionEntity)condition).TargetValue;
					break;
				case "TOD":
					UserEntryTools.UserDateTime = ((TimeOfDayCompareConditionEntity)condition).TargetTime;
					break;
				case "DURATION":
					UserEntryTools.UserInteger = ((TimeOfDayCompareConditionEntity)condition).Duration;
					break;
			}
		}

		/// <summary>
		/// The user value of the compare value's type.
		/// </summary>
		private static object GetUserValue( string compareType )
		{
			// Any compare type other than REGISTER, DURATION or TOD falls to the real user value,
			// which covers WEIGHT, BANDVAL and PREACT.
			switch( compareType )
			{
				case "REGISTER":
				case "DURATION":
					return UserEntryTools.UserInteger;
				case "TOD":
					return UserEntryTools.UserDateTime;
				default:
					return UserEntryTools.UserReal;
			}
		}

		/// <summary>
		/// Sets the compare value from a number or from text, read in the current culture.
		/// </summary>
		private static void SetCompareValue( EntityBase condition, string compareType, object value )
		{
			// Text is parsed by current-culture rules. For example, under a culture whose decimal
			// separator is a comma, "2,5" gives 2.5 for WEIGHT. For TOD, a date time value is
			// stored as its current-culture text.
			switch( compareType )
			{
				case "WEIGHT":
					((WeightCompareConditionEntity)condition).WeightValue = Convert.ToSingle( value, CultureInfo.CurrentCulture );
					break;
				case "BANDVAL":
					((WeightCompareConditionEntity)condition).BandValue = Convert.ToSingle( value, CultureInfo.CurrentCulture );
					break;
				case "PREACT":
					((WeightCompareConditionEntity)condition).PreactValue = Convert.ToSingle( value, CultureInfo.CurrentCulture );
					break;
				case "REGISTER":
					((RegisterCompareConditionEntity)condition).TargetValue = Convert.ToInt32( value, CultureInfo.CurrentCulture );
					break;
				case "TOD":
					((TimeOfDayCompareConditionEntity)condition).TargetTime = Convert.ToString( value, CultureInfo.CurrentCulture );
					break;
				case "DURATION":
					((TimeOfDayCompareConditionEntity)condition).Duration = Convert.ToInt32( value, CultureInfo.CurrentCulture );
					break;
			}
		}
	}
}
