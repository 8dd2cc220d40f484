/*
 * Builds small CSV exports in a temporary folder for each test instance and checks how they load
 * into typed data sets and how the viewer shows them. WriteExport writes two quoted CSV files and,
 * unless told otherwise, a metadata file with column types, formats, localized names, an enum
 * column and a relation from activities to stages. Load turns such a folder into a DataSet by
 * running the import helper's steps in order. The UI tests wrap a folder or a zip of it in a
 * CsvUserControl and check captions and formatted cells, some under a German culture set through
 * WithUICulture. xUnit creates a new instance for each test, so every test gets its own folder,
 * which Dispose deletes.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClassLibrary;
using ClassLibrary.Classes;
using ClassLibrary.Classes.ExtensionMethods;
using DevExpress.XtraGrid;
using ICSharpCode.SharpZipLib.Zip;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Framework.Tools;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Viewer
{
    public class ExportViewerTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps folders of separate test instances and runs apart.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ExportViewerTests_" + Guid.NewGuid().ToString("N"));

        public ExportViewerTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the zip and any settings file a test wrote.
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Only en and de get names; other cultures fall back to the file name, as the fr assert
        /// shows.
        /// </summary>
        private static LocalizedValue[] Names(string en, string de)
        {
            return new[] { new LocalizedValue { Culture = "en", Value = en }, new LocalizedValue { Culture = "de", Value = de } };
        }

        /// <summary>An export as part 014 writes it: quoted CSV files and metaData.xml.</summary>
        private string WriteExport(string name, bool withMetaData = true)
        {
            string dir = Path.Combine(m_dir, name);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "stages.csv"), "\"StageId\",\"Name\"\r\n\"1\",\"Main stage\"\r\n\"2\",\"Studio\"\r\n");
            // Row 10 holds a comma and doubled quotes in its title, which decode to Woyzeck,
            // "rehearsal". Row 11 has an empty date and time and a StageId of 9, which no stage
            // row has.
            File.WriteAllText(Path.Combine(dir, "activities.csv"),
                "\"ActivityId\",\"Date\",\"StartTime\",\"StageId\",\"Status\",\"Title\"\r\n" +
                "\"10\",\"2024-03-07\",\"19:30\",\"1\",\"2\",\"Woyzeck, \"\"rehearsal\"\"\"\r\n" +
                "\"11\",\"\",\"\",\"9\",\"1\",\"Giselle\"\r\n");
            // Without metadata the folder holds only the CSV files, which is the case the
            // plain-text test uses.
            if (!withMetaData)
                return dir;

            // Gives each column a type: Date is a DateTime shown as dd.MM.yyyy, and StartTime is a
            // TimeSpan shown as hh:mm. StageId relates to the StageId column of stages.csv. Status
            // is an enum whose values 1 and 2 carry localized names.
            var metaData = new Framework.Csv.MetaData.CsvMetaData
            {
                CsvFiles = new[]
                {
                    new CsvFile
                    {
                        // The display format names the column that serves as a row's caption; a
                        // relation from activities shows this Name.
                        Name = "stages.csv", DisplayFormat = "Name", LocalizedNames = Names("Stages", "Spielstätten"),
                        Columns = new[]
                        {
                            new CsvColumn { Name = "StageId", DataType = CsvDataType.Int },
                            new CsvColumn { Name = "Name", DataType = CsvDataType.String, LocalizedNames = Names("Stage name", "Name") }
                        }
                    },
                    new CsvFile
                    {
                        Name = "activities.csv", DisplayFormat = "[Date] [Title]", LocalizedNames = Names("Activities", "Veranstaltungen"),
                        Columns = new[]
                        {
                            new CsvColumn { Name = "ActivityId", DataType = CsvDataType.Int },
                            new CsvColumn { Name = "Date", DataType = CsvDataType.DateTime, Format = "dd.MM.yyyy", LocalizedNames = Names("Date", "Datum") },
                            new CsvColumn { Name = "StartTime", DataType = CsvDataType.TimeSpan, Format = "hh\\:mm" },
                            new CsvColumn
                            {
                                Name = "StageId", DataType = CsvDataType.Int, LocalizedNames = Names("Stage", "Spielstätte"),
                                Relations = new[] { new CsvRelation { CsvFile = "stages.csv", Column = "StageId" } }
                            },
                            new CsvColumn
                            {
                                Name = "Status",
                                DataType = new CsvDataType
                                {
                                    Name = CsvDataType.EnumTypeName,
                                    AvailableValues = new[]
                                    {
                                        new NamedValue { Value = "1", LocalizedNames = Names("Planned", "Geplant") },
                                        new NamedValue { Value = "2", LocalizedNames = Names("Confirmed", "Bestätigt") }
                                    }
                                }
                            },
                            new CsvColumn { Name = "Title", DataType = CsvDataType.String }
                        }
                    }
                }
            };
            // The loader finds the metadata under this file name in the export folder.
            ts_Serialization.SaveObjectToFile(metaData, Path.Combine(dir, "metaData.xml"), Encoding.UTF8);
            return dir;
        }

        private static DataSet Load(string path)
        {
            // PathContainsValidData is checked first, and the steps must follow in this order.
            // Relations come last because they need both tables already in the set.
            var helper = new CsvDataImportHelper(path);
            Assert.True(helper.PathContainsValidData);
            var dataSet = new DataSet();
            helper.CreateDataTablesFromCsvDataSource();
            helper.AddDataTablesToDataset(dataSet);
            helper.AddRelationsToTablesInDataSet(dataSet);
            return dataSet;
        }

        private static void WithUICulture(string culture, Action action)
        {
            // Both cultures are switched because localized names and value formatting each follow
            // one of them. The finally block restores both even when an assert throws.
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture, formatCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try { action(); }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                Thread.CurrentThread.CurrentCulture = formatCulture;
            }
        }

        [Fact]
        public void ZipExportShowsFirstTableWithLocalizedCaptionsLookupsAndFormats()
        {
            string zip = Path.Combine(m_dir, "export.zip");
            // recurse false and no file filter put the CSV files and the metadata at the root of
            // the zip.
            new FastZip().CreateZip(zip, WriteExport("zipped"), false, null);

            WithUICulture("de-DE", () =>
            {
                using (var viewer = new ClassLibrary.ExportViewer { UserSettings = new ExportViewerUserSettings() })
                using (var csvControl = new CsvUserControl(zip, viewer))
                {
                    Assert.True(csvControl.HasValidData);
                    // Captions are read from the grid control's main view, and formatted cell
                    // values from the DataGridView in the same control.
                    var view = Find<GridControl>(csvControl).MainView;
                    var grid = Find<DataGridView>(csvControl);

                    // The nav bar is sorted by localized name, so "Spielstätten" comes first.
                    Assert.Equal("Spielstätten (stages.csv)", view.ViewCaption);
                    Assert.Equal(new[] { "StageId", "Name" }, view.Columns.Select(c => c.Caption));

                    // The second link switches the view to the activities table.
                    Find<DevExpress.XtraNavBar.NavBarControl>(csvControl).Groups[0].VisibleItemLinks[1].PerformClick();
                    Assert.Equal("Veranstaltungen (activities.csv)", view.ViewCaption);
                    Assert.Equal(new[] { "ActivityId", "Datum", "StartTime", "Spielstätte", "Status", "Title" }, view.Columns.Select(c => c.Caption));
                    // Tracing row 10: the date 2024-03-07 shows as 07.03.2024, StageId 1 becomes
                    // stage 1's name, and Status 2 becomes its German name. The title loses its
                    // escape quotes. Columns without localized names keep their CSV name as
                    // caption.
                    Assert.Equal(new object[] { "10", "07.03.2024", "19:30", "Main stage", "Bestätigt", "Woyzeck, \"rehearsal\"" },
                        grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
                    // No stage 9 exists: the lookup shows nothing; blank date and time stay empty.
                    Assert.Equal(new object[] { "11", "", "", "", "Geplant", "Giselle" },
                        grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
                }
            });
        }

        [Fact]
        public void FolderExportLoadsTypedTablesWithRelationAndCaptions()
        {
            DataSet dataSet = Load(WriteExport("folder"));

            DataTable activities = dataSet.Tables["activities.csv"];
            Assert.Equal(2, dataSet.Tables.Count);
            // Typed columns hold parsed values: a DateTime, a TimeSpan and the int 1 rather than
            // the text "1". The empty date of row 11 becomes DBNull.
            Assert.Equal(new DateTime(2024, 3, 7), activities.Rows[0]["Date"]);
            Assert.Equal(new TimeSpan(19, 30, 0), activities.Rows[0]["StartTime"]);
            Assert.Equal(1, activities.Rows[0]["StageId"]);
            Assert.Equal(DBNull.Value, activities.Rows[1]["Date"]);

            DataRelation relation = dataSet.Relations.Cast<DataRelation>().Single();
            // The expected name joins the English table names Stages and Activities with the
            // column StageId.
            Assert.Equal("StagesActivitiesStageId", relation.RelationName);
            Assert.Equal("Main stage", activities.Rows[0].GetParentRow(relation)["Name"]);

            // The row caption follows the relation into the parent table's display format.
            var stages = (DataTableWithMetaData)dataSet.Tables["stages.csv"];
            Assert.Equal("Main stage", ((DataTableWithMetaData)activities).GetCaption(activities.Rows[0], "[StageId]"));
            // en-GB finds the en entry, while fr has none and falls back to the file name.
            Assert.Equal("Stages", stages.GetLocalizedName(new CultureInfo("en-GB")));
            Assert.Equal("stages.csv", stages.GetLocalizedName(new CultureInfo("fr")));
        }

        [Fact]
        public void ExportWhoseTablesAllCarryThePrefixOpensItsFirstTable()
        {
            string dir = Path.Combine(m_dir, "prefixed");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "brarenix_stages.csv"), "\"StageId\",\"Name\"\r\n\"1\",\"Main stage\"\r\n");

            using (var viewer = new ClassLibrary.ExportViewer { UserSettings = new ExportViewerUserSettings() })
            using (var csvControl = new CsvUserControl(dir, viewer))
            {
                // Without metadata the caption is just the file name, with no localized name
                // before it.
                Assert.Equal("brarenix_stages.csv", Find<GridControl>(csvControl).MainView.ViewCaption);
            }
        }

        [Fact]
        public void CtrlCCopiesTheFocusedCellsDisplayText()
        {
            using (var viewer = new ClassLibrary.ExportViewer { UserSettings = new ExportViewerUserSettings() })
            using (var csvControl = new CsvUserControl(WriteExport("copy"), viewer))
            {
                Find<DevExpress.XtraNavBar.NavBarControl>(csvControl).Groups[0].VisibleItemLinks[0].PerformClick();
                var gridControl = Find<GridControl>(csvControl);
                var grid = Find<DataGridView>(csvControl);
                // Column 3 of row 0 is the StageId of activity 10, whose display text comes from
                // the related stage. This relies on activities being the first link, as with the
                // English names Activities before Stages.
                grid.CurrentCell = grid[3, 0];

                var keyEvent = new KeyEventArgs(Keys.Control | Keys.C);
                // OnKeyDown is protected, so reflection calls it on the grid control to send
                // Ctrl+C without keyboard focus.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gridControl, new object[] { keyEvent });

                Assert.True(keyEvent.Handled);
                // The clipboard gets the displayed stage name, not the stored 1.
                Assert.Equal("Main stage", Clipboard.GetText());
            }
        }

        [Fact]
        public void PanelOptionsChosenInTheViewerComeBackAtTheNextStart()
        {
            string fileName = Tools.UserSettingsFileName;
            // Points the settings file into the temporary folder, so the first run finds no saved
            // settings; the old path is restored in finally.
            Tools.UserSettingsFileName = Path.Combine(m_dir, "settings", "ExportViewerUserSettings.xml");
            // Restored in finally because starting the viewer changes the thread's UI culture.
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture; // the viewer's start chooses its language
            // The find panel toggle is a private field, read by reflection.
            FieldInfo findPanel = typeof(ClassLibrary.ExportViewer).GetField("barCheckItemCsvFindPanel", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<bool, bool> run = uncheck =>
            {
                // A start as Program.Main makes it: the settings loaded, the window shown.
                using (var viewer = new ClassLibrary.ExportViewer { UserSettings = Tools.LoadUserSettings() })
                {
                    viewer.Show();
                    // Processes pending messages so the shown window finishes its start before the
                    // item is read.
                    Application.DoEvents();
                    var item = (DevExpress.XtraBars.BarCheckItem)findPanel.GetValue(viewer);
                    bool shown = item.Checked;
                    if (uncheck)
                        item.Checked = false;
                    // The second run can only see the item unchecked if closing saved the settings
                    // to the file.
                    viewer.Close();
                    return shown;
                }
            };
            try
            {
                // The first run starts without a file, so the find panel is on, and unchecks it;
                // the second run loads that choice and finds it off.
                Assert.True(run(true));
                Assert.False(run(false));
            }
            finally
            {
                Tools.UserSettingsFileName = fileName;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void WithoutMetaDataAllColumnsAreTextAndThereAreNoRelations()
        {
            DataSet dataSet = Load(WriteExport("plain", false));

            Assert.Equal(2, dataSet.Tables.Count);
            Assert.Empty(dataSet.Relations);
            // Without metadata the date stays raw text, and the localized name falls back to the
            // file name for any culture.
            Assert.Equal("2024-03-07", dataSet.Tables["activities.csv"].Rows[0]["Date"]);
            Assert.Equal("activities.csv", ((DataTableWithMetaData)dataSet.Tables["activities.csv"]).GetLocalizedName(new CultureInfo("de")));
        }

        [Fact]
        public void FolderWithoutCsvFilesHasNoValidData()
        {
            File.WriteAllText(Path.Combine(m_dir, "readme.txt"), "no export");

            // A folder that holds only non-CSV files counts as invalid.
            Assert.False(new CsvDataImportHelper(m_dir).PathContainsValidData);
        }

        [Fact]
        public void BooleanColumnsTakeOnlyOneZeroOrEmpty()
        {
            // "1" converts to true and empty text to false, while other text such as "yes" throws.
            // An unparsable int becomes DBNull instead of throwing.
            Assert.Equal(true, "1".ConvertData(typeof(bool)));
            Assert.Equal(false, "".ConvertData(typeof(bool)));
            Assert.Throws<InvalidCastException>(() => "yes".ConvertData(typeof(bool)));
            Assert.Equal(DBNull.Value, "x".ConvertData(typeof(int)));
        }
    }
}
