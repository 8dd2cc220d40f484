using System.Linq;
using Jalbeno.Chor.Forms;
using Jalbeno.Core;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Security;
using Jalbeno.Tests.Start;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Tests.Kontakt;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Chor
{
    /// <summary>The chorus and ballet modules (006) in the started program.</summary>
    [Collection(ProgramStart.Collection)]
    public class ChorStartTests
    {
        /// <summary>
        /// With the chorus licensed, its chorus and ballet modules are both initialized to their end, although they register the
        /// same persons report view, command and menu entry: each one's cast view settings are there, and the output menu holds
        /// the persons report entry (the last thing the ballet module registers).
        /// </summary>
        [Fact]
        public void ChorusAndBalletModulesAreBothInitializedForTheChorusProduct()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService(), new[] { JalbenoProduct.Chor });
                Hand(string.Join(",", Dependency.ResolveAll<IEnsembleCastViewSettings>().Select(s => s.GetType().Name).OrderBy(n => n)),
                     Dependency.Resolve<IActionService>().GetChildActions(OutputActionConfiguration.ActionId).Count(a => a.Id == "mainmenu.output.showpersonsreportsview").ToString());
            });

            Assert.Contains("BallettCastViewSettings", result[0]);
            Assert.Contains("ChorCastViewSettings", result[0]);
            Assert.Equal("1", result[1]);
        }

        /// <summary>
        /// The role bonus page ArtisticModule registers under "RoleBonuses" shows a role's bonuses and saves a new one
        /// (the first bonus type of the role's module) with the amount typed into it.
        /// </summary>
        [Fact]
        public void RoleBonusPageShowsAndSavesTheBonusOfARole()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                var db = ts_evt.aktConnection;
                TestRows.Delete(db, 834000, 835999, "RoleBonus:RoleId", "BesetzungStd:Rolleid", "ModuleGroup:GruppeID", "Zulagen:ZulageID");
                db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Aktiv) VALUES (834001, 'Chor', @p0, TRUE)", (int)ts_Module.Chor);
                db.ExecuteNonQuery("INSERT INTO Zulagen (ZulageID, Name, Module) VALUES (834001, 'Solo', @p0)", (int)ts_Module.Chor);
                db.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, GruppeID) VALUES (834001, 0, 'Chorsolo', 834001)");
                db.ExecuteNonQuery("INSERT INTO RoleBonus (RoleId, ZulagenNr, BonusValue) VALUES (834001, 834001, 5)");
                ts_evt.BasicCache.Clear();
                var page = (ctrlRoleBonus)Dependency.Resolve<IRoleExtendingInformationPage>("RoleBonuses");
                page.Role = new ts_DataBesetzungStd_C(db, 834001).Single();
                var grid = Find<ctrlDataClassGrid>(page, "dcgBonuses");
                string shown = string.Join(",", ((System.Collections.IEnumerable)grid.DataSource).Cast<ts_DataRoleBonus>().Select(b => b.Bonus.Name + " " + b.BonusValue));
                grid.AddNew();
                var flex = grid.Grid;
                flex.StartEditing(flex.Row, Enumerable.Range(0, flex.Cols.Count).Single(c => flex.Cols[c].Name == "BonusValue"));
                flex.Editor.Text = "12";
                flex.FinishEditing(true);
                Hand(shown, string.Join(",", new ts_DataRoleBonus_C(db, 834001).Select(b => b.Bonus.Name + " " + b.BonusValue)));
            });

            Assert.Equal("Solo 5", result[0]);
            Assert.Equal("Solo 5,Solo 12", result[1]);
        }
    }
}
