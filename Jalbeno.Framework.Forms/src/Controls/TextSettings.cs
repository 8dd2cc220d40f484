/*
 * Holds an edit box's text, caret position, selection length and previous text, which
 * PeriodMaskTools.GetNewText reads and rewrites.
 */
namespace Jalbeno.Framework.Forms.Controls
{
    public class TextSettings
    {
        public string Text { get; set; }
        public int SelectionStart { get; set; }
        public int SelectionLenght { get; set; }
        public string OldText { get; set; }

        /// <summary>
        /// Equal only when all four values match, with strings compared by value; any argument that
        /// is not a TextSettings gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var textSettings = obj as TextSettings;
            if (textSettings == null)
                return false;
            return OldText == textSettings.OldText &&
                   Text == textSettings.Text &&
                   SelectionStart == textSettings.SelectionStart &&
                   SelectionLenght == textSettings.SelectionLenght;
        }
    }
}
