/*
 * Shows year-end closings for a range of years, filtered by department and close type, and runs
 * entitlement calculation or closing on the checked rows. Load fills both lookups, sets the range
 * to this year and next, clears m_init and calls LoadData, which every filter change also calls to
 * rebuild the list. Each row's Tag holds its closing record, and the check, menu and action
 * handlers all read it back from there. ItemCheck limits which rows may be checked, the context
 * menu enables its two actions from the first checked row, and each action and the new-period
 * dialog reload the list afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.Perso.Management;

namespace Jalbeno.Perso.Forms.Verwaltung
{
    public partial class AnnualAccountsDialog : ViewBase
    {
        /// <summary>
        /// Held as Lazy, so the service is only resolved the first time a question, warning or
        /// result is shown.
        /// </summary>
        private readonly Lazy<IMessageService> m_messageService;
        /// <summary>
        /// Stays true until Load has filled the lookups and set the years, so the ValueChanged
        /// events raised meanwhile do not query early.
        /// </summary>
        private bool m_init = true;

        public AnnualAccountsDialog(Lazy<IMessageService> messageService)
        {
            m_messageService = messageService;
            InitializeComponent();
            Caption = Resources.AnnualAccountsDialog_DialogCaption;
        }

        /// <summary>
        /// Queries from January of the start year to January of the end year, e.g. 2024 and 2025
        /// give YearMonth(2024,1) to YearMonth(2025,1). If the start is after the end, both
        /// spinners are marked, but the query still runs.
        /// </summary>
        private void LoadData()
        {
            if (m_init) { return; }
            errorProvider1.Clear();
            if (nudVon.Value > nudBis.Value)
            {
                errorProvider1.SetError(nudVon, Resources.AnnualAccountsDialog_EndBeforeStartError);
            }
            if (nudVon.Value > nudBis.Value)
            {
                errorProvider1.SetError(nudBis, Resources.AnnualAccountsDialog_EndBeforeStartError);
            }
            lvClosings.Items.Clear();
            // Either value is null once its lookup has been cleared, and it is passed on
            // unchanged.
            var department = (ts_DataDienstplanArten)cboDepartment.EditValue;
            var account = (ts_DataYearCloseType)cboCloseType.EditValue;
            var periods = new ts_DataJahresabschluss_C(ts_evt.aktConnection, department, account, new YearMonth((int)nudVon.Value, 1), new YearMonth((int)nudBis.Value, 1));
            foreach (var period in periods)
            {
                var item = lvClosings.Items.Add(period.PeriodMonth.ToString());
                item.SubItems.Add(period.YearCloseType.Name);
                item.SubItems.Add(period.DienstplanArt.ShortName);
                item.SubItems.Add(period.Abgeschlossen ?
                    Resources.AnnualAccountsDialog_TimeAccountClosedText :
                    Resources.AnnualAccountsDialog_TimeAccountNotClosedText);
                item.SubItems.Add(period.DienstplanArt.MAYearMonth.ToString());
                // GetCheckedYearCloses, ItemCheck and the menu handler cast this Tag back to the
                // record.
                item.Tag = period;
            }
        }

        /// <summary>
        /// Returns the records of the checked rows in CheckedItems order, or an empty list if none
        /// is checked.
        /// </summary>
        [NotNull]
        private IList<ts_DataJahresabschluss> GetCheckedYearCloses()
        {
            var checkedYearCloses = new List<ts_DataJahresabschluss>(lvClosings.CheckedItems.Count);
            foreach (ListViewItem item in lvClosings.CheckedItems)
            {
                checkedYearCloses.Add((ts_DataJahresabschluss)item.Tag);
            }
            return checkedYearCloses;
        }

        private void frmPerioden_Load(object sender, EventArgs e)
        {
            tsbNew.Image = ImageResources.Add;
            cboDepartment.SetData("Name", ts_evt.BasicCache.DepartmentOfCurrentUser.ToList());
            cboCloseType.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataYearCloseType_C>(ts_BasicData.YearCloseDefinition));
            EditorButtonTools.MakeNullableFilter(cboCloseType);
            EditorButtonTools.MakeNullableFilter(cboDepartment);
            
            // These assignments raise ValueChanged, but LoadData returns at once while m_init is
            // true, so the list loads once, at the end.
            nudVon.Value = DateTime.Today.Year;
            nudBis.Value = DateTime.Today.Year + 1;

            m_init = false;

            // Without write permission, New and the action drop-down are disabled, and since
            // Opening checks tsdb.Enabled, both menu items stay disabled too.
            var enable = ts_DataJahresabschluss_C.GetPermission() == DataClasses.Security.SQLRight.Write;
            tsbNew.Enabled = enable;
            tsdb.Enabled = enable;

            LoadData();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Only the first checked row decides, as ItemCheck only lets rows of one close type be
            // checked together.
            if (lvClosings.CheckedItems.Count > 0 && tsdb.Enabled)
            {
                var analysis = (ts_DataJahresabschluss)lvClosings.CheckedItems[0].Tag;
                // Entitlement needs an open row whose close type has an account with either
                // holiday-factor formula.
                tsmiAnspruch.Enabled = !analysis.Abgeschlossen && analysis.YearCloseType.Accounts.Any(n => n.Formula.EqualsAny(ts_DataZeitkonten.eFormula.UrlaubFaktor, ts_DataZeitkonten.eFormula.QuoteBezogenUrlaubFaktor));
                // Closing needs an open row whose department has reached the row's end month.
                tsmiClose.Enabled = !analysis.Abgeschlossen && analysis.DienstplanArt.MAYearMonth >= analysis.BisYearMonth;
            }
            else
            {
                tsmiAnspruch.Enabled = false;
                tsmiClose.Enabled = false;
            }
        }

        private void tsmiAnspruch_Click(object sender, EventArgs e)
        {
            // Anything but Yes leaves the data untouched.
            var result = m_messageService.Value.AskYesNoQuestion(Resources.AnnualAccountsDialog_CalculateHolidayEntitlementQuestion);
            if (result != MessageServiceResult.Yes)
            {
                return;
            }
            using (new WaitCursor())
            {
                var analyses = GetCheckedYearCloses();
                var info = YearClose.CalculateEntitlements(analyses);
                m_messageService.Value.ShowInformation(info);
                LoadData();
            }
        }

        private void tsmiClose_Click(object sender, EventArgs e)
        {
            var analyses = GetCheckedYearCloses();
            if (analyses.Any())
            {
                // Cancelling returns silently, a failure shows its message, and only a success
                // goes on to the closing.
                var getSettings = YearCloseTools.GetSettings(analyses);
                if (getSettings.CanceledByUser)
                {
                    return;
                }
                if (!getSettings.Success)
                {
                    m_messageService.Value.ShowWarning(getSettings.Message);
                    return;
                }
                var settings = getSettings.ReturnValue;
                using (new WaitCursor())
                {
                    var info = YearClose.ClosePersoDepartmentYear(analyses, settings);
                    m_messageService.Value.ShowInformation(info);
                }
                // Clears the cache so that basic data changed by the closing is read again.
                ts_evt.BasicCache.Clear();
                LoadData();
            }
        }

        private void tsbNew_Click(object sender, EventArgs e)
        {
            using (frmPeriodenNew dialog = new frmPeriodenNew())
            {
                dialog.ShowDialog();
                // Reloads whatever the dialog returned.
                LoadData();
            }
        }

        private void nudVon_ValueChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void nudBis_ValueChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Runs before the check state changes, so setting NewValue to Unchecked vetoes the check
        /// and the error mark gives the reason. Rows already closed are refused, as are rows whose
        /// close type has no holiday-factor account while the department is still before the row's
        /// end month.
        /// </summary>
        private void lvClosings_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var item = (ts_DataJahresabschluss)lvClosings.Items[e.Index].Tag;
            if (item.Abgeschlossen)
            {
                errorProvider1.SetError(lvClosings, Resources.AnnualAccountsDialog_AlreadyClosedError);
                e.NewValue = CheckState.Unchecked;
                return;
            }
            if (!item.YearCloseType.Accounts.Any(n => n.Formula.EqualsAny(ts_DataZeitkonten.eFormula.UrlaubFaktor, ts_DataZeitkonten.eFormula.QuoteBezogenUrlaubFaktor)) && item.DienstplanArt.MAYearMonth < item.BisYearMonth)
            {
                errorProvider1.SetError(lvClosings, String.Format(Resources.AnnualAccountsDialog_MonthNotClosedFormat, item.DienstplanArt.MAYearMonth));
                e.NewValue = CheckState.Unchecked;
                return;
            }
            // CheckedItems does not yet contain this row, so this compares it with the rows
            // already checked.
            foreach (ListViewItem checkedItem in lvClosings.CheckedItems)
            {
                if (((ts_DataJahresabschluss)checkedItem.Tag).YearCloseTypeId != item.YearCloseTypeId)
                {
                    errorProvider1.SetError(lvClosings, Resources.AnnualAccountsDialog_MultiTimeAccountError);
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
            }
            // The error mark is cleared only when all three rules pass.
            errorProvider1.Clear();
        }

        private void cboDepartment_EditValueChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cboAccount_EditValueChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cboDepartment_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Setting EditValue to null raises EditValueChanged, which reloads the list.
            if (e.Button.Index == 1)
            {
                cboDepartment.EditValue = null;
            }
        }

        private void cboAccount_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 1)
            {
                cboCloseType.EditValue = null;
            }
        }

        private void AnnualAccountsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic is the form's Name plus ".htm" within jalbeno.chm.
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }
    }
}
