/*
 * Drives the works library of the started program from end to end. Each test starts the program
 * and puts its own works rows into the database through InsertWork. It then works the real
 * dialogs, views, menu entries and commands, and hands what it sees out of the program run so the
 * asserts can check it afterwards, in the order handed. The rows use keys 960000-969999 or titles
 * starting with "test ", so every insert first deletes what an earlier run left behind.
 * StartWithWork inserts the rows only after the program has started, because InsertWork uses the
 * program's connection and clears its basic cache.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Library;
using Jalbeno.Library.Converter;
using Jalbeno.Library.Forms.Works;
using Jalbeno.Tests.Export;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Library
{
    /// <summary>
    /// The works library (024, 025) in the started program, on rows the tests put into the database
    /// (keys 960000-969999; works created through the program have titles starting with "test ").
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class LibraryTests
    {
        /// <summary>Removes the works of the tests; then a work 960001 "test Tosca" with the version 960001 and two kinds of note material.</summary>
        private static void InsertWork()
        {
            TsDBA db = ts_evt.aktConnection;
            // Selects the test works by key range or by title. This also catches works created
            // through the dialog, whose keys the database assigns and which can fall outside the
            // test range.
            const string testWorks = "SELECT w.WorkId FROM Work w WHERE w.WorkId >= 960000 OR w.Title LIKE 'test %'";
            // Deletes from the bottom up: note material, then versions, then works. This way no
            // deleted version or work is still referred to by a remaining row.
            db.ExecuteNonQuery("DELETE FROM NoteResource WHERE WorkVersionId IN (SELECT v.WorkVersionId FROM WorkVersion v WHERE v.WorkId IN (" + testWorks + "))");
            db.ExecuteNonQuery("DELETE FROM WorkVersion WHERE WorkId IN (" + testWorks + ")");
            db.ExecuteNonQuery("DELETE FROM Work WHERE WorkId IN (" + testWorks + ")");
            // Each argument names a table and its key column for the range 960000-969999. This
            // covers the composer's person and category from
            // DetailsViewSavesTheBasicDataOfTheVersion and the template row of the export test.
            TestRows.Delete(db, 960000, 969999, "WorkCreator:WorkId", "NoteResourceType:ResourceTypeId", "Vorlagen:VorlagenId", "Personal:PersNr", "ContactCategory:ContactCategoryID");
            db.ExecuteNonQuery("INSERT INTO Work (WorkId, Title) VALUES (960001, 'test Tosca')");
            db.ExecuteNonQuery("INSERT INTO WorkVersion (WorkVersionId, WorkId, Version) VALUES (960001, 960001, 'Ricordi 1900')");
            db.ExecuteNonQuery("INSERT INTO NoteResourceType (ResourceTypeId, Name) VALUES (960001, 'Full Score'), (960002, 'Parts')");
            // Two kinds of note material on the version: 2 of the full score and 14 parts. The
            // export test expects exactly these counts in cells A2 and A3.
            db.ExecuteNonQuery("INSERT INTO NoteResource (NoteResourceId, WorkVersionId, ResourceTypeId, NoteCount) VALUES (960001, 960001, 960001, 2), (960002, 960001, 960002, 14)");
            // Cleared after the inserts so the program reads its lists again, including the new
            // note kinds, instead of serving those it read before.
            ts_evt.BasicCache.Clear();
        }

        /// <summary>Starts the program with the work of <see cref="InsertWork"/>, for its main window.</summary>
        private static IShell StartWithWork()
        {
            IShell shell = ProgramStart.Start(new RecordingMessageService());
            DesignUtilities.InDesignMode = false; // as Program.Main sets it
            // Runs after the start because it needs the connection the started program opened.
            InsertWork();
            return shell;
        }

        [Fact]
        public void WorkCreatedThroughTheDialogIsFoundInTheWorksViewOfTheMenu()
        {
            // The dialog handler is registered first, so it is already in place when the create
            // command shows the dialog.
            string[] result = Result(() => WithMainWindow(StartWithWork(), window =>
            {
                WhenShown<CreateWorkDialog>(dialog =>
                {
                    Find<TextBox>(dialog, "txtTitle").Text = "test Nabucco";
                    // Validates the title box as leaving it would, before OK is clicked.
                    dialog.ValidateChildren();
                    Find<Button>(dialog, "btnOk").PerformClick();
                });
                // Creating the work also opens its details view. The check below expects exactly
                // one such view, whose version list holds a single entry.
                Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.library.CreateNewWork", null);
                Control[] details = window.Controls.Find("WorkDetailsView", true);
                // The new work lists its first version once.
                bool detailsShown = details.Length == 1 && ((System.Collections.IList)Find<DevExpress.XtraEditors.LookUpEdit>(details[0], "cboWorkVersions").Properties.DataSource).Count == 1;

                // The entry is reached by its key under the management menu. Its caption is handed
                // out and must read Works.
                ToolStripItem entry = ((ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.management"]).DropDownItems["mainmenu.management.ShowWorksManagementView"];
                entry.PerformClick();
                var view = (ContainerControl)window.Controls.Find("WorksManagementView", true).Single();
                // Searched in upper case. The assert expects one row, so the search must match
                // regardless of case.
                Find<TextBox>(view, "txtSearchText").Text = "NABUCCO";
                view.ValidateChildren();
                Find<Button>(view, "btnSearch").PerformClick();
                var grid = Find<ctrlDataClassGrid>(view, "dcgWorkVersions").Grid;
                // Rows.Count - 1 leaves out the header row, and row 1 is the first data row. Its
                // columns 1 and 4 hold the title and the version; a new work's version reads
                // Original.
                Hand(entry.Text, detailsShown.ToString(), (grid.Rows.Count - 1).ToString(), Convert.ToString(grid.GetData(1, 1)), Convert.ToString(grid.GetData(1, 4)));
            }));

            Assert.Equal("Works", result[0]);
            Assert.Equal("True", result[1]);
            Assert.Equal("1", result[2]);
            Assert.Equal("test Nabucco", result[3]);
            Assert.Equal("Original", result[4]);
        }

        [Fact]
        public void DetailsViewSavesTheBasicDataOfTheVersion()
        {
            string[] result = Result(() => WithMainWindow(StartWithWork(), window =>
            {
                // A contact category of the composer kind, so that its person is offered in the
                // creator cell.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO ContactCategory (ContactCategoryID, Name, Adressart) VALUES (960001, 'Composers', @p0)", (int)ts_DataContactCategory.ts_Adressart.Komponist);
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId) VALUES (960001, 'Luigi', 'Illica', 'Illica, Luigi', 960001)");
                // Loads version 960001, which the command takes under the key workversion.
                ts_DataWorkVersion version = new ts_DataWorkVersion_C(ts_evt.aktConnection, 960001).Single();
                Dependency.Resolve<ICommandService>().ExecuteCommand("jalbeno.library.ShowWorkDetailsView", new System.Collections.Generic.Dictionary<string, object> { { "workversion", version } });
                var view = (ContainerControl)window.Controls.Find("WorkDetailsView", true).Single();
                Find<TextBox>(view, "txtCatalogNumber").Text = "RIC 8812";
                Find<TextBox>(view, "txtPublicationYear").Text = "1900";
                // The creator cell offers the composers by their names; the one picked is kept in its row, which is saved with its person.
                var creators = Find<ctrlDataClassGrid>(view, "dcgCreators").Grid;
                creators.StartEditing(creators.Rows.Count - 1, 0);
                // Collects the names the cell's list offers. Only the composer inserted above is
                // expected.
                string offered = string.Join("|", ((ComboBox)creators.Editor).Items.Cast<string>());
                creators.Editor.Text = "Luigi Illica";
                creators.FinishEditing(true);
                view.ValidateChildren();
                // Save is clicked only after validation, so the typed catalog number and year are
                // in the version. The version is then read anew from the database to see what was
                // stored.
                Find<ToolStrip>(view, "tsHeader").Items["tsbtnSaveWork"].PerformClick();
                ts_DataWorkVersion saved = new ts_DataWorkVersion_C(ts_evt.aktConnection, 960001).Single();
                // The last value lists the persons saved as creators of work 960001. Only the
                // composer 960001 is expected.
                Hand(saved.CatalogNumber, saved.PublicationYear.ToString(), offered, creators.GetDataDisplay(creators.Rows.Fixed, 0),
                    string.Join(",", ts_evt.aktConnection.Load("SELECT PersNr FROM WorkCreator WHERE WorkId = 960001", r => r[0].ToString())));
            }));

            Assert.Equal(new[] { "RIC 8812", "1900", "Luigi Illica", "Luigi Illica", "960001" }, result);
        }

        [Fact]
        public void DetailsOfAWorkOpenOncePerWork()
        {
            string[] result = Result(() => WithMainWindow(StartWithWork(), window =>
            {
                // A second work with its own version, so the loop opens details for two different
                // works.
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Work (WorkId, Title) VALUES (960002, 'test Aida')");
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO WorkVersion (WorkVersionId, WorkId, Version) VALUES (960002, 960002, 'Ricordi 1913')");
                var commands = Dependency.Resolve<ICommandService>();
                // Version 960001 is shown twice. The assert expects its view once, next to Aida's,
                // so showing the same work again must reuse its open view.
                foreach (int versionId in new[] { 960001, 960002, 960001 })
                {
                    ts_DataWorkVersion version = new ts_DataWorkVersion_C(ts_evt.aktConnection, versionId).Single();
                    commands.ExecuteCommand("jalbeno.library.ShowWorkDetailsView", new System.Collections.Generic.Dictionary<string, object> { { "workversion", version } });
                }
                // Titles are sorted so the check does not depend on the order in which the views
                // were added.
                Hand(string.Join(",", window.Controls.Find("WorkDetailsView", true).Select(v => ((WorkDetailsView)v).Work.Title).OrderBy(t => t)));
            }));

            Assert.Equal("test Aida,test Tosca", result[0]);
        }

        [Fact]
        public void NotesOfAVersionAreExportedIntoTheTemplateCells()
        {
            // A new folder for each run keeps this run's template and output apart from those of
            // earlier runs.
            string folder = Path.Combine(Path.GetTempPath(), "jalbeno-notes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.AddWorksheet("Notes");
                // The three cells hold placeholders for the version's title, the full-score count
                // and the parts formatted as count x name. The asserts expect test Tosca, 2 and 14
                // x Parts.
                sheet.Cell("A1").Value = "&=$workversion.title";
                sheet.Cell("A2").Value = "&=$data.notes§item_fullscore";
                sheet.Cell("A3").Value = "&=$data.notes§item_parts§format_[count] x [name]";
                workbook.SaveAs(Path.Combine(folder, "notes.xlsx"));
            }
            // The folder path reaches the program run through a file next to ResultFile, which the
            // run reads back.
            File.WriteAllText(ResultFile + ".port", folder);

            Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertWork();
                string templates = File.ReadAllText(ResultFile + ".port");
                // The templates path setting points at the new folder; the template row below
                // names notes.xlsx inside it.
                ts_DataSetting_C.SetGlobalSetting("Global", "VorlagenPfad", templates);
                ts_evt.aktConnection.ExecuteNonQuery("INSERT INTO Vorlagen (VorlagenId, Name, SubPath) VALUES (960001, 'test notes', 'notes.xlsx')");
                var data = new WorkVersionNotesData
                {
                    WorkVersion = new ts_DataWorkVersion_C(ts_evt.aktConnection, 960001).Single(),
                    Notes = new ts_DataNoteResource_C(ts_evt.aktConnection, 960001)
                };
                // Picks the template by its key among all templates and writes out.xlsx into the
                // same folder. That file is opened again after the run.
                LibraryTools.ExportWorkVersionNotes(data, new ts_DataTemplate_C(ts_evt.aktConnection).Single(t => t.VorlagenId == 960001), Path.Combine(templates, "out.xlsx"));
                // Hands no values, because this test checks only the file that was written.
                Hand();
            });

            using (var workbook = new XLWorkbook(Path.Combine(folder, "out.xlsx")))
            {
                IXLWorksheet sheet = workbook.Worksheet("Notes");
                Assert.Equal("test Tosca", sheet.Cell("A1").GetString());
                Assert.Equal("2", sheet.Cell("A2").GetString());
                Assert.Equal("14 x Parts", sheet.Cell("A3").GetString());
            }
            File.Delete(ResultFile + ".port");
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CreateDialogRefusesAWorkWithoutTitle()
        {
            string[] result = Result(() =>
            {
                var messages = new RecordingMessageService();
                ProgramStart.Start(messages);
                DesignUtilities.InDesignMode = false;
                // GetNew gives a work without a title; the dialog gets only an original title.
                using (var dialog = new CreateWorkDialog { Work = new ts_DataWork_C(ts_evt.aktConnection, -1).GetNew() })
                {
                    dialog.Show();
                    Find<TextBox>(dialog, "txtOriginalTitle").Text = "Nabucodonosor";
                    dialog.ValidateChildren();
                    // OK without a title must be refused. The messages must mention Title, and the
                    // dialog must stay visible with no result.
                    Find<Button>(dialog, "btnOk").PerformClick();
                    Hand(string.Join("|", messages.Messages), dialog.DialogResult.ToString(), dialog.Visible.ToString());
                }
            });

            Assert.Contains("Title", result[0]);
            Assert.Equal("None", result[1]);
            Assert.Equal("True", result[2]);
        }
    }
}
