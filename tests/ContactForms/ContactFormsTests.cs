/*
 * Exercises the contact forms part in the started program: the menu and tool bar entries, the
 * address plan wizard and the address list report built on its plan, the automatic import settings
 * dialog, the department and qualification person filters, and two time-account formulas. Each
 * test runs its work inside Result, inserts its own rows with keys from 830000 on, drives the
 * forms through control names, and collects strings with Hand for the asserts to compare.
 * StartWithoutTestRows starts the program and clears rows left by earlier runs. PhoneListWizard
 * and WithAddressPlanReport build the shared phone-list plan and report. DeleteTestRows removes
 * everything again, finding address plans by their name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.AddressPlanWizard;
using Jalbeno.Contact.Forms.Filter;
using Jalbeno.Contact.Forms.Import;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Report;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Import;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.ContactForms
{
    /// <summary>
    /// Part 008 (TS_Contact.Forms) in the started program, on rows the tests put into the database of db/create (keys
    /// from 830000 on): its menu entries, the address plan wizard, the automatic import settings, the person filters
    /// and a time-account formula.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class ContactFormsTests
    {
        /// <summary>
        /// Clears rows in the 830000 to 839999 key range for each listed table and key column, with
        /// entries and contract parts before contracts and persons. It then removes the wizard's
        /// address plan, whose generated id lies outside that range, by its name.
        /// </summary>
        private static void DeleteTestRows(TsDBA db)
        {
            TestRows.Delete(db, 830000, 839999, "DienstplanEintrag:ContractID", "PersContractRolle:ContractID", "PersContractPerso:ContractID", "PersContract:ContractID", "AB:ABId", "DienstplanArten:DienstplanArtenId",
                                                "Qualification_Person:PersNr", "Qualification:QualificationID", "SalaryLevelData:SalaryLevelId", "SalaryLevel:SalaryLevelId", "Kom:KomID", "KomTyp:KomTypID", "Personal:PersNr",
                                                "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID");
            // The displays of the plan's columns go first, then the columns, then the plan itself,
            // so no row is left pointing at a deleted one.
            db.ExecuteNonQuery("DELETE FROM AddressDisplay WHERE AddressPlanColId IN (SELECT c.AddressPlanColId FROM AddressPlanCol c JOIN AddressPlan p ON p.AddressPlanId = c.AddressPlanId WHERE p.Name = 'Contact forms test')");
            db.ExecuteNonQuery("DELETE FROM AddressPlanCol WHERE AddressPlanId IN (SELECT p.AddressPlanId FROM AddressPlan p WHERE p.Name = 'Contact forms test')");
            db.ExecuteNonQuery("DELETE FROM AddressPlan WHERE Name = 'Contact forms test'");
        }

        /// <summary>Starts the program as Program.Main does, on the database without the test rows.</summary>
        private static TsDBA StartWithoutTestRows(RecordingMessageService messages, out IShell shell)
        {
            // The recording message service's Messages later show what the program reported during
            // the test.
            shell = ProgramStart.Start(messages);
            DesignUtilities.InDesignMode = false;
            DeleteTestRows(ts_evt.aktConnection);
            return ts_evt.aktConnection;
        }

        /// <summary>The address plan wizard on a new plan, shown, with a phone list named "Contact forms test" chosen on its first two pages.</summary>
        private static NewAddressPlanWizard PhoneListWizard(TsDBA db)
        {
            var wizard = new NewAddressPlanWizard(new ts_DataAddressPlan_C(db, -100));
            wizard.Show();
            ((RadioButton)wizard.Controls.Find("rbPhoneList", true).Single()).Checked = true;
            // Moves from the kind page, where the phone list was chosen, to the page holding the
            // name field.
            wizard.Next();
            Control name = wizard.Controls.Find("txtName", true).Single();
            // The plan is later looked up by this name, both by the tests and by DeleteTestRows.
            name.Text = "Contact forms test";
            name.DataBindings["Text"].WriteValue(); // as leaving the field does
            return wizard;
        }

        /// <summary>What the menu entry opened: the view shown in the main window, or the exception of its command.</summary>
        private static string Open(Form window, ToolStripItem entry, Action click = null)
        {
            // Every control present before the click, so that only controls added by the entry are
            // reported.
            var before = new HashSet<Control>(All(window));
            try
            {
                (click ?? entry.PerformClick)();
            }
            catch (Exception exception)
            {
                // A command may wrap its failure, so the type name of the innermost exception is
                // returned.
                while (exception.InnerException != null)
                    exception = exception.InnerException;
                return exception.GetType().Name;
            }
            // Controls from the WinForms assembly are skipped, leaving the first added control of
            // the program's own types in the depth-first order of All. The result is null when the
            // entry added nothing.
            return All(window).Where(c => !before.Contains(c) && c.GetType().Assembly != typeof(Control).Assembly).Select(c => c.GetType().Name).FirstOrDefault();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth first: each child, then its descendants. The parent itself is not included.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Each of these must appear exactly once in the main menu, and all but two are also opened
        /// one by one.
        /// </summary>
        private static readonly string[] s_menuEntries =
        {
            "mainmenu.output.showaddresslistview", "mainmenu.management.showpersonsview", "mainmenu.tools.importpersons", "mainmenu.tools.showautomaticpersonsimportdialog",
            "mainmenu.management.searchpersons", "mainmenu.management.showContractTrackingView", "mainmenu.output.showartisticreportview", "mainmenu.management.showproductionsview",
            "mainmenu.management.showdepartmentbasedinformationview", "mainmenu.dispo.showartisitccastview", "mainmenu.closings.showannualaccountsview", "mainmenu.dispo.showdispocalendarview",
            "mainmenu.management.showplanpermissionsettingsview", "mainmenu.management.showsearchcontractsview", "mainmenu.Dispo.CountdownScheduleAction",
            "mainmenu.management.showdutyrosterconfigurationview", "mainmenu.extras.showhistoryview", "mainmenu.closings.showtimeaccountsview", "mainmenu.dispo.showtourmanagementview"
        };

        /// <summary>
        /// These only have to be present in the tool bar; a name found more than once still passes.
        /// </summary>
        private static readonly string[] s_toolbarEntries =
        {
            "maintoolbar.showaddresslistview", "maintoolbar.showpersonsview", "maintoolbar.showpersonsview.calendarpage", "maintoolbar.searchpersons", "maintoolbar.dispo.showproductionsview",
            "maintoolbar.chor.showartisitccastview", "maintoolbar.showdispocalendarview", "maintoolbar.showsearchcontractsview"
        };

        [Fact]
        public void EveryActionOfTheModulesIsInTheMenusAndTheBuiltViewsOpen()
        {
            string[] result = Result(() =>
            {
                TsDBA db = StartWithoutTestRows(new RecordingMessageService(), out IShell shell);
                // The login may view the contract tracking (a group of the area Contracts) and the contracts (area Contract).
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (830001, 'Tracking group', 0, FALSE, TRUE)");
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (830001, @p0, 830001, @p1, 2048, 2), (830002, @p0, 830001, @p2, 0, 2)",
                    db.UserName, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Contracts, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Contract);
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    // Items flattens the strip, so nested entries are found by their name.
                    List<ToolStripItem> menu = Items(window.MainMenuStrip.Items).ToList();
                    List<ToolStripItem> toolbar = Items(((ToolStrip)window.Controls.Find("maintoolbar", true).Single()).Items).ToList();
                    // Lists the entries that are missing or duplicated; an empty string means
                    // every entry is there exactly once.
                    results.Add(string.Join(",", s_menuEntries.Where(id => menu.Count(i => i.Name == id) != 1)));
                    // Lists the tool bar entries that are not found at all.
                    results.Add(string.Join(",", s_toolbarEntries.Where(id => toolbar.All(i => i.Name != id))));
                    // The automatic import dialog is modal (its settings are tested on their own); PlanPermissionSettingsView is not written (README).
                    results.AddRange(s_menuEntries.Where(id => id != "mainmenu.tools.showautomaticpersonsimportdialog" && id != "mainmenu.management.showplanpermissionsettingsview")
                                                  .Select(id => id + "=" + Open(window, menu.Single(i => i.Name == id))));
                    // The persons button of the tool bar runs its command from its button part (a new view: the menu's one is closed).
                    All(window).Where(c => c.GetType().Name == "frmPersDetail").ToList().ForEach(c => c.Dispose());
                    // The split button's button part runs the command, not its drop-down.
                    // PerformButtonClick is passed as the click so that Open sees the view it
                    // adds.
                    var persons = (ToolStripSplitButton)toolbar.Single(i => i.Name == "maintoolbar.showpersonsview");
                    results.Add(persons.Name + "=" + Open(window, persons, persons.PerformButtonClick));
                });
                // Removes the group and the rights rows inserted above.
                DeleteTestRows(db);
                Hand(results.ToArray());
            });

            // Every entry is there once (the countdown schedule is registered twice, as one entry).
            Assert.Equal(new[] { "", "" }, result.Take(2));
            // The views of the parts open, those of TS_Dispo.Forms among them.
            Assert.Equal(new[]
            {
                "mainmenu.output.showaddresslistview=TsDocumentPreviewView", "mainmenu.management.showpersonsview=frmPersDetail", "mainmenu.tools.importpersons=frmImport",
                "mainmenu.management.searchpersons=frmPersSuche",
                "mainmenu.management.showContractTrackingView=ContractTrackingView", "mainmenu.output.showartisticreportview=TsDocumentPreviewView",
                "mainmenu.management.showproductionsview=frmProductions", "mainmenu.management.showdepartmentbasedinformationview=DepartmentBasedInformationPage",
                "mainmenu.dispo.showartisitccastview=frmMABesetzung", "mainmenu.closings.showannualaccountsview=AnnualAccountsDialog",
                "mainmenu.dispo.showdispocalendarview=frmDispo",
                "mainmenu.management.showsearchcontractsview=frmVertragsSuche", "mainmenu.Dispo.CountdownScheduleAction=CountdownScheduleView",
                "mainmenu.management.showdutyrosterconfigurationview=frmDienstplanEinstellungen", "mainmenu.extras.showhistoryview=HistoryView",
                "mainmenu.closings.showtimeaccountsview=frmZeitkontenMonat", "mainmenu.dispo.showtourmanagementview=TourManagementView",
                "maintoolbar.showpersonsview=frmPersDetail"
            }, result.Skip(2));
        }

        [Fact]
        public void BudgetReportEntryOfTheOutputMenuOpensTheArtisticReportWithItsReport()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                WithMainWindow(shell, window =>
                {
                    // The budget entry sits in a submenu, so the flattened item list is searched.
                    ToolStripItem entry = Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.output.budget.showbudgetcostincomeview");
                    entry.PerformClick();
                    var view = Find<TsDocumentPreviewView>(window);
                    // The view's report is the artistic report selection; the entry preselected
                    // its report, whose full type name is the first result.
                    var selection = (TSDocumentArtisticReportSelection)view.Report;
                    string report = selection.SelectedReport.GetType().FullName;
                    // A period is set before ShowDocument, which then renders a document.
                    selection.Period = new Zeitraum(new DateTime(2041, 8, 1), new DateTime(2042, 7, 31));
                    Hand(report, view.ShowDocument(), view.Document != null);
                });
            });

            Assert.Equal(new[] { "Jalbeno.Budget.PerformanceCostsIncomeRapport", "True", "True" }, result);
        }

        [Fact]
        public void AddressPlanWizardWritesAPlanWithTheColumnsOfItsLayout()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                TsDBA db = StartWithoutTestRows(messages, out _);
                NewAddressPlanWizard wizard = PhoneListWizard(db);
                wizard.Next(); // filter
                wizard.Next(); // columns
                wizard.Next(); // summary
                // Read before the last Next, which closes the wizard.
                string summaryPage = wizard.CurrentPage.GetType().Name;
                wizard.Next(); // finish: the plan is saved as the wizard closes
                // A fresh collection reads the plans from the database, so this finds only what
                // the wizard saved.
                ts_DataAddressPlan plan = new ts_DataAddressPlan_C(db).SingleOrDefault(p => p.Name == "Contact forms test");
                // When no plan was saved, the recorded messages are handed instead of the columns,
                // so the failing assert shows them. The rows are then left for the next start to
                // clear.
                if (plan == null)
                {
                    Hand(summaryPage, wizard.DialogResult.ToString(), string.Join("|", messages.Messages));
                    return;
                }
                // Third result: the column captions in order. Fourth: the content paths of all
                // their contents.
                Hand(summaryPage, wizard.DialogResult.ToString(), string.Join(",", plan.PlanCols.Select(c => c.ColumnCaption)),
                     string.Join(",", plan.PlanCols.SelectMany(c => c.Content).Select(d => d.ContentPath)));
                DeleteTestRows(db);
            });

            Assert.Equal(new[] { "NewAddressPlanSummaryPage", "OK", "Title,First name,Last name,Phone (private),Phone (business),Mobile" }, result.Take(3));
            // Only that the paths include lastname is checked, not the full list.
            Assert.Contains("lastname", result[3].Split(','));
        }

        [Fact]
        public void AddressPlanWizardStoresTheActiveInactiveFilterChosenOnItsFilterPage()
        {
            string[] result = Result(() =>
            {
                TsDBA db = StartWithoutTestRows(new RecordingMessageService(), out _);
                NewAddressPlanWizard wizard = PhoneListWizard(db);
                wizard.Next(); // filter
                // On the filter page, the active/inactive combo box bound to the plan.
                var activeInactive = (ComboBox)wizard.Controls.Find("cboActiveInactive", true).Single();
                activeInactive.SelectedIndex = 1; // active and inactive persons
                activeInactive.DataBindings[0].WriteValue(); // as leaving the field does
                // Three steps, as in the other wizard test, end with the save.
                for (int i = 0; i < 3; i++)
                    wizard.Next(); // columns, summary, finish
                // Read back from the database through a new collection.
                Hand(new ts_DataAddressPlan_C(db).Single(p => p.Name == "Contact forms test").ActiveInactivePersons == FilterActiveInactivePersons.Both);
                DeleteTestRows(db);
            });

            Assert.Equal(new[] { "True" }, result);
        }

        /// <summary>
        /// Two persons of a group whose contact lists the login may see (Ada with a phone and a mobile), Cleo of a second group,
        /// both groups of the contact module, a phone list made by the wizard (no owner group, no module), and the address list of the output menu with
        /// that plan chosen: the work runs on its view and its plan selection.
        /// </summary>
        private static void WithAddressPlanReport(Action<TsDocumentPreviewView, DevExpress.XtraEditors.LookUpEdit> work)
        {
            // Starts clean, then adds two contact-module groups; only the first gets a UserGruppe
            // row for the login.
            TsDBA db = StartWithoutTestRows(new RecordingMessageService(), out IShell shell);
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (836001, 'Address plan group', 64, FALSE, TRUE), (836002, 'Second plan group', 64, FALSE, TRUE)");
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (836001, @p0, 836001, @p1, 0, 2)",
                db.UserName, (int)Jalbeno.DataClasses.Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Contacts);
            // Two persons are in the first group and one in the second. Only the first person gets
            // communication rows, so the phone cells of the others stay empty.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, GruppeID) VALUES (836001, 'Ada', 'Planner', 'Planner, Ada', 836001), (836002, 'Ben', 'Planner', 'Planner, Ben', 836001), (836003, 'Cleo', 'Planner', 'Planner, Cleo', 836002)");
            // Two communication kinds, used for the first person's phone and mobile entries.
            db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp, IsCommercial) VALUES (836001, 'Telefon', 1, FALSE), (836002, 'Mobil', 4, FALSE)");
            db.ExecuteNonQuery("INSERT INTO Kom (KomID, PersNr, KomTypID, Eintrag) VALUES (836001, 836001, 836001, '030 123'), (836002, 836001, 836002, '0170 456')");
            // Clears the cache so the new groups and persons are read.
            ts_evt.BasicCache.Clear();
            NewAddressPlanWizard wizard = PhoneListWizard(db);
            // Filter, columns, summary and finish: the fourth Next saves the plan.
            for (int i = 0; i < 4; i++)
                wizard.Next();
            // Single fails unless exactly one plan has the test name, which the clearing at the
            // start ensures.
            ts_DataAddressPlan plan = new ts_DataAddressPlan_C(db).Single(p => p.Name == "Contact forms test");
            WithMainWindow(shell, window =>
            {
                // The address list entry of the Output menu opens a preview view.
                Items(window.MainMenuStrip.Items).Single(i => i.Name == "mainmenu.output.showaddresslistview").PerformClick();
                var view = Find<TsDocumentPreviewView>(window);
                var plans = (DevExpress.XtraEditors.LookUpEdit)view.Report.SettingsControl.Controls.Find("cboSelection", true).Single();
                // The choice is set to the lookup's own list object with the saved plan's id, not
                // to the plan read above.
                plans.EditValue = ((List<ts_DataAddressPlan>)plans.Properties.DataSource).Single(p => p.AddressPlanId == plan.AddressPlanId);
                // The work runs while the main window is up, before the rows are deleted.
                work(view, plans);
            });
            DeleteTestRows(db);
        }

        /// <summary>The rows of the report's document, their cells' texts joined by "|".</summary>
        private static IEnumerable<string> Rows(TsDocumentPreviewView view)
        {
            // Walks the document's tables in order and every row of them. A cell's text is its own
            // text followed by its child elements' texts joined by spaces, and the cells are
            // joined by a vertical bar.
            return view.Report.GetDocument().Elements.OfType<Jalbeno.Framework.Document.TableElement>().SelectMany(t => t.Rows.OfType<Jalbeno.Framework.Document.RowElement>())
                .Select(r => string.Join("|", r.Cells.OfType<Jalbeno.Framework.Document.CellElement>().Select(c => c.Text + string.Join(" ", c.ChildElements.Cast<Jalbeno.Framework.Document.IElement>().Select(t => t.Text)))));
        }

        [Fact]
        public void AddressPlanReportOfTheOutputMenuRendersTheChosenPlanWithNoOwnerGroupCheckedOfThePersonsOfAllOwnerGroups()
        {
            // Keeps the header row and the rows of the three test persons, after the result of
            // ShowDocument.
            string[] result = Result(() => WithAddressPlanReport((view, plans) => Hand(new[] { view.ShowDocument().ToString() }.Concat(Rows(view).Where(r => r.StartsWith("Title") || r.Contains("|Planner|"))).ToArray())));

            // The plan has no owner group, so all three persons are listed, including the one in
            // the group the login has no rights row for. Only the first person has phone and
            // mobile entries.
            Assert.Equal(new[] { "True", "Title|First name|Last name|Phone (private)|Phone (business)|Mobile", "|Ada|Planner|030 123||0170 456 \\n", "|Ben|Planner|||", "|Cleo|Planner|||" }, result);
        }

        [Fact]
        public void AddressPlanSettingsFormOpensFromTheReportWithTheFieldsOfContactsAndTheirParts()
        {
            string[] result = Result(() => WithAddressPlanReport((view, plans) =>
            {
                // WhenShown is set up before the click that opens the form, and the handler closes
                // the form with OK.
                WhenShown<Jalbeno.Contact.Forms.frmAddressPlanSettings>(settings =>
                {
                    // The lookup configuration is read from the form's m_conf field; its data
                    // source lists the offered content paths.
                    var contentPaths = (IEnumerable<string>)Field<Jalbeno.Core.Forms.Grid.GridColumnLookupConfiguration>(settings, "m_conf").DataSource;
                    Hand(settings.GetType().Name + " " + string.Join(",", contentPaths.Where(c => c == "firstname" || c == "address.city" || c == "detail.birthplace")));
                    ((Button)settings.Controls.Find("btnOK", true).Single()).PerformClick();
                });
                // The lookup's edit button, found by its ButtonKind tag, opens the settings of the
                // chosen plan.
                plans.PerformClick(plans.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => b.Tag is ButtonKind && (ButtonKind)b.Tag == ButtonKind.EditItem));
            }));

            Assert.Equal(new[] { "frmAddressPlanSettings firstname,address.city,detail.birthplace" }, result);
        }

        [Fact]
        public void AddressPlanSettingsStoreTheOwnerGroupsCheckedOnTheFilterPageAndTheReportRendersTheirPersons()
        {
            string[] result = Result(() => WithAddressPlanReport((view, plans) =>
            {
                var reopened = new List<string>();
                // The owner group tree of the settings dialog, on its Filter page as the user opens it.
                Func<Form, TreeView> owners = settings =>
                {
                    // Selects the Filter tab before the tree is used, as the user would open it.
                    Find<TabControl>(settings, "tbctrl").SelectedTab = Find<TabPage>(settings, "tbPageFilter");
                    // The tree view sits inside the ownerGroupTreeView control.
                    return Find<TreeView>(Find<Control>(settings, "ownerGroupTreeView"));
                };
                var edit = plans.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => b.Tag is ButtonKind && (ButtonKind)b.Tag == ButtonKind.EditItem);
                WhenShown<Jalbeno.Contact.Forms.frmAddressPlanSettings>(settings =>
                {
                    // Only the first group is checked, and OK saves the plan's settings.
                    owners(settings).Nodes.Find("Address plan group", false).Single().Checked = true;
                    Find<Button>(settings, "btnOK").PerformClick();
                });
                // First opening: check the group and save.
                plans.PerformClick(edit);
                WhenShown<Jalbeno.Contact.Forms.frmAddressPlanSettings>(settings =>
                {
                    // Second opening: records which groups come back checked.
                    reopened.AddRange(owners(settings).Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => n.Name));
                    settings.Close(); // the close box
                    // Records whether the close box closed the form. OK is clicked only if the
                    // form stayed open, so the handler never leaves it showing.
                    reopened.Add(settings.Visible ? "open" : "closed");
                    if (settings.Visible)
                        Find<Button>(settings, "btnOK").PerformClick();
                });
                // Second opening: read back and close.
                plans.PerformClick(edit);
                view.ShowDocument();
                // Results: the stored plan's owner groups, the reopened check state, each row's
                // second cell (index 1 follows the title cell, so the header gives First name),
                // and the group box text of the report settings.
                Hand(string.Join(",", new ts_DataAddressPlan_C(ts_evt.aktConnection).Single(p => p.Name == "Contact forms test").Settings.OwnerGroups), string.Join(",", reopened),
                     string.Join(",", Rows(view).Select(r => r.Split('|')[1])), Find<TextBox>(Find<Control>(view.Report.SettingsControl, "cboGroup")).Text);
            }));

            // The third person is missing because her group was not checked.
            Assert.Equal(new[] { "Address plan group", "Address plan group,closed", "First name,Ada,Ben", "Address plan group" }, result);
        }

        [Fact]
        public void AddressPlanSettingsStoreNoOwnerGroupWhenTheCheckedGroupIsUncheckedAgainAndTheReportRendersThePersonsOfAllGroups()
        {
            string[] result = Result(() => WithAddressPlanReport((view, plans) =>
            {
                var edit = plans.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => b.Tag is ButtonKind && (ButtonKind)b.Tag == ButtonKind.EditItem);
                // Checks the group in the first opening and unchecks it in the second, saving each
                // with OK.
                foreach (bool check in new[] { true, false })
                {
                    WhenShown<Jalbeno.Contact.Forms.frmAddressPlanSettings>(settings =>
                    {
                        Find<TabControl>(settings, "tbctrl").SelectedTab = Find<TabPage>(settings, "tbPageFilter");
                        Find<TreeView>(Find<Control>(settings, "ownerGroupTreeView")).Nodes.Find("Address plan group", false).Single().Checked = check;
                        Find<Button>(settings, "btnOK").PerformClick();
                    });
                    // Each pass sets up its handler before the click that opens the form.
                    plans.PerformClick(edit);
                }
                view.ShowDocument();
                // The brackets make an empty owner group list visible as [].
                Hand("[" + string.Join(",", new ts_DataAddressPlan_C(ts_evt.aktConnection).Single(p => p.Name == "Contact forms test").Settings.OwnerGroups) + "]",
                     string.Join(",", Rows(view).Where(r => r.Contains("|Planner|")).Select(r => r.Split('|')[1])));
            }));

            // With no owner group stored, all three persons are rendered again.
            Assert.Equal(new[] { "[]", "Ada,Ben,Cleo" }, result);
        }

        [Fact]
        public void AutomaticImportSettingsAreSavedWhenTheDialogClosesAndReadBackWhenItOpens()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                // Starts from empty settings (the contact search test stores its own).
                ImportUtility.SaveAutoImportSettings(new ContactDataImportSettings());
                // The field id of the first identity field among the person import fields, used as
                // the mapping's target.
                string identityField = ImportUtility.LookupImportFields<ts_DataPersonal>().OfType<IIdentityField<ts_DataPersonal>>().First().FieldId;
                // Removes the stored automatic import setting before the dialog opens.
                ts_DataSetting_C.DeleteSetting("Import", "AutomaticContactImport");
                // The dialog is shown non-modally so its controls can be filled before it is
                // closed.
                var dialog = new ContactImportConfigurationDialog();
                dialog.Show();
                dialog.Controls.Find("txtSourceFolder", true).Single().Text = "/srv/import";
                // The grid's data source is the dialog's own list, so adding to it changes the
                // mappings the dialog keeps.
                var mappings = (List<FieldMapping>)((ctrlDataClassGrid)dialog.Controls.Find("ctrlDataClassGrid", true).Single()).DataSource;
                mappings.Add(new FieldMapping { FieldNameInFile = "Nr", FieldId = identityField, IsIdentityMapping = true });
                // Closing saves the settings; the first result checks that the dialog was
                // disposed.
                dialog.Close();
                // A second dialog reads the saved settings back when it opens.
                var reopened = new ContactImportConfigurationDialog();
                reopened.Show();
                var readBack = (List<FieldMapping>)((ctrlDataClassGrid)reopened.Controls.Find("ctrlDataClassGrid", true).Single()).DataSource;
                Hand(dialog.IsDisposed.ToString(), reopened.Controls.Find("txtSourceFolder", true).Single().Text,
                     string.Join(",", readBack.Select(m => m.FieldNameInFile + ">" + (m.FieldId == identityField) + ":" + m.IsIdentityMapping)));
                reopened.Dispose();
            });

            Assert.Equal(new[] { "True", "/srv/import", "Nr>True:True" }, result);
        }

        [Fact]
        public void PersonFiltersOfDepartmentAndQualificationNarrowThePersonsList()
        {
            string[] result = Result(() =>
            {
                TsDBA db = StartWithoutTestRows(new RecordingMessageService(), out _);
                // Two persons share the last name, which the filter below uses to leave all other
                // persons out.
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (830001, 'Ada', 'Filter', 'Filter, Ada'), (830002, 'Ben', 'Filter', 'Filter, Ben')");
                // The department of a group the login is a member of.
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (830001, 'Filter group', 0, FALSE, TRUE)");
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, OptionsFlag, Schreiben) VALUES (830001, @p0, 830001, 5, 0, 2)", db.UserName);
                // Department 830001 belongs to the group above; the first person's contract has
                // its area as the main work area.
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, ShortName, GruppeID) VALUES (830001, 'Filter department', 'FD', 830001)");
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (830001, 'Filter area', 830001)");
                // The contract began a year before today and has no end.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon) VALUES (830001, 830001, @p0)", DateTime.Today.AddYears(-1));
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (830001, 830001, TRUE)");
                // Only the second person holds the qualification.
                db.ExecuteNonQuery("INSERT INTO Qualification (QualificationID, Name) VALUES (830001, 'Filter violin')");
                db.ExecuteNonQuery("INSERT INTO Qualification_Person (PersNr, QualificationID) VALUES (830002, 830001)");
                // Clears the cache so the new department and qualification are read.
                ts_evt.BasicCache.Clear();
                // Every registered person filter control; exactly one of each kind is expected.
                var filters = Dependency.ResolveAll<IPersonFilterControl>().ToList();
                var department = filters.OfType<DepartmentFilterControl>().Single();
                var qualification = filters.OfType<QualificationFilterControl>().Single();
                var results = new List<string>();
                foreach (IPersonFilterControl control in new IPersonFilterControl[] { department, qualification })
                {
                    // Each control is shown on a form of its own before LoadData and is removed
                    // with that form after its condition is read.
                    var host = new Form();
                    host.Controls.Add((Control)control);
                    host.Show();
                    control.LoadData();
                    var tree = All((Control)control).OfType<Jalbeno.Core.Controls.Filter.FilterTreeView>().Single();
                    // Both trees mark node 830001: the department in one and the qualification in
                    // the other, since both got that id.
                    tree.ActiveNodeNames = new List<string> { "830001" };
                    var filter = new PersonFilter { Lastname = "Filter" };
                    // Adds the control's conditions to a filter already limited to the last name.
                    control.AddFilterConditions(filter);
                    // HasCondition, then the first names the combined filter returns: the contract
                    // holder for the department, the qualified person for the qualification.
                    results.Add(control.HasCondition + ":" + string.Join(",", new ts_DataPersonal_C(db, filter).Select(p => p.Vorname)));
                    host.Dispose();
                }
                // Without the controls' conditions, both persons match.
                results.Add(string.Join(",", new ts_DataPersonal_C(db, new PersonFilter { Lastname = "Filter" }).Select(p => p.Vorname)));
                DeleteTestRows(db);
                Hand(results.ToArray());
            });

            Assert.Equal(new[] { "True:Ada", "True:Ben", "Ada,Ben" }, result);
        }

        [Fact]
        public void SalaryOfTheDayFormulaReckonsTheDailyRatePlusTheWorkedHoursAtTheHourlyRate()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                TsDBA db = ts_evt.aktConnection;
                DeleteTestRows(db);
                // The day lies within the validity of both the salary level data and the contract.
                var day = new DateTime(2031, 6, 2);
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (830001, 'Ada', 'Formula', 'Formula, Ada')");
                db.ExecuteNonQuery("INSERT INTO SalaryLevel (SalaryLevelId, SalaryLevelName) VALUES (830001, 'Formula level')");
                // The hourly rate is 12 and the daily rate is 80.
                db.ExecuteNonQuery("INSERT INTO SalaryLevelData (SalaryLevelDataId, SalaryLevelId, ValidFrom, ValidTo, HourlyRate, DailyRate) VALUES (830001, 830001, @p0, @p1, 12, 80)", new DateTime(2031, 1, 1), new DateTime(2031, 12, 31));
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis) VALUES (830001, 830001, @p0, @p1)", new DateTime(2031, 1, 1), new DateTime(2031, 12, 31));
                db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractID, SalaryLevelId) VALUES (830001, 830001)");
                // The entry starts at 9:00 and ends at 16:30, which is 450 minutes or 7.5 hours,
                // the same as TotalWorkingMinutes.
                db.ExecuteNonQuery("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId, V1, B1, TotalWorkingMinutes) VALUES (830001, @p0, 0, @p1, @p2, 450)",
                    day, day.AddHours(9), day.AddHours(16.5));
                ts_evt.BasicCache.Clear();
                var contract = new ts_DataPersContract_C(db, 830001).Single();
                // The only roster entry of that contract on that day.
                IDataDienstplanEintrag entry = new ts_DataDienstplanEintrag_C(db, new DienstplanFilter(new Zeitraum(day, day)) { Contract = contract }).Single();
                IFormulaInformationRepository repository = Dependency.Resolve<IFormulaInformationRepository>();
                IFormulaInformation information = repository.GetInformation(ts_DataZeitkonten.eFormula.SalaryOfDayFormula);
                var values = new List<string>();
                // One value for each output style of the formula, in the order of the enum.
                foreach (Jalbeno.Perso.Rapport.SalaryOfDayReportColumnOutputStyle style in Enum.GetValues(typeof(Jalbeno.Perso.Rapport.SalaryOfDayReportColumnOutputStyle)))
                {
                    var settings = new Jalbeno.Perso.Rapport.SalaryOfDayReportColumnSettings { OutputStyle = style };
                    // The invariant culture keeps 7.5 written with a point. A plus sign marks the
                    // styles that ShowSum reports as summed.
                    values.Add(style + "=" + Convert.ToDouble(information.GetValue(entry, null, settings)).ToString(System.Globalization.CultureInfo.InvariantCulture) + (information.ShowSum(settings) ? "+" : ""));
                }
                DeleteTestRows(db);
                Hand(values.ToArray());
            });

            // 80 + 7.5 hours at 12 = 170; only amounts of hours and salary are summed.
            Assert.Equal(new[] { "CalculatedSalary=170+", "WorkHours=7.5+", "HourlySalaryRate=12", "DailySalaryRate=80" }, result);
        }

        /// <summary>
        /// The hardship bonus formula lists the entry's bonuses of the time account only: a plain one by its value, a day fee
        /// multiplier one as value times multiplier times the contract's day fee (2 * 1.5 * 100).
        /// </summary>
        [Fact]
        public void DifficultyBonusFormulaListsTheBonusesOfTheTimeAccountWithDayFeeMultiples()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                TsDBA db = ts_evt.aktConnection;
                // Keys from 834000 to 835999 are cleared here table by table, because the bonus,
                // bonus link and time account tables are not covered by DeleteTestRows.
                TestRows.Delete(db, 834000, 835999, "ZulagenDienstplan:ZulageID", "DienstplanEintrag:ContractID", "PersContractRolle:ContractID", "PersContract:ContractID", "Personal:PersNr", "Zulagen:ZulageID", "Zeitkonten:ZeitKtoNr");
                var day = new DateTime(2031, 6, 2);
                db.ExecuteNonQuery("INSERT INTO Zeitkonten (ZeitKtoNr, Name, Formula) VALUES (834001, 'Hardship', @p0)", (int)ts_DataZeitkonten.eFormula.DifficultyBonusFormula);
                // Two bonuses belong to account 834001, one of them a day fee multiplier with 1.5;
                // Other has no account.
                db.ExecuteNonQuery("INSERT INTO Zulagen (ZulageID, Name, ZeitKtoNr, IsDayFeeMultiplier, Multiplier) VALUES (834001, 'Height', 834001, FALSE, 0), (834002, 'Dust', 834001, TRUE, 1.5), (834003, 'Other', NULL, FALSE, 0)");
                db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (834001, 'Ada', 'Bonus', 'Bonus, Ada')");
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis) VALUES (834001, 834001, @p0, @p1)", new DateTime(2031, 1, 1), new DateTime(2031, 12, 31));
                // The day fee that the multiplier bonus is reckoned on.
                db.ExecuteNonQuery("INSERT INTO PersContractRolle (ContractID, DayFee) VALUES (834001, 100)");
                // RETURNING gives the generated entry id, which the entry's bonus rows refer to.
                object entryId = db.ExecuteScalar("INSERT INTO DienstplanEintrag (ContractID, Datum, DienstplanEintragArtId) VALUES (834001, @p0, 0) RETURNING DienstplanEintragId", day);
                // Each of the two account bonuses gets value 2; the unassigned bonus gets 5 and
                // must not be listed.
                db.ExecuteNonQuery("INSERT INTO ZulagenDienstplan (DienstplanID, ZulageID, Wert) VALUES (@p0, 834001, 2), (@p0, 834002, 2), (@p0, 834003, 5)", entryId);
                ts_evt.BasicCache.Clear();
                var contract = new ts_DataPersContract_C(db, 834001).Single();
                IDataDienstplanEintrag entry = new ts_DataDienstplanEintrag_C(db, new DienstplanFilter(new Zeitraum(day, day)) { Contract = contract }).Single();
                IFormulaInformation information = Dependency.Resolve<IFormulaInformationRepository>().GetInformation(ts_DataZeitkonten.eFormula.DifficultyBonusFormula);
                // Asks for the values of account 834001 in the Value output style; the result is a
                // sequence of CostUnitValue.
                var values = (IEnumerable<Jalbeno.Perso.Rapport.CostUnitValue>)information.GetValue(entry, new ts_DataZeitkonten_C(db, 834001).Single(),
                    new Jalbeno.Perso.Rapport.DifficultyBonusReportColumnSettings { DifficultyBonusReportColumnOutputStyle = Jalbeno.Perso.Rapport.DifficultyBonusReportColumnOutputStyle.Value });
                Hand(string.Join(",", values.Select(v => v.Note + "=" + v.Value.ToString(System.Globalization.CultureInfo.InvariantCulture))));
            });

            // Other is absent, Height keeps its plain value, and Dust is multiplied.
            Assert.Equal("Height=2,Dust=300", result[0]);
        }
    }
}
