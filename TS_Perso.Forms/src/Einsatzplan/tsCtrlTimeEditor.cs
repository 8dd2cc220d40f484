using System;
using System.Windows.Forms;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// This control provides a combo box to change the 
    /// begin and end time of a shift. The individual box
    /// can be triggered to fire an event, whenever the
    /// time changes.
    /// </summary>
    public partial class tsCtrlTimeEditor : UserControl
    {
        /// <summary>
        /// The minute step, by default 30 minutes.
        /// </summary>
        private const int STD_TIME_STEP = 30;
        /// <summary>
        /// The year of our standard time = 1900-01-01
        /// </summary>
        private const int STD_TIME_YEAR = 1900;
        /// <summary>
        /// The month of our standard time = 1900-01-01
        /// </summary>
        private const int STD_TIME_MONTH = 1;
        /// <summary>
        /// The day of our standard time = 1900-01-01
        /// </summary>
        private const int STD_TIME_DAY = 1;

        /// <summary>
        /// Represents the method that should handle the <see cref="Closing"/> event.
        /// </summary>
        /// <param name="e">
        /// An instance of <see cref="ts_RosterEditorClosingEventArgs"/>.
        /// </param>
        public delegate void ClosingEventHandler(ts_RosterEditorClosingEventArgs e);

        /// <summary>
        /// Occurs when the Combo Box closes, i.e. VisibleChanged to false.
        /// </summary>
        public event ClosingEventHandler Closing;

        /// <summary>
        /// Represents the method that should handle the <see cref="TimeChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// An instance of <see cref="ts_RosterEditorTimeChangedEventArgs"/>.
        /// </param>
        public delegate void TimeChangedEventHandler(ts_RosterEditorTimeChangedEventArgs e);
        
        /// <summary>
        /// Occurs when a new time is selected in the time editor.
        /// </summary>
        public event TimeChangedEventHandler TimeChanged;

        /// <summary>
        /// This variable is true, once the list boxes have been filled.
        /// </summary>
        private bool init;

        /// <summary>
        /// This variable is true, when the user pressed
        /// the escape key.
        /// </summary>
        private bool canceled = true;

        #region CTORs

        /// <summary>
        /// The default constructor.
        /// </summary>
        public tsCtrlTimeEditor()
        {
            // Set before InitializeComponent wires VisibleChanged, so hiding the new control does
            // not raise Closing. The timeStep constructor skips this and leaves the control
            // visible.
            this.Visible = false;
            InitializeComponent();
            this.Init(STD_TIME_STEP);
        }

        /// <summary>
        /// A constructor that allows to change the default
        /// time step to something different.
        /// </summary>
        /// <param name="timeStep">
        /// An <see cref="System.Int32"/> value that sets the minute
        /// step for the combo box entries.
        /// </param>
        public tsCtrlTimeEditor(int timeStep)
        {
            InitializeComponent();
            this.Init(timeStep);
        }

        /// <summary>
        /// Sets the interval to fill the CBO box.
        /// </summary>
        /// <param name="timeStep"></param>
        public void SetTimeStep(int timeStep)
        {
            this.Init(timeStep);
        }

        #endregion

        /// <summary>
        /// Sets whether the last editing has been canceled.
        /// </summary>
        public bool Canceled
        {
            // Write-only. After an accept the flag stays false, so every later hide raises Closing
            // again until a caller sets it back to true.
            set { this.canceled = value; }
        }

        /// <summary>
        /// Sets the currently configured times of this combo box
        /// to the saved, configured times.
        /// </summary>
        /// <param name="begin">
        /// Represents the currently configured time of the parent combo box.
        /// </param>
        /// <param name="end">
        /// Represents the currently configured time of the parent combo box.
        /// </param>
        public void SetCurrentTimes(DateTime? begin, DateTime? end)
        {
            if (this.init)
            {
                if (begin.HasValue && end.HasValue)
                {
                    // IndexOf finds an entry only when the time lies on the step grid and the
                    // current culture's short time string has the "HH:mm" form, e.g. "07:30";
                    // otherwise SelectedIndex becomes -1 and nothing is selected.
                    this.lbBegin.SelectedIndex = this.lbBegin.Items.IndexOf(begin.Value.ToShortTimeString());
                    this.lbEnd.SelectedIndex = this.lbEnd.Items.IndexOf(end.Value.ToShortTimeString());
                }
                else
                {
                    // With either time missing both lists fall back to the first entry, 00:00.
                    this.lbBegin.SelectedIndex = 0;
                    this.lbEnd.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The current begin time of this combo box.
        /// </summary>
        /// <returns>
        /// A <see cref="System.DateTime"/> time that has the configured combo box time.
        /// </returns>
        public DateTime GetCurrentBeginTime()
        {
            return GetTimeFromListBox(this.lbBegin);
        }

        /// <summary>
        /// The current end time of this combo box.
        /// </summary>
        /// <returns>
        /// A <see cref="System.DateTime"/> time that has the configured combo box time.
        /// </returns>
        public DateTime GetCurrentEndTime()
        {
            return GetTimeFromListBox(this.lbEnd);
        }

        /// <summary>
        /// Parses a date time from the selected item of a list box.
        /// </summary>
        /// <param name="lb">
        /// A <see cref="System.Windows.Forms.ListBox"/> reference to a list box
        /// from which the date time should be parsed.
        /// </param>
        /// <returns>
        /// A <see cref="System.DateTime"/> time which is parsed from the list boxes
        /// selected item.
        /// </returns>
        private DateTime GetTimeFromListBox(ListBox lb)
        {
            DateTime time;
            if (lb.SelectedIndex != -1)
            {
                // Relies on the fixed "HH:mm" layout written by Init: characters 0-1 are the hour
                // and 3-4 the minute, so "07:30" gives 7 and 30.
                int hour = int.Parse(lb.SelectedItem.ToString().Substring(0, 2));
                int minute = int.Parse(lb.SelectedItem.ToString().Substring(3, 2));

                // Only the time of day carries meaning; the date is always 1900-01-01.
                time = new DateTime(STD_TIME_YEAR, STD_TIME_MONTH, STD_TIME_DAY, hour, minute, 0);
            }
            else
            {
                // Without a selection the default DateTime (0001-01-01 00:00) is returned, which
                // no list entry can produce.
                time = new DateTime();
            }
            return time;
        }

        /// <summary>
        /// Fills the list boxes with the times of a day
        /// in steps of the given interval.
        /// </summary>
        /// <param name="timeStep">
        /// An <see cref="System.Int32"/> containing the minute step.
        /// </param>
        private void Init(int timeStep)
        {
            int dayMinutes = 24 * 60;
            // Integer division: a timeStep of 0 throws DivideByZeroException, and one above 1440
            // yields no entries at all.
            int steps = (dayMinutes / timeStep);
            string entry = string.Empty;
            string hh = string.Empty;
            string mm = string.Empty;

            // Cleared first so SetTimeStep replaces the entries instead of appending to them.
            this.lbBegin.Items.Clear();
            this.lbEnd.Items.Clear();

            for (int i = 0; i < steps; i++)
            {
                // With timeStep 30 there are 48 steps; for i = 15 the hour is 15*30/60 = 7 and the
                // minute 15*30 % 60 = 30, giving "07:30".
                hh = string.Format("{0:00}", (i * timeStep) / 60);
                mm = string.Format("{0:00}", (i * timeStep) % 60);
                entry = hh + ":" + mm;
                this.lbBegin.Items.Add(entry);
                this.lbEnd.Items.Add(entry);
            }
            this.init = true;
        }

        /// <summary>
        /// Focuses this control when its Visible property is set explicetly
        /// to true.
        /// </summary>
        /// <param name="sender">
        /// <see cref="System.EventHandler"/>
        /// </param>
        /// <param name="e">
        /// <see cref="System.EventArgs"/>
        /// </param>
        private void tsCtrlTimeEditor_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Taking focus lets Enter and Escape reach the KeyDown handler.
                this.Focus();
            }
            else
            {
                // Closing is raised only for an accepted edit; both times are read from the lists
                // at the moment of hiding.
                if ((this.Closing != null) && (!this.canceled))
                {
                    ts_RosterEditorClosingEventArgs eventArg = new
                                                               ts_RosterEditorClosingEventArgs
                                                                   (GetTimeFromListBox(this.lbBegin),
                                                                    GetTimeFromListBox(this.lbEnd));
                    this.Closing(eventArg);
                }
            }
        }

        /// <summary>
        /// Is thrown when this start time box changes.
        /// </summary>
        /// <param name="sender">
        /// An <see cref="System.EventHandler"/>
        /// </param>
        /// <param name="e">
        /// An <see cref="System.EventArgs"/>
        /// </param>
        private void lbBegin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised by programmatic selection such as SetCurrentTimes; a cleared selection
            // reports the default DateTime.
            if (this.TimeChanged != null)
            {
                ts_RosterEditorTimeChangedEventArgs eventArg = new
                    ts_RosterEditorTimeChangedEventArgs(ChangedTime.Begin, GetTimeFromListBox(this.lbBegin));
                this.TimeChanged(eventArg);
            }
        }

        /// <summary>
        /// Is thrown when this end time box changes.
        /// </summary>
        /// <param name="sender">
        /// An <see cref="System.EventHandler"/>
        /// </param>
        /// <param name="e">
        /// An <see cref="System.EventArgs"/>
        /// </param>
        private void lbEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.TimeChanged != null)
            {
                ts_RosterEditorTimeChangedEventArgs eventArg = new
                    ts_RosterEditorTimeChangedEventArgs(ChangedTime.End, GetTimeFromListBox(this.lbEnd));
                this.TimeChanged(eventArg);
            }
        }

        /// <summary>
        /// Is thrown when the value should be accepted (return key) or canceled
        /// (escape key)
        /// </summary>
        /// <param name="sender">
        /// <see cref="System.Object"/>
        /// </param>
        /// <param name="e">
        /// <see cref="System.Windows.Forms.KeyEventArgs"/>
        /// </param>
        private void tsCtrlTimeEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by the control and both list boxes, so the keys work whichever of them has
            // focus.
            switch (e.KeyCode)
            {
                // The flag must be set before Visible becomes false, because hiding raises
                // VisibleChanged at once and that handler reads it to decide whether Closing
                // fires.
                case Keys.Return:
                    this.canceled = false;
                    this.Visible = false;
                    break;
                case Keys.Escape:
                    this.canceled = true;
                    this.Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides this window and accepts the new value, when the 
        /// mouse is double clicked.
        /// </summary>
        /// <param name="sender">
        /// An <see cref="System.EventHandler"/>
        /// </param>
        /// <param name="e">
        /// An <see cref="System.Windows.Forms.MouseEventArgs"/>
        /// </param>
        private void lbEnd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same order as the Return key: accept first, then hide.
            this.canceled = false;
            this.Visible = false;
        }

        /// <summary>
        /// Hides this window and accepts the new time, when the
        /// mouse is double clicked.
        /// </summary>
        /// <param name="sender">
        /// An <see cref="System.EventHandler"/>
        /// </param>
        /// <param name="e">
        /// An <see cref="System.Windows.Forms.MouseEventArgs"/>
        /// </param>
        private void lbBegin_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.canceled = false;
            this.Visible = false;
        }
    }

    /// <summary>
    /// Object that contains the event parameters for a 
    /// <see cref="tsCtrlTimeEditor.ClosingEventHandler"/> event.
    /// </summary>
    public class ts_RosterEditorClosingEventArgs : EventArgs
    {
        DateTime _begin;
        DateTime _end;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="begin">
        /// The new begin time that has been selected.
        /// </param>
        /// <param name="end">
        /// The new end time that has been selected.
        /// </param>
        public ts_RosterEditorClosingEventArgs(DateTime begin, DateTime end)
        {
            // Each time is either on 1900-01-01 or the default DateTime when its list had no
            // selection at hiding.
            _begin = begin;
            _end = end;
        }

        /// <summary>
        /// Provides the Closed begin time.
        /// </summary>
        public DateTime Begin
        {
            get { return _begin; }
        }

        /// <summary>
        /// Provides the Closed end time.
        /// </summary>
        public DateTime End
        {
            get { return _end; }
        }
    }

    /// <summary>
    /// Object that contains the event parameters for a 
    /// <see cref="tsCtrlTimeEditor.TimeChangedEventHandler"/> event.
    /// </summary>
    public class ts_RosterEditorTimeChangedEventArgs : EventArgs
    {
        ChangedTime _ct;
        DateTime _time;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="type">
        /// The type of time value hat was changed (start or end).
        /// </param>
        /// <param name="time">
        /// The newly configured time value.
        /// </param>
        public ts_RosterEditorTimeChangedEventArgs(ChangedTime type, DateTime time)
        {
            _ct = type;
            _time = time;
        }

        /// <summary>
        /// Returns the new time value.
        /// </summary>
        public DateTime Time
        {
            get { return _time; }
        }

        /// <summary>
        /// Returns either <c>ChangedTime.Begin</c> if the begin
        /// time was changed or <c>ChangedTime.End</c> if the end time was
        /// changed.
        /// </summary>
        public ChangedTime Type
        {
            get { return _ct; }
        }
    }
}
