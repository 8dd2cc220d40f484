/*
 * Wraps a month or week picker with back and forward buttons in a tool strip and re-exposes the
 * picker's Value, YearMonth and TimeUnit as its own properties. The constructor builds the
 * controls, inserts the picker into the tool strip and sizes the control. A button click shifts
 * the picker's value by weeks or months, depending on TimeUnit, and then raises ValueChanged.
 * Changes made inside the picker also reach ValueChanged, through the picker's own event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Jalbeno.Framework.Forms
{
    /// <summary>
    /// Hosts a KWMonthPicker in a ToolStrip between a back button and a forward button. Each click
    /// moves the value by NavigationSteps weeks, or by a quarter of that in months.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class KWMonthPickerWithNavigation : UserControl
    {
        /// <summary>
        /// Backing delegate for the ValueChanged event; the event's add and remove accessors
        /// combine into it directly.
        /// </summary>
        private EventHandler db;

        private readonly ToolStripControlHost dtTScomponent;

        private IContainer components;
        private KWMonthPicker kwMonthPicker1;
        private ToolStrip ts;
        private ToolStripButton tsmiBack;
        private ToolStripButton tsmaForward;

        private int m_navigationSteps = 4;

        public KWMonthPickerWithNavigation()
        {
            this.InitializeComponent();
            // The picker created in InitializeComponent must already exist here, so
            // InitializeComponent has to run first.
            this.dtTScomponent = new ToolStripControlHost(this.kwMonthPicker1);
            // Index 1 puts the picker between tsmiBack (index 0) and tsmaForward.
            this.ts.Items.Insert(1, this.dtTScomponent);
            this.SetSize();
        }

        public DateTime Value
        {
            get { return this.kwMonthPicker1.Value; }
            set { this.kwMonthPicker1.Value = value; }
        }

        public Jalbeno.Framework.Tools.YearMonth YearMonth
        {
            get { return this.kwMonthPicker1.YearMonth; }
            set { this.kwMonthPicker1.YearMonth = value; }
        }

        public KWMonthPicker.eTimeUnit TimeUnit
        {
            get { return this.kwMonthPicker1.TimeUnit; }
            set { this.kwMonthPicker1.TimeUnit = value; }
        }

        private void kwMonthPicker1_Resize(object sender, EventArgs e)
        {
            this.SetSize();
        }

        private void SetSize()
        {
            // The control width follows the two buttons plus the picker plus 5 px. It is
            // recomputed whenever the picker resizes.
            this.Width = this.tsmiBack.Width + this.tsmaForward.Width + this.kwMonthPicker1.Width + 5;
        }

        private void kwMonthPicker1_ValueChanged(object sender, EventArgs e)
        {
            this.OnValueChanged();
        }

        private void OnValueChanged()
        {
            // With no subscribers nothing is raised; the sender passed is this wrapper, not the
            // inner picker.
            if (this.db != null)
                this.db(this, new EventArgs());
        }

        private void tsmiBack_Click(object sender, EventArgs e)
        {
            this.ChangeToNextDate(false);
            // Raised here after the value has been moved, so subscribers read the shifted date.
            this.OnValueChanged();
        }

        private void tsmaForward_Click(object sender, EventArgs e)
        {
            this.ChangeToNextDate(true);
            this.OnValueChanged();
        }

        private int MontNavigationSteps
        {
            get
            {
                // Weeks are turned into months by dividing by 4 and rounding up. For example, 4
                // gives 1, 5 gives 2 and 1 gives 1, so a month step is never zero.
                return (int)Math.Ceiling(this.NavigationSteps / 4.0);
            }
        }

        /// <summary>
        /// Back uses the same step size as forward, only negated.
        /// </summary>
        private void ChangeToNextDate(bool forward)
        {
            // Every unit other than Week takes the month branch. With NavigationSteps 6, forward
            // adds 2 months and back subtracts 2.
            if (this.TimeUnit != KWMonthPicker.eTimeUnit.Week)
            {
                int delta = this.MontNavigationSteps;
                if (!forward)
                {
                    delta = delta * -1;
                }
                this.kwMonthPicker1.Value = this.kwMonthPicker1.Value.AddMonths(delta);
            }
            else
            {
                int delta = this.NavigationSteps;
                if (!forward)
                {
                    delta = delta * -1;
                }
                // With the default 4 steps, back moves the value 4 weeks earlier.
                this.kwMonthPicker1.Value = this.kwMonthPicker1.Value.AddWeeks(delta);
            }
        }

        /// <summary>
        /// Matches the initial value of m_navigationSteps, so the designer treats 4 as unchanged.
        /// </summary>
        [DefaultValue(4)]
        public int NavigationSteps
        {
            get { return this.m_navigationSteps; }
            set
            {
                // Zero and negative values are ignored silently, so the step is always at least 1.
                if (value > 0)
                    this.m_navigationSteps = value;
            }
        }

        public event EventHandler ValueChanged
        {
            add { this.db += value; }
            remove { this.db -= value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base call disposes the child
            // controls.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: it creates the picker, strip and buttons, applies resources and
        /// wires the click, resize and value handlers. Layout is suspended until all of them are
        /// configured.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KWMonthPickerWithNavigation));
            this.kwMonthPicker1 = new KWMonthPicker();
            this.ts = new ToolStrip();
            this.tsmiBack = new ToolStripButton();
            this.tsmaForward = new ToolStripButton();
            this.ts.SuspendLayout();
            this.SuspendLayout();
            // 
            // kwMonthPicker1
            // 
            this.kwMonthPicker1.BackColor = Color.Transparent;
            resources.ApplyResources(this.kwMonthPicker1, "kwMonthPicker1");
            this.kwMonthPicker1.Name = "kwMonthPicker1";
            this.kwMonthPicker1.TimeUnit = KWMonthPicker.eTimeUnit.Week;
            this.kwMonthPicker1.Value = new DateTime(2009, 9, 21, 0, 0, 0, 0);
            this.kwMonthPicker1.ValueChanged += new EventHandler(this.kwMonthPicker1_ValueChanged);
            this.kwMonthPicker1.Resize += new EventHandler(this.kwMonthPicker1_Resize);
            // 
            // ts
            // 
            this.ts.BackColor = Color.Transparent;
            this.ts.GripStyle = ToolStripGripStyle.Hidden;
            this.ts.Items.AddRange(new ToolStripItem[] { this.tsmiBack, this.tsmaForward });
            this.ts.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.ts, "ts");
            this.ts.Name = "ts";
            this.ts.RenderMode = ToolStripRenderMode.System;
            // 
            // tsmiBack
            // 
            this.tsmiBack.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsmiBack, "tsmiBack");
            this.tsmiBack.Name = "tsmiBack";
            this.tsmiBack.Click += new EventHandler(this.tsmiBack_Click);
            // 
            // tsmaForward
            // 
            this.tsmaForward.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsmaForward, "tsmaForward");
            this.tsmaForward.Name = "tsmaForward";
            this.tsmaForward.Click += new EventHandler(this.tsmaForward_Click);
            // 
            // KWMonthPickerWithNavigation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.kwMonthPicker1);
            this.Controls.Add(this.ts);
            this.Name = "KWMonthPickerWithNavigation";
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
