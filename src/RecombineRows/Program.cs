/*
 * Reads tab-delimited lines from the clipboard, pairs each line's first field with every later
 * field, and writes those pairs back to the clipboard as new lines. Main checks the input, builds
 * the output in a StringBuilder, then replaces the clipboard text and shows a confirmation. Any
 * failed check shows the error plus usage help and ends the process with exit code 1.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace RecombineRows
{
   class Program
   {
      /// <summary>
      /// Windows Forms clipboard calls need a single-threaded apartment thread.
      /// </summary>
      [STAThread]
      static void Main(string[] args) {
        if (!Clipboard.ContainsText()) {
          ShowUsageErrorAndExit("The Clipboard does not contain text.");
        }

        string originalText = Clipboard.GetText();
        // Splitting on both CR and LF while dropping empty entries treats "\r\n" as one break and
        // skips blank lines, so text made only of line breaks fails the check below.
        string[] originalLines = originalText.Split(new char[]{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
        int lineCount = originalLines.Length;
        if (lineCount < 1) {
          ShowUsageErrorAndExit("The Clipboard must contain at least one line of tab-delimited text.");
        }

        StringBuilder results = new StringBuilder();
        for (int lineIndex = 0; lineIndex < lineCount; lineIndex++) {
          string originalLine = originalLines[lineIndex];
          // Empty fields between adjacent tabs are dropped, so "A\t\tB" yields just A and B.
          string[] originalStrings = originalLine.Split(new char[]{'\t'}, StringSplitOptions.RemoveEmptyEntries);
          int stringCount = originalStrings.Length;
          if (stringCount < 2) {
            ShowUsageErrorAndExit("The following line does not contain at least two pieces of tab-delimited text:\r\n\r\n" + originalLine);
          }
          string originalString = originalStrings[0];
          // For example, "A\tB\tC" yields "A\tB" and "A\tC", so a line with n fields gives n-1
          // output lines.
          for (int stringIndex = 1; stringIndex < stringCount; stringIndex++) {
            results.AppendLine(originalString + '\t' + originalStrings[stringIndex]);
          }
        }

        // This runs only after every line has passed its check, because a failing line exits the
        // process first.
        Clipboard.SetText(results.ToString());
        ShowInformationMessage(@"The results have been copied to the Clipboard.");
      }

      static void ShowUsageErrorAndExit(string errorDetails) {
        string message = string.Format("{0}\r\n\r\n{1}", errorDetails, UsageMessage);
        ShowErrorMessageAndExit(message);
      }
 
      static void ShowErrorMessageAndExit(string errorMessage) {
        ShowMessage(errorMessage, MessageBoxIcon.Exclamation);
        // The process ends here, so the caller never resumes after an error.
        Environment.Exit(1);
      }

      static void ShowInformationMessage(string informationMessage) {
        ShowMessage(informationMessage, MessageBoxIcon.Asterisk);
      }

      static void ShowMessage(string message, MessageBoxIcon icon) {
        MessageBox.Show(message, WindowTitle, MessageBoxButtons.OK, icon);
      }

      private const string WindowTitle = "Recombine Rows";

      private const string UsageMessage = "To use this program, copy one or more lines of tab-delimited text to the Clipboard.  For example, the copied lines might look like this, where the spaces shown here are actually tabs:\r\n\r\nA B C\r\nD E F\r\n\r\nThe program will recombine the text, create a new set of lines, and copy the new set to the Clipboard.  In the above example, the following lines will get copied to the Clipboard:\r\n\r\nA B\r\nA C\r\nD E\r\nD F\r\n";
   }
}
