/*
 * Combines a start and an end time editor, a print checkbox for each and a keep-duration toggle
 * into one control, exchanged as a TimePeriodWithPrintOption through EditValue. Setting EditValue
 * stores the given period. While keep-duration is checked, that period's length fixes the end, so
 * changing the start moves the end by the same amount. The first edit of the start after each set
 * shows a hint on the toggle with the original length, the original end, and the end that keeping
 * the length would give. Key presses in the child controls are raised as this control's KeyDown.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    public partial class TimePeriodPickerWithPrintOption : UserControl
    {
        /// <summary>
        /// True while the EditValue setter assigns the children, so the change handlers those
        /// assignments raise return at once.
        /// </summary>
        private bool m_changedByCode;
        /// <summary>
        /// Limits the hint to the first user edit of the start after each EditValue set.
        /// </summary>
        private bool m_isFirstChange;
        private Zeitraum m_originalPeriod;

        public TimePeriodPickerWithPrintOption()
        {
            InitializeComponent();
            dtpStart.PreviewKeyDown += dtpStart_PreviewKeyDown;
            dtpEnd.KeyDown += FireKeyDownEvent;
            chkKeepDuration.KeyDown += FireKeyDownEvent;
            chkPrintEnd.KeyDown += FireKeyDownEvent;
            chkPrintStart.KeyDown += FireKeyDownEvent;
        }

        /// <summary>
        /// The start editor forwards from PreviewKeyDown, rebuilding KeyEventArgs from its KeyData.
        /// </summary>
        private void dtpStart_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            OnKeyDown(new KeyEventArgs(e.KeyData));
        }

        private void FireKeyDownEvent(object sender, KeyEventArgs keyEventArgs)
        {
            OnKeyDown(keyEventArgs);
        }

        public bool KeepDuration
        {
            get { return chkKeepDuration.Checked; }
            set { chkKeepDuration.Checked = value; }
        }

        public TimePeriodWithPrintOption EditValue
        {
            get
            {
                // Hides the hint left open from the first edit before the value is read.
                if (chkKeepDuration.ToolTipController != null)
                    chkKeepDuration.ToolTipController.HideHint();
                // Validating commits text still being typed, so Time holds it.
                dtpStart.DoValidate();
                dtpEnd.DoValidate();
                return new TimePeriodWithPrintOption(new Zeitraum(dtpStart.Time, dtpEnd.Time), chkPrintStart.Checked, chkPrintEnd.Checked);
            }
            set
            {
                m_originalPeriod = value.Period;
                m_isFirstChange = true;
                // Set before the assignments below and cleared after them; the toggle is also
                // reset to unchecked.
                m_changedByCode = true;
                dtpStart.Time = value.Period.Start;
                dtpEnd.Time = value.Period.End;
                chkPrintStart.Checked = value.PrintStart;
                chkPrintEnd.Checked = value.PrintEnd;
                chkKeepDuration.Checked = false;
                m_changedByCode = false;
                // Selects the first two characters of the start, e.g. "08" in "08:30", and focuses
                // it.
                dtpStart.SelectionStart = 0;
                dtpStart.SelectionLength = 2;
                dtpStart.Focus();
            }
        }

        private void dtpStart_EditValueChanged(object sender, EventArgs e)
        {
            if (m_changedByCode)
                return;
            // For example, with an original period of 08:00-09:30 and the start changed to 10:00,
            // the end becomes 11:30.
            if (chkKeepDuration.Checked)
            {
                dtpEnd.Time = GetEndTimeByDuration();
                return;
            }
            if (!m_isFirstChange)
                return;
            chkKeepDuration.ToolTip = string.Format(Properties.Resources.TimePeriodPickerWithPrintOption_KeepDurationToolTip,
                m_originalPeriod.GetTimeSpan().ToString("hh\\:mm"),
                m_originalPeriod.End.ToShortTimeString(),
                GetEndTimeByDuration().ToShortTimeString());
            chkKeepDuration.ToolTipTitle = Properties.Resources.TimePeriodPickerWithPrintOption_KeepDurationToolTipTitle;
            chkKeepDuration.ToolTipIconType = ToolTipIconType.Information;
            var args = new ToolTipControllerShowEventArgs
            {
                ToolTip = chkKeepDuration.ToolTip,
                IconType = chkKeepDuration.ToolTipIconType,
                Title = chkKeepDuration.ToolTipTitle
            };
            // A new controller is created each time the hint is shown.
            chkKeepDuration.ToolTipController = new ToolTipController
            {
                ShowBeak = false,
                Rounded = false
            };
            chkKeepDuration.ToolTipController.ShowHint(args, chkKeepDuration.PointToScreen(new System.Drawing.Point(0, 0)));
            m_isFirstChange = false;
        }

        private void chkKeepDuration_CheckedChanged(object sender, EventArgs e)
        {
            if (m_changedByCode)
                return;
            if (chkKeepDuration.Checked)
                dtpEnd.Time = GetEndTimeByDuration();
        }

        /// <summary>
        /// Start plus the length of the stored period; DateTime.Add carries past midnight, e.g.
        /// 23:00 plus 2:00 gives 01:00 of the next day.
        /// </summary>
        private DateTime GetEndTimeByDuration()
        {
            return dtpStart.Time.Add(m_originalPeriod.GetTimeSpan());
        }
    }
}
