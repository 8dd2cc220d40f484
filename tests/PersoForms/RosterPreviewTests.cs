using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Views;
using Jalbeno.CompositeExtensions.Regions;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.PersoForms.PersoFormsTests;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.PersoForms
{
    /// <summary>One department's roster: its grid and shift details, and the preview command of the start ("jalbeno.core.showtsdocumentpreview") as the roster's print dialog runs it.</summary>
    [Collection(ProgramStart.Collection)]
    public class RosterPreviewTests
    {
        [Fact]
        public void OneDepartmentsRosterShowsADutyWithItsHoursOpensItsDetailsAndPrintsAPreviewWithMailAndWordButtonsAndAsOdt()
        {
            ProgramStart.InProgramDomain(() =>
            {
                IShell shell = StartWithRosterData();
                // The roster's department with its print layout (no footer texts).
                TsDBA db = ts_evt.aktConnection;
                db.ExecuteNonQuery("DELETE FROM DPLayout WHERE DPLayoutID = 820001");
                db.ExecuteNonQuery("INSERT INTO DPLayout (DPLayoutID, Name, Settings) VALUES (820001, 'Roster test layout', '<Layout><TextL/><TextM/><TextR/></Layout>')");
                db.ExecuteNonQuery("UPDATE DienstplanArten SET DPLayoutID = 820001 WHERE DienstplanArtenId = 820001");
                ts_evt.BasicCache.Clear();
                WithMainWindow(shell, window =>
                {
                    var grid = OpenRoster(window, out var roster, out int row, out int column);
                    Control region = window.Controls.Find(RegionManager.MainRegion, true).Single();
                    var actions = (ToolStrip)roster.Controls.Find("tsActions", true).Single();

                    // An early shift applied: the department's grid shows its daily hours, and its details open from the context menu.
                    ApplyEarlyShift(grid, row, column);
                    Assert.Contains("8:00", Enumerable.Range(column, 5).Select(c => grid[row, c]));
                    RightClick(grid, row, column);
                    bool details = false;
                    WhenShown<Jalbeno.Perso.Forms.EinsatzPlan.frmSchichtDetails>(form => { details = true; form.Close(); });
                    grid.ContextMenuStrip.Items["cmRosterDetails"].PerformClick();
                    Assert.True(details);

                    ((ToolStripDropDownButton)actions.Items["cmdPrint"]).DropDownItems["cmdPrintRoster"].PerformClick();

                    // The print dialog's main button previews the checked department's roster.
                    var dialog = Application.OpenForms.OfType<Jalbeno.Perso.Forms.EinsatzPlan.frmPrintRosterDialog>().Single();
                    ((Button)dialog.Controls.Find("sbtnOK", true).Single()).PerformClick();

                    var preview = region.Controls.OfType<TsDocumentPreviewView>().Single();
                    Assert.IsType<Jalbeno.Perso.Print.RosterDocumentBuilder>(preview.Report);
                    Assert.NotEmpty(preview.Document.Pages);
                    Assert.Equal(new[] { 820001 }, ((Jalbeno.Perso.Print.RosterDocumentBuilder)preview.Report).PersonsInRoster.Select(p => p.PersNr));
                    // The dialog hands the mail function and the Word format (not ODT) to the preview's file tool strip.
                    var control = preview.Controls.OfType<C1.Win.C1Preview.C1PrintPreviewControl>().Single();
                    Assert.Equal(new[] { "Mail", "Word" }, control.ToolBars.File.ToolStrip.Items.Cast<ToolStripItem>().Skip(5).Select(i => i.Name));

                    // Printed as ODT, the roster is saved as an OpenDocument text where the save dialog says.
                    string file = Path.Combine(Path.GetTempPath(), "roster-test.odt");
                    File.Delete(file);
                    ((ToolStripDropDownButton)actions.Items["cmdPrint"]).DropDownItems["cmdPrintRoster"].PerformClick();
                    dialog = Application.OpenForms.OfType<Jalbeno.Perso.Forms.EinsatzPlan.frmPrintRosterDialog>().Single();
                    SaveAs(file);
                    var outputs = Field<ContextMenuStrip>(dialog, "cmuOK");
                    outputs.Items.Cast<ToolStripItem>().Single(i => (OutputFunction)i.Tag == OutputFunction.ODT).PerformClick();
                    using (var odt = new ICSharpCode.SharpZipLib.Zip.ZipFile(file))
                    using (var mimetype = new StreamReader(odt.GetInputStream(odt.GetEntry("mimetype"))))
                        Assert.Equal("application/vnd.oasis.opendocument.text", mimetype.ReadToEnd());
                });
                DeleteRosterData(db);
                db.ExecuteNonQuery("DELETE FROM DPLayout WHERE DPLayoutID = 820001");
            });
        }
    }
}
