/*
 * Event handlers and helpers for the duty roster form's toolbars, context menus and shift explorer
 * bar. They cover opening contracts, running week and month closings, printing, mailing a single
 * shift, mailing iCalendar schedules, choosing colors and choosing which sum and formula columns
 * are shown. Shared state ties them together: m_dm and Department decide what is loaded,
 * m_rightClickRosterGridUnit holds the cell last right-clicked, and the "itemBackColor" item in
 * ebTimes stores the current color choice. Clicks on ebTimes set the grid edit mode, and in the
 * auto modes they apply the active shift and move the cursor to the next cell.
 */
namespace Jalbeno.Perso.EinsatzPlan {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Jalbeno.Core;
    using Jalbeno.Core.Commands;
    using Jalbeno.Core.Forms;
    using Jalbeno.Core.Interfaces;
    using Jalbeno.Core.InversionOfControl;
    using Jalbeno.Core.Logging;
    using Jalbeno.Core.Mailing;
    using Jalbeno.Core.Regions;
    using Jalbeno.Core.Services;
    using Jalbeno.Core.Settings;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Formulas;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Forms;
    using Jalbeno.Framework.Mail;
    using Jalbeno.Framework.Forms.GridManager;
    using Jalbeno.Framework.Infragistics.Forms;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso.EinsatzPlan;
    using Jalbeno.Perso.EinsatzPlan.Summe;
    using Jalbeno.Perso.Einsatzplan;
    using Jalbeno.Perso.Forms;
    using Jalbeno.Perso.Forms.EinsatzPlan;
    using Jalbeno.Perso.Print;
    using C1.Win.C1FlexGrid;
    using Infragistics.Win.UltraWinExplorerBar;
    partial class frmPersoDienstplan {
        /// <summary>
        /// Acts only when the right-clicked grid unit holds a contract row; any other UserData
        /// makes the cast yield null and the click does nothing. The contract view service is
        /// resolved from the container on each click.
        /// </summary>
        private void cmOpenContract_Click(object sender, EventArgs e) {
            var ud = m_rightClickRosterGridUnit.Data.UserData as ts_DataPersContractPerso;
            if (ud == null) return;
            var contractViewService = Dependency.Resolve<IContractViewService>();
            contractViewService.ShowContract(ud.Vertrag);
        }
        private void tsmiWeekClosing_Click(object sender, EventArgs e) {
            // The closing command takes the picked date and a one-element department array.
            // RefreshData runs after the command returns so that new closings show in the roster.
            var dict = new Dictionary<string, object> { { "date", kwMonthPicker1.Value }, { "departments", new[] { Department } } };
            m_commandService.ExecuteCommand("jalbeno.perso.showweekendclosingsdialog", dict);
            RefreshData();
        }
        private void tsmiMonthClosing_Click(object sender, EventArgs e) {
            // Same as the week closing, but the picked date is reduced to a YearMonth under the
            // "closingmonth" key.
            var dict = new Dictionary<string, object> { { "closingmonth", new YearMonth(kwMonthPicker1.Value) }, { "departments", new[] { Department } } };
            m_commandService.ExecuteCommand("jalbeno.perso.showmonthendclosingsdialog", dict);
            RefreshData();
        }
        private void cmdPrintRoster_Click(object sender, EventArgs e) {
            ShowPrintRosterDialog();
        }
        private void ShowPrintRosterDialog() {
            // Without a loaded data manager and department there is nothing to print, so no dialog
            // opens.
            if(m_dm == null || m_dm.Department == null)
                return;
            // Three states are passed on: null when the shift leader option is disabled, otherwise
            // whether it is checked.
            bool? privatDutyCols = tsmiShiftLeader.Enabled ? (bool?)tsmiShiftLeader.Checked : null;
            new frmPrintRosterDialog(
                m_dm.Department,
                kwMonthPicker1.Value,
                privatDutyCols).Show();
        }
        private void cmdPrintDay_Click(object sender, EventArgs e) {
            PrintDaily();
        }
        private void chkShowNotVisibleAcitvities_Click(object sender, EventArgs e) {
            ReloadData();
        }
        private void tsHighlightWarnings_CheckedChanged(object sender, EventArgs e) {
            bool check = this.tsHighlightWarnings.Checked;
            // The choice is saved as a user setting and pushed to the grid manager. Repainting is
            // skipped while Initializing is set.
            ts_DataSetting_C.SetUserSetting("DutyRoster", "HighlightDutiesWithWarnings", check);
            m_gmRoster.HighlightWarnings = check;
            if(!Initializing)
                fgRoster.Invalidate();
        }
        public void Configure(Jalbeno.Core.Commands.IViewConfiguration configuration) {
            // Both keys are optional; a missing key keeps the current value. A value of the wrong
            // type throws on the cast. The department is applied before the date.
            object val;
            if(configuration.PropertyBag.TryGetValue("department", out val)) {
                Department = (ts_DataDienstplanArten)val;
            }
            if(configuration.PropertyBag.TryGetValue("date", out val)) {
                this.CurrentDate = (DateTime)val;
            }
        }
        private void tsbtnRefresh_Click(object sender, EventArgs e) {
            RefreshData();
        }
        private void SelectNextDay() {
            // Moves the cursor to the next cell in auto-schedule mode: five columns right in
            // AutoX, two rows down in AutoY. If the target is past the last column or row, the
            // cursor stays put, e.g. Col 10 in a 12-column grid stays at 10 because 15 is not
            // below 12. In other modes nothing moves.
            if(CurGridEditMode == GridEditMode.AutoX) {
                int col = this.fgRoster.Col + 5;
                if(col < fgRoster.Cols.Count) {
                    fgRoster.Col = col;
                }
            } else if(CurGridEditMode == GridEditMode.AutoY) {
                int row = this.fgRoster.Row + 2;
                if(row < fgRoster.Rows.Count) {
                    fgRoster.Row = row;
                }
            }
        }
        private void cmCostUnitWorkingTime_Click(object sender, EventArgs e) {
            ShowDailyDialog(typeof(DailyCostUnitWorkingTimeView));
        }
        private void ShowDailyDialog(Type type) {
            // Expects the right-clicked unit's UserData to be a DateTime, such as a day header.
            // The view is passed to the dialog by its type's full name, and the department's cell
            // flags are combined with ShiftDays by a bitwise OR.
            if(m_dm != null && m_rightClickRosterGridUnit.Data != null) {
                DateTime date = (DateTime)m_rightClickRosterGridUnit.Data.UserData;
                var dlg = new frmDailyDepartmentDataView(m_dm, date, Department.Cell | ts_DataDienstplanArten.ts_CellPerShift.ShiftDays, GetProductions, type.FullName);
                dlg.ShowDialog();
            }
        }
        private void fgRoster_SelChange(object sender, EventArgs e) {
        }
        private void cmdPrintApplicationForOvertime_Click(object sender, EventArgs e) {
            DepartmenApplicationPrint.ExecuteDapartmentApplicationForOvertime(m_dm, this.CurrentWeek);
        }
        private void cmdMailShift_Click(object sender, EventArgs e) {
            // Uses the grid's current cell, not the right-clicked unit. It returns quietly when
            // that cell holds no roster entry.
            GridUnit unit = m_gmRoster.GetGridUnit(fgRoster.Col, fgRoster.Row);
            if(unit.Data == null || unit.Data.UserData == null)
                return;
            ts_DataDienstplanEintrag dpe = unit.Data.UserData as ts_DataDienstplanEintrag;
            if(dpe == null)
                return;
            var mailerService = Dependency.Resolve<IMailerService>();
            // The subject is built from a resource format string with the person's full name and
            // the entry date. The body is the entry rendered with format "t" and newline
            // separators.
            string subject = string.Format(Jalbeno.Perso.Forms.Properties.Resources.frmPersoDienstplan_SendRosterViaMail_Subject, dpe.Vertrag.Person.Fullname, dpe.Datum);
            mailerService.SendMailTo(dpe.Vertrag.Person.Mail, null, null, subject, dpe.ToString("t", "\n"));
        }
        private void frmPersoDienstplan_HelpRequested(object sender, HelpEventArgs hlpevent) {
            // Opens the help topic named after the form's Name inside the compiled help file.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }
        /// <summary>
        /// The current paint colors are not kept in fields. They live in the small appearance of
        /// the "itemBackColor" explorer bar item, which the color dialogs and
        /// rosterHeaderControl_ColorCopied write to.
        /// </summary>
        private Color SelectedBackColor {
            get {
                var item = ebTimes.GetItemByKey("itemBackColor");
                return item.Settings.AppearancesSmall.Appearance.BackColor;
            }
        }
        private Color SelectedForeColor {
            get {
                var item = ebTimes.GetItemByKey("itemBackColor");
                return item.Settings.AppearancesSmall.Appearance.ForeColor;
            }
        }
        private void tsbtnMailing_Click(object sender, EventArgs e) {
            DoCalenderMailing();
        }
        /// <summary>
        /// Sends schedules as calendar mails in a fixed order: pick a department and period, load
        /// the work-plan entries, reduce them to distinct receivers, let the user edit receivers
        /// and mail parameters, save those parameters, turn inline images into attachments, settle
        /// the SMTP account, then send. Cancelling either dialog, or a failed account setup, stops
        /// before anything is sent.
        /// </summary>
        private void DoCalenderMailing() {
            var returnValue = SendScheduleDialog.ShowDialog(Department, CurrentWeek);
            if(returnValue.CanceledByUser)
                return;
            var entries = GetPossibleEntries(returnValue.ReturnValue.Period, returnValue.ReturnValue.Department);
            var distinctPersonen = GetMailingReceiversDistinct(entries);
            // Falls back to default parameters when the user has none saved. The user account may
            // be null, and the global account then serves as the fallback in SetupMailAccount.
            SerializableMailParameter mailParameter = m_settingsService.GetUserSetting<SerializableMailParameter>(m_mailParameterSettingsInfo) ?? new SerializableMailParameter();
            SendMailAccount userSmtpAccount = m_settingsService.GetUserSetting<SendMailAccount>(m_mailingSettingsInfo);
            SendMailAccount globalSmtpAccount = m_settingsService.GetGlobalSetting<SendMailAccount>();
            #region MailSendDialog
            MailParameter parameter = mailParameter.ToMailParameter(userSmtpAccount);
            var returnValue2 = MailReceiverSelector.ShowDialog(distinctPersonen, userSmtpAccount, parameter, true, true);
            if((!returnValue2.Success) || returnValue2.CanceledByUser) return;
            // The edited parameters are saved before account setup, so they are kept even if
            // sending stops at the account check.
            mailParameter = returnValue2.ReturnValue.MailParameter.ToSerializableMailParameter();
            m_settingsService.SetUserSetting<SerializableMailParameter>(m_mailParameterSettingsInfo, mailParameter);
            string htmlBody = returnValue2.ReturnValue.MailParameter.Body;
            List<Jalbeno.Framework.Mail.AttachmentInfo> images;
            // Images referenced in the HTML body are collected as attachments. If a URL cannot be
            // parsed, the error is shown and the mail goes on with no image attachments.
            try {
                images = MailingTools.ReplaceImagesInHtmlMailText(ref htmlBody);
            } catch(UriFormatException ex) {
                m_messageService.ShowErrorWithDetails(Jalbeno.Core.Forms.Properties.Resources.EmailParameterControl_UpdateParameter_ConvertImageUrlsFailed, ex);
                images = new List<Jalbeno.Framework.Mail.AttachmentInfo>();
            }
            returnValue2.ReturnValue.MailParameter.Attachments = images;
            if(SetupMailAccount(globalSmtpAccount, returnValue2) == false) return;
            #endregion
            DutyRosterTools.SendICalenderToPersons(returnValue2.ReturnValue, entries, returnValue.ReturnValue.Period);
        }
        private bool SetupMailAccount(SendMailAccount globalAccount, OperationResult<MailInformation> dialogResult) {
            // A chosen account equal to the global one clears the user setting; any other choice,
            // including null, is stored as the user's own.
            SendMailAccount userAccount = dialogResult.ReturnValue.Account;
            if(userAccount == globalAccount) {
                this.m_settingsService.SetUserSetting<SendMailAccount>(this.m_mailingSettingsInfo, null);
            } else {
                this.m_settingsService.SetUserSetting<SendMailAccount>(this.m_mailingSettingsInfo, dialogResult.ReturnValue.Account);
            }
            SendMailAccount smtpAccount = userAccount ?? globalAccount;
            // Only the SMTP mailer needs an account. It is replaced by a new SmtpMailerService
            // bound to the user account, or to the global one if the user has none. Any other
            // mailer service passes through unchanged and returns true.
            if(dialogResult.ReturnValue.MailParameter.MailerService.Name == "SmtpMailerService") {
                if(smtpAccount == null) {
                    this.m_messageService.ShowWarning(Jalbeno.Perso.Forms.EinsatzPlan.frmAbsenteeism_SR.frmPersoDienstplan_NoSmtpAccountWarning);
                    return false;
                }
                dialogResult.ReturnValue.MailParameter.MailerService = new SmtpMailerService(smtpAccount);
            }
            return true;
        }
        /// <summary>
        /// Each entry's person is taken once, by Distinct on the person objects, so two entries
        /// sharing one person yield one receiver. Every receiver is included by default with
        /// BccAndCc delivery.
        /// </summary>
        private static List<IMailingReceiver> GetMailingReceiversDistinct(IEnumerable<ts_DataDienstplanEintrag> entries) {
            List<IMailingReceiver> distinctPersonen =
                entries.Select(a => a.Vertrag.Person).Distinct().Select(a =>
                    (IMailingReceiver)new MailingReceiver {
                        Receiver = a,
                        DeliveryType = MailingDeliveryType.BccAndCc,
                        IncludeInMailing = true
                    }).ToList();
            return distinctPersonen;
        }
        /// <summary>
        /// Builds the entry collection on the current connection. It is filtered to the period, the
        /// department and the work-plan entry type.
        /// </summary>
        private static ts_DataDienstplanEintrag_C GetPossibleEntries(Zeitraum period, ts_DataDienstplanArten department) {
            var entries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection,
                new DienstplanFilter(period) {
                    Department = department,
                    DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan()
                }
            );
            return entries;
        }
        private void ebTimes_MouseClick(object sender, MouseEventArgs e) {
            // Clicks outside any item are ignored. The item key decides what happens, and every
            // case returns.
            var item = ebTimes.ItemFromPoint(e.Location);
            if(item == null)
                return;
            switch(item.Key) {
                case "itmEditShifts":
                    // Left click opens the shift editor; right click shows the shift context menu.
                    if(e.Button == MouseButtons.Left) {
                        EditShifts();
                    } else if(e.Button == MouseButtons.Right) {
                        cmsEditShifts.Show(ebTimes, e.Location);
                    }
                    return;
                case "itmMauszeiger":
                    EndRosterEdit(false);
                    return;
                case "itmAutoScheduleX":
                    SetRosterEditMode(GridEditMode.AutoX);
                    return;
                case "itmAutoScheduleY":
                    SetRosterEditMode(GridEditMode.AutoY);
                    return;
                case "itemBackColor":
                    // Left click opens the background color dialog. Right click first makes the
                    // item active and checked, then shows the color menu. Either way the grid then
                    // switches to BackColor mode, whatever the button.
                    if(e.Button == MouseButtons.Left) {
                        ShowShiftBackgroundColorSelection();
                    } else if(e.Button == MouseButtons.Right) {
                        ebTimes.ActiveItem = item;
                        ebTimes.CheckedItem = item;
                        cmsShiftsColor.Show(ebTimes, e.Location);
                    }
                    SetRosterEditMode(GridEditMode.BackColor);
                    return;
                // The variable shift and delete items both switch to AzTypes mode.
                case "itmVariableSchicht":
                    SetRosterEditMode(GridEditMode.AzTypes);
                    return;
                case "itmLöschen":
                    SetRosterEditMode(GridEditMode.AzTypes);
                    return;
                default:
                    // Any other key is a shift item. In the auto modes a left click applies the
                    // shift from ebTimes.ActiveItem, not necessarily the item under the pointer.
                    // The cursor moves on only when that item's Tag holds a shift type, and focus
                    // then returns to the grid. Outside the auto modes a left click only switches
                    // to AzTypes mode.
                    if(e.Button == MouseButtons.Left) {
                        if(CurGridEditMode.EqualsAny(GridEditMode.AutoX, GridEditMode.AutoY)) {
                            if(ebTimes.ActiveItem != null) {
                                ts_DataAZTypen aztyp = (ts_DataAZTypen)ebTimes.ActiveItem.Tag;
                                ApplyShift(aztyp, ebTimes.ActiveItem.Key);
                                if(aztyp != null)
                                    SelectNextDay();
                                this.fgRoster.Focus();
                            }
                        } else {
                            SetRosterEditMode(GridEditMode.AzTypes);
                        }
                    } else if(e.Button == MouseButtons.Right) {
                        cmsEditShifts.Show(ebTimes, e.Location);
                    }
                    return;
            }
        }
        /// <summary>
        /// Ends any edit in progress before the dialog opens. Afterwards the shift type cache is
        /// reset before the toolbar is rebuilt, so edited shifts appear on it.
        /// </summary>
        private void EditShifts() {
            EndRosterEdit(false);
            ShowEditShiftsDialog();
            m_dm.ResetShiftTypesCache();
            LoadShiftsToolbar();
        }
        /// <summary>
        /// Starts the dialog from the item's current fore color and writes it back only when the
        /// dialog is confirmed.
        /// </summary>
        private void ShowShiftForegroundColorSelection() {
            var items = ebTimes.GetItemsByKey("itemBackColor");
            var item = items.FirstOrDefault();
            Color initial = item.Settings.AppearancesSmall.Appearance.ForeColor;
            if(m_colorService.ShowColorDialog(ref initial)) {
                item.Settings.AppearancesSmall.Appearance.ForeColor = initial;
            }
        }
        /// <summary>
        /// Same as the foreground selection, but for the back color of the "itemBackColor" item.
        /// </summary>
        private void ShowShiftBackgroundColorSelection() {
            var items = ebTimes.GetItemsByKey("itemBackColor");
            var item = items.FirstOrDefault();
            Color initial = item.Settings.AppearancesSmall.Appearance.BackColor;
            if(m_colorService.ShowColorDialog(ref initial)) {
                item.Settings.AppearancesSmall.Appearance.BackColor = initial;
            }
        }
        private void ShowEditShiftsDialog() {
            // Opens the generic master data dialog limited to this department's shift types. The
            // SQL filter and the DataFilter both tie the inDienstplan column to the department's
            // ID, and two columns are hidden from the grid.
            if(this.Department == null) return;
            SimpleMasterDataDialog dlg = new SimpleMasterDataDialog();
            dlg.DataType = new DataTypeNodeInfo {
                ModuleFilter = ts_Module.m_Perso,
                DataType = typeof(ts_DataAZTypen_C),
                SqlDataFilter = "inDienstplan=" + Department.DienstplanArtenID
            };
            dlg.DataFilter = new DataFilter {
                ColumnName = "inDienstplan",
                PropertyName = "DienstplanArtenID",
                ID = Department.DienstplanArtenID,
                DetailType = typeof(ts_DataAZTypen),
                MasterType = typeof(ts_DataDienstplanArten)
            };
            dlg.Text = string.Format(Jalbeno.Perso.Forms.Properties.Resources.frmPersoDienstplan_EditShiftsDialogText, Department.Name);
            dlg.HiddenColumns = new string[] { "ShowInDienstplanArtenID", "DPGruppenID" };
            dlg.ShowDialog();
        }
        private void cmdForeColor_Click(object sender, EventArgs e) {
            // Starting from Color.Empty, a color is applied only if the dialog is confirmed and
            // returns a real color. It goes to the whole selection, and null leaves the back
            // colors as they are.
            Color initial = Color.Empty;
            if(m_colorService.ShowColorDialog(ref initial) && initial != Color.Empty) {
                var rng = fgRoster.Selection;
                SetShiftColors(rng.c1, rng.r1, rng.c2, rng.r2, null, initial);
            }
        }
        private void cmRosterColor_Click(object sender, EventArgs e) {
            // Mirrors the fore color handler: the chosen color becomes the back color, and fore
            // colors are left as they are.
            Color initial = Color.Empty;
            if(m_colorService.ShowColorDialog(ref initial) && initial != Color.Empty) {
                var rng = this.fgRoster.Selection;
                SetShiftColors(rng.c1, rng.r1, rng.c2, rng.r2, initial, null);
            }
        }
        private void rosterHeaderControl_ColorCopied(object sender, EventArgs e) {
            // Copies the header control's colors into the "itemBackColor" item, so
            // SelectedBackColor and SelectedForeColor return them. It then checks that item and
            // enters BackColor mode.
            var item = ebTimes.GetItemByKey("itemBackColor");
            ebTimes.ActiveItem = item;
            ebTimes.CheckedItem = item;
            item.Settings.AppearancesSmall.Appearance.BackColor = this.rosterHeaderControl.Colors.BackColor;
            item.Settings.AppearancesSmall.Appearance.ForeColor = this.rosterHeaderControl.Colors.ForeColor;
            SetRosterEditMode(GridEditMode.BackColor);
        }
        private void rosterHeaderControl_ActivityChanged(object sender, EventArgs e) {
            // Totals are reloaded before the view is updated, so the view shows the new activity.
            LoadTotalsData();
            UpdateTotalsGridView();
        }
        private void tsmiDayNotes_CheckedChanged(object sender, EventArgs e) {
            // Sets or clears only the ShowDayNotes flag and leaves the other visible areas
            // unchanged; the header is then redrawn.
            if(this.tsmiDayNotes.Checked) {
                this.Department.VisibleAreas |= VisibleAreas.ShowDayNotes;
            } else {
                this.Department.VisibleAreas &= ~VisibleAreas.ShowDayNotes;
            }
            UpdateHeader();
        }
        private void tsActionOptionsSumCols_Click(object sender, EventArgs e) {
            ctrlSumCheckList sumCheckList = new ctrlSumCheckList();
            // Hosts the check list in a form created on the spot.
            Form frm = new Form();
            frm.Controls.Add(sumCheckList);
            sumCheckList.Dock = DockStyle.Fill;
            // None and the sums without a description (the sum list's own, no roster columns) are
            // never offered; a sum of several names is offered once.
            IEnumerable<IFormulaSelection> sums = Enum.GetValues(typeof(eSum)).OfType<eSum>().Distinct().Where(s => s != eSum.None && Jalbeno.Perso.Einsatzplan.Summen.DienstplanSum.GetSumDescription(s).Length > 0).Select(s => new FormulaSelectionSum(s, this.Department.SumColVisible.IsFlaggedWith(s)));
            // Offers formula configurations only when both the configuration and its formula carry
            // the Perso module flag. A configuration is pre-checked when the department already
            // uses it.
            IEnumerable<IFormulaSelection> formulas = ts_evt.BasicCache.GetData_C<ts_DataFormulaConfiguration_C>(ts_BasicData.edFormulaConfiguration).Where(fc => { return fc.Modul.HasFlag(ts_Module.m_Perso) && fc.Formula.Modul.HasFlag(ts_Module.m_Perso); }).Select(fc => new FormulaSelectionFormula(fc, this.Department.FormulaConfigurations.Contains(fc)));
            sumCheckList.FormulaSelections = sums.Concat(formulas);
            frm.ShowDialog();
            // The dialog result is not checked; the list's state is read back however the form is
            // closed.
            var selections = sumCheckList.FormulaSelections.ToList();
            // Keying by sum cannot hit duplicate keys because the enum values were made distinct
            // above.
            var dictVisSums = selections.OfType<FormulaSelectionSum>().ToDictionary(fs => fs.Sum, fs => fs.Checked);
            // Folds every checked sum into one eSum, starting from default(eSum), using SetFlagg.
            eSum visSums = dictVisSums.Where(s => s.Value).Aggregate(default(eSum), ((current, s) => (eSum)current.SetFlagg(s.Key)));
            // The visible sums are stored and the formulas saved before the department's formula
            // cache is reset, then the sum columns are rebuilt from the new state.
            this.Department.SumColVisible = visSums;
            this.SaveFormulas(selections.OfType<FormulaSelectionFormula>());
            Department.ResetFormulaConfigurations();
            this.UpdateSumCol();
        }
    }
}
