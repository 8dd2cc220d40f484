/*
 * Turns a text box into an entry field for a time range, which Period reads back only once the
 * text is 11 characters long, as in "08:00-17:30". OnKeyDown lets through digits, editing and
 * navigation keys, minus and Shift with period, and suppresses every other key except Ctrl+A,
 * raising KeyRejected for each one it suppresses. OnTextChanged then reshapes the text while it
 * grows at the caret: it inserts the colon and hyphen, pads minutes and passes each time through
 * ts_String.ExtendInputTime. m_oldtext holds the last processed text so growth can be told from
 * deletion, and the method's own assignments to Text re-enter it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Jalbeno.Framework.Tools;
using System.Linq;


namespace Jalbeno.Framework.Forms.Controls
{
    public class PeriodMask : TextBox
    {
        /// <summary>
        /// Occurs whenever a KeyDown event is suppressed.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs whenever a KeyDown event is suppressed.")]
        public event EventHandler<KeyRejectedEventArgs> KeyRejected;
	
        /// <summary>
        /// Stores the last key pressed.
        /// </summary>
		private Keys m_lastKeyDown = Keys.None;

        /// <summary>
        /// Stores the old value of text attribute.
        /// </summary>
        private string m_oldtext = String.Empty;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
		public PeriodMask()
		{
			InitializeComponent();
			AutoCompleteMinutes = true;
		}

        /// <summary>
        /// Gets or sets the maximum number of characters the user can type or paste into the text box control.
        /// </summary>
        [DefaultValue(11)]       
        public override int MaxLength
        {
            get { return base.MaxLength; }
            set
            {
                // Only the value 11 is stored; any other assigned value is ignored and the
                // previous limit stays.
                if (value != 11)
                    return;
                base.MaxLength = value;
            }
        }

        [DefaultValue(true)]       
        public Boolean AutoCompleteMinutes { get; set; }

        /// <summary>
        /// Overrides the OnKeyDown method to signal an event whenever a KeyDown event
        /// is suppressed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Recorded before any filtering, so OnTextChanged can skip padding the last minute
            // digit after Delete or Backspace.
            m_lastKeyDown = e.KeyCode;
            Boolean isDigit = ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || 
                               (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)) && 
                               (e.Modifiers != Keys.Shift);
            Boolean isCtrlA = e.KeyCode == Keys.A && e.Modifiers == Keys.Control;
            Boolean isEditKeys = (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control) ||
								 (e.KeyCode == Keys.X && e.Modifiers == Keys.Control) || 
								 (e.KeyCode == Keys.C && e.Modifiers == Keys.Control) || 
								 (e.KeyCode == Keys.V && e.Modifiers == Keys.Control) || 
								 (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            // Minus and Subtract are accepted only without modifiers, because KeyData includes
            // them; Shift with period is the one shifted key accepted here.
            Boolean isOkKeys = (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right) ||
                               (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) ||
                               (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End) ||
                               (e.KeyCode == Keys.Enter) || 
                               (e.KeyData == Keys.OemMinus) ||
                               (e.KeyData == Keys.Subtract) ||
                               (e.KeyData == (Keys.Shift | Keys.OemPeriod));                              
            if (!isDigit && !isEditKeys && !isOkKeys)
            {
				
				// Ctrl+A selects all but is not suppressed, so base handling still runs; both it
				// and rejected keys are written to the console.
				if (isCtrlA)
					SelectAll();
				else
				{
					// SuppressKeyPress stops the character from reaching the text, so
					// OnTextChanged never sees it.
					e.SuppressKeyPress = true;
					e.Handled = true;
				    OnKeyRejected(new KeyRejectedEventArgs(e.KeyCode));
				}
                Console.WriteLine(e.KeyData);
            }
            base.OnKeyDown(e);
		}
	
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Allows to set and get a valid value.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Zeitraum? Period
        {
            get
            {
                string value = Text;
                // Any other length, including an unfinished range, reads as null, so the text is
                // parsed only when complete.
                if (value.Length == 11)
                    return ts_DateTime.GetTimes(value);
                return null;
            }
            set
            {
                // Null clears the box; a value is written in the HH_MI_SS_DASH_HH_MI_SS format and
                // then passes through OnTextChanged like typed text.
                if (value.HasValue)
                    Text = value.Value.ToString(ts_TimeFormat.HH_MI_SS_DASH_HH_MI_SS);
                else
                    Text = string.Empty;
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Outside design mode OnTextChanged is also called here, so it can run twice for
                // one assignment, and its own assignments to Text re-enter through this setter.
                if (!DesignMode)
                    OnTextChanged(new EventArgs());
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (Text.Length == 0)
                m_oldtext = string.Empty;
            else
            {
                // A previous text that starts with a non-digit is discarded, so the growth test
                // below compares against an empty string.
                if (m_oldtext.Length > 0 && !Char.IsDigit(m_oldtext.First()))
                    m_oldtext = string.Empty;

                // Formatting happens only while the user types forward: the text grew, the caret
                // is at the end and the last character is a digit.
                if (Text.Length > m_oldtext.Length && SelectionStart == Text.Length
                    && Char.IsDigit(Text.Last()))
                {
                    if (Text.Length == 3 || Text.Length == 9)
                    {
                        if (!Text.EndsWith(":"))
                        {
                            // The colon goes before the digit just typed: "083" becomes "08:3",
                            // and "08:30-173" becomes "08:30-17:3", whose part after the first six
                            // characters is extended on its own.
                            m_oldtext = Text.Insert(Text.Length - 1, ":");
                            if (Text.Length <= 6)
                                m_oldtext = ts_String.ExtendInputTime(m_oldtext, AutoCompleteMinutes);
                            else
                            {
                                String extend = ts_String.ExtendInputTime(m_oldtext.Substring(6), AutoCompleteMinutes);
                                m_oldtext = Text.Substring(0, 6) + extend;
                            }
                            Text = m_oldtext;
                        }
                    }
                    // A digit typed as the sixth character gets a hyphen in front of it: "08:305"
                    // becomes "08:30-5".
                    if (Text.Length == 6 && !Text.EndsWith("-"))
                    {
                        m_oldtext = Text.Insert(Text.Length - 1, "-");
                        Text = m_oldtext;
                    }

                    // The first six characters hold the start time and hyphen, so only the text
                    // after them is extended as the second time.
                    if (Text.Length <= 6)
                        m_oldtext = ts_String.ExtendInputTime(Text, AutoCompleteMinutes);
                    else
                    {
                        String extend = ts_String.ExtendInputTime(Text.Substring(6), AutoCompleteMinutes);
                        m_oldtext = Text.Substring(0, 6) + extend;
                    }
                    Text = m_oldtext;
                }
                else if (SelectionStart == Text.Length)
                {
                    // A colon or hyphen typed right after the same separator is removed again.
                    if (Text.EndsWith("::") || Text.EndsWith("--"))
                    {
                        m_oldtext = Text.Remove(Text.Length - 1);
                        Text = m_oldtext;
                    }
                    else if (Text.Length == 4 && Text.Length >= m_oldtext.Length && Text.EndsWith("-"))
                    {
                        // A hyphen typed after "08:" pads the minutes, so "08:-" becomes "08:00-"
                        // when the previous text was "08:".
                        m_oldtext += "00-";
                        Text = m_oldtext;
                        Select(Text.Length, 0);
                    }
                    else if (Text.Length == 5 && Text.Length >= m_oldtext.Length)
                    {
                        if (Text.EndsWith("-"))
                        {
                            // With one minute digit, a digit above 5 is zero-padded in front
                            // ("08:7-" to "08:07-"); otherwise it is padded behind ("08:3-" to
                            // "08:30-").
                            Char c = Text[3];
                            Int32 digit = Convert.ToInt32(c.ToString());
                            if (digit > 5)
                                m_oldtext = Text.Substring(0, 3) + "0" + c + "-";
                            else
                                m_oldtext += "0-";
                        }
                        else
                            m_oldtext += "-";

                        Text = m_oldtext;
                        Select(Text.Length, 0);
                    }
                    else if (Text.Length == 9 && Text.Length == m_oldtext.Length)
                    {
                        // After the second colon the minutes default to "00" and are selected, so
                        // the next two digits replace them: "08:30-17:" becomes "08:30-17:00".
                        m_oldtext += "00";
                        Text = m_oldtext;
                        Select(9, 2);
                    }
                    else if (Text.Length == 10 && Char.IsDigit(Text.Last()) 
                             && m_lastKeyDown != Keys.Delete && m_lastKeyDown != Keys.Back)
                    {
                        // One minute digit is padded with a selected zero for overwriting, so
                        // "08:30-17:3" becomes "08:30-17:30"; after Delete or Backspace nothing is
                        // padded.
                        m_oldtext = Text + "0";
                        Text = m_oldtext;
                        Select(10, 1);
                    }

                    m_oldtext = Text;
                }
                else
                {
                    if (m_oldtext == Text)// Cursor has been changed with mouse
                        Select(Text.Length, 0);
                    else
                        m_oldtext = Text;
                }
            }
            // Each nested call from the assignments above also reaches this line, so subscribers
            // can see TextChanged several times for one keystroke.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="KeyRejected"/> event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnKeyRejected(KeyRejectedEventArgs e)
        {
            // The handler is copied to a local so that a subscriber removed between the check and
            // the call cannot cause a call on null.
            EventHandler<KeyRejectedEventArgs> handler = KeyRejected;
            if (handler != null) handler(this, e);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
	
}
