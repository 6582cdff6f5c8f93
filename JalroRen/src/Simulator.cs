using System;
using System.Windows.Forms;

namespace JalroRen {
/// <summary>
/// Values are fixed at construction; handlers can read but not change them.
/// </summary>
public class UserDivideEventArgs : EventArgs {
  private string dataType;
  private int field;
  private string source;
  private float value;
  // Constructor
  public UserDivideEventArgs(string dataType, int field, string source, float value) {
    this.dataType = dataType;
    this.field = field;
    this.source = source;
    this.value = value;
  }
  /// <summary>
  /// DataType is INTEGER or REAL
  /// </summary>
  public string DataType {
    get { return dataType; }
  }
  public int Field {
    get { return field; }
  }
  public string Source {
    get { return source; }
  }
  public float Value {
    get { return value; }
  }
}
public class SetNumericPrintTextEventArgs {
  private int tag;
  private string valueType;
  private int width;
  private int precision;
  public SetNumericPrintTextEventArgs(int tag, string valueType, int width, int precision) {
    this.tag = tag;
    this.valueType = valueType;
    this.width = width;
    this.precision = precision;
  }
  /// <summary>
  /// Write string value of this information to variable with this tag
  /// </summary>
  public int Tag {
    get { return tag; }
  }
  /// <summary>
  /// Get this value from the system defaults and print it
  /// </summary>
  public string ValueType {
    get { return valueType; }
  }
  /// <summary>
  /// Number of characters to print - to fill field
  /// </summary>
  public int Width {
    get { return width; }
  }
  /// <summary>
  /// Number of decimal places
  /// </summary>
  public int Precision {
    get { return precision; }
  }
}
/// <summary>
/// EventArgs for DBPromptEvents
/// </summary>
public class DBPromptEventArgs : EventArgs {
  private int slot;
  private int index;
  private int field;

  /// <summary>
  /// Slot, index and field are stored as given, with no range check against their documented
  /// ranges.
  /// </summary>
  public DBPromptEventArgs(int slot, int index, int field) {
    this.slot = slot;
    this.index = index;
    this.field = field;
  }
  /// <summary>
  /// Slot - indicates where a file is being accessed/opened/edited
  /// </summary>
  public int Slot {
    get { return slot; }
  }
  /// <summary>
  /// Which file/name within the Slot - displayed above list values in range 1..DATABASE_ITEMS_PER_SLOT
  /// </summary>
  public int Index {
    get { return index; }
  }

  /// <summary>
  /// Index of the value in a file that will be displayed. Displayed values are range 1.....
  /// </summary>
  public int Field {
    get { return field; }
  }
}
/// <summary>
/// EventArgs for ActivateStepEvents
/// </summary>
public class ActivateStepEventArgs : EventArgs {
  private int stepNumber;

  /// <summary>
  /// The step number is stored unchecked; callers supply a value from 1 to the last step.
  /// </summary>
  public ActivateStepEventArgs(int stepNumber) {
    this.stepNumber = stepNumber;
  }

  /// <summary>
  /// Step Number - run from 1 through last step number
  /// </summary>
  public int StepNumber {
    get { return stepNumber; }
  }
}
/// <summary>
/// SoftKeyTools - Stores Boolean values to indicate that a soft key has been pressed.
/// </summary>
internal static class SoftKeyTools {
  private const int MaxKeys = 10;
  /// <summary>
  /// Static state shared by every caller in the process; presses persist until read or explicitly
  /// cleared.
  /// </summary>
  private static bool[] keyPress = new bool[MaxKeys];

  /// <summary>
  /// Keys are numbered 1 through MaxKeys, so key 1 maps to slot 0 and key 10 to slot 9; 0 or 11
  /// throws IndexOutOfRangeException.
  /// </summary>
  public static void PressKey(int key) {
    keyPress[key - 1] = true;
  }

  public static bool IsKeyPressed(int key) {
    // An unpressed key returns here without clearing, leaving other keys' presses intact for later
    // reads.
    if (!keyPress[key - 1])
      return false;

    // A positive read consumes every stored press, not just this key's, so a second query for any
    // key returns false until PressKey is called again.
    ClearKeyPresses();
    return true;
  }

  public static void ClearKeyPresses() {
    // Resets all slots so no earlier press is reported after a reset.
    for (int i = 0; i < MaxKeys; i++)
      keyPress[i] = false;
  }
}
public class UserGetEventArgs : EventArgs {
  private string valueType;
  // Constructor
  public UserGetEventArgs(string valueType) {
    this.valueType = valueType;
  }
  /// <summary>
  /// ValueType is INTEGER, REAL, STRING or DATETIME
  /// </summary>
  public string ValueType {
    get { return valueType; }
  }
}
}
