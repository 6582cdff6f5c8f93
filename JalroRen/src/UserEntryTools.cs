/*
 * Holds user entry state for the whole program as static fields. This covers four typed values,
 * each with a flag saying whether it is in play, plus flags for prompted and non-prompted input,
 * the raw input, the awaited prompted type, the last database prompt and a default input text.
 * Setting a value marks it available and copies its text into DefaultInput. Clearing one zeroes or
 * empties it, drops its flag and resets DefaultInput to "0". LoadEmptyUserValues builds the four
 * rows of a listbox, which UpdateUserValues then rewrites. PromptAndInput joins the last database
 * prompt and the default input.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace JalroRen
{
    public static class UserEntryTools
    {
        /// <summary>
        /// The user values in the order of the user value list's rows.
        /// </summary>
        public enum ValueType { UserInteger, UserReal, UserString, UserDateTime }

        // Non-prompted user entry
        static private bool inNonPromptedInputMode = false;
        /// <summary>
        /// Starts empty rather than null, so reading UserInput before any assignment gives "".
        /// </summary>
        static private string userInput = "";

        // Prompted user entry
        static private bool inPromptedInputMode;
        /// <summary>
        /// Has no initial value and stays null until PromptedValueType is set.
        /// </summary>
        static string promptedValueType;

        // For each type of data, a value and a flag
        // indicating whether the value is in play.
        static int userInteger;
        static float userReal;
        static string userString;
        static string userDateTime;
        static bool userIntegerAvailable;
        static bool userRealAvailable;
        static bool userStringAvailable;
        static bool userDateTimeAvailable;

        static string lastDBPrompt;
        static string defaultInput;

        /// <summary>
        /// Runs once before any member is first used, so every value starts cleared and available
        /// flags start false. With lastDBPrompt empty, PromptAndInput initially returns just "0".
        /// </summary>
        static UserEntryTools()
        {
            ClearAllUserValues();
            lastDBPrompt = "";
            defaultInput = "0";
        }

        /// <summary>
        /// Loads an empty user entry value display into the supplied listbox.
        /// </summary>
        /// <param name="userValueListBox">The user entry display (listbox).</param>
        public static void LoadEmptyUserValues(System.Windows.Forms.ListBox userValueListBox)
        {
            // Clears the stored values first so that the rows built next match them.
            ClearAllUserValues();
            userValueListBox.Items.Clear();
            userValueListBox.Items.Add( "Integer: 0" );
            userValueListBox.Items.Add( string.Format(CultureInfo.CurrentCulture, "Real: {0}", 0f ) ); 
            userValueListBox.Items.Add("String:");
            userValueListBox.Items.Add("Date Time:");
            // Row 0 must exist before UpdateUserValues writes Items[0] to Items[3]. Calling that
            // method on a listbox with fewer than four items throws ArgumentOutOfRangeException.
            userValueListBox.SelectedIndex = 0;
        }


        /// <summary>
        /// Updates the user entry display with the current user values.
        /// </summary>
        /// <param name="userValueListBox">The user entry display (listbox).</param>
        public static void UpdateUserValues(System.Windows.Forms.ListBox userValueListBox)
        {
            userValueListBox.Items[0] = string.Format(CultureInfo.CurrentCulture, "Integer: {0}", userInteger);
            // The format "0.0######" shows at least one and at most seven decimals. For example,
            // 2f shows "Real: 2.0" and 1.25f shows "Real: 1.25".
            userValueListBox.Items[1] = string.Format(CultureInfo.CurrentCulture, "Real: {0:0.0######}", userReal);
            userValueListBox.Items[2] = string.Format("String: {0}", userString);
            userValueListBox.Items[3] = string.Format(CultureInfo.CurrentCulture, "Date Time: {0}", userDateTime);

            // Selects the first available value in row order: integer, then real, string and date
            // time. If nothing is available, the current selection is left unchanged.
            if (userIntegerAvailable)
                userValueListBox.SelectedIndex = 0;
            else if (userRealAvailable)
                userValueListBox.SelectedIndex = 1;
            else if (userStringAvailable)
                userValueListBox.SelectedIndex = 2;
            else if (userDateTimeAvailable)
                userValueListBox.SelectedIndex = 3;
        }

        /// <summary>
        /// Gets or sets whether in non-prompted user input mode.
        /// </summary>
        public static bool InNonPromptedInputMode
        {
            get { return inNonPromptedInputMode; }
            set { inNonPromptedInputMode = value; }
        }

        /// <summary>
        /// Gets or sets the user entry input.
        /// </summary>
        public static string UserInput
        {
            get { return userInput; }
            set { userInput = value; }
        }

        /// <summary>
        /// Gets or sets whether in prompted user input mode.
        /// </summary>
        public static bool InPromptedInputMode
        {
            get { return inPromptedInputMode; }
            set { inPromptedInputMode = value; }
        }

        /// <summary>
        /// Sets the type of value awaited as user input (one of "Integer,"
        /// "Real," "String", or "Date.")
        /// </summary>
        public static string PromptedValueType
        {
            get { return promptedValueType; }
            set { promptedValueType = value; }
        }

        /// <summary>
        /// Gets or sets the user entry integer value.
        /// </summary>
        public static int UserInteger
        {
            get { return userInteger; }
            // Also overwrites DefaultInput with the value's text; for example, 42 gives "42".
            set { userInteger = value; userIntegerAvailable = true; DefaultInput = value.ToString(); }
        }

        public static float UserReal
        {
            get { return userReal; }
            // float.ToString uses the current culture and no fixed decimals. So 2f gives
            // DefaultInput "2" while the listbox shows "2.0", and some cultures give "2,5" for
            // 2.5f.
            set { userReal = value; userRealAvailable = true; DefaultInput = value.ToString(); }
        }

        public static string UserString
        {
            get { return userString; }
            // A null value is stored as is, and DefaultInput becomes null too. PromptAndInput then
            // leaves the input part out.
            set { userString = value; userStringAvailable = true; DefaultInput = value; }
        }

        public static string UserDateTime
        {
            get { return userDateTime; }
            set { userDateTime = value; userDateTimeAvailable = true; DefaultInput = value; }
        }

        public static void ClearUserInteger()
        {
            userInteger = 0;
            userIntegerAvailable = false;
            // Resets DefaultInput to "0" even when another value is still available, so the
            // default no longer reflects that value.
            DefaultInput = "0";
        }

        public static void ClearUserReal()
        {
            userReal = 0;
            userRealAvailable = false;
            DefaultInput = "0";
        }

        public static void ClearUserString()
        {
            userString = "";
            userStringAvailable = false;
            DefaultInput = "0";
        }

        public static void ClearUserDateTime()
        {
            userDateTime = "";
            userDateTimeAvailable = false;
            DefaultInput = "0";
        }

        public static void ClearAllUserValues()
        {
            userInteger = 0;
            userReal = 0;
            userString = "";
            userDateTime = "";
            // ClearAllAvailable drops only the flags and leaves the stored values; this method
            // zeroes both.
            ClearAllAvailable();
            defaultInput = "0";
        }

        public static void ClearAllAvailable()
        {
            userIntegerAvailable = false;
            userRealAvailable = false;
            userStringAvailable = false;
            userDateTimeAvailable = false;
        }

        public static bool UserIntegerAvailable
        {
            get { return userIntegerAvailable; }
        }

        public static bool UserRealAvailable
        {
            get { return userRealAvailable; }
        }

        public static bool UserStringAvailable
        {
            get { return userStringAvailable; }
        }

        public static bool UserDateTimeAvailable
        {
            get { return userDateTimeAvailable; }
        }

        public static bool UserEntryAvailable
        {
            get 
            {
                // True when at least one typed value is in play.
                return userIntegerAvailable ||
                    userRealAvailable || userStringAvailable || userDateTimeAvailable;
            }
        }

        public static string LastDBPrompt
        {
            get { return lastDBPrompt; }
            set { lastDBPrompt = value; }
        }

        public static string DefaultInput
        {
            get { return defaultInput; }
            set { defaultInput = value; }
        }

        /// <summary>
        /// Returns the prompt and the default input joined by a space. For example, prompt "Enter
        /// ID" with default "42" gives "Enter ID 42". An empty prompt gives "42", and a null or
        /// empty default gives "Enter ID " with a trailing space.
        /// </summary>
        public static string PromptAndInput
        {
            get 
            { 
                string dbPromptAndInput = "";

                if (!string.IsNullOrEmpty(LastDBPrompt))
                    dbPromptAndInput = LastDBPrompt + " ";

                if(!string.IsNullOrEmpty(DefaultInput))
                {
                    if(dbPromptAndInput.Length > 0)
                        dbPromptAndInput += DefaultInput;
                    else
                        dbPromptAndInput = DefaultInput;
                }

                return dbPromptAndInput;
            }
        }
    }

}
