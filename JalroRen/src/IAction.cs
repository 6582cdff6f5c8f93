/*
 * Declares the shared vocabulary for the Simulator's action events. Two enums give units and mode
 * for tare, and StepState gives three step states. A static holder keeps the last executed trip
 * value as a float. Each action has a delegate type with the standard (sender, e) shape and its
 * own EventArgs subclass. IAction declares one event of each delegate type. A class implementing
 * IAction exposes these events, and code that subscribes to one is called with that action's
 * arguments.
 */
using System;
using System.Windows.Forms;
using ProAction;

namespace JalroRen
{
    /// <summary>
    /// Enumeration of known Units. These are used when Tare is performed.
    /// </summary>
    public enum Units { lb, kg }

    /// <summary>
    /// Enumeration of known Modes. These are used when Tare is performed.
    /// </summary>
    public enum Mode { GrossMode, NetMode }

    /// <summary>
    /// Holds the value of the last executed trip.
    /// </summary>
    internal static class LastExecutedTripValue
    {
        // This must default to 0 as a float.
        public static float Value = 0.0f;
    }

    #region Action event handler delegates
    /// <summary>
    /// The argument type fixes what a handler can learn about the action. TareScaleEventArgs
    /// carries only a scale number and no unit or mode.
    /// </summary>
    public delegate void TareScaleEventHandler( object sender, TareScaleEventArgs e );
    /// <summary>
    /// The handler gets the scale number from AccumulateScaleEventArgs.ScaleNumber; nothing else is
    /// passed.
    /// </summary>
    public delegate void AccumulateScaleEventHandler( object sender, AccumulateScaleEventArgs e );
    public delegate void IncrementRegisterEventHandler( object sender, IncrementRegisterEventArgs e );
    public delegate void DecrementRegisterEventHandler( object sender, DecrementRegisterEventArgs e );
    /// <summary>
    /// Both clear-tare and tare handlers identify the scale only by its integer number.
    /// </summary>
    public delegate void ClearTareEventHandler( object sender, ClearTareEventArgs e );
    public delegate void ClearAccumulatorEventHandler( object sender, ClearAccumulatorEventArgs e );
    /// <summary>
    /// This handler receives the number of a single register. ClearRegistersEventHandler below
    /// carries no data and so cannot target one register.
    /// </summary>
    public delegate void ClearRegisterEventHandler( object sender, ClearRegisterEventArgs e );
    public delegate void UserClearEventHandler( object sender, UserClearEventArgs e );
    public delegate void UserGetEventHandler( object sender, UserGetEventArgs e );
    public delegate void UserAddEventHandler( object sender, UserAddEventArgs e );
    /// <summary>
    /// UserSubtractEventArgs carries a data type, a field, a source and a float value. The value is
    /// meaningful only when the source is not "DATABASE", so handlers should check Source first.
    /// </summary>
    public delegate void UserSubtractEventHandler( object sender, UserSubtractEventArgs e );
    public delegate void UserMultiplyEventHandler( object sender, UserMultiplyEventArgs e );
    public delegate void UserDivideEventHandler( object sender, UserDivideEventArgs e );
    public delegate void UserGetCompareEventHandler( object sender, UserGetCompareEventArgs e );
    /// <summary>
    /// The handler receives a condition number and a compare type string naming the kind of compare
    /// value to set.
    /// </summary>
    public delegate void UserSetCompareEventHandler( object sender, UserSetCompareEventArgs e );
    public delegate void DBAddEventHandler( object sender, DBAddEventArgs e );
    public delegate void DBCaptureEventHandler( object sender, DBCaptureEventArgs e );
    public delegate void DBClearFieldEventHandler( object sender, DBClearFieldEventArgs e );
    /// <summary>
    /// DBCopy, DBDelete, ClearRegisters, Pause, Reset and Restore use plain EventArgs, so their
    /// handlers get no action-specific data. They must act on state they can already reach.
    /// </summary>
    public delegate void DBCopyEventHandler( object sender, EventArgs e );
    public delegate void DBDeleteEventHandler( object sender, EventArgs e );
    public delegate void DBPromptEventHandler( object sender, DBPromptEventArgs e );
    public delegate void DBReadEventHandler( object sender, DBReadEventArgs e );
    public delegate void DBSearchEventHandler( object sender, DBSearchEventArgs e );
    public delegate void DBSetCompareEventHandler( object sender, DBSetCompareEventArgs e );
    public delegate void DBSortEventHandler( object sender, DBSortEventArgs e );
    public delegate void DBWriteEventHandler( object sender, DBWriteEventArgs e );
    public delegate void ReadFromRegisterEventHandler( object sender, ReadFromRegisterEventArgs e );
    public delegate void WriteToRegisterEventHandler( object sender, WriteToRegisterEventArgs e );
    /// <summary>
    /// This takes plain EventArgs, unlike ClearRegisterEventHandler, which names one register.
    /// </summary>
    public delegate void ClearRegistersEventHandler( object sender, EventArgs e );
    public delegate void GetDatabaseRecordEventHandler( object sender, GetDatabaseRecordEventArgs e );
    /// <summary>
    /// GetCapturedValueEventArgs gives the capture type, scale, index, slot and bit. Slot and Bit
    /// only matter for DIGIN captures, and Scale only for weight captures, so handlers branch on
    /// CaptureType first.
    /// </summary>
    public delegate void GetCapturedValueEventHandler( object sender, GetCapturedValueEventArgs e );
    public delegate void SetPrintTextEventHandler( object sender, SetPrintTextEventArgs e );
    public delegate void SetNumericPrintTextEventHandler( object sender, SetNumericPrintTextEventArgs e );
    public delegate void SetTimerEventHandler( object sender, SetTimerEventArgs e );
    public delegate void GetTimerEventHandler( object sender, GetTimerEventArgs e );
    public delegate void StartTimerEventHandler( object sender, StartTimerEventArgs e );
    public delegate void StopTimerEventHandler( object sender, StopTimerEventArgs e );
    public delegate void PauseEventHandler( object sender, EventArgs e );
    public delegate void ResetEventHandler( object sender, EventArgs e );
    public delegate void DigitalOutputEventHandler( object sender, DigitalOutputEventArgs e );
    public delegate void PrintEventHandler( object sender, PrintEventArgs e );
    public delegate void RestoreEventHandler( object sender, EventArgs e );
    public delegate void SetTareEventHandler( object sender, SetTareEventArgs e );
    /// <summary>
    /// Activate and deactivate step are the only delegates declared with this spacing style; they
    /// follow the same (sender, e) shape as the rest.
    /// </summary>
    public delegate void ActivateStepEventHandler(object sender, ActivateStepEventArgs e);
    public delegate void DeactivateStepEventHandler(object sender, DeactivateStepEventArgs e);
    #endregion // Action event handler delegates

