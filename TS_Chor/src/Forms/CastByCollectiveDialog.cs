/*
 * A modal dialog that collects a cast state and a calculate-only flag, then passes the department,
 * period and chosen state to a CastByCollectiveManager in one blocking call. The caller sets
 * Department and Period before showing it. OnLoad fills the label and the state list from the
 * basic cache. OK runs the cast and feeds the manager's progress events into the bar. The dialog
 * closes with OK only after that call returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Chor.CastByCollective;
using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Chor.Forms
{
    /// <summary>
    /// Casts the members of the department's collectives into the activities of the period (CastByCollectiveManager):
    /// with the state the new cast gets, or only calculated (the changes shown, nothing saved).
    /// </summary>
    public class CastByCollectiveDialog : Form
    {
        private readonly IMessageService m_messageService;
        /// <summary>
        /// DropDownList allows no typed text, so SelectedItem is always one of the loaded states or
        /// null.
        /// </summary>
        private readonly ComboBox cboCastStatus = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkOnlyCalculation = new CheckBox { Dock = DockStyle.Top, Text = "Only calculate" };
        private readonly Label lblPeriod = new Label { Dock = DockStyle.Top, Height = 30 };
        private readonly ProgressBar pbProgress = new ProgressBar { Dock = DockStyle.Top };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Unlike Cancel, OK has no DialogResult, so the form stays open until btnOK_Click sets one
        /// after the cast.
        /// </summary>
        private readonly Button btnOK = new Button { Text = "OK" };

        public CastByCollectiveDialog(IMessageService messageService)
        {
            m_messageService = messageService;
            Text = "Cast by collective";
            StartPosition = FormStartPosition.CenterParent;
            Width = 360;
            Height = 200;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            // Docking is applied from the end of the collection, so top to bottom the form shows
            // the label, the combo, the check box and the progress bar, with the buttons at the
            // bottom.
            Controls.AddRange(new Control[] { pbProgress, chkOnlyCalculation, cboCastStatus, lblPeriod, pnlButtons });
            btnOK.Click += btnOK_Click;
        }

        public ts_DataDienstplanArten Department { get; set; }

        public ts_DataSpielzeit Season { get; set; }

        public Zeitraum Period { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A null Department leaves only a space and the period text.
            lblPeriod.Text = (Department == null ? string.Empty : Department.ToString()) + " " + Period;
            cboCastStatus.Items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(ts_BasicData.DataBesetzungStatus).Cast<object>().ToArray());
            // If the cache returns no states, nothing is selected and OK does nothing.
            if (cboCastStatus.Items.Count > 0)
                cboCastStatus.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var castStatus = cboCastStatus.SelectedItem as ts_DataCastStatus;
            // The method returns without a message, and the dialog stays open.
            if (Department == null || castStatus == null)
                return;
            var manager = new CastByCollectiveManager(m_messageService);
            // The value is clamped because ProgressBar.Value throws outside its 0 to 100 range;
            // for example, 120 becomes 100 and -5 becomes 0.
            manager.ProgessChanged += (s, args) => pbProgress.Value = Math.Max(0, Math.Min(100, args.ProgressPercentage));
            Cursor = Cursors.WaitCursor;
            try
            {
                manager.Cast(Department, Period, castStatus, chkOnlyCalculation.Checked);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
