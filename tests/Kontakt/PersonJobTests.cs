using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Tests.Start;
using Unity;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Kontakt
{
    /// <summary>
    /// The persons of part 023 in the started program: a person created through the persons view and edited in its
    /// details view. Services and person pages as 008's ContactSharedModule and
    /// ContactModule register them; keys 812000-812999, persons the program creates are named "Testerini".
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class PersonJobTests
    {
        private const string Persons = "(SELECT p.PersNr FROM Personal p WHERE p.PersNr BETWEEN 812000 AND 812999 OR p.Nachname = 'Testerini')";

        /// <summary>Starts the program with its products' modules and puts a person category, two salutations, a module group
        /// the user writes and Floria Rossi (812001) and Gioachino Rossini (812002) into the database.</summary>
        private static void Start()
        {
            ProgramStart.Start(new RecordingMessageService { Answer = MessageServiceResult.Yes });
            DesignUtilities.InDesignMode = false;

            TsDBA db = ts_evt.aktConnection;
            foreach (string table in new[] { "Address", "Kom", "PersDetails", "PersStatus", "PersZusatz", "PersNotiz", "PersAgentur", "BodyMeasurement", "PersonalGruppe", "Personal" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE PersNr IN " + Persons);
            TestRows.Delete(db, 812000, 812999, "ContactCategory:ContactCategoryID", "KomTyp:KomTypID", "StatusTyp:StatusID", "UserGruppe:UserGruppeId", "ModuleGroup:GruppeID", "Anrede:AnredeID");
            db.ExecuteNonQuery("INSERT INTO Anrede (AnredeID, Name, Geschlechtid) VALUES (812001, 'Herr', 1), (812002, 'Frau', 2)");
            db.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, ContactCategoryName, Adressart, IsMain) VALUES (812001, 'Artists', @p0, TRUE)", (int)ts_DataContactCategory.ts_Adressart.Person);
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (812001, 'Ensemble', @p0, TRUE, TRUE)", (int)ts_Module.Personal);
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (812001, @p0, 812001, @p1, @p2)",
                db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Module, (int)GroupRight.Yes);
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId, GruppeID) VALUES " +
                               "(812001, 'Floria', 'Rossi', 'Rossi, Floria', 812001, 812001), (812002, 'Gioachino', 'Rossini', 'Rossini, Gioachino', 812001, 812001)");
            ts_evt.BasicCache.Clear();
        }

        /// <summary>Creates the view as its registration in 008 names it, configures it with the values and shows it in a window.</summary>
        internal static T Open<T>(Dictionary<string, object> values) where T : Control
        {
            var view = Dependency.Resolve<IUnityContainer>().Resolve<T>();
            (view as IConfigurable<IViewConfiguration>)?.Configure(new Configuration { PropertyBag = values });
            var window = new Form { Width = 1200, Height = 800 };
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.Show();
            return view;
        }

        private class Configuration : IViewConfiguration
        {
            public string Id { get; set; }
            public bool SingleInstance { get; set; }
            public IDictionary<string, object> PropertyBag { get; set; }
        }

        /// <summary>Runs the job (in the program's domain); a fault comes back as its text; the job's windows are closed.</summary>
        internal static void Guarded(Action job)
        {
            try
            {
                job();
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(exception.ToString());
            }
            finally
            {
                foreach (Form window in Application.OpenForms.Cast<Form>().ToList())
                    window.Dispose();
            }
        }

        [Fact]
        public void PersonCreatedInThePersonsViewIsEditedInItsDetailsView()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                var persons = Open<frmPersDetail>(new Dictionary<string, object> { { "showsearch", true } });
                WhenShown<frmPersNeuSuche>(dialog =>
                {
                    Find<TextBox>(dialog, "txt_Nachname").Text = "Testerini";
                    var category = Find<DevExpress.XtraEditors.LookUpEdit>(dialog, "luePersKat");
                    category.EditValue = ((IEnumerable<ts_DataContactCategory>)category.Properties.DataSource).Single(c => c.ContactCategoryID == 812001);
                    Find<TextBox>(dialog, "txt_Vorname").Text = "Anna";
                    var salutation = Find<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboGender");
                    salutation.EditValue = ((IEnumerable<ts_DataAnrede>)salutation.Properties.DataSource).First(a => salutation.Properties.GetDisplayText(a) == "Frau");
                    Assert.Equal("Frau", salutation.Text);
                    Find<Button>(dialog, "btn_aufnahme").PerformClick();
                });
                persons.Controls.Find("toolStrip1", true).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).First(i => i.Name == "tsAddItem").PerformButtonClick();
                ts_DataPersonal created = persons.Person;
                Assert.Equal("Testerini, A.", created.Suchname);

                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", created } });
                Find<TextBox>(details, "txtPFunktion").Text = "Soprano";
                details.ValidateChildren();
                details.Save();
                ts_DataPersonal saved = new ts_DataPersonal_C(ts_evt.aktConnection, created.PersNr).Single();
                Assert.Equal("Testerini, A. Frau Artists Ensemble Soprano", string.Join(" ", saved.Suchname, saved.DataAnrede?.Name, saved.ContactCategory?.Name, saved.BesitzerGruppe?.Name, saved.PFunktion));
            }));
        }

        [Fact]
        public void DetailsOfAPersonWithoutThemAreSavedInThePersonsViewWithTheTablesDefaults()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                ts_DataPersonal rossini = new ts_DataPersonal_C(ts_evt.aktConnection, 812002).Single();
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", rossini } });
                TabControl pages = Find<TabControl>(details, "tcPages");
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrl_PersDetail>().Any());
                TextBox placeOfBirth = Find<TextBox>(details, "txtPlaceOfBirth");
                placeOfBirth.Text = "Pesaro";
                placeOfBirth.DataBindings["Text"].WriteValue();
                // Leaving the tab saves the person with its details, the second time as the first.
                pages.SelectedIndex = 0;
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrl_PersDetail>().Any());
                placeOfBirth.Text = "Pesaro, Marche";
                placeOfBirth.DataBindings["Text"].WriteValue();
                pages.SelectedIndex = 0;
                Assert.Equal("Pesaro, Marche 0", ts_evt.aktConnection.Load("SELECT d.Geburtsort, d.FamilyStatusId FROM PersDetails d WHERE d.PersNr = 812002", r => r.GetString(0) + " " + r.GetInt32(1)).Single());
            }));
        }

        [Fact]
        public void PhoneTypedOnTheContactPageIsStoredAndShownAgain()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO KomTyp (KomTypID, Name, KTyp, IsDefault, Sort) VALUES (812001, 'Phone', @p0, TRUE, -1)", (int)ts_DataKomTyp.KomTyp.Telephone);
                ts_evt.BasicCache.Clear();
                Func<ctrlDataClassGrid, int> phoneRow = kom => kom.Grid.Rows.Fixed + Enumerable.Range(0, kom.NumRows).Single(i => ((ts_DataKom)kom[i]).PersKTypID == 812001);
                Func<ctrlDataClassGrid, string, int> column = (kom, name) => Enumerable.Range(0, kom.Grid.Cols.Count).Single(c => kom.Grid.Cols[c].Name == name);
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, 812001).Single() } });
                var grid = Find<ctrlDataClassGrid>(details, "gKom");
                foreach (string[] typed in new[] { new[] { "Text", "+39 06 4817003" }, new[] { "Description", "Box office" } })
                {
                    grid.Grid.StartEditing(phoneRow(grid), column(grid, typed[0]));
                    grid.Grid.Editor.Text = typed[1];
                    grid.Grid.FinishEditing(true);
                }
                details.Save();
                Assert.Equal("+39 06 4817003 Box office", db.Load("SELECT k.Eintrag, k.Bemerkung FROM Kom k WHERE k.KomTypID = 812001", r => r.GetString(0) + " " + r.GetString(1)).Single());

                grid = Find<ctrlDataClassGrid>(Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, 812001).Single() } }), "gKom");
                Assert.Equal("+39 06 4817003", grid.Grid.GetData(phoneRow(grid), column(grid, "Text")));
            }));
        }

        [Fact]
        public void AbsenceAddedInTheCalendarTabCoversTheChosenDays()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO StatusTyp (StatusID, Name, Sort) VALUES (812001, 'Holiday', -100)");
                // The calendar opens in the view the user chose last (PersoFormsTests leaves its grid view); this test takes its month view.
                db.ExecuteNonQuery("DELETE FROM Setting WHERE Section = 'PersonCalender' AND KeyName = 'View'");
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (812002, @p0, 812001, @p1, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.Perso, (int)GroupRight.Full);
                ts_evt.BasicCache.Clear();
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, 812001).Single() } });
                TabControl pages = Find<TabControl>(details, "tcPages");
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrlPersStatus>().Any());
                ctrlPersStatus calendar = pages.SelectedTab.Controls.OfType<ctrlPersStatus>().Single();
                var days = Field<Infragistics.Win.UltraWinSchedule.UltraCalendarInfo>(calendar, "ultraCalendarInfo1");
                days.SelectedDateRanges.Clear();
                days.SelectedDateRanges.Add(new DateTime(2036, 5, 4), new DateTime(2036, 5, 5));
                WhenShown<Form>(dialog => ((Button)dialog.AcceptButton).PerformClick(), f => f.Modal);
                Field<ToolStripItem>(calendar, "tsmiStatusNew").PerformClick();
                Assert.Equal("2036-05-04 2036-05-05", db.Load("SELECT s.VonDatum, s.BisDatum FROM PersStatus s WHERE s.PersNr = 812001",
                    r => r.GetDateTime(0).ToString("yyyy-MM-dd") + " " + r.GetDateTime(1).ToString("yyyy-MM-dd")).Single());
            }));
        }

        [Fact]
        public void AssignmentOpenedFromTheSecondaryContactsIsChangedAndStored()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("INSERT INTO PersAgentur (PersAgenturID, PersNr, ChildPersNr, Kontaktart) VALUES (812001, 812001, 812002, @p0)", (int)ts_DataPersAgentur.eKontaktart.Partner);
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, 812001).Single() } });
                var secondary = Find<ctrlSecondaryContact>(details, "ctrlSecondaryContact1");
                var grid = Field<C1.Win.C1FlexGrid.C1FlexGrid>(secondary, "fgKontake");
                grid.Row = 1;
                WhenShown<frmPersZuordnungen>(dialog =>
                {
                    Find<TextBox>(dialog, "txtFunktion").Text = "Composer";
                    Field<ToolStripMenuItem>(dialog, "mnuClose").PerformClick();
                    dialog.Dispose(); // a refused close would keep the dialog open
                });
                Field<ToolStripMenuItem>(secondary, "cmdOpenDetailsToolbar").PerformClick();
                Assert.Equal("Composer", db.Load("SELECT a.Funktion FROM PersAgentur a WHERE a.PersAgenturID = 812001", r => r.GetString(0)).Single());
                Assert.Equal("Composer", grid[1, 4]);
            }));
        }

        [Fact]
        public void BodyMeasurementAddedWithNewMeasurementIsStoredAndListed()
        {
            ProgramStart.InProgramDomain(() => Guarded(() =>
            {
                Start();
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("UPDATE Personal SET AnredeID = 812002 WHERE PersNr = 812001");
                db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeId, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (812003, @p0, 812001, @p1, @p2)",
                    db.UserName, (int)ts_DataUserGruppe.ts_Berechtigungsbereich.adressFreigabe, (int)GroupRight.Ja);
                ts_evt.BasicCache.Clear();
                var details = Open<frmPersDetail>(new Dictionary<string, object> { { "person", new ts_DataPersonal_C(db, 812001).Single() } });
                TabControl pages = Find<TabControl>(details, "tcPages");
                pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Controls.OfType<ctrlBodyMeasurements>().Any());
                ctrlBodyMeasurements measurements = pages.SelectedTab.Controls.OfType<ctrlBodyMeasurements>().Single();
                WhenShown<frmAddMeasurement>(dialog =>
                {
                    dialog.MeasurementDay = new DateTime(2036, 5, 4);
                    Find<Button>(dialog, "btnCreate").PerformClick();
                });
                Field<ToolStripItem>(measurements, "btnNew").PerformClick();
                Assert.Equal("2036-05-04", db.Load("SELECT m.MeasuredAt FROM BodyMeasurement m WHERE m.PersNr = 812001", r => r.GetDateTime(0).ToString("yyyy-MM-dd")).Single());
                Assert.Equal(new DateTime(2036, 5, 4).ToShortDateString(), Field<C1.Win.C1FlexGrid.C1FlexGrid>(measurements, "fgData").Cols[1].Caption);
            }));
        }
    }
}
