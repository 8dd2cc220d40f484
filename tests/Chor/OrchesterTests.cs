/*
 * Tests the orchestra part of the started program: a forecast and a performance list report, the
 * cast dialog, the bonus per activity view, a settings page and the instrument tab of a person.
 * Start launches the program with the orchestra licences, clears the key range and inserts an
 * instrument type, a violin and a person; it then clears the basic cache. InsertPlanData adds a
 * department with a work area, a collective, a contract and a cast performance, then rebuilds the
 * cache and security. Every test first calls Start and then, where it needs planning data,
 * InsertPlanData; the tests read results either from the database or from the generated document's
 * tables.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Orchester.Management;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Kontakt.PersonJobTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The orchestra (026) in the started program, licensed for the orchestra; keys 852000-852999.</summary>
    [Collection(ProgramStart.Collection)]
    public class OrchesterTests
    {
        /// <summary>Starts the program for the orchestra (and the further products) and puts a resource type of instruments, a violin and a person of a contact category into the database.</summary>
        private static TsDBA Start(params JalbenoProduct[] further)
        {
            // The extra products are appended to the two orchestra licences; with none given, only
            // those two are started.
            ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Orchester, JalbenoProduct.TS_Orchester }.Concat(further));
            DesignUtilities.InDesignMode = false;
            TsDBA db = ts_evt.aktConnection;
            // Resource objects are removed by the person they belong to, before the resources and
            // persons they refer to are deleted.
            db.ExecuteNonQuery("DELETE FROM ResourceObject WHERE PersNr BETWEEN 852000 AND 852999");
            TestRows.Delete(db, 852000, 852999, "Resource:ResourceId", "ResourceType:ResourceTypeId", "Personal:PersNr", "ContactCategory:ContactCategoryID");
            // The resource type is of the instrument category, so the violin below is listed among
            // the instruments.
            db.ExecuteNonQuery("INSERT INTO ResourceType (ResourceTypeId, Name, Category) VALUES (852001, 'Strings', @p0)", (int)ResourceTypeCategory.Instrument);
            db.ExecuteNonQuery("INSERT INTO Resource (ResourceId, Name, ResourceTypeId) VALUES (852001, 'Violin', 852001)");
            db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName, Adressart, IsMain) VALUES (852001, 'Musicians', @p0, TRUE)", (int)ts_DataContactCategory.ts_Adressart.Person);
            // Person 852001 has the contact category inserted above; she is the musician in every
            // test.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId) VALUES (852001, 'Aida', 'Verdi', 'Verdi, Aida', 852001)");
            // Cleared, so lookups such as the instrument list read the new violin.
            ts_evt.BasicCache.Clear();
            return db;
        }

        /// <summary>
        /// The orchestra's department (its group the user belongs to) with the work area Violins and the collective Orchestra (852002),
        /// Aida Verdi's permanent contract there, and a performance of Aida on 7 March 2040 cast with the collective and Aida Verdi.
        /// </summary>
        private static void InsertPlanData(TsDBA db)
        {
            // Runs after Start, so the person 852001 and the instrument rows stay in place.
            TestRows.Delete(db, 852000, 852999, "Besetzung:CastId", "Auff:AuffNr", "BesetzungStd:Rolleid", "Stueck:SNr", "AuffTyp:AuffTNr", "Spielzeit:SpzNr", "Buehne:Nr", "PersContractPerso:ContractID",
                                                "PersContract:ContractID", "PersContractType:VorlagenId", "DepartmentCollective:DepartmentCollectiveID", "AB:ABId", "DienstplanArten:DienstplanArtenId",
                                                "UserGruppe:UserGruppeID", "ModuleGroup:GruppeID", "ZulagenDienstplanArt:ZulagenDienstplanArtId", "Zulagen:ZulageID", "RolleLeitung:RollenLtgID", "Qualification:QualificationID", "QualificationCategory:QualificationCategoryID");
            // Also removes casts of the range's performances whatever their CastId, such as ones
            // saved by an earlier test.
            db.ExecuteNonQuery("DELETE FROM Besetzung WHERE AuffNr BETWEEN 852000 AND 852999");
            // Person 852002 is the collective and has no contract.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname) VALUES (852002, '', 'Orchestra', 'Orchestra')");
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (852001, 'Orchestra', @p0, TRUE, TRUE)", (int)ts_Module.Orchestra);
            // Gives the database's own user write rights in the planning area for the orchestra
            // group.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (852001, @p0, 852001, @p1, @p2)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo, (int)GroupRight.Write);
            db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, GruppeID) VALUES (852001, 'Orchestra', 852001)");
            db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId) VALUES (852001, 'Violins', 852001)");
            db.ExecuteNonQuery("INSERT INTO DepartmentCollective (DepartmentCollectiveID, DienstplanArtenID, PersNr) VALUES (852001, 852001, 852002)");
            db.ExecuteNonQuery("INSERT INTO PersContractType (VorlagenId, Name, VArt, Modul) VALUES (852001, 'Permanent', @p0, @p1)", (int)ts_DataPersContractType.ts_VArt.Dauervertrag, (int)ts_Module.Orchestra);
            // The contract spans the season, so she is a member on the performance day.
            db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VorlagenId, GruppeID) VALUES (852001, 852001, @p0, @p1, 852001, 852001)",
                new DateTime(2039, 8, 1), new DateTime(2041, 7, 31));
            db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (852001, 852001, TRUE)");
            db.ExecuteNonQuery("INSERT INTO Spielzeit (SpzNr, Name, Start, Ende, IsRehearsalSeason) VALUES (852001, '2039/40', @p0, @p1, FALSE)", new DateTime(2039, 8, 1), new DateTime(2040, 7, 31));
            db.ExecuteNonQuery("INSERT INTO AuffTyp (AuffTNr, Name, PrintName, CategoryID, BaseCategory) VALUES (852001, 'Vorstellung', 'V', 1, @p0)", (long)ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung);
            db.ExecuteNonQuery("INSERT INTO Buehne (Nr, Name, ShortName) VALUES (852001, 'Grosses Haus', 'GH')");
            db.ExecuteNonQuery("INSERT INTO Stueck (SNr, Originaltitel, Aktiv) VALUES (852001, 'Aida', TRUE)");
            db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, GruppeID) VALUES (852001, 852001, 'Violin 1', 852001)");
            db.ExecuteNonQuery("INSERT INTO Auff (AuffNr, Datum, VonZeit, BisZeit, AuffTNr, Snr, ZrNr) VALUES (852001, @p0, @p1, @p2, 852001, 852001, 852001)",
                new DateTime(2040, 3, 7), new DateTime(2040, 3, 7, 19, 30, 0), new DateTime(2040, 3, 7, 22, 0, 0));
            // The collective's cast has no contract, while her cast 852002 refers to contract
            // 852001. The bonus test writes to cast 852002.
            db.ExecuteNonQuery("INSERT INTO Besetzung (CastId, AuffNr, RolleId, PersNr, Pos, ContractID) VALUES (852001, 852001, 852001, 852002, 1, NULL), (852002, 852001, 852001, 852001, 1, 852001)");
            ts_evt.BasicCache.Clear();
            // Security is rebuilt after the rights rows are inserted, and the cache is cleared
            // before that, so both read the new data.
            ts_evt.Security = new ts_Security();
        }

        /// <summary>
        /// Flattens every table of the document into text. Cells are joined by "|" and rows by a
        /// line break, and each cell gives its own Text followed by the texts of its child text
        /// elements. A row with an empty cell and "Violins" gives "|Violins".
        /// </summary>
        private static string TableText(Jalbeno.Framework.Document.TsDocument document)
        {
            return string.Join("\n", document.Elements.OfType<Jalbeno.Framework.Document.TableElement>().SelectMany(t => t.Rows.OfType<Jalbeno.Framework.Document.RowElement>())
                .Select(r => string.Join("|", r.Cells.OfType<Jalbeno.Framework.Document.CellElement>().Select(c => c.Text + string.Concat(c.ChildElements.OfType<Jalbeno.Framework.Document.TextElement>().Select(t => t.Text))))));
        }

        /// <summary>
        /// The forecast of the department Orchestra planning (its group of the activity planning, the user's area Abrufmodul) with the
        /// collective and the work area Strings of violinists, Aida Verdi's permanent contract there, and the production Aida needing
        /// three violinists in the one performance: one duty is covered, two need guests.
        /// </summary>
        [Fact]
        public void ForecastReportCountsTheDutiesAndGuestsOfTheProductions()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                // Start and InsertPlanData build the first department; the inserts below add a
                // second one for planning.
                TsDBA db = Start();
                InsertPlanData(db);
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (852002, 'Orchestra planning', @p0, TRUE, TRUE)", (int)ts_Module.Dispo);
                // The user's area here is Abrufmodul, while the first group's area is the planning
                // area.
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (852002, @p0, 852002, @p1, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Abrufmodul, (int)GroupRight.Write);
                db.ExecuteNonQuery("INSERT INTO QualificationCategory (QualificationCategoryID, Name) VALUES (852001, 'Strings')");
                db.ExecuteNonQuery("INSERT INTO Qualification (QualificationID, Name, QualificationCategoryID) VALUES (852001, 'Violin', 852001)");
                // The role leadership needs the violin qualification. The Strings work area below
                // links to that qualification's category, which connects the role to the musicians
                // of the work area.
                db.ExecuteNonQuery("INSERT INTO RolleLeitung (RollenLtgID, Rolle, QualificationId) VALUES (852001, 'Violin', 852001)");
                db.ExecuteNonQuery("INSERT INTO DienstplanArten (DienstplanArtenId, Name, GruppeID) VALUES (852002, 'Orchestra planning', 852002)");
                db.ExecuteNonQuery("INSERT INTO AB (ABId, Name, DienstplanArtenId, QualificationCategoryId) VALUES (852002, 'Strings', 852002, 852001)");
                db.ExecuteNonQuery("INSERT INTO DepartmentCollective (DepartmentCollectiveID, DienstplanArtenID, PersNr) VALUES (852002, 852002, 852002)");
                // A second contract for the same person, held in the planning group, with the
                // contract type inserted by InsertPlanData.
                db.ExecuteNonQuery("INSERT INTO PersContract (ContractID, PersNr, VertragVon, VertragBis, VorlagenId, GruppeID) VALUES (852002, 852001, @p0, @p1, 852001, 852002)",
                    new DateTime(2039, 8, 1), new DateTime(2041, 7, 31));
                db.ExecuteNonQuery("INSERT INTO PersContractPerso (ContractID, ABId, IsMainWorkArea) VALUES (852002, 852002, TRUE)");
                // The production's role needs three players (Anzahl 3) in the planning group.
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, GruppeID, RolleLtgID, Anzahl) VALUES (852002, 852001, 'Violins', 852002, 852001, 3)");
                ts_evt.BasicCache.Clear();
                ts_evt.Security = new ts_Security();

                // The report is resolved by its registered name, spelled as written here, and cast
                // to its base class to build the document.
                var report = (TSDocumentReportBase)Dependency.Resolve<ITSDocumentArtisticReport>("CalculateForcastReport");
                ((ITSDocumentArtisticReport)report).Period = new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2040, 3, 5), new DateTime(2040, 3, 11));
                // The settings control is placed in a shown form before CreateFilter is called.
                new Form { Controls = { report.SettingsControl } }.Show();
                string message;
                // When CreateFilter fails, its message becomes the assertion's failure text.
                Assert.True(report.CreateFilter(out message), message);
                string table = TableText(report.GetDocument());
                // One permanent contract in Strings; Aida: one duty, three needed (sum 3), two of them guests; the duties covered: 1.
                Assert.Contains("||1||\nAida|1|3|3|2\n", table);
                Assert.EndsWith("||1|1|", table);
            }));
        }

        /// <summary>
        /// The activity cast dialog of a chorus department (the planner's cast view settings open it): the cast key on Aida Verdi's cell of
        /// the role casts her into the performance and saves the cast.
        /// </summary>
        [Fact]
        public void ActivityCastDialogCastsTheSelectedPersonIntoTheRole()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                TsDBA db = Start();
                InsertPlanData(db);
                // Removes her cast, so the dialog starts with only the collective cast.
                db.ExecuteNonQuery("DELETE FROM Besetzung WHERE CastId = 852002");
                // Turns the group into a choir group, so the department list for the choir module
                // below finds department 852001.
                db.ExecuteNonQuery("UPDATE ModuleGroup SET Name = 'Chorus', Modul = @p0 WHERE GruppeID = 852001", (int)ts_Module.Choir);
                // Cleared, so the changed group is read.
                ts_evt.BasicCache.Clear();
                var department = new ts_DataDienstplanArten_C(db, true, ts_Module.Choir).Single(d => d.DienstplanArtenID == 852001);
                // The handler is registered before OpenCast, because it must run when the dialog
                // appears.
                WhenShown<Jalbeno.Chor.Forms.frmActivityCast>(dialog =>
                {
                    var grid = Find<C1.Win.C1FlexGrid.C1FlexGrid>(dialog, "fg");
                    // The row is found through the contract work area held as UserData; Single
                    // throws if she has no row or several.
                    int row = Enumerable.Range(0, grid.Rows.Count).Single(r => (grid.Rows[r].UserData as ts_DataPersContractPerso)?.Vertrag.PersNr == 852001);
                    int col = Enumerable.Range(0, grid.Cols.Count).Single(c => (grid.Cols[c].UserData as ts_DataBesetzungStd)?.Rolleid == 852001);
                    grid.Select(row, col);
                    // The cast key goes through the protected OnKeyDown, called by reflection as
                    // in the planner tests.
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.X) });
                    // Closing the dialog lets OpenCast return, so the query below sees the saved
                    // cast.
                    dialog.Close();
                });
                // The activity filter spans the performance's single day; Single picks performance
                // 852001.
                Dependency.Resolve<Jalbeno.Chor.Forms.ChorCastViewSettings>().OpenCast(new ts_DataAuff_C(db, new ActivityFilter(new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2040, 3, 7), new DateTime(2040, 3, 7)))).Single(a => a.AuffNr == 852001), department, false);
                Assert.Equal("852001", string.Join(",", db.Load("SELECT RolleId FROM Besetzung WHERE AuffNr = 852001 AND PersNr = 852001", r => r.GetValue(0).ToString())));
            }));
        }

        /// <summary>
        /// The bonus per activity view (as 008 registers it, configured as the planner does) of the orchestra department: a value typed
        /// into Aida Verdi's cell of the department's bonus is saved as a bonus of her cast.
        /// </summary>
        [Fact]
        public void BonusPerActivityIsSavedForTheCast()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                TsDBA db = Start();
                InsertPlanData(db);
                // Removes bonuses from earlier runs for the range's casts, so only the value typed
                // below can match.
                db.ExecuteNonQuery("DELETE FROM CastBonus WHERE CastId BETWEEN 852000 AND 852999");
                db.ExecuteNonQuery("INSERT INTO Zulagen (ZulageID, Name) VALUES (852001, 'Solo bonus')");
                // The bonus is made available to department 852001, which gives it a column in the
                // view.
                db.ExecuteNonQuery("INSERT INTO ZulagenDienstplanArt (ZulagenDienstplanArtId, DienstplanArtenID, ZulagenNr) VALUES (852001, 852001, 852001)");
                // A third rights row for the same group grants write access to contract data
                // through OptionsFlag.
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben, OptionsFlag) VALUES (852003, @p0, 852001, @p1, @p2, @p3)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.ModulgruppenBasis, (int)GroupRight.Write, (long)ContractDataPermissions.Write);
                // Rebuilt, so the rights row just inserted is read.
                ts_evt.Security = new ts_Security();
                var department = new ts_DataDienstplanArten_C(db, true, ts_Module.Orchester).Single(d => d.DienstplanArtenID == 852001);
                var castSettings = Dependency.Resolve<Jalbeno.Chor.Forms.OrchestraCastViewSettings>();
                // The period covers the performance week, so the manager builds a column for the
                // one performance.
                var manager = new Jalbeno.Chor.DepartmentTimePlanManager(department, castSettings, Dependency.Resolve<Jalbeno.Core.Interfaces.ICastService>(),
                    new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2040, 3, 5), new DateTime(2040, 3, 11)), null, new Jalbeno.Chor.CollectivDispositionSettings());
                var configuration = new Jalbeno.Chor.Forms.EnsembleCastBonusPerActivityViewConfiguration
                {
                    CastViewSettings = castSettings, Manager = manager, DispoViewSettings = new Jalbeno.Chor.CollectiveDispoViewSettings(),
                    SelectedActivity = manager.DayCols.SelectMany(d => d.Cols).Single(c => c.Activity != null).Activity
                };
                // The configuration reaches the view under the key "parameter".
                var view = Open<Jalbeno.Chor.Forms.EnsembleCastBonusPerActivityView>(new System.Collections.Generic.Dictionary<string, object> { { "parameter", configuration } });
                var grid = Find<C1.Win.C1FlexGrid.C1FlexGrid>(view, "fgData");
                // Row UserData pairs the contract work area with the cast data, and the row is
                // matched by the contract's person.
                int row = Enumerable.Range(0, grid.Rows.Count).Single(r => (grid.Rows[r].UserData as Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>)?.Item1.Vertrag.PersNr == 852001);
                int col = Enumerable.Range(0, grid.Cols.Count).Single(c => (grid.Cols[c].UserData as ts_DataZulagen)?.ZulageID == 852001);
                grid.Select(row, col);
                // Editing opens on the selected cell. FinishEditing(true) commits the typed text,
                // and this triggers the save that the query below checks.
                grid.StartEditing(row, col);
                grid.Editor.Text = "25";
                grid.FinishEditing(true);
                Assert.Equal("25", string.Join(",", db.Load("SELECT BonusValue FROM CastBonus WHERE CastId = 852002", r => Convert.ToDouble(r.GetValue(0)).ToString())));
            }));
        }

        [Fact]
        public void PerformanceListReportMarksTheCastMusiciansOfTheDepartment()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                InsertPlanData(Start());
                // The report is resolved by its registered name and filled for the performance
                // week.
                var report = (TSDocumentReportBase)Dependency.Resolve<ITSDocumentArtisticReport>("PerformanceListReport");
                ((ITSDocumentArtisticReport)report).Period = new Jalbeno.Framework.Tools.Zeitraum(new DateTime(2040, 3, 5), new DateTime(2040, 3, 11));
                new Form { Controls = { report.SettingsControl } }.Show();
                string message;
                Assert.True(report.CreateFilter(out message), message);
                // The performance's column pair, the work area and the cast musician marked.
                Assert.EndsWith("19:30 V Aida|19:30 V Aida\n|Violins\nX|Aida Verdi", TableText(report.GetDocument()));
            }));
        }

        [Fact]
        public void OrchestraSettingsPageSavesTheSetting()
        {
            ProgramStart.InProgramDomain(() =>
            {
                Start();
                var settings = Dependency.Resolve<ISettingsService>();
                // Falls back to a new OrchestraSettings when no global setting is stored yet.
                bool before = (settings.GetGlobalSetting<OrchestraSettings>() ?? new OrchestraSettings()).ShowInstrumentsOfUsersContractsOnly;
                var page = Dependency.Resolve<IOptionsPage>("OrchestraSettings");
                page.LoadSettings();
                ((Control)page.OptionsControl).Controls.Find("chkShowInstrumentsOfUsersContractsOnly", true).OfType<CheckBox>().Single().Checked = !before;
                // LoadSettings comes before the toggle, so saving writes the page's full state
                // with only this box changed.
                page.SaveSettings();
                Assert.Equal(!before, settings.GetGlobalSetting<OrchestraSettings>().ShowInstrumentsOfUsersContractsOnly);
                // Restores the original global setting, because it persists beyond this test.
                settings.SetGlobalSetting(new OrchestraSettings { ShowInstrumentsOfUsersContractsOnly = before });
            });
        }

        [Fact]
        public void InstrumentAddedOnThePersonTabIsSaved()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                TsDBA db = Start();
                // The tab is resolved by its type's full name and hosted in a shown form.
                var tab = (Control)Dependency.Resolve<IPersonTabControl>(typeof(Jalbeno.Orchester.Forms.ctrlPersonResources).FullName);
                new Form { Controls = { tab } }.Show();
                ((IPersonTabControl)tab).Person = new ts_DataPersonal_C(db, 852001).Single();
                var grid = Find<ctrlDataClassGrid>(tab, "g");
                // AddNew creates a row; Current then gives that row as an instrument resource
                // object.
                grid.AddNew();
                var instrument = (ts_DataInstrumentResourceObject)grid.Current;
                // The violin is taken from the instrument list in the basic cache, which Start
                // cleared after inserting it.
                instrument.Resource = ts_evt.BasicCache.GetData_C<ts_DataInstrumentResource_C>(ts_BasicData.Instruments).Single(r => r.ResourceId == 852001);
                instrument.Name = "Stradivari";
                instrument.ResourceValue = 1500000;
                ((IPersonTabControl)tab).Save();
                var saved = new ts_DataInstrumentResourceObject_C(db, 852001).Single();
                Assert.Equal("Violin Stradivari 1500000 Verdi", string.Join(" ", saved.Resource.Name, saved.Name, saved.ResourceValue, saved.Person.Nachname));
            }));
        }

        /// <summary>Management > Mitarbeiter/Kontakte, Aida Verdi chosen, her tab Mitwirkungen: a new row named but without an instrument is refused by the grid's save button, naming the instrument column, and not stored.</summary>
        [Fact]
        public void InstrumentRowWithoutInstrumentIsNotStored()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                // The persons view comes with the artistic part.
                TsDBA db = Start(JalbenoProduct.Artistic);
                // Aida Verdi belongs to an owner group, as the persons the program makes.
                db.ExecuteNonQuery("DELETE FROM ModuleGroup WHERE GruppeID = 852003");
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (852003, 'Orchestra office', @p0, TRUE, TRUE)", (int)ts_Module.Orchestra);
                db.ExecuteNonQuery("UPDATE Personal SET GruppeID = 852003 WHERE PersNr = 852001");
                WithMainWindow(Dependency.Resolve<IShell>(), window =>
                {
                    var persons = Jalbeno.Tests.PersoForms.PersoFormsTests.OpenView<Jalbeno.Kontakt.Forms.frmPersDetail>(window, "mainmenu.management.showpersonsview");
                    Find<TextBox>(persons, "txtSearch").Text = "Verdi";
                    // The search text takes effect only when LoadData runs, which fills the
                    // contact list.
                    Find<Jalbeno.Kontakt.Forms.ctrlAddressfilter>(persons).LoadData();
                    var contacts = Find<ListBox>(persons, "lstContacts");
                    // Choosing the person in the list loads her tabs.
                    contacts.SelectedItem = contacts.Items.Cast<ts_DataPersonal>().Single(p => p.PersNr == 852001);
                    TabControl pages = Find<TabControl>(persons, "tcPages");
                    pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Text == "Mitwirkungen");
                    var grid = Find<ctrlDataClassGrid>(pages.SelectedTab, "g");
                    ToolStrip strip = Find<ToolStrip>(grid, "HeaderStrip");
                    // Adds a row, and only its Name cell is filled, so the instrument stays empty.
                    strip.Items["btnNew"].PerformClick();
                    int name = Enumerable.Range(0, grid.Grid.Cols.Count).Single(c => grid.Grid.Cols[c].Name == "Name");
                    grid.Grid.StartEditing(grid.Grid.Rows.Fixed, name);
                    grid.Grid.Editor.Text = "Stradivari";
                    grid.Grid.FinishEditing(true);
                    // Saving is refused; the message is recorded by the message service passed to
                    // Start.
                    strip.Items["btnSaveItem"].PerformClick();
                });
                Assert.Contains("Ressourcentyp needs a value; the row is not saved.", ((RecordingMessageService)Dependency.Resolve<IMessageService>()).Messages);
                // No resource object exists for her, because the refused row was not stored.
                Assert.Empty(db.Load("SELECT ResourceObjectId FROM ResourceObject WHERE PersNr = 852001", r => r.GetValue(0)));
            }));
        }
    }
}
