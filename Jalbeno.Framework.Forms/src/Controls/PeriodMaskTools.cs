/*
 * Reformats the text of a period edit box as the user types, for a layout such as "08:30-09:45",
 * with ':' at index 2 and 8 and '-' at index 5. GetNewText takes the box's state as a
 * TextSettings, rewrites its Text, OldText, SelectionStart and SelectionLenght in place, and
 * returns the same object. OldText is the text left by the previous call, so the caller must pass
 * the returned object back each time; that is how growth and shrinkage are detected. After a digit
 * is typed at the end, the time half being typed is passed through ts_String.ExtendInputTime.
 */
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    public static class PeriodMaskTools
    {
        public static TextSettings GetNewText(TextSettings text, Keys lastKeyDown, bool autoCompleteMinutes)
        {
            // Indexes in the full 11-character period: 5 is the '-' between the times, 11 is the
            // length once both times are complete, and 6 is where the second time starts.
            const int positionOfSpaceCharacterAfterStart = 5;
            const int selectionCount = 2;
            const int positionOfSpaceCharacterAfterEnd = 11;
            const int startOfSecondTimeInputPositon = 6;

            if (text.Text.Length == 0)
                text.OldText = string.Empty;
            else
            {
                // A previous text that does not start with a digit is treated as having no
                // history.
                if (text.OldText.Length > 0 && !char.IsDigit(text.OldText.First()))
                    text.OldText = string.Empty;

                // A digit typed at the end that makes the text longer.
                if (text.Text.Length > text.OldText.Length && text.SelectionStart == text.Text.Length && char.IsDigit(text.Text.Last()))
                {
                    if (text.Text.Length == 3 || text.Text.Length == 9)
                    {
                        // At length 3 or 9 the digit comes straight after the hours, so a ':' is
                        // put before it, e.g. "083" becomes "08:3".
                        if (!text.Text.EndsWith(":"))
                        {
                            text.OldText = text.Text.Insert(text.Text.Length - 1, ":");
                            // Text is still the short text here, so the length 3 case extends the
                            // whole string and the length 9 case only the part from index 6.
                            if (text.Text.Length <= startOfSecondTimeInputPositon)
                                text.OldText = ts_String.ExtendInputTime(text.OldText, autoCompleteMinutes);
                            else
                            {
                                var startOfSecondTimeInput = ts_String.ExtendInputTime(text.OldText.Substring(startOfSecondTimeInputPositon), autoCompleteMinutes);
                                text.OldText = text.Text.Substring(0, startOfSecondTimeInputPositon) + startOfSecondTimeInput;
                            }
                            text.Text = text.OldText;
                        }
                    }
                    // At length 6 the last digit starts the second time, so a '-' is put before
                    // it, e.g. "08:300" becomes "08:30-0".
                    if (text.Text.Length == startOfSecondTimeInputPositon && !text.Text.EndsWith("-"))
                    {
                        text.OldText = text.Text.Insert(text.Text.Length - 1, "-");
                        text.Text = text.OldText;
                    }
                    if (text.Text.Length <= startOfSecondTimeInputPositon)
                        text.OldText = ts_String.ExtendInputTime(text.Text, autoCompleteMinutes);
                    else
                    {
                        var startOfSecondTimeInput = ts_String.ExtendInputTime(text.Text.Substring(startOfSecondTimeInputPositon), autoCompleteMinutes);
                        text.OldText = text.Text.Substring(0, startOfSecondTimeInputPositon) + startOfSecondTimeInput;
                    }
                    text.Text = text.OldText;
                }
                else if (text.SelectionStart == text.Text.Length)
                {
                    // A separator typed twice at the end is dropped.
                    if (text.Text.EndsWith("::") || text.Text.EndsWith("--"))
                    {
                        text.OldText = text.Text.Remove(text.Text.Length - 1);
                        text.Text = text.OldText;
                    }
                    else if (text.Text.Length == positionOfSpaceCharacterAfterStart - 1 &&
                             text.Text.Length >= text.OldText.Length &&
                             text.Text.EndsWith("-"))
                    {
                        // A '-' typed right after the ':' fills in empty minutes: with OldText
                        // "08:" the text becomes "08:00-".
                        text.OldText = text.OldText + "00-";
                        text.Text = text.OldText;
                        text.SelectionStart = text.Text.Length;
                        text.SelectionLenght = 0;
                    }
                    else if (text.Text.Length == positionOfSpaceCharacterAfterStart &&
                        text.Text.Length >= text.OldText.Length)
                    {
                        // At length 5, a '-' after a single minute digit pads the minutes. "08:7-"
                        // becomes "08:07-" because the digit is above 5, while "08:5-" with
                        // OldText "08:5" becomes "08:50-". Five characters without a '-' just get
                        // one appended.
                        if (text.Text.EndsWith("-"))
                        {
                            var firstCharAfterMinus = text.Text[positionOfSpaceCharacterAfterStart - 2];
                            var numberAfterMinus = System.Convert.ToInt32(firstCharAfterMinus.ToString());
                            if (numberAfterMinus > 5)
                            {
                                text.OldText = text.Text.Substring(0, positionOfSpaceCharacterAfterStart - 2)
                                               + "0" + firstCharAfterMinus + "-";
                            }
                            else
                            {
                                text.OldText = text.OldText + "0-";
                            }
                        }
                        else
                            text.OldText = text.OldText + "-";
                        text.Text = text.OldText;
                        text.SelectionStart = text.Text.Length;
                        text.SelectionLenght = 0;
                    }
                    else if (text.Text.Length == positionOfSpaceCharacterAfterEnd - selectionCount &&
                             text.Text.Length == text.OldText.Length)
                    {
                        // A second time ending in ':' gets "00" minutes, which stay selected so
                        // typing replaces them, e.g. "08:00-09:" becomes "08:00-09:00" with index
                        // 9 and 10 selected.
                        text.OldText = text.OldText + "00";
                        text.Text = text.OldText;
                        text.SelectionStart = positionOfSpaceCharacterAfterEnd - selectionCount;
                        text.SelectionLenght = selectionCount;
                    }
                    else if (text.Text.Length == positionOfSpaceCharacterAfterEnd - (selectionCount - 1) &&
                        char.IsDigit(text.Text.Last()) &&
                        lastKeyDown != Keys.Delete && lastKeyDown != Keys.Back)
                    {
                        // One minute digit in the second time gets a selected trailing "0", e.g.
                        // "08:00-09:3" becomes "08:00-09:30". This is skipped after Delete or
                        // Backspace so the deletion is not undone.
                        text.OldText = text.Text + "0";
                        text.Text = text.OldText;
                        text.SelectionStart = positionOfSpaceCharacterAfterEnd - (selectionCount - 1);
                        text.SelectionLenght = selectionCount - 1;
                    }
                    text.OldText = text.Text;
                }
                // A selection set above is kept; otherwise the caret goes to the end. The else
                // branch only syncs OldText when neither branch above ran.
                if (text.OldText == text.Text && (text.SelectionLenght == 0))
                {
                    text.SelectionStart = text.Text.Length;
                    text.SelectionLenght = 0;
                }
                else
                {
                    text.OldText = text.Text;
                }
            }

            return text;
        }
    }
}
