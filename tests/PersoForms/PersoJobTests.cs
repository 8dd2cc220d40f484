/*
 * Drives the started program's staff planning forms end to end. Each test writes rows keyed from
 * Key with SQL on the current connection and clears the basic-data cache so the new rows are read.
 * Inside WithMainWindow it opens a view from the main menu and works its controls by name,
 * registering a WhenShown handler before the click that opens each modal dialog. Results are
 * checked on grids, print documents and previews, and afterwards in the database, exported files
 * or stored user settings. Each test's last steps delete what it wrote, so the fixed keys can be
 * used again on the next run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.PersoForms.PersoFormsTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.PersoForms
{
    /// <summary>The absence, closing, wage export and planner jobs of the staff planning forms (030) in the started program (keys 826000-829999).</summary>
    [Collection(ProgramStart.Collection)]
    public class PersoJobTests
    {
        /// <summary>
        /// One number serves as the id of the department, contract, time account, report sheet and
        /// the other rows the tests insert. Derived ids such as Key + 1, Key + 2, Key + 100 and Key
        /// + 200 stay inside the summary's key range.
        /// </summary>
        private const int Key = 826001;

        /// <summary>The roster data's department closed up to the end of last month, with a sick absence type on a sickness account.</summary>
        private static TsDBA InsertAbsenceData()
        {
            // Returns the program's current connection, so callers can keep querying the same
            // database the forms use.
            TsDBA db = ts_evt.aktConnection;
            // Subtracting today's day number from today gives the previous month's last day. On
            // the 15th, AddDays(-15) lands on the last day of the month before, so every day of
            // this month is after the closing date.
            db.ExecuteNonQuery("UPDATE DienstplanArten SET MonthClosedUntil = @p1 WHERE DienstplanArtenId = @p0", Key, DateTime.Today.AddDays(-DateTime.Today.Day));
            // The account's id is Key, the same value the absence type below points to through
            // ZeitKtoNr.
            db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (@p0, 'Sickness', @p1)", Key, (int)ts_DataZeitkonten.eFormula.SICK);
            // The type gets Key + 1 as its number and 'K' as its short name. That 'K' is what the
            // roster and absence grids are later asserted to show, and Key + 1 is what the stored
            // roster entry is checked for.
            db.ExecuteNonQuery("INSERT INTO AZTypen (AZTNr, Name, KurzBez, ZeitKtoNr, IsAbsend, ShowInDienstplanArtenID) VALUES (@p0, 'Sick', 'K', @p1, TRUE, @p1)", Key + 1, Key);
            // The cache is cleared after the inserts; without this, cached basic data read before
            // them would not contain the new account and absence type.
            ts_evt.BasicCache.Clear();
            return db;
        }

        [Fact]
        public void AnAbsenceAddedThroughItsCommandShowsInTheOverviewAndTheAbsenceList()
        {
            // The whole test body runs as one callback, so the database checks after the window
            // closes still see the same program state.
            ProgramStart.InProgramDomain(() =>
            {
                // Starts the program with the roster test data for the department Key. The person
                // "Roster, Paul" and his contract that the assertions look for belong to this
                // data.
                IShell shell = StartWithRosterData(Key);
                // InsertAbsenceData is called after the start so its rows are added to that data,
                // and its connection is kept for the later queries.
                TsDBA db = InsertAbsenceData();
                WithMainWindow(shell, window =>
                {
                    // The handler is registered before the menu click at the line below it,
                    // because the dialog opens modally from that click.
                    WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.frmAddAbsendDialog>(dialog =>
                    {
                        var person = Find<DevExpress.XtraEditors.LookUpEdit>(dialog);
                        // The person lookup's data source must hold exactly one contract/text
                        // pair; Single throws otherwise. That pair's contract becomes the dialog's
                        // contract.
                        dialog.Contract = ((IEnumerable<KeyValuePair<ts_DataPersContract, string>>)person.Properties.DataSource).Single().Key;
                        ((ListBox)dialog.Controls.Find("lstShift", true).Single()).SelectedIndex = 0;
                        ((CheckBox)dialog.Controls.Find("chkCreateNote", true).Single()).Checked = false;
                        ((ContextMenuStrip)Field<object>(dialog, "cmsCreateSend")).Items["tsmiCreate"].PerformClick();
                    });
                    // Clicking the command opens the dialog, and the WhenShown handler above fills
                    // it in and creates the absence.
                    MenuItem(window, "mainmenu.dispo.addabsent").PerformClick();
                    // The roster of the department (of a Perso group) shows the absence on its day.
                    var roster = OpenRoster(window, out _, out int rosterRow, out _, true);
                    // The day column is found by matching header row 0 against today's short date.
                    // Its cell in the person's row must read 'K', the absence type's short name.
                    Assert.Equal("K", roster[rosterRow, Enumerable.Range(0, roster.Cols.Count).Single(c => Convert.ToString(roster[0, c]) == DateTime.Today.ToString("d"))]);
                    // The absence overview is opened from its own menu command.
                    var view = OpenView<Jalbeno.Perso.Forms.EinsatzPlan.frmAbsenteeism>(window, "mainmenu.dispo.showabsenteeismview");
                    // Only the test department is assigned to the overview, so its refresh lists
                    // only that department's people.
                    view.Departments = ts_evt.BasicCache.DepartmentOfCurrentUser.Where(d => d.DienstplanArtenID == Key).ToList();
                    ((ToolStrip)view.Controls.Find("tsMenu", true).Single()).Items["tsbtnRefresh"].PerformClick();
                    // Refresh is clicked before the grid is read, so the grid holds rows for the
                    // assigned department.
                    var grid = (C1FlexGrid)view.Controls.Find("flexGridEx1", true).Single();
                    // The department's and the person's rows are drawn.
                    grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
                    // Column 0 must hold the person's search name in exactly one row.
                    int row = Enumerable.Range(0, grid.Rows.Count).Single(r => Convert.ToString(grid[r, 0]) == "Roster, Paul");
                    // Only the scrollable columns after the fixed ones are searched, since the
                    // absence can be on any of them.
                    Assert.Contains("K", Enumerable.Range(grid.Cols.Fixed, grid.Cols.Count - grid.Cols.Fixed).Select(c => Convert.ToString(grid[row, c])));

                    // Output > Abwesenheitsliste of the roster's department, the sickness account checked: the person's absence is listed.
                    db.ExecuteNonQuery("UPDATE DienstplanArten SET PrintPermission = @p1 WHERE DienstplanArtenId = @p0", Key, (int)DienstplanArtenPermission.Show);
                    ts_evt.BasicCache.Clear();
                    // The department selection is stored as a tree before the list opens, so the
                    // list's contract tree is used for the choice below.
                    Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>().SetUserSetting(new Jalbeno.Core.Settings.SettingsInfo { Section = "DepartmentPrintSettings", Key = "ContractSelection" },
                        new Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.DepartmentSelectionSettings { TreeListType = Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.TreeList.Tree });
                    // The absence list is opened through the output menu's leaves report command.
                    var list = OpenView<Jalbeno.Perso.Forms.EinsatzPlan.frmPrint>(window, "mainmenu.output.showleavesreportview");
                    // The report settings control must hold exactly one checked list box, listing
                    // the time accounts.
                    var accounts = Find<Jalbeno.Report.ctrlUrlaubsReportSettings>(list).Controls.OfType<CheckedListBox>().Single();
                    // Only the sickness account Key is checked. FindIndex gives -1 if the account
                    // is not listed, and SetItemChecked then throws, which fails the test.
                    accounts.SetItemChecked(accounts.Items.Cast<ts_DataZeitkonten>().ToList().FindIndex(a => a.ZeitKtoNr == Key), true);
                    ((Jalbeno.Core.Controls.Filter.ctrlContractTreeView)list.Controls.Find("ctrlContractTreeView1", true).Single()).ActiveNodeNames = new List<string> { Key.ToString() };
                    // The selection control's refresh builds the print preview for the checked
                    // accounts and selected contract.
                    list.Controls.Find("ctrlSelectPersDepartment1", true).Single().Controls.OfType<ToolStrip>().Single().Items["btnRefresh"].PerformClick();
                    // The preview document's body must contain exactly one RenderTable, the
                    // listing read below.
                    var table = ((C1.C1Preview.C1PrintDocument)((C1.Win.C1Preview.C1PrintPreviewControl)list.Controls.Find("c1PrintPreviewControl1", true).Single()).Document).Body.Children.OfType<C1.C1Preview.RenderTable>().Single();
                    // Row 0 holds the person's name and the account, and row 4 holds the absence's
                    // day range and type name. The range repeats today's date, so a one-day
                    // absence reads as the same date twice.
                    Assert.Equal(new[] { "Paul Roster", "Sickness", string.Format("{0:dd.MM.yyyy} - {0:dd.MM.yyyy}", DateTime.Today), "Sick" }, new[] { table.Cells[0, 0].Text, table.Cells[0, 2].Text, table.Cells[4, 0].Text, table.Cells[4, 1].Text });

                    // Opened again, the list shows the account it keeps checked.
                    list.Close(true);
                    // The list is opened again after closing, so the checked account must come
                    // from what the list stored, not from the open form.
                    list = OpenView<Jalbeno.Perso.Forms.EinsatzPlan.frmPrint>(window, "mainmenu.output.showleavesreportview");
                    // The reopened list's checked items are compared by account number; Key must
                    // be among them.
                    Assert.Contains(Key, Find<Jalbeno.Report.ctrlUrlaubsReportSettings>(list).Controls.OfType<CheckedListBox>().Single().CheckedItems.Cast<ts_DataZeitkonten>().Select(a => a.ZeitKtoNr));
                });
                // After the window closes, the roster entry for the contract and today must carry
                // absence type Key + 1 in its first type column.
                Assert.Equal(Key + 1, db.ExecuteScalar("SELECT AZTNr1 FROM DienstplanEintrag WHERE ContractID = @p0 AND Datum = @p1", Key, DateTime.Today));
                // Cleanup runs on the same connection, so it also removes the rows
                // InsertAbsenceData added.
                DeleteRosterData(db);
            });
        }

        [Fact]
        public void TheAddAbsenceCommandOpensNothingWhileTheDepartmentHasNoMonthClosingDate()
        {
            // The department Key + 100 is used so that it does not share the closing date set for
            // Key in the other tests.
            ProgramStart.InProgramDomain(() =>
            {
                // The roster data's department has no month-closing date.
                IShell shell = StartWithRosterData(Key + 100);
                // No WhenShown handler is registered, so a dialog opened here would not be filled
                // in or closed.
                WithMainWindow(shell, window =>
                {
                    // Clicking the add-absence command is the only action taken in this test.
                    MenuItem(window, "mainmenu.dispo.addabsent").PerformClick();
                    // Application.OpenForms is searched for the dialog type; an empty result means
                    // the command opened nothing.
                    Assert.Empty(Application.OpenForms.OfType<Jalbeno.Perso.Forms.EinsatzPlan.frmAddAbsendDialog>());
                });
                // InsertAbsenceData was not called, so only the roster data is removed.
                DeleteRosterData(ts_evt.aktConnection);
            });
        }

        [Fact]
        public void APersonsColumnWidthChangedInTheAbsencePrintsFormatSettingsIsStoredAndUsedByThePrint()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // This test does not need the absence rows, so only the roster data is written.
                IShell shell = StartWithRosterData(Key);
                // The connection is taken directly because InsertAbsenceData is not called.
                TsDBA db = ts_evt.aktConnection;
                // Stored 'Absenteeism' settings are deleted first, so the width read back after
                // the window closes can only come from this run.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'Absenteeism'");
                // The workbook's path is fixed under the temp folder so the Excel output can be
                // opened by name afterwards.
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "absences-test.xlsx");
                // File.Delete does nothing when the file is missing. It removes a workbook from an
                // earlier run, so the width checked later is from this output.
                System.IO.File.Delete(file);
                WithMainWindow(shell, window =>
                {
                    // The absence overview is opened and limited to the test department before
                    // printing.
                    var view = OpenView<Jalbeno.Perso.Forms.EinsatzPlan.frmAbsenteeism>(window, "mainmenu.dispo.showabsenteeismview");
                    // The department list is narrowed to Key, as in the first test.
                    view.Departments = ts_evt.BasicCache.DepartmentOfCurrentUser.Where(d => d.DienstplanArtenID == Key).ToList();
                    // Print: on the format settings' Columns page the persons column made 127 mm wide (OK), then the output to Excel saved.
                    WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.PrintAbsenteeismDialog>(print =>
                    {
                        // Registered inside the print dialog's handler, so it is in place before
                        // the format settings button is clicked.
                        WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.AbsenteeismPrintSettingsDialog>(settings =>
                        {
                            // The page control is found by name, and the Columns page is selected
                            // before its field is set.
                            var tabs = (TabControl)settings.Controls.Find("xtcPage", true).Single();
                            // Selecting the tab by its page name 'xtpColumns' brings the width
                            // field into view.
                            tabs.SelectedTab = tabs.TabPages["xtpColumns"];
                            ((DevExpress.XtraEditors.TextEdit)settings.Controls.Find("txtPersonsColumnWidth", true).Single()).Text = "127";
                            ((Button)settings.Controls.Find("btnOk", true).Single()).PerformClick();
                        });
                        // SaveAs(file) is set up before the Excel button is clicked, so the save
                        // step of the export writes to the fixed path.
                        SaveAs(file);
                        // Closed also when the format settings fail to open, so that the test fails instead of waiting.
                        try
                        {
                            ((Button)print.Controls.Find("btnChangeFormatSettings", true).Single()).PerformClick();
                            ((Button)print.Controls.Find("btnOutputToExcel", true).Single()).PerformClick();
                        }
                        finally
                        {
                            // The print dialog is closed in finally, after the format settings and
                            // Excel clicks.
                            print.Close();
                        }
                    });
                    ((ToolStrip)view.Controls.Find("tsMenu", true).Single()).Items["tsbtnPrint"].PerformClick();
                });
                // The stored user setting of type AbsenteeismPrintSettings must hold 127 as the
                // persons column width.
                Assert.Equal(127, Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>().GetUserSetting<Jalbeno.Perso.EinsatzPlan.AbsenteeismPrintSettings>(false).PersonsColumnWidth);
                // The workbook's first column is 127 mm (5 inches, 480 pixels) wide.
                using (var workbook = new ClosedXML.Excel.XLWorkbook(file))
                    Assert.Equal(480, Math.Round(workbook.Worksheets.First().Column(1).Width * 7 + 5));
                // The settings row is removed again so later tests start without a stored width.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'Absenteeism'");
                // The temporary workbook file stays in the temp folder; only the settings and
                // roster data are removed.
                DeleteRosterData(db);
            });
        }

        [Fact]
        public void AMonthClosedThroughItsDialogIsStored()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The absence data is written too, so the department has its closing date and
                // sickness account during the closings.
                IShell shell = StartWithRosterData(Key);
                TsDBA db = InsertAbsenceData();
                // The month to close is last month.
                var month = new YearMonth(DateTime.Today).AddMonths(-1);
                // MAJahrMonat is stored as year × 100 + month and set to the month before the one
                // being closed. If last month is January, AddMonths(-1) gives December of the
                // previous year, so the year changes correctly. The permission flags allow reading
                // and month closing.
                db.ExecuteNonQuery("UPDATE DienstplanArten SET MAJahrMonat = @p1, PrintPermission = @p2 WHERE DienstplanArtenId = @p0",
                    Key, month.AddMonths(-1).Year * 100 + month.AddMonths(-1).Month, (int)(DienstplanArtenPermission.Read | DienstplanArtenPermission.MonthClosing));
                // A report sheet with id Key is added, and PersoParameter row Key is pointed at
                // it.
                db.ExecuteNonQuery("INSERT INTO Rapport (RapportID, Name) VALUES (@p0, 'Closing test sheet')", Key);
                // The parameter row is looked up by the same Key value that names the sheet.
                db.ExecuteNonQuery("UPDATE PersoParameter SET RapportID = @p0 WHERE PersoParameterID = @p0", Key);
                // The sheet's working time column and a duty of eight hours in the month.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (@p0, 'Working time', @p1)", Key + 2, (int)ts_DataZeitkonten.eFormula.Std_ans);
                // The sheet's single column uses account Key + 2 as both its time account and its
                // InAccountID.
                db.ExecuteNonQuery("INSERT INTO RapportSpalte (RapportSpalteID, RapportID, ZeitkontoNr, InAccountID) VALUES (@p0, @p0, @p1, @p1)", Key, Key + 2);
                // The duty is put on the third day of the closed month.
                DateTime day = month.FirstDay.AddDays(2);
                // The duty runs from hour 8 to hour 16 of that day with 480 minutes, which is the
                // 8.0 hours later expected on the working-time account.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, Minutes, TotalWorkingMinutes) VALUES (@p0, @p1, 0, @p2, @p3, 480, 480)", Key, day, day.AddHours(8), day.AddHours(16));
                // Month values of the contract are deleted first, so the value asserted afterwards
                // comes from this closing.
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", Key);
                // Two year closing types due with the month: the first has its next two periods, the second none.
                db.ExecuteNonQuery("INSERT INTO YearCloseType (YearCloseTypeId, Name) VALUES (@p0, 'Closing year'), (@p1, 'Closing year without next')", Key, Key + 1);
                // Each triple is a type id and offsets from the closed month to the period's start
                // and end. Type Key gets the closed month alone, months 1 to 12 after it and
                // months 13 to 24 after it. Type Key + 1 gets only the closed month.
                foreach (int[] period in new[] { new[] { Key, 0, 0 }, new[] { Key, 1, 12 }, new[] { Key, 13, 24 }, new[] { Key + 1, 0, 0 } })
                    db.ExecuteNonQuery("INSERT INTO Jahresabschluss (DienstplanArtenID, YearCloseTypeId, VonJahr, VonMonat, BisJahr, BisMonat) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        Key, period[0], month.AddMonths(period[1]).Year, month.AddMonths(period[1]).Month, month.AddMonths(period[2]).Year, month.AddMonths(period[2]).Month);
                // The cache is cleared so the dialogs read the new sheet, account, duty and year
                // periods.
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    // The month closing dialog is set to the closed month before its closing
                    // button is clicked.
                    WhenShown<Jalbeno.Perso.Forms.Verwaltung.MonthEndClosingDialog>(dialog =>
                    {
                        ((NumericUpDown)dialog.Controls["numJahr"]).Value = month.Year;
                        ((ComboBox)dialog.Controls["cboMonat"]).SelectedIndex = month.Month - 1;
                        // The confirmation dialog's handler is registered before the closing
                        // button opens it.
                        WhenShown<Jalbeno.Core.Forms.frmTaskDialogLayout>(confirm =>
                        {
                            // The offer to make the missing year periods is taken too.
                            foreach (var offer in Field<IList<Jalbeno.Framework.ICheckObjects>>(Find<Jalbeno.Core.Forms.ctrlCheckObjects>(confirm), "m_checkObjects").SelectMany(c => c.CheckObjects).Where(c => c.Text == "Create the next two year periods"))
                                offer.Checked = true;
                            ((Button)confirm.Controls.Find("btnOk", true).Single()).PerformClick();
                        });
                        ((Button)dialog.Controls["btnAbschluss"]).PerformClick();
                        // The second lambda is the condition for this handler: the dialog's
                        // m_worker must not be busy and the dialog must be enabled. Only then is
                        // it closed, so the closing run is not cut short.
                        WhenShown<Jalbeno.Perso.Forms.Verwaltung.MonthEndClosingDialog>(closing => closing.Close(), closing => !Field<System.ComponentModel.BackgroundWorker>(closing, "m_worker").IsBusy && closing.Enabled);
                    });
                    MenuItem(window, "mainmenu.closings.showmonthendclosingsdialog").PerformClick();

                    // The week closing closes this week of the department, checked in its list, the check's missing duties confirmed.
                    ((RecordingMessageService)Dependency.Resolve<IMessageService>()).Answer = MessageServiceResult.Yes;
                    // The week closing dialog is clicked once to close this week and then closed.
                    WhenShown<Jalbeno.Perso.Forms.Verwaltung.WeekEndClosingDialog>(dialog =>
                    {
                        ((Button)dialog.Controls.Find("btnAbschliessen", true).Single()).PerformClick();
                        dialog.Close();
                    });
                    // The week closing is opened after the month closing dialog has returned.
                    MenuItem(window, "mainmenu.closings.showweekendclosingsdialog").PerformClick();
                });
                // The department must have exactly one DutyRosterPeriod with StatusID 1 after the
                // week closing.
                Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM DutyRosterPeriod WHERE DienstplanArtenID = @p0 AND StatusID = 1", Key)));
                // The closing month is now stored as the department's MAJahrMonat in the same year
                // × 100 + month form.
                Assert.Equal(month.Year * 100 + month.Month, db.ExecuteScalar("SELECT MAJahrMonat FROM DienstplanArten WHERE DienstplanArtenId = @p0", Key));
                // The eight-hour duty, summed into working-time account Key + 2 for the closed
                // month, gives 8.0.
                Assert.Equal(8.0, db.ExecuteScalar("SELECT Wert FROM Zeitkontenmonat WHERE VertragsNr = @p0 AND ZeitKtoNr = @p1 AND JahrMonat = @p2", Key, Key + 2, month.Year * 100 + month.Month));
                // The second type gets the year after its closed period; the first keeps its three periods.
                Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM Jahresabschluss WHERE DienstplanArtenID = @p0 AND YearCloseTypeId = @p1 AND VonJahr * 100 + VonMonat = @p2 AND BisJahr * 100 + BisMonat = @p3",
                    Key, Key + 1, month.AddMonths(1).Year * 100 + month.AddMonths(1).Month, month.AddMonths(12).Year * 100 + month.AddMonths(12).Month)));
                // In this query @p0 is used for both the department and the type, so it counts
                // type Key's periods only.
                Assert.Equal(3, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM Jahresabschluss WHERE DienstplanArtenID = @p0 AND YearCloseTypeId = @p0", Key)));
                // The month values written by the closing are removed before the roster data.
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", Key);
                DeleteRosterData(db);
            });
        }

        [Fact]
        public void TheWageExportDialogRunsAProviderAndWritesItsFile()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The absence data provides the sickness account Key that the exported month value
                // uses.
                IShell shell = StartWithRosterData(Key);
                // InsertAbsenceData's connection is kept for the later setup and cleanup queries.
                TsDBA db = InsertAbsenceData();
                // The export covers the current month.
                var month = new YearMonth(DateTime.Today);
                // A new GUID folder per run means the folder holds only this export's file, so
                // Single can find it.
                string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wage-export-" + Guid.NewGuid().ToString("N"));
                // The current month is set as the department's MAJahrMonat, with read permission
                // only.
                db.ExecuteNonQuery("UPDATE DienstplanArten SET MAJahrMonat = @p1, PrintPermission = @p2 WHERE DienstplanArtenId = @p0", Key, month.Year * 100 + month.Month, (int)DienstplanArtenPermission.Read);
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", Key);
                // A value of 2 is stored for contract Key on account Key for the current month
                // with ZmType 0.
                db.ExecuteNonQuery("INSERT INTO Zeitkontenmonat (VertragsNr, ZeitKtoNr, JahrMonat, ZmType, Wert) VALUES (@p0, @p0, @p1, 0, 2)", Key, month.Year * 100 + month.Month);
                // A leftover profile with the same id is deleted before inserting, so the insert
                // does not clash with an earlier run.
                db.ExecuteNonQuery("DELETE FROM WageDataExportProfile WHERE WageDataExportProfileID = @p0", Key);
                // The profile names its provider 'TimeAccountExport v1.0' and exports into the
                // GUID folder.
                db.ExecuteNonQuery("INSERT INTO WageDataExportProfile (WageDataExportProfileID, Name, ExportProvider, DefaultExportPath) VALUES (@p0, 'Wage test', 'TimeAccountExport v1.0', @p1)", Key, folder);
                // The cache is cleared so the dialog lists the new profile and sees the new month
                // value.
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    // The export dialog's handler is registered before the menu click that opens
                    // it.
                    WhenShown<Jalbeno.Perso.Forms.Export.ExportWageDataDialog>(dialog =>
                    {
                        // The department list is found by name, and the test department is checked
                        // by its display name.
                        var departments = (CheckedListBox)dialog.Controls.Find("lstDepartments", true).Single();
                        // IndexOf returns -1 if the name is not listed, and SetItemChecked then
                        // throws.
                        departments.SetItemChecked(departments.Items.IndexOf("Roster test department"), true);
                        // The forward arrow steps a month (back returns to this month's export).
                        var arrows = (ToolStrip)dialog.Controls.Find("PickerStart", true).Single().Controls.Find("ts", true).Single();
                        // Forward must move the picker exactly one month, as the next assertion
                        // checks.
                        arrows.Items["tsmaForward"].PerformClick();
                        // The picker is the arrows' parent control.
                        Assert.Equal(month.AddMonths(1), ((Jalbeno.Framework.Forms.KWMonthPickerWithNavigation)arrows.Parent).YearMonth);
                        // Back returns the picker to the current month, which is the month holding
                        // the value.
                        arrows.Items["tsmiBack"].PerformClick();
                        // The condition matches only forms whose type is exactly Form, not
                        // subclasses. Closing it and then the export dialog ends the dialog's
                        // modal loop.
                        WhenShown<Form>(shown =>
                        {
                            shown.Close();
                            dialog.Close();
                        }, shown => shown.GetType() == typeof(Form));
                        ((Button)dialog.Controls.Find("btnStartExport", true).Single()).PerformClick();
                    });
                    // The export dialog is opened from the export menu.
                    MenuItem(window, "mainmenu.export.showexportwagedatadialog").PerformClick();
                });
                // The GUID folder must contain exactly one file.
                string file = System.IO.Directory.GetFiles(folder).Single();
                // The exported text must contain the account, 'Month closing', the department's
                // short name, the person and his number in this order, separated by semicolons.
                Assert.Contains(";Sickness;Month closing;RT;Roster, Paul;R-1", System.IO.File.ReadAllText(file));
                // The folder is deleted with its contents, then the month value, the profile and
                // the roster data.
                System.IO.Directory.Delete(folder, true);
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", Key);
                db.ExecuteNonQuery("DELETE FROM WageDataExportProfile WHERE WageDataExportProfileID = @p0", Key);
                DeleteRosterData(db);
            });
        }

        [Fact]
        public void AWageExportProfileMadeWithItsFolderOpensWithItAndStoresAChange()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The program is started without roster data, with a message service that records
                // messages, since this test needs only the export dialog.
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                // InDesignMode is set to false before the main window is used.
                DesignUtilities.InDesignMode = false;
                TsDBA db = ts_evt.aktConnection;
                // A profile left by an earlier run is deleted, so the name queries at the end read
                // only this run's profile.
                db.ExecuteNonQuery("DELETE FROM WageDataExportProfile WHERE Name = 'Profile test'");
                // The two values are captured inside the dialog handlers and asserted after the
                // window closes.
                string stored = null, shown = null;
                WithMainWindow(shell, window =>
                {
                    WhenShown<Jalbeno.Perso.Forms.Export.ExportWageDataDialog>(dialog =>
                    {
                        // The profile lookup named 'cboProfile' carries the add and edit buttons
                        // used below.
                        var profiles = Find<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboProfile");
                        // New profile: a name and a provider, then the profile's folder on its general page.
                        WhenShown<Jalbeno.Core.Forms.Export.CreateExportProfileDialog>(create =>
                        {
                            // The create dialog's single text box takes the profile name.
                            Find<TextBox>(create).Text = "Profile test";
                            var providers = Find<ListBox>(create);
                            // The provider is picked by its Name 'TimeAccountExport'; Single fails
                            // if it is missing or listed twice.
                            providers.SelectedItem = providers.Items.Cast<Jalbeno.Core.Export.IExportProvider>().Single(p => p.Name == "TimeAccountExport");
                            // The dialog is confirmed through its AcceptButton.
                            create.AcceptButton.PerformClick();
                        });
                        // The edit dialog that follows the create dialog gets the first folder.
                        WhenShown<Jalbeno.Core.Forms.Export.EditExportProfileDialog>(edit => SetFolder(edit, "/tmp/wages"));
                        // The lookup button is chosen by its Tag, ButtonKind.Add. Both handlers
                        // above are registered before this click opens the create dialog.
                        profiles.PerformClick(profiles.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => Equals(b.Tag, Jalbeno.Core.Forms.ButtonKind.Add)));
                        // The stored folder is read here, inside the dialog, before the edit below
                        // replaces it.
                        stored = Convert.ToString(db.ExecuteScalar("SELECT DefaultExportPath FROM WageDataExportProfile WHERE Name = 'Profile test'"));
                        // Edit profile shows the folder; a new one is stored.
                        WhenShown<Jalbeno.Core.Forms.Export.EditExportProfileDialog>(edit =>
                        {
                            // The folder box's text is captured as the edit dialog shows it,
                            // before it is changed.
                            shown = Find<Jalbeno.Framework.Forms.FolderTextBox>(edit).Text;
                            // The new folder replaces the shown one and is confirmed with OK.
                            SetFolder(edit, "/tmp/wages2");
                        });
                        // The edit button is found by its ButtonKind.Edit tag.
                        profiles.PerformClick(profiles.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => Equals(b.Tag, Jalbeno.Core.Forms.ButtonKind.Edit)));
                        dialog.Close();
                    });
                    MenuItem(window, "mainmenu.export.showexportwagedatadialog").PerformClick();
                });
                Assert.Equal("/tmp/wages", stored);
                Assert.Equal("/tmp/wages", shown);
                // After the window closes, the profile's row must hold the second folder.
                Assert.Equal("/tmp/wages2", db.ExecuteScalar("SELECT DefaultExportPath FROM WageDataExportProfile WHERE Name = 'Profile test'"));
                db.ExecuteNonQuery("DELETE FROM WageDataExportProfile WHERE Name = 'Profile test'");
            });
        }

        /// <summary>The folder typed into the profile's page (leaving the field, as a user does), then OK.</summary>
        private static void SetFolder(Form edit, string folder)
        {
            // Find takes the form's FolderTextBox; the text is set without moving focus.
            Find<Jalbeno.Framework.Forms.FolderTextBox>(edit).Text = folder;
            // ValidateChildren raises the controls' validation events, as leaving the field does,
            // so the typed folder is taken before OK.
            edit.ValidateChildren();
            // AcceptButton must be set on the form, or this call throws a NullReferenceException.
            edit.AcceptButton.PerformClick();
        }

        [Fact]
        public void ACarryForwardEnteredInTheTimeAccountsPerMonthIsStoredInHoursAsTheMonthClosingsListedExportedAndShownAgain()
        {
            // The array holds the text that the reopened details dialog shows. The stored 1.5
            // comes back with two decimals as '1.50'.
            Assert.Equal(new[] { "1.50" }, Result(() =>
            {
                IShell shell = StartWithRosterData(Key);
                TsDBA db = ts_evt.aktConnection;
                // Only the current year is used; the months inside it are January and December.
                int year = DateTime.Today.Year;
                // A minute account of the department's contract with a month closing of 40 hours in January (the closing stores hours).
                db.ExecuteNonQuery("UPDATE DienstplanArten SET PrintPermission = @p1 WHERE DienstplanArtenId = @p0", Key, (int)DienstplanArtenPermission.Show);
                // The 'Overtime' account is created with the Standard formula and a unit of
                // minutes.
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula, Einheit) VALUES (@p0, 'Overtime', @p1, @p2)", Key, (int)ts_DataZeitkonten.eFormula.Standard, (int)ts_DataZeitkonten.zkEinheit.Minuten);
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", Key);
                // The month closing value of 40 is stored for January of this year as year × 100 +
                // 1, with ZmType Abgerechnet.
                db.ExecuteNonQuery("INSERT INTO Zeitkontenmonat (VertragsNr, ZeitKtoNr, JahrMonat, ZmType, Wert) VALUES (@p0, @p0, @p1, @p2, 40)", Key, year * 100 + 1, (int)ts_DataZeitkontenMonat.eZmType.Abgerechnet);
                // The cache is cleared so the list finds the new account.
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    // The list is opened for contract Key only, with every kind of value shown.
                    var view = OpenTimeAccountList(window, Key);
                    // The list's toolbar holds the New command used below.
                    var tools = (ToolStrip)view.Controls.Find("toolStrip1", true).Single();
                    // New takes the listed value's contract and account: a carry-forward of 1.5 (hours) in December.
                    WhenShown<Jalbeno.Perso.Forms.frmZeitkontenMonatDetails>(dialog =>
                    {
                        ((DevExpress.XtraEditors.LookUpEdit)dialog.Controls.Find("cboZmType", true).Single()).EditValue = ts_DataZeitkontenMonat.eZmType.Uebertrag;
                        ((Jalbeno.Framework.Forms.KWMonthPicker)dialog.Controls.Find("kwMonthPicker2", true).Single()).YearMonth = new YearMonth(year, 12);
                        // '1.5' is typed with a dot, so the test relies on the culture in which
                        // that text parses as one and a half.
                        dialog.Controls.Find("txtWert", true).Single().Text = "1.5";
                        dialog.ValidateChildren(); // as leaving the fields does
                        ((ToolStrip)dialog.Controls.Find("toolStrip1", true).Single()).Items["tsbSaveClose"].PerformClick();
                    });
                    // New opens the details dialog, which the handler above fills in and saves.
                    tools.Items["tsmiMnuNew"].PerformClick();
                    // The list shows both values under their captions as stored; the December row opens its details with 1.50 again.
                    var grid = (C1FlexGrid)view.Controls.Find("fg", true).Single();
                    // Columns 1 to 6 of header row 0 carry the captions.
                    Assert.Equal(new[] { "Contract number", "Account", "Month", "Value", "Manual", "Account type" }, Enumerable.Range(1, 6).Select(c => grid.GetDataDisplay(0, c)));
                    // Only rows with a data source are searched, which leaves out rows without a
                    // record. The December row is found by its month display.
                    int row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(r => grid.Rows[r].DataSource != null && grid.GetDataDisplay(r, 3) == new YearMonth(year, 12).ToString());
                    // Columns 2, 4 and 6 of that row hold the account name, the stored value and
                    // the value's kind.
                    Assert.Equal(new[] { "Overtime", "1.5", "Carry-forward" }, new[] { grid.GetDataDisplay(row, 2), grid.GetDataDisplay(row, 4), grid.GetDataDisplay(row, 6) });
                    // Another data row must show the January closing's 40.
                    Assert.Contains("40", Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Where(r => grid.Rows[r].DataSource != null && r != row).Select(r => grid.GetDataDisplay(r, 4)));
                    // The December row is selected so the Details command opens that value.
                    grid.Select(row, 1);
                    WhenShown<Jalbeno.Perso.Forms.frmZeitkontenMonatDetails>(dialog =>
                    {
                        // Hand is given the details dialog's value text, which is compared with
                        // the expected '1.50' at the start of the test.
                        Hand(dialog.Controls.Find("txtWert", true).Single().Text);
                        dialog.Close();
                    });
                    ((ToolStripMenuItem)grid.Parent.ContextMenuStrip.Items["tsmiDetails"]).PerformClick();
                });
                // The wage export writes the carry-forward in hours, as it writes the month closing's.
                var export = new Jalbeno.Perso.Export.Provider.TimeAccount.TimeAccountExportProvider().ExportData(new Jalbeno.Perso.Export.ExportWageDataConfiguration { ExportProfile = new ts_DataWageDataExportProfile_C(db, true).GetNew(),
                    ExportedDepartments = new[] { ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(ts_BasicData.DienstplanArten, Key) }, ExportPath = System.IO.Path.GetTempPath(), ExportedPeriod = new PeriodMonth(new YearMonth(year, 12), new YearMonth(year, 12)) });
                // The expected text is formatted with N2 in the current culture, so the separator
                // matches the export's own formatting. The carry-forward reads as 1.50 hours.
                Assert.Contains(1.5.ToString("N2") + ";Overtime;Carry-forward", System.IO.File.ReadAllText(export.ExportedFiles.Single()));
                // ExportedFiles must hold exactly one file, which is deleted after the check.
                System.IO.File.Delete(export.ExportedFiles.Single());
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr = @p0", Key);
                DeleteRosterData(db);
            }));
        }

        /// <summary>Closings > Zeitkonten pro Monat, the list (grouped as it opens) of two persons' values: the cursor on the second person's value of 5 stays on its row through the view's Refresh, and Details opens that value.</summary>
        [Fact]
        public void TheGroupedTimeAccountListKeepsTheCursorOnItsValueThroughARefresh()
        {
            // The first expected value is the grid's value column for the current row after
            // refresh. The second is the details dialog's text for the same value, with two
            // decimals.
            Assert.Equal(new[] { "5", "5.00" }, Result(() =>
            {
                IShell shell = StartWithRosterData(Key);
                TsDBA db = ts_evt.aktConnection;
                // January of this year as year × 100 + 1; February is written as @p2 + 1.
                int month = DateTime.Today.Year * 100 + 1;
                db.ExecuteNonQuery("UPDATE DienstplanArten SET PrintPermission = @p1 WHERE DienstplanArtenId = @p0", Key, (int)DienstplanArtenPermission.Show);
                // A second person with number Key + 1 is added beside the roster data's person.
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (@p0, 'Zoe', 'Second', 'Second, Zoe')", Key + 1);
                // The second person's contract starts a year ago and uses template Key.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VorlagenId) VALUES (@p0, @p0, @p1, @p2)", Key + 1, DateTime.Today.AddYears(-1), Key);
                // The contract is placed in work area Key as its main one, so it belongs to the
                // test department.
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (@p0, @p1, TRUE)", Key + 1, Key);
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name) VALUES (@p0, 'Overtime')", Key);
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr IN (@p0, @p1)", Key, Key + 1);
                // Contract Key gets 7 and 33, and contract Key + 1 gets 5 and 9, for January and
                // February. The 5 therefore appears on exactly one row, which the Single below
                // depends on.
                db.ExecuteNonQuery("INSERT INTO Zeitkontenmonat (VertragsNr, ZeitKtoNr, JahrMonat, ZmType, Wert) VALUES (@p0, @p0, @p2, 0, 7), (@p0, @p0, @p2 + 1, 0, 33), (@p1, @p0, @p2, 0, 5), (@p1, @p0, @p2 + 1, 0, 9)", Key, Key + 1, month);
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    // Both contracts are selected in the tree, so the list holds all four values.
                    var view = OpenTimeAccountList(window, Key, Key + 1);
                    var grid = (C1FlexGrid)view.Controls.Find("fg", true).Single();
                    // The cursor is placed on the one data row showing 5, at column 1.
                    grid.Select(Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(r => grid.Rows[r].DataSource != null && grid.GetDataDisplay(r, 4) == "5"), 1);
                    // The selection control's refresh reloads the grid; grid.Row must still point
                    // to the row showing 5 afterwards.
                    view.Controls.Find("tsCtrlSelectPersDepartment1", true).Single().Controls.OfType<ToolStrip>().Single().Items["btnRefresh"].PerformClick();
                    WhenShown<Jalbeno.Perso.Forms.frmZeitkontenMonatDetails>(dialog =>
                    {
                        // Both the current row's value and the details dialog's text are handed
                        // over for the expected array.
                        Hand(grid.GetDataDisplay(grid.Row, 4), dialog.Controls.Find("txtWert", true).Single().Text);
                        dialog.Close();
                    });
                    ((ToolStripMenuItem)grid.Parent.ContextMenuStrip.Items["tsmiDetails"]).PerformClick();
                });
                // The month values of both contracts are deleted before the roster data.
                db.ExecuteNonQuery("DELETE FROM Zeitkontenmonat WHERE VertragsNr IN (@p0, @p1)", Key, Key + 1);
                DeleteRosterData(db);
            }));
        }

        [Fact]
        public void DradaNixOpensWithTheTasksOfTheDepartment()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // The roster data for Key is started before the planner rows are added.
                IShell shell = StartWithRosterData(Key);
                // The absence data supplies the department's closing date and sickness account as
                // in the other tests.
                TsDBA db = InsertAbsenceData();
                // Planner rows left by an earlier run are deleted before the inserts below reuse
                // their keys.
                DeletePlannerData(db);
                // The season spans six months on each side of today, so today's performance falls
                // inside it.
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (@p0, 'Planner season', @p1, @p2)", Key, DateTime.Today.AddMonths(-6), DateTime.Today.AddMonths(6));
                db.ExecuteNonQuery("INSERT INTO ABGruppe (ABGruppeID, Name, ShortName) VALUES (@p0, 'Lighting', 'L')", Key);
                // Work area Key is put into group Key, the 'Lighting' group whose task is added
                // below.
                db.ExecuteNonQuery("UPDATE AB SET ABGruppeID = @p0 WHERE ABId = @p0", Key);
                db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name) VALUES (@p0, 'Planner stage')", Key);
                db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name) VALUES (@p0, 'Rehearsal')", Key);
                db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel) VALUES (@p0, 'Tosca')", Key);
                // The performance is today from hour 10 to hour 13 and refers to type, piece and
                // stage Key.
                db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr) VALUES (@p0, @p1, @p2, @p3, @p0, @p0, @p0)", Key, DateTime.Today, DateTime.Today.AddHours(10), DateTime.Today.AddHours(13));
                // The task is tied to the performance and to group Key, with the note the planner
                // is expected to show.
                db.ExecuteNonQuery("INSERT INTO AuffTechAufgabe (AuffNr, ABGruppeID, Note) VALUES (@p0, @p0, 'Focus the lights')", Key);
                ts_evt.BasicCache.Clear();
                // No department chosen yet: the planner shows the first of the user's, and the user picks the test's.
                ts_DataSetting_C.SetUserSetting("dradaNix", "DisplaySettings", new Jalbeno.Perso.BedarfsPlan.DradaNixSettings { DepartmentXml = -1, ShowActivitiyBoundTasks = true, ShowShift1 = true });
                WithMainWindow(shell, window =>
                {
                    // The planner is opened from its demos menu command.
                    var view = OpenView<Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.frmDradaNix>(window, "mainmenu.demos.showdradanixview");
                    var departments = (ComboBox)view.Controls.Find("cboDepartment", true).Single();
                    // Before any choice, the department box must already have a selection.
                    Assert.NotNull(departments.SelectedItem);
                    // The test department is picked from the box's items by its id.
                    departments.SelectedItem = departments.Items.Cast<Jalbeno.DataClasses.Perso.ts_DataDienstplanArten>().Single(d => d.DienstplanArtenID == Key);
                    var tasks = (PlexityHide.GTP.Gantt)view.Controls.Find("ganttBottom", true).Single();
                    // The department's work group with the task of the day.
                    var row = PlexityHide.GTP.Gantt.GanttRowFromGridNode(tasks.GridProperties.RootNodes[0].SubNodes.Single());
                    // The row's first layer's data source must hold exactly one task, with the
                    // inserted note.
                    Assert.Equal("Focus the lights", ((System.Collections.IEnumerable)row.Layers[0].DataSource).Cast<Jalbeno.DataClasses.Dispo.ts_DataAuffTechAufgabe>().Single().Note);
                });
                // Planner rows are deleted before the roster data.
                DeletePlannerData(db);
                DeleteRosterData(db);
            });
        }

        [Fact]
        public void TheDradaNixPrintByPersonOverTwoDaysShowsEachDaysDateInACellOverTimeAndTasks()
        {
            ProgramStart.InProgramDomain(() =>
            {
                // Key + 200 keeps this department apart from the other tests' departments.
                const int key = Key + 200;
                IShell shell = StartWithRosterData(key);
                TsDBA db = ts_evt.aktConnection;
                // A season around today is added so the two printed days fall inside it.
                db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende) VALUES (@p0, 'Print season', @p1, @p2)", key, DateTime.Today.AddMonths(-6), DateTime.Today.AddMonths(6));
                // Sorted by person, without shifts: no shift column.
                ts_DataSetting_C.SetUserSetting("dradaNix", "Filter", new Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.DradaNixPrintFilter { TaskAssignmentFilter = Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.TaskAssignment.Assigned });
                WithMainWindow(shell, window =>
                {
                    var department = ts_evt.BasicCache.DepartmentOfCurrentUser.Single(d => d.DienstplanArtenID == key);
                    // The period covers today and tomorrow, the two days printed.
                    var period = new Zeitraum(DateTime.Today, DateTime.Today.AddDays(1));
                    var manager = new Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.BedarfsPlanManager();
                    // The manager loads the period's data for the department before the report is
                    // built from it.
                    manager.LoadData(period, department);
                    // The preview command receives the report as its 'report' parameter.
                    Dependency.Resolve<Jalbeno.Core.Commands.ICommandService>().ExecuteCommand("jalbeno.core.showtsdocumentpreview",
                        new Dictionary<string, object> { { "report", new Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.DradaNixReport(manager, department) } });
                    // The preview is looked up in the main region of the window, where the command
                    // places it.
                    var preview = window.Controls.Find(Jalbeno.CompositeExtensions.Regions.RegionManager.MainRegion, true).Single().Controls.OfType<Jalbeno.Core.Forms.Views.TsDocumentPreviewView>().Single();
                    // PrintTable builds the document for the period from the report shown in the
                    // preview.
                    var document = ((Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.DradaNixReport)preview.Report).PrintTable(period);
                    // The person's row of each day: its date in the time cell, which spans the tasks column.
                    var rows = document.Elements.OfType<Jalbeno.Framework.Document.TableElement>().SelectMany(t => t.Rows.Cast<Jalbeno.Framework.Document.RowElement>())
                        .SkipWhile(r => r.Cells[0].Text != "Roster, Paul").Take(2).ToList();
                    // Each day's short date is followed by a single space in cell 1 of its row.
                    Assert.Equal(period.Days.Select(d => d.ToShortDateString() + " "), rows.Select(r => r.Cells[1].Text));
                    // Cell 1 must span two columns in both rows.
                    Assert.All(rows, r => Assert.Equal(2, r.Cells[1].ColSpan));
                });
                // The stored print filter is removed so later runs start without it.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'dradaNix' AND KeyName = 'Filter'");
                DeleteRosterData(db);
            });
        }

        /// <summary>Closings > Zeitkonten pro Monat opened from its menu in List view: the values of every kind of the contracts on the test account.</summary>
        private static Jalbeno.Perso.Forms.Verwaltung.frmZeitkontenMonat OpenTimeAccountList(Form window, params int[] contracts)
        {
            // The view is opened through the closings menu command.
            var view = OpenView<Jalbeno.Perso.Forms.Verwaltung.frmZeitkontenMonat>(window, "mainmenu.closings.showtimeaccountsview");
            ((ToolStrip)view.Controls.Find("toolStrip1", true).Single()).Items["tsmiListView"].PerformClick();
            ((Jalbeno.Core.Controls.Filter.ctrlContractTreeView)view.Controls.Find("ctrlContractTreeView1", true).Single()).ActiveNodeNames = contracts.Select(c => c.ToString()).ToList();
            // The account list is found by its name, 'lstZeitkto'.
            var accounts = (ListBox)view.Controls.Find("lstZeitkto", true).Single();
            // The selection is cleared first so only the test account remains selected. The
            // account is always Key, whatever contracts are passed.
            accounts.ClearSelected();
            accounts.SelectedItem = accounts.Items.Cast<ts_DataZeitkonten>().Single(a => a.ZeitKtoNr == Key);
            ((DevExpress.XtraEditors.LookUpEdit)view.Controls.Find("cboAccountType", true).Single()).EditValue = null;
            // A null account type applies no type filter, so values of every kind are listed.
            return view;
        }

        /// <summary>
        /// Called before the planner inserts and again at the end of the test.
        /// </summary>
        private static void DeletePlannerData(TsDBA db)
        {
            // Each argument names a table and its key column as 'Table:Column', with Key passed
            // for both range values. The task table comes before Auff, the performance it was
            // inserted for.
            TestRows.Delete(db, Key, Key, "AuffTechAufgabe:AuffNr", "Auff:AuffNr", "AuffTyp:AuffTNr", "Stueck:SNr", "Buehne:Nr", "Spielzeit:SpzNr", "ABGruppe:ABGruppeID");
        }
    }
}
