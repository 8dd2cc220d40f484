/*
 * A TextBox that holds only decimal digits, is right-aligned and starts with a default value of
 * "0". OnKeyDown screens key presses, and WndProc screens paste messages against the clipboard
 * contents. OnTextChanged replaces any empty text, or text with a non-digit, with the default.
 * Rejected keys and pastes are suppressed and reported through KeyRejected and PasteRejected. The
 * default also refills the box when it loses focus while empty. A change to DefaultText carries
 * over to Text only while the box still shows the old default.
 */
namespace Jalbeno.Framework.Forms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    public class DigitTextBox : TextBox
    {
        /// <summary>
        /// Not raised for Ctrl+A, which is suppressed as a key but acted on by selecting all text.
        /// </summary>
        [Category("Behavior"), Description("Occurs whenever a KeyDown event is suppressed.")]
        public event EventHandler<KeyRejectedEventArgs> KeyRejected;

        [Category("Behavior"), Description("Occurs whenever a paste attempt is suppressed.")]
        public event EventHandler<PasteEventArgs> PasteRejected;

        /// <summary>
        /// Windows message number of WM_PASTE, which WndProc compares incoming messages against.
        /// </summary>
        public const int WmPaste = 770;
        /// <summary>
        /// Text written back whenever the box would be empty or hold a non-digit; changed through
        /// DefaultText.
        /// </summary>
        private string m_defaultText;

        public DigitTextBox()
        {
            this.TextAlign = HorizontalAlignment.Right;
            this.m_defaultText = "0";
            // Assigning Text here runs OnTextChanged, which accepts "0" because it is all digits.
            this.Text = this.m_defaultText;
        }

        /// <summary>
        /// DefaultValue("0") lets the designer treat "0" as the unchanged value, matching what the
        /// constructor sets.
        /// </summary>
        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue("0")]
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [Browsable(true), Category("Appearance"), DefaultValue("0")]
        public string DefaultText
        {
            get { return this.m_defaultText; }
            set
            {
                // Equal values return early, so reassigning the current default never reaches the
                // argument check.
                if (this.m_defaultText == value)
                {
                    return;
                }
                
                Requires.NotNullOrEmpty(value, "value");
                
                string oldDefaultText = this.m_defaultText;
                this.m_defaultText = value;

                // Only a box still showing the old default moves to the new one; for example Text
                // "0" with DefaultText changed from "0" to "1" becomes "1", while a typed "42"
                // stays.
                if (this.Text == oldDefaultText)
                {
                    this.Text = this.m_defaultText;
                }
            }
        }

        /// <summary>
        /// DefaultValue matches the Right alignment set in the constructor, so the designer leaves
        /// it out when unchanged.
        /// </summary>
        [Category("Appearance"), DefaultValue(typeof(HorizontalAlignment), "Right")]
        public new HorizontalAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Selecting all on focus makes the first typed digit replace the whole value, such as
            // the default "0".
            this.SelectAll();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool isKeyActionValid = true;
            // Modifiers != Keys.Shift means a digit with Shift alone is refused, while Ctrl or Alt
            // combinations with a digit still count as digits.
            bool isDigitKey = (((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)) && (e.Modifiers != Keys.Shift));
            bool isSelectAllKey = (e.KeyCode == Keys.A && e.Modifiers == Keys.Control);
            bool isUndoKey = (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control);
            bool isCutKey = (e.KeyCode == Keys.X && e.Modifiers == Keys.Control);
            bool isCopyKey = (e.KeyCode == Keys.C && e.Modifiers == Keys.Control);
            bool isPasteKey = (e.KeyCode == Keys.V && e.Modifiers == Keys.Control);
            bool isDeleteKey = (e.KeyCode == Keys.Delete);
            bool isBackspaceKey = (e.KeyCode == Keys.Back);
            // Delete and Backspace pass with any modifiers, while Undo, Cut, Copy and Paste need
            // Ctrl alone.
            bool isClipboardKey = isUndoKey || isCutKey || isCopyKey || isPasteKey || isDeleteKey || isBackspaceKey;
            // Shift+OemPeriod is matched on the full KeyData, so only that exact combination
            // passes; the arrow, Home, End and Return keys pass with any modifiers.
            bool isMoveKey = (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End || e.KeyCode == Keys.Return || e.KeyData == (Keys.OemPeriod | Keys.Shift));
            // Ctrl+A is in no allowed set and lands here, so the selection is done by hand and the
            // key itself is then suppressed.
            if ((!isDigitKey) && (!isClipboardKey) && (!isMoveKey))
            {
                if (isSelectAllKey)
                {
                    this.SelectAll();
                }
                isKeyActionValid = false;
            }
            if (!isKeyActionValid)
            {
                e.SuppressKeyPress = true; //suppress key for textboxes
                e.Handled = true; //suppress key for everything
                // Ctrl+A has already been served by SelectAll, so it returns without raising
                // KeyRejected.
                if (isSelectAllKey)
                {
                    return;
                }
                
                this.OnKeyRejected(new KeyRejectedEventArgs(e.KeyCode));
                return;
            }
            // Only accepted keys reach the base handler and KeyDown subscribers.
            base.OnKeyDown(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Leaving the box empty restores the default, so no empty value remains once focus
            // moves on.
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = this.m_defaultText;
            }
            base.OnLostFocus(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Empty text starts out invalid, so clearing the box resets it to the default at once.
            bool containsInvalidChar = string.IsNullOrEmpty(this.Text);
            if (this.Text.Contains(":"))
            {
                // Colons are removed before the digit check, so "12:30" becomes "1230" rather than
                // the default; the assignment reruns this method on the new text before the outer
                // call continues.
                this.Text = this.Text.Replace(":", "");
            }
            if (this.Text != null)
            {
                foreach (char c in this.Text)
                {
                    // char.IsDigit accepts any Unicode decimal digit, not just 0 to 9.
                    if (!char.IsDigit(c))
                    {
                        containsInvalidChar = true;
                        break;
                    }
                }
                if (containsInvalidChar)
                {
                    // Invalid text is replaced whole rather than trimmed, so "12a" becomes the
                    // default, selected so that the next digit overwrites it; this call does not
                    // pass TextChanged on to the base for the rejected text.
                    this.Text = this.m_defaultText;
                    this.SelectAll();
                    return;
                }
            }
            base.OnTextChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Ctrl+V passes OnKeyDown, so pasted text is screened here by message rather than by
            // key.
            if (m.Msg == WmPaste)
            {
                PasteEventArgs pasteState = this.CheckPasteValid();
                if (pasteState.RejectReason != PasteRejectReasons.Accepted)
                {
                    //paste failed, suppress the action and raise event
                    m.Result = IntPtr.Zero;
                    // The message never reaches base.WndProc, so Text stays as it was before the
                    // paste.
                    this.OnPasteRejected(pasteState);
                    return;
                }
                //else use normal handling
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Builds the paste outcome without changing Text: empty clipboard text gives NoData, any
        /// non-digit in it gives InvalidCharacter, an exception while reading gives Unknown, and
        /// anything else gives Accepted.
        /// </summary>
        private PasteEventArgs CheckPasteValid()
        {
            PasteRejectReasons pasteState = PasteRejectReasons.Accepted;
            string textOriginal = this.Text;
            string clipboardText = string.Empty;
            string resultText = string.Empty;
            try
            {
                // Clipboard.GetText can throw when the clipboard cannot be opened; the catch below
                // turns that into Unknown.
                clipboardText = Clipboard.GetText(TextDataFormat.Text);
                if ((clipboardText.Length > 0))
                {
                    // Predicts the pasted text by replacing the selection with the clipboard text:
                    // Text "1234" with selection start 1 and length 2 plus clipboard "9" gives
                    // "194". Only the clipboard characters are checked, not this result.
                    resultText = this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, clipboardText);
                    foreach (char c in clipboardText)
                    {
                        if (!char.IsDigit(c))
                        {
                            pasteState = PasteRejectReasons.InvalidCharacter;
                            break;
                        }
                    }
                }
                else
                {
                    pasteState = PasteRejectReasons.NoData;
                }
            }
            catch
            {
                pasteState = PasteRejectReasons.Unknown;
            }
            // TextResult stays empty when the clipboard had no text or reading it failed.
            return new PasteEventArgs(textOriginal, clipboardText, resultText, pasteState);
        }

        protected virtual void OnKeyRejected(KeyRejectedEventArgs e)
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list, even if a handler is removed in between.
            EventHandler<KeyRejectedEventArgs> eh = this.KeyRejected;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        protected virtual void OnPasteRejected(PasteEventArgs e)
        {
            EventHandler<PasteEventArgs> eh = this.PasteRejected;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Carries the KeyCode of a suppressed key, which excludes the modifier flags.
        /// </summary>
        public class KeyRejectedEventArgs : EventArgs
        {
            private readonly Keys m_key;

            public KeyRejectedEventArgs(Keys key)
            {
                this.m_key = key;
            }

            public override string ToString()
            {
                return string.Format("Rejected Key: {0}", this.Key);
            }

            [ReadOnly(true)]
            public Keys Key
            {
                get { return this.m_key; }
            }
        }

        /// <summary>
        /// Record of a paste attempt: the text before it, the clipboard text, the predicted result
        /// and the outcome.
        /// </summary>
        public class PasteEventArgs : EventArgs
        {
            private readonly string m_originalText;
            private readonly string m_clipboardText;
            private readonly string m_textResult;
            private readonly PasteRejectReasons m_rejectReason;

            public PasteEventArgs(string originalText, string clipboardText, string textResult, PasteRejectReasons rejectReason)
            {
                this.m_originalText = originalText;
                this.m_clipboardText = clipboardText;
                this.m_textResult = textResult;
                this.m_rejectReason = rejectReason;
            }

            public override string ToString()
            {
                return string.Format("Rejected reason: {0}", this.RejectReason);
            }

            [ReadOnly(true)]
            public string OriginalText
            {
                get { return this.m_originalText; }
            }

            [ReadOnly(true)]
            public string ClipboardText
            {
                get { return this.m_clipboardText; }
            }

            [ReadOnly(true)]
            public string TextResult
            {
                get { return this.m_textResult; }
            }

            [ReadOnly(true)]
            public PasteRejectReasons RejectReason
            {
                get { return this.m_rejectReason; }
            }
        }

        /// <summary>
        /// Unknown comes first, so it is the enum's zero value; Accepted marks a paste that WndProc
        /// lets through.
        /// </summary>
        public enum PasteRejectReasons
        {
            Unknown,
            NoData,
            InvalidCharacter,
            Accepted
        }
    }
}
