/*
 * Combines a lookup of predefined Zeitraum periods with a start and an end date picker into one
 * control. Its Value is either the selected predefined period or a free range read from the
 * pickers. Choosing a lookup entry writes that period's bounds into the pickers. Editing a picker
 * keeps the end from falling before the start, and clears the lookup once the edited date no
 * longer matches the selected period. The shared m_suppressValueChangedEvent flag keeps the picker
 * handlers from reacting to the control's own writes, and each handled change ends in
 * OnPeriodChanged, which raises PeriodChanged and then PropertyChanged for Value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Forms.Properties;


namespace Jalbeno.Framework.Forms.Controls
{
    [DefaultEvent("PeriodChanged")]
    [Designer(typeof(PeriodPickerDesigner))]
    public class PeriodPicker : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Handler signature for PeriodChanged; its args carry Value as read when the event is
        /// raised.
        /// </summary>
        public delegate void PeriodChangedEventHandler(object sender, PeriodChangedEventArgs e);

        public event PeriodChangedEventHandler PeriodChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        private IList<Zeitraum> m_periods;

        /// <summary>
        /// Forwarded to both pickers by the MaxPeriod setter.
        /// </summary>
        private Zeitraum m_maxPeriod = ts_DateTime.BaseDatePeriod;

        private Orientation m_orientation;
        /// <summary>
        /// True while the control writes to the pickers itself, so their ValueHasChanged handlers
        /// return at once instead of clamping, clearing the lookup or raising PeriodChanged a
        /// second time.
        /// </summary>
        private bool m_suppressValueChangedEvent;

        private bool m_allowNull;

        private IContainer components;
        private NullableDatePicker dtpStart;
        private NullableDatePicker dtpEnd;
        private Label lblto;
        internal Label lblFrom;
        private DevExpress.XtraEditors.LookUpEdit cboPeriods;

        public PeriodPicker()
        {
            this.InitializeComponent();

            // Each lookup row shows the Caption of its Zeitraum. AllowNullInput lets the lookup be
            // empty, and an empty lookup is how a free range is represented.
            this.cboPeriods.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption"));
            this.cboPeriods.Properties.DisplayMember = "Caption";
            this.cboPeriods.Properties.NullText = Resources.PeriodPicker_PeriodNullText;
            this.cboPeriods.Properties.ShowHeader = false;
            this.cboPeriods.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

            // InitializeComponent leaves both pickers null, so a new control starts on today as a
            // one-day range.
            this.dtpStart.Value = DateTime.Today;
            this.dtpEnd.Value = DateTime.Today;

            // Goes through the property so both pickers accept null as well.
            this.AllowNull = true;
        }

        public bool AllowNull
        {
            get { return this.m_allowNull; }
            set
            {
                this.m_allowNull = value;
                this.dtpStart.AllowNullValue = value;
                this.dtpEnd.AllowNullValue = value;
            }
        }

        public Zeitraum MaxPeriod
        {
            get { return this.m_maxPeriod; }
            set
            {
                this.m_maxPeriod = value;
                this.dtpStart.MaxPeriod = this.m_maxPeriod;
                this.dtpEnd.MaxPeriod = this.m_maxPeriod;
            }
        }

        public IList<Zeitraum> Periods
        {
            get { return this.m_periods; }
            set
            {
                this.m_periods = value;
                this.cboPeriods.Properties.DataSource = this.m_periods;
                // After binding, the lookup moves to the period containing today, or to the first
                // item. Assigning null unbinds the lookup, and SelectPeriod then does nothing.
                this.SelectPeriod(DateTime.Today);
            }
        }

        public void SelectFirstPeriod()
        {
            this.cboPeriods.SelectFirstItem();
        }

        public Zeitraum Value
        {
            // The predefined instance is returned only while both pickers still equal its bounds.
            // Otherwise a new Zeitraum is built from the picker values.
            get
            {
                if (this.cboPeriods.EditValue != null) {
                    var period = (Zeitraum) this.cboPeriods.EditValue;

                    if (this.dtpStart.Value == period.Start && this.dtpEnd.Value == period.End)
                        return period;
                }

                return new Zeitraum(this.dtpStart.Value, this.dtpEnd.Value);
            }
			
            set
            {
                // Without a list only the pickers are written. A value matching no entry leaves
                // FirstOrDefault at default(Zeitraum), which clears the lookup so the value reads
                // as a free range.
                if (this.m_periods != null) {
                    var predefinedPeriod = this.m_periods.FirstOrDefault(period => period.Equals(value));

                    if (predefinedPeriod.Equals(default(Zeitraum))) {
                        this.cboPeriods.EditValue = null;
                    } else {
                        this.cboPeriods.EditValue = predefinedPeriod;
                    }
                }

                // Runs even after the lookup changed, because a cleared lookup makes
                // cboPeriods_EditValueChanged return without touching the pickers.
                this.SetPeriod(value);
            }
        }

        /// <summary>
        /// Writes Start before End and does not set the suppress flag. Callers that must keep the
        /// picker handlers out set the flag around this call.
        /// </summary>
        private void SetPeriod(Zeitraum period)
        {
            this.dtpStart.Value = period.Start;
            this.dtpEnd.Value = period.End;
        }

        public void SelectPeriod(DateTime value)
        {
            if (this.m_periods != null) {
                // The first period in list order that contains the date wins. If none does, the
                // first lookup item is selected instead.
                Zeitraum predefinedPeriod = this.m_periods.FirstOrDefault(aa => aa.ContainsDate(value, false));

                if (predefinedPeriod.IsEmpty) {
                    this.SelectFirstPeriod();
                } else {
                    this.cboPeriods.EditValue = predefinedPeriod;
                }
            }
        }

        [Localizable(false)]
        public Orientation Orientation
        {
            get { return this.m_orientation; }
            set
            {
                // Layout is rebuilt only on a real change. The field starts at Horizontal, the
                // enum's zero value, so assigning Horizontal to a new control keeps the designer
                // layout.
                if (this.m_orientation != value) {
                    this.m_orientation = value;

                    // Anchors are cleared before sizes and positions change, and reapplied after
                    // each location is set. This way the anchor distances are taken against the
                    // new control size, not applied while it resizes.
                    this.cboPeriods.Anchor = AnchorStyles.None;
                    this.lblto.Anchor = AnchorStyles.None;
                    this.lblFrom.Anchor = AnchorStyles.None;
                    this.dtpEnd.Anchor = AnchorStyles.None;
                    this.dtpStart.Anchor = AnchorStyles.None;

                    this.cboPeriods.Size = new Size(112, 21);
                    this.dtpStart.Size = new Size(78, 20);
                    this.dtpEnd.Size = new Size(78, 20);

                    // Vertical layout: the lookup sits on the top row, with one label-and-picker
                    // row each for start and end beneath it, all widening with the control.
                    if (this.m_orientation == Orientation.Vertical) {
                        this.Size = new Size(112, 112);

                        this.cboPeriods.Location = new Point(0, 0);
                        this.cboPeriods.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                        this.lblFrom.Location = new Point(-3, 30);
                        this.lblFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.lblto.Location = new Point(-3, 56);
                        this.lblto.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                        this.dtpStart.Location = new Point(34, 27);
                        this.dtpStart.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                        this.dtpEnd.Location = new Point(34, 53);
                        this.dtpEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    } else {
                        // Horizontal layout: everything sits on one row, where the lookup
                        // stretches and the labels and pickers stay pinned to the right edge.
                        this.Size = new Size(337, 21);

                        this.cboPeriods.Location = new Point(0, 0);
                        this.cboPeriods.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                        this.lblFrom.Location = new Point(118, 2);
                        this.lblFrom.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                        this.lblto.Location = new Point(233, 2);
                        this.lblto.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                        this.dtpStart.Location = new Point(149, 0);
                        this.dtpStart.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                        this.dtpEnd.Location = new Point(259, 0);
                        this.dtpEnd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    }
                }
            }
        }

        // ReSharper disable InconsistentNaming
        private void cboPeriods_EditValueChanged(object sender, EventArgs e)
        {
            // ReSharper restore InconsistentNaming
            if (this.cboPeriods.EditValue == null)
                return;

            // A null EditValue, for example from a picker handler clearing the lookup, returns
            // above without an event. Suppression here keeps the picker handlers from raising
            // PeriodChanged for a half-applied range, or from clamping the old end while only the
            // new start is written.
            this.m_suppressValueChangedEvent = true;
            this.SetPeriod((Zeitraum) this.cboPeriods.EditValue);
            this.m_suppressValueChangedEvent = false;

            this.OnPeriodChanged();
        }

        // ReSharper disable InconsistentNaming
        private void dtpEnd_ValueHasChanged(object sender, EventArgs e)
        {
            // ReSharper restore InconsistentNaming
            if (this.m_suppressValueChangedEvent)
                return;

            this.m_suppressValueChangedEvent = true;

            // The lifted comparison is false when either picker is null, so no clamping happens
            // then. Example: with a start of Mar 10, setting the end to Mar 5 moves the start to
            // Mar 5.
            if (this.dtpEnd.Value < this.dtpStart.Value)
                this.dtpStart.Value = this.dtpEnd.Value;

            // The selection is cleared as soon as the end differs from the selected period's end,
            // while a null end keeps it. Clearing re-enters cboPeriods_EditValueChanged, which
            // returns on null.
            if (this.cboPeriods.EditValue != null) {
                if (this.dtpEnd.Value != null) {
                    var period = (Zeitraum) this.cboPeriods.EditValue;
                    if (period.End != this.dtpEnd.Value.Value)
                        this.cboPeriods.EditValue = null;
                }
            }
            this.m_suppressValueChangedEvent = false;

            this.OnPeriodChanged();
        }

        // ReSharper disable InconsistentNaming
        private void dtpStart_ValueHasChanged(object sender, EventArgs e)
        {
            // ReSharper restore InconsistentNaming
            if (this.m_suppressValueChangedEvent)
                return;

            this.m_suppressValueChangedEvent = true;

            // This mirrors the end handler, so a start past the end drags the end along. Example:
            // with an end of Mar 5, setting the start to Mar 10 gives Mar 10 to Mar 10.
            if (this.dtpEnd.Value < this.dtpStart.Value)
                this.dtpEnd.Value = this.dtpStart.Value;

            // The lookup is cleared once the new start differs from the selected period's start,
            // while a null start keeps it.
            if (this.cboPeriods.EditValue != null) {
                if (this.dtpStart.Value != null) {
                    var period = (Zeitraum) this.cboPeriods.EditValue;
                    if (period.Start != this.dtpStart.Value.Value)
                        this.cboPeriods.EditValue = null;
                }
            }
            this.m_suppressValueChangedEvent = false;

            this.OnPeriodChanged();
        }

        /// <summary>
        /// Value is read at raise time, so listeners see the predefined instance only while the
        /// pickers still match it.
        /// </summary>
        protected void OnPeriodChanged()
        {
            if (this.PeriodChanged != null)
                this.PeriodChanged(this, new PeriodChangedEventArgs(this.Value));

            this.OnPropertyChanged("Value");
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Null or empty property names raise nothing.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their resources and wires the lookup and picker
        /// handlers. The pickers are left null here and given today by the constructor. BeginInit
        /// and EndInit bracket the lookup's properties while they are set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PeriodPicker));
            this.lblto = new Label();
            this.lblFrom = new Label();
            this.cboPeriods = new DevExpress.XtraEditors.LookUpEdit();
            this.dtpStart = new NullableDatePicker();
            this.dtpEnd = new NullableDatePicker();
            ((ISupportInitialize)this.cboPeriods.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // lblto
            // 
            resources.ApplyResources(this.lblto, "lblto");
            this.lblto.Name = "lblto";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // cboPeriods
            // 
            resources.ApplyResources(this.cboPeriods, "cboPeriods");
            this.cboPeriods.Name = "cboPeriods";
            this.cboPeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cboPeriods.Properties.Buttons"))});
            this.cboPeriods.EditValueChanged += new EventHandler(this.cboPeriods_EditValueChanged);
            // 
            // dtpStart
            // 
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Value = null;
            this.dtpStart.ValueHasChanged += new EventHandler(this.dtpStart_ValueHasChanged);
            // 
            // dtpEnd
            // 
            resources.ApplyResources(this.dtpEnd, "dtpEnd");
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Value = null;
            this.dtpEnd.ValueHasChanged += new EventHandler(this.dtpEnd_ValueHasChanged);
            // 
            // PeriodPicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.cboPeriods);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.lblto);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Name = "PeriodPicker";
            ((ISupportInitialize)this.cboPeriods.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
