/*
 * Turns a print format string into printable text in three passes. The first makes fixed tag
 * replacements from scale readings, accumulator values, clock time and option settings.
 * ExpandCommands then handles repeat, character-code and leftover tags, and ExpandUserValues fills
 * <USn> tags. The order matters because some replacements insert further tags that later steps
 * consume, and text inserted before ExpandCommands is scanned for commands while user values are
 * not.
 */
using System;

namespace JalroRen {
    class Printing {
        public static string ProcessPrintFormat(string printFormat, OptionSettings os) {
            printFormat = printFormat.Replace("<G>", ScaleInfo.GrossWeight.ToString() + " " + ScaleInfo.UnitsString);
            printFormat = printFormat.Replace("<N>", ScaleInfo.NetWeight.ToString() + " " + ScaleInfo.UnitsString);
            printFormat = printFormat.Replace("<T>", ScaleInfo.TareWeight.ToString() + " " + ScaleInfo.UnitsString);
            printFormat = printFormat.Replace("<A>", AccumulatorTools.GetAccumulatorWeight().ToString());
            printFormat = printFormat.Replace("<AA>", AccumulatorTools.GetAccumulatorAverage().ToString());
            printFormat = printFormat.Replace("<AC>", AccumulatorTools.GetAccumulatorValueCount().ToString());
            printFormat = printFormat.Replace("<AT>", AccumulatorTools.LastAccumulationTime());
            printFormat = printFormat.Replace("<AD>", AccumulatorTools.LastAccumulationDate());
            printFormat = printFormat.Replace("<TID>", String.Empty);
            printFormat = printFormat.Replace("<TR1>", String.Empty);
            printFormat = printFormat.Replace("<TR2>", String.Empty);
            printFormat = printFormat.Replace("<TR3>", String.Empty);
            printFormat = printFormat.Replace("<CD>", "01/01/2000");
            printFormat = printFormat.Replace("<NOC>", "0");
            printFormat = printFormat.Replace("<NOW>", "0");

            // Header tags expand into other tags, so they must be replaced before <NL>, <COMP>,
            // <COAR1> and <COAR2> below; <NL2> is left for ExpandCommands, which turns it into two
            // newlines.
            printFormat = printFormat.Replace("<H1>", "<COMP><NL><COAR1><NL>");
            printFormat = printFormat.Replace("<H2>", "<COAR2><NL2>");

            printFormat = printFormat.Replace("<RC>", String.Empty);
            printFormat = printFormat.Replace("<TI>", DateTime.Now.ToShortTimeString());
            printFormat = printFormat.Replace("<DA>", DateTime.Now.ToShortDateString());
            printFormat = printFormat.Replace("<TD>", DateTime.Now.ToShortTimeString() + " " + DateTime.Now.ToShortDateString());

            // Runs after every time tag has been filled in and removes the space before AM or PM
            // anywhere in the text, so "3:45 PM" prints as "3:45PM".
            printFormat = printFormat.Replace(" PM", "PM");
            printFormat = printFormat.Replace(" AM", "AM");

            // The consecutive number call runs only when the tag is present.
            if (printFormat.Contains("<CN>")) {
                printFormat = printFormat.Replace("<CN>", ConsecutiveNumber.GetConsecutiveNumberWithIncrement().ToString());
            }

            printFormat = printFormat.Replace("<UID>", os.UnitID);
            printFormat = printFormat.Replace("<NL>", "\n");
            printFormat = printFormat.Replace("<SP>", " ");
            printFormat = printFormat.Replace("<CR>", "\r");
            printFormat = printFormat.Replace("<LF>", "\n");
            printFormat = printFormat.Replace("<SU>", String.Empty);
            printFormat = printFormat.Replace("<RNG>", String.Empty);

            printFormat = printFormat.Replace("<COMP>", os.CompanyName);
            printFormat = printFormat.Replace("<COAR1>", os.CompanyAddress1);
            printFormat = printFormat.Replace("<COAR2>", os.CompanyAddress2);
            printFormat = printFormat.Replace("<CONM1>", os.CompanyContact1Name);
            printFormat = printFormat.Replace("<COPH1>", os.CompanyContact1Phone);
            printFormat = printFormat.Replace("<CONM2>", os.CompanyContact2Name);
            printFormat = printFormat.Replace("<COPH2>", os.CompanyContact2Phone);
            printFormat = printFormat.Replace("<COML>", os.CompanyContactEMailAddress);
            printFormat = printFormat.Replace("<ERR>", String.Empty);

            printFormat = ExpandCommands(printFormat);
            printFormat = ExpandUserValues(printFormat);

            return printFormat;
        }

        /// <summary>
        /// Scans characters, collecting the text between '&lt;' and '&gt;' as a token. A token
        /// containing NL or SP, with those letters removed, must parse as an integer count:
        /// &lt;3NL&gt; gives three newlines and &lt;5SP&gt; five spaces, while a non-numeric
        /// remainder makes int.Parse throw. A purely numeric token becomes that character code, so
        /// &lt;13&gt; gives a carriage return. Other tokens, such as &lt;US1&gt;, are put back
        /// unchanged.
        /// </summary>
        private static String ExpandCommands(String format) {
            String currentToken = String.Empty;
            bool inToken = false;
            int repeatValue;
            String resultString = String.Empty;
            int charCode;

            foreach (char c in format) {
                if (c == '<') inToken = true;
                else if (c == '>') {
                    if (currentToken.Contains("NL")) {
                        currentToken = currentToken.Replace("NL", String.Empty);
                        repeatValue = int.Parse(currentToken);
                        for (int x = 0; x < repeatValue; x++) resultString += "\n";
                    }
                    else if (currentToken.Contains("SP")) {
                        currentToken = currentToken.Replace("SP", String.Empty);
                        repeatValue = int.Parse(currentToken);
                        for (int x = 0; x < repeatValue; x++) resultString += " ";
                    }
                    else if (int.TryParse(currentToken, out charCode)) {
                        resultString += (char)charCode;
                    }
                    else resultString += '<' + currentToken + '>';
                    inToken = false;
                    currentToken = String.Empty;
                }
                else if (inToken) {
                    currentToken += c;
                }
                else resultString += c;
            }
            // Characters after a '<' with no closing '>' stay in currentToken and are not added.
            return resultString;
        }

        /// <summary>
        /// Replaces &lt;US1&gt; through &lt;USn&gt; for n up to MaxUserPrintValue; each pattern
        /// ends in '&gt;', so &lt;US1&gt; does not match inside &lt;US10&gt;.
        /// </summary>
        private static string ExpandUserValues(string format) {
            for (int x = 1; x <= UserPrintValues.MaxUserPrintValue; x++) {
                string substituteToken = "<US" + x.ToString() + ">";
                format = format.Replace(substituteToken, UserPrintValueTools.GetUserPrintValue(x));
            }
            return format;
        }
    }
}
