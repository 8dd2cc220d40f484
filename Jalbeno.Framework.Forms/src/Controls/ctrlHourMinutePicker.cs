/*
 * Edits a duration as hours and minutes in two digit-only text boxes on a panel. A NumericUpDown
 * serves only as spin buttons for whichever box last gained focus, and a spin moves that box by
 * exactly one. Each box's TextChanged handler copies its value back into the spinner while
 * m_txtChangeing is set, so the spin handler ignores that echo. Minutes past 59 carry into the
 * hours, and the hours are clamped to HoursMaxValue. The public duration properties read and write
 * through TotalMinutes, which parses the text of both boxes, so both must hold integer text.
 */
namespace Jalbeno.Framework.Forms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ctrlHourMinutePicker : UserControl
    {
        /// <summary>
        /// Box the spin buttons change; set on Enter, and reset to the hour box in the constructor
        /// and on Load.
        /// </summary>
        private Control m_actCtrl;
        private IContainer components;
        private int m_hourMaxValue = int.MaxValue;
        /// <summary>
        /// Spinner value seen last, compared with the new one to tell an up click from a down
        /// click.
        /// </summary>
        private decimal m_pickerVal;
        /// <summary>
        /// True while SetCurrentPickerValue writes the spinner, so numericUpDown_ValueChanged does
        /// not take that write for a click.
        /// </summary>
        private bool m_txtChangeing;
        /// <summary>
        /// Supplies only the date for DateTimeValue; its time of day is replaced by the boxes'
        /// minutes.
        /// </summary>
        private DateTime m_datetime;
        private NumericUpDown numericUpDown;
        private Label lblColon;
        private DigitTextBox txtHour;
        private Panel pnl;
        private DigitTextBox txtMinutes;

        public event EventHandler ValueChanged;

        public ctrlHourMinutePicker()
        {
            this.InitializeComponent();
            this.m_actCtrl = this.txtHour;
            // The maximum must admit any box value, since SetCurrentPickerValue copies the box
            // straight into the spinner.
            this.numericUpDown.Maximum = int.MaxValue;
            this.m_pickerVal = this.numericUpDown.Value;
        }

        /// <summary>
        /// The borderless boxes sit on pnl, so pnl and the colon take the gray Control color when
        /// disabled and the Window color when enabled, to match the boxes.
        /// </summary>
        private void ctrlHourMinutePicker_EnabledChanged(object sender, EventArgs e)
        {
            Color white = Color.FromKnownColor(KnownColor.Control);
            if (base.Enabled)
            {
                white = Color.FromKnownColor(KnownColor.Window);
            }
            this.pnl.BackColor = white;
            this.lblColon.BackColor = white;
        }

        private void ctrlHourMinutePicker_Load(object sender, EventArgs e)
        {
            this.m_actCtrl = this.txtHour;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pads to at least two digits: 5 gives "05", while 123 stays "123".
        /// </summary>
        private static string Get2CharByInt(int value)
        {
            return value.ToString("00");
        }

        /// <summary>
        /// Both boxes share the KeyDown, Leave and Enter handlers; only their TextChanged handlers
        /// differ.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ctrlHourMinutePicker));
            this.numericUpDown = new NumericUpDown();
            this.lblColon = new Label();
            this.pnl = new Panel();
            this.txtHour = new DigitTextBox();
            this.txtMinutes = new DigitTextBox();
            ((ISupportInitialize) this.numericUpDown).BeginInit();
            this.pnl.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.numericUpDown, "numericUpDown");
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
            manager.ApplyResources(this.lblColon, "lblColon");
            this.lblColon.BackColor = SystemColors.Window;
            this.lblColon.Name = "lblColon";
            manager.ApplyResources(this.pnl, "pnl");
            this.pnl.BackColor = SystemColors.Window;
            this.pnl.Controls.Add(this.txtHour);
            this.pnl.Controls.Add(this.txtMinutes);
            this.pnl.Controls.Add(this.lblColon);
            this.pnl.Name = "pnl";
            manager.ApplyResources(this.txtHour, "txtHour");
            this.txtHour.BorderStyle = BorderStyle.None;
            this.txtHour.Name = "txtHour";
            this.txtHour.KeyDown += new KeyEventHandler(this.txt_KeyDown);
            this.txtHour.Leave += new EventHandler(this.txtMinutes_Leave);
            this.txtHour.Enter += new EventHandler(this.txt_Enter);
            this.txtHour.TextChanged += new EventHandler(this.txtHour_TextChanged);
            manager.ApplyResources(this.txtMinutes, "txtMinutes");
            this.txtMinutes.BorderStyle = BorderStyle.None;
            this.txtMinutes.Name = "txtMinutes";
            this.txtMinutes.KeyDown += new KeyEventHandler(this.txt_KeyDown);
            this.txtMinutes.Leave += new EventHandler(this.txtMinutes_Leave);
            this.txtMinutes.Enter += new EventHandler(this.txt_Enter);
            this.txtMinutes.TextChanged += new EventHandler(this.txtMinutes_TextChanged);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pnl);
            base.Controls.Add(this.numericUpDown);
            base.MaximumSize = new Size(500, 20);
            base.MinimumSize = new Size(50, 20);
            base.Name = "ctrlHourMinutePicker";
            base.Load += new EventHandler(this.ctrlHourMinutePicker_Load);
            base.EnabledChanged += new EventHandler(this.ctrlHourMinutePicker_EnabledChanged);
            ((ISupportInitialize) this.numericUpDown).EndInit();
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Moves the active box by one per click: if the spinner goes from 7 to 8 and the box reads
        /// "07", it becomes "08". Writing the text fires that box's TextChanged, which resyncs the
        /// spinner with the flag set, so the nested ValueChanged returns at once. ValueChanged is
        /// raised only here, not when the user types.
        /// </summary>
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!this.m_txtChangeing)
            {
                int step = 0;
                if (this.m_pickerVal < this.numericUpDown.Value)
                {
                    step = 1;
                }
                if (this.m_pickerVal > this.numericUpDown.Value)
                {
                    step = -1;
                }
                this.m_actCtrl.Text = Get2CharByInt(Convert.ToInt32(this.m_actCtrl.Text) + step);
                this.m_pickerVal = this.numericUpDown.Value;
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, new EventArgs());
                }
            }
        }

        private void OnDateTimeValueChanged()
        {
            if (this.DateTimeValueChanged != null)
            {
                this.DateTimeValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies the active box into the spinner and m_pickerVal, so the next spin counts from the
        /// box's value; the flag keeps this assignment from moving the box again.
        /// </summary>
        private void SetCurrentPickerValue()
        {
            this.m_txtChangeing = true;
            int boxValue = Convert.ToInt32(this.m_actCtrl.Text);
            this.numericUpDown.Value = boxValue;
            this.m_pickerVal = boxValue;
            this.m_txtChangeing = false;
            this.OnDateTimeValueChanged();
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            this.m_actCtrl = (Control) sender;
            this.SetCurrentPickerValue();
        }

        /// <summary>
        /// Moves the caret between the boxes, then forwards the key to this control's own KeyDown
        /// and raises DateTimeValueChanged on every key.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.m_actCtrl == this.txtHour)
            {
                // Shift with the period key cuts the hour text at the caret and jumps to the
                // minutes box.
                if (e.KeyData == (Keys.OemPeriod | Keys.Shift))
                {
                    this.txtHour.Text = this.txtHour.Text.Substring(0, this.txtHour.SelectionStart);
                    this.txtMinutes.Focus();
                }
                else if ((e.KeyData == Keys.Right) && (this.txtHour.SelectionStart == this.txtHour.Text.Length))
                {
                    // Right arrow at the end of the hours continues at the start of the minutes.
                    this.txtMinutes.Focus();
                    this.txtMinutes.Select(0, 0);
                }
            }
            // Left arrow at the start of the minutes goes back to the end of the hours.
            if (((this.m_actCtrl == this.txtMinutes) && (this.txtMinutes.SelectionStart == 0)) && (e.KeyCode == Keys.Left))
            {
                this.txtHour.Focus();
                this.txtHour.Select(this.txtHour.Text.Length, 0);
            }     
            this.OnKeyDown(e);
            this.OnDateTimeValueChanged();
        }

        private void txtHour_TextChanged(object sender, EventArgs e)
        {
            this.SetCurrentPickerValue();
            if (this.Hours > this.HoursMaxValue)
            {
                this.txtHour.Text = this.HoursMaxValue.ToString();
                // Hours above HoursMaxValue are clamped, and the minutes are set to 59; with a
                // maximum of 24, typing 30 gives 24 and 59.
                this.txtMinutes.Text = 0x3b.ToString();
            }
        }

        /// <summary>
        /// Attached to the Leave of both boxes: rewrites the active box in two digits, so "7"
        /// becomes "07".
        /// </summary>
        private void txtMinutes_Leave(object sender, EventArgs e)
        {
            this.m_actCtrl.Text = Get2CharByInt(Convert.ToInt32(this.m_actCtrl.Text));
        }

        private void txtMinutes_TextChanged(object sender, EventArgs e)
        {
            this.SetCurrentPickerValue();
            // Minutes above 59 carry into the hours, so 09:60 becomes 10:00; this is how spinning
            // the minutes up past 59 rolls over.
            if (this.Minutes > 0x3b)
            {
                int hours = this.Hours;
                hours++;
                this.txtHour.Text = hours.ToString();
                this.txtMinutes.Text = 0.ToString("00");
            }
        }

        /// <summary>
        /// Combined minutes of both boxes, so 2 h 15 min reads 135. The setter writes the hours
        /// first and puts the remainder in the minutes.
        /// </summary>
        public int TotalMinutes
        {
            get
            {
                return ((this.Hours * 60) + this.Minutes);
            }
            set
            {
                this.Hours = (int) value.MinutesToHour();
                this.Minutes = value - (this.Hours * 60);
            }
        }

        /// <summary>
        /// Hours as a fraction, so 135 minutes read 2.25. Setting 2.5 gives 150 minutes and 0.999
        /// gives 59, because the cast truncates.
        /// </summary>
        public double TotalHours
        {
            get
            {
                return (this.TotalMinutes / 60.0);
            }
            set
            {
                this.TotalMinutes = (int) (value * 60.0);
            }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                return new TimeSpan(0, this.TotalMinutes, 0);
            }
            set
            {
                // The cast drops seconds, so 90.5 minutes become 90.
                this.TotalMinutes = (int) value.TotalMinutes;
            }
        }

        public DateTime DateTimeValue
        {
            get
            {
                // Keeps the stored date and adds the boxes' minutes, so 1500 minutes land on the
                // next day at 01:00.
                return this.m_datetime.Date.AddMinutes(this.TotalMinutes);
            }
            set
            {
                this.m_datetime = value;
                // Only the time of day reaches the boxes, with seconds truncated: 14:30:45 sets
                // 870 minutes.
                this.TotalMinutes = (int) this.m_datetime.TimeOfDay.TotalMinutes;
            }
        }

        private int Hours
        {
            get
            {
                return Convert.ToInt32(this.txtHour.Text);
            }
            set
            {
                this.txtHour.Text = Get2CharByInt(value);
            }
        }

        private int Minutes
        {
            get
            {
                return Convert.ToInt32(this.txtMinutes.Text);
            }
            set
            {
                this.txtMinutes.Text = Get2CharByInt(value);
            }
        }

        public int HoursMaxValue
        {
            get
            {
                return this.m_hourMaxValue;
            }
            set
            {
                int maxValue = value;
                // Zero or a negative value means no limit.
                if (maxValue <= 0)
                {
                    maxValue = int.MaxValue;
                }
                this.m_hourMaxValue = maxValue;
                // Limits typing to the digit count of the maximum: 24 allows two digits and no
                // limit allows ten. Values that fit that length but exceed the maximum are clamped
                // in txtHour_TextChanged.
                this.txtHour.MaxLength = maxValue.ToString().Length;
            }
        }

        public event EventHandler DateTimeValueChanged;
    }
}