    /// <summary>
    /// Interface implemented by classes wishing to receive action event calls
    /// from Simulator.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Each of the 45 delegates above has exactly one event here, so adding an action means
        /// adding both a delegate and a matching event. Every implementer must then declare that
        /// event too.
        /// </summary>
        event AccumulateScaleEventHandler AccumulateScaleEvent;
        event ActivateStepEventHandler ActivateStepEvent;
        event ClearAccumulatorEventHandler ClearAccumulatorEvent;
        event ClearRegisterEventHandler ClearRegisterEvent;
        event ClearRegistersEventHandler ClearRegistersEvent;
        event ClearTareEventHandler ClearTareEvent;
        event DeactivateStepEventHandler DeactivateStepEvent;
        event DecrementRegisterEventHandler DecrementRegisterEvent;
        event IncrementRegisterEventHandler IncrementRegisterEvent;
        event DigitalOutputEventHandler DigitalOutputEvent;
        /// <summary>
        /// Pause, Reset and Restore subscribers receive EventArgs.Empty-style data only, so any
        /// state they touch must be reachable without the arguments.
        /// </summary>
        event PauseEventHandler PauseEvent;
        event PrintEventHandler PrintEvent;
        event ResetEventHandler ResetEvent;
        event RestoreEventHandler RestoreEvent;
        event StartTimerEventHandler StartTimerEvent;
        event StopTimerEventHandler StopTimerEvent;
        event TareScaleEventHandler TareScaleEvent;
        event SetTareEventHandler SetTareEvent;
        event UserClearEventHandler UserClearEvent;
        event UserGetEventHandler UserGetEvent;
        event UserAddEventHandler UserAddEvent;
        event UserSubtractEventHandler UserSubtractEvent;
        event UserMultiplyEventHandler UserMultiplyEvent;
        event UserDivideEventHandler UserDivideEvent;
        event UserGetCompareEventHandler UserGetCompareEvent;
        event UserSetCompareEventHandler UserSetCompareEvent;
        event DBAddEventHandler DBAddEvent;
        event DBCaptureEventHandler DBCaptureEvent;
        event DBClearFieldEventHandler DBClearFieldEvent;
        event DBCopyEventHandler DBCopyEvent;
        event DBDeleteEventHandler DBDeleteEvent;
        event DBPromptEventHandler DBPromptEvent;
        event DBReadEventHandler DBReadEvent;
        event DBSearchEventHandler DBSearchEvent;
        event DBSetCompareEventHandler DBSetCompareEvent;
        event DBSortEventHandler DBSortEvent;
        event DBWriteEventHandler DBWriteEvent;
        event ReadFromRegisterEventHandler ReadFromRegisterEvent;
        event WriteToRegisterEventHandler WriteToRegisterEvent;
        event GetDatabaseRecordEventHandler GetDatabaseRecordEvent;
        /// <summary>
        /// Subscribers read the capture description from the arguments. The event itself returns
        /// nothing, so any result must be exchanged outside the delegate's return value.
        /// </summary>
        event GetCapturedValueEventHandler GetCapturedValueEvent;
        event SetPrintTextEventHandler SetPrintTextEvent;
        event SetNumericPrintTextEventHandler SetNumericPrintTextEvent;
        event SetTimerEventHandler SetTimerEvent;
        event GetTimerEventHandler GetTimerEvent;
    }

    /// <summary>
    /// IndeterminateState comes first, so it has value 0. An uninitialised StepState field, or
    /// default(StepState), is therefore indeterminate rather than false.
    /// </summary>
    public enum StepState { IndeterminateState, FalseState, TrueState }
}
